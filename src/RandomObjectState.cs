/*
 * Sets this object's DaDState to a random value from minimumState to maximumState inclusive.
 */
using System;
using UnityEngine;

public class RandomObjectState : MonoBehaviour
{
	[SerializeField]
	public int minimumState;
	[SerializeField]
	public int maximumState;
	
	void Start ()
	{
		// The integer Range excludes its upper bound, hence the +1; bounds 1 and 3 give 1, 2 or 3.
		int i =  UnityEngine.Random.Range(minimumState, maximumState+1);
		DaDTools.setState(gameObject, i);
	}
	
	void Update ()
	{
		
	}
}

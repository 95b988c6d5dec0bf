/*
 * Gives each listed object a different random DaDState value between minimumState and maximumState
 * inclusive.
 */
using System;
using System.Collections;
using UnityEngine;

public class RandomObjectsStates : MonoBehaviour
{

	[SerializeField]
	public int minimumState;
	[SerializeField]
	public int maximumState;
	
	[SerializeField]
	public GameObject[] objects;
	
	void Start ()
	{
		ArrayList chosenStates = new ArrayList();
		foreach (GameObject go in objects)
		{
			int state;
			// Redraws until the value is unused; the range must hold at least as many values as
			// there are objects, or this loop never ends.
			do
			{
				state = UnityEngine.Random.Range(minimumState, maximumState+1);
			}
			while(chosenStates.Contains(state));
			
			DaDTools.setState(go, state);
			chosenStates.Add(state);
		}
	}
	
	void Update ()
	{
		
	}
}

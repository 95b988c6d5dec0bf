using System;
using System.Collections;
using UnityEngine;

public class PositionRandom : MonoBehaviour
{
	[SerializeField]
	public GameObject[] objects;
	
	[SerializeField]
	public GameObject[] positions;	
	
	/// <summary>
	/// Gives every object a different slot from positions. Needs at least as many positions as
	/// objects, since each used slot is removed.
	/// </summary>
	void Start ()
	{
		ArrayList pos = new ArrayList();
		foreach (GameObject go in positions)
		{
			pos.Add(go);
		}
		
		foreach (GameObject go in objects)
		{
			int i = UnityEngine.Random.Range(0, pos.Count);
			GameObject ago = (GameObject)pos[i];
			go.transform.position = ago.transform.position;
			pos.Remove(ago);
		}
	}
	
	void Update ()
	{
		
	}
	
	
	
}

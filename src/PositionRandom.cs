/*
 * Places each object at a randomly chosen position, using each position at most once.
 */
using System;
using System.Collections;
using UnityEngine;

public class PositionRandom : MonoBehaviour
{
	[SerializeField]
	public GameObject[] objects;
	
	[SerializeField]
	public GameObject[] positions;	
	
	void Start ()
	{
		ArrayList freeSlots = new ArrayList();
		foreach (GameObject go in positions)
		{
			freeSlots.Add(go);
		}
		
		foreach (GameObject go in objects)
		{
			// Removing the used slot below keeps positions distinct; there must be at least as
			// many positions as objects, or this indexes an empty list.
			int i = UnityEngine.Random.Range(0, freeSlots.Count);
			GameObject slot = (GameObject)freeSlots[i];
			go.transform.position = slot.transform.position;
			freeSlots.Remove(slot);
		}
	}
	
	void Update ()
	{
		
	}
	
	
	
}

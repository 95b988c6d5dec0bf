/*
 * At start, puts a random number of the listed objects into their active state and all the others
 * into their deactive state.
 */
using UnityEngine;
using System;
using System.Collections;

/// <summary>
/// An object together with the two DaDState values RandomStates chooses between for it.
/// </summary>
[Serializable]
public class RandomObject
{
	[SerializeField]
	public GameObject gameObject;
	
	[SerializeField]
	public int activeState;
	
	[SerializeField]
	public int deactiveState;
}

public class RandomStates : MonoBehaviour
{
	[SerializeField]
	public int minimumObjectStated;
	
	[SerializeField]
	public int maximumObjectStated;
	
	[SerializeField]
	public RandomObject[] objects;
	
	void Start ()
	{
		// The count is drawn from minimumObjectStated to maximumObjectStated inclusive; if it
		// exceeds the number of objects, Start returns without setting any state.
		int activeObjectCounter = UnityEngine.Random.Range(minimumObjectStated, maximumObjectStated+1);
		
		if(objects.Length < activeObjectCounter)
		{
			return;
		}
		
		ArrayList objList = new ArrayList();
		
		foreach(RandomObject obj in objects)
		{
			objList.Add(obj);
		}
		
		print(objects.Length);
		print(objList.Count);
		

		// Each pick removes its entry, so no object is activated twice. For example, 4 objects and
		// a count of 2 give 2 active objects, and the 2 left over are deactivated.
		for(int i=0; i<activeObjectCounter;i++)
		{
			int index = UnityEngine.Random.Range(0, objList.Count);
			RandomObject obj = (RandomObject)objList[index];
			Activate(obj);
			objList.Remove(obj);
		}
		
		foreach(RandomObject obj in objList)
		{
			Deactivate(obj);
		}

	}
	
	void Activate(RandomObject objToActivate)
	{
		DaDTools.setState(objToActivate.gameObject, objToActivate.activeState);
	}
	
	void Deactivate(RandomObject objToDeactivate)
	{
		DaDTools.setState(objToDeactivate.gameObject, objToDeactivate.deactiveState);
	}
	
	void Update ()
	{
		
	}
}

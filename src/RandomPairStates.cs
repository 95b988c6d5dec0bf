/*
 * Gives every object in a group the same random DaDState value, drawn from that group's own
 * inclusive range; with onlyOneStateChosen set, no two groups get the same value.
 */
using UnityEngine;
using System;
using System.Collections;

/// <summary>
/// One group of objects that share a random state, together with the group's inclusive bounds.
/// </summary>
[Serializable]
public class RandomPairStatesList
{
	[SerializeField]
	public GameObject[] gameObject;
	
	[SerializeField]
	public int minimumState;
	
	[SerializeField]
	public int maximumState;
	
}

public class RandomPairStates : MonoBehaviour
{

	[SerializeField]
	public bool onlyOneStateChosen = false;
	
	[SerializeField]
	public RandomPairStatesList[] objects;
	
	// Use this for initialization
	void Start ()
	{
		ArrayList chosenStates = new ArrayList();
		
		foreach (RandomPairStatesList pairList in objects)
		{
			int state = UnityEngine.Random.Range(pairList.minimumState, pairList.maximumState+1);
			if(onlyOneStateChosen)
			{
				// Redraws while an earlier group already holds the value. If every value in this
				// group's range is taken, the loop never exits; for example, three groups that
				// each use the range 1..2 cannot all finish.
				while(chosenStates.Contains(state))
				{
					state = UnityEngine.Random.Range(pairList.minimumState, pairList.maximumState+1);
				}
				chosenStates.Add(state);
			}
			
			foreach(GameObject go in pairList.gameObject)
			{
				DaDTools.setState(go, state);
			}
			
		}
			
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}

/*
 * Steps an object through DaDState values when it is tapped or clicked, and shows or hides its
 * child named "contour" to match the new state. The stateMachine rows say which state follows
 * which, and the contours rows say, for each state, whether the contour is visible.
 */
using UnityEngine;
using System;

/// <summary>
/// One transition: an object in state fromDadState moves to toDadState.
/// </summary>
[Serializable]
public class SOStateChange
{
	[SerializeField]
	public int fromDadState;
	
	[SerializeField]
	public int toDadState;
}

/// <summary>
/// Whether the contour child is shown while the object is in this state.
/// </summary>
[Serializable]
public class SOStateContour
{
	[SerializeField]
	public int state;
	
	[SerializeField]
	public bool visible;
}

[Serializable]
public class SelectableObject : MonoBehaviour
{
	[SerializeField]
	public SOStateChange[] stateMachine;
	
	[SerializeField]
	public SOStateContour[] contours;
	
	[SerializeField]
	public AudioClip audioClip;
	
	void Start ()
	{
		updateContour();
	}
	
	void Update ()
	{
		
	}
	
	/// <summary>
	/// Every row matching the current state is applied in array order, so among duplicates the last
	/// one decides; a state with no row leaves the contour as it was.
	/// </summary>
	void updateContour()
	{
		int state = DaDTools.getState(gameObject);
		
		foreach(SOStateContour soStateContour in contours)
		{
			if(soStateContour.state == state)
			{
				// The root is found again by name through GameObject.Find, and only its direct
				// children are searched.
				GameObject contour = DaDTools.FindChild(gameObject.name, "contour");
				if(contour!=null)
				{
					contour.SetActive(soStateContour.visible);
				}
			}
		}
		
	}
	
	/// <summary>
	/// Returns the first row whose fromDadState equals the current state, or null when no row does.
	/// </summary>
	SOStateChange findNextState()
	{
		int state = DaDTools.getState(gameObject);
		
		foreach(SOStateChange soStateChange in stateMachine)
		{
			if(soStateChange.fromDadState == state)
			{
				return soStateChange;
			}
		}
		
		return null;
	}
	
	void changeState()
	{

		SOStateChange stateChange = findNextState();
		
		// Without a matching row nothing changes and no sound plays; rows 0→1 and 1→0 make each
		// tap toggle between 0 and 1.
		if(stateChange != null)
		{
			DaDTools.setState(gameObject, stateChange.toDadState);
			updateContour();
			
			if(audioClip!=null)
			{
				Camera.main.GetComponent<AudioSource>().PlayOneShot(audioClip);
			}
		}
	}
	
	public void OnTouchExit()
	{
		changeState();
	}
	
	public void OnMouseUp()
	{
		changeState();
	}
}

/*
 * Shared helpers that read and write the integer state in an object's DaDState component, and that
 * find a direct child by name.
 */
using UnityEngine;


public static class DaDTools
{
	/// <summary>
	/// Returns -1 when the object is null or has no DaDState, so callers cannot tell that case from
	/// a stored -1.
	/// </summary>
	public static int getState(GameObject obj)
	{
		if(obj==null)
		{
			return -1;
		}
		
		DaDState dadState = (DaDState)obj.GetComponent("DaDState");
		if(dadState==null)
		{
			return -1;
		}
		return dadState.state;
	}
	
	public static void setState(GameObject obj, int value)
	{
		if(obj==null)
		{
			return;
		}
		
		DaDState dadState = (DaDState)obj.GetComponent("DaDState");
		if(dadState==null)
		{
			return;
		}
		
		dadState.state = value;
	}
	
	/// <summary>
	/// Searches only the direct children of the object found under the name pRoot, and returns the
	/// first whose name is pName, or null.
	/// </summary>
	public static GameObject FindChild(string pRoot, string pName) 
	{		
		Transform t = GameObject.Find(pRoot).GetComponent<Transform>();

		foreach (Transform lChild in t)
		{
			if (lChild.gameObject.name == pName) 
			{
				return lChild.gameObject;			
			}
		}
		return null;
	}
}

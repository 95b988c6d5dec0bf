using UnityEngine;

/// <summary>
/// An object held by a finger, and where it stood when the touch began.
/// </summary>
public class DaDTouched
{
	public int touchId;

	public GameObject touchedObject;

	public Vector3 initPosition;
}

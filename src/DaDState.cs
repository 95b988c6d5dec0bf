/*
 * Unity component that exposes one public integer field, state, initialised to 1.
 */
using UnityEngine;

public class DaDState : MonoBehaviour
{
	public int state = 1;
}

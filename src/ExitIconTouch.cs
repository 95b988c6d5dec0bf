using UnityEngine;

/// <summary>
/// Both a mouse press and a touch exit quit the application.
/// </summary>
public class ExitIconTouch : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void OnMouseDown()
	{
		Application.Quit();
	}
	public void OnTouchExit()
	{
		Application.Quit();
	}
}

using UnityEngine;

/// <summary>
/// Both touch and mouse entry points start the TextLanguage GUI on the object named "biale".
/// </summary>
public class showinfo : MonoBehaviour {

	GameObject g;

	// Use this for initialization
	void Start () {

		// Looked up once at start, so an object created later is not found.
		g = GameObject.Find("biale");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnTouchExit() {
		print(gameObject.name + " :ontouchexit");
		if(g != null) {
			// Assumes "biale" carries a TextLanguage component.
			TextLanguage b = g.GetComponent("TextLanguage") as TextLanguage;
			b.initGui ();
			
		}
	}
	
	public void OnMouseDown() {
		print(gameObject.name + " :onmousedown");
		print("1");
		if(g != null) {
			print("1.2");
			TextLanguage b = g.GetComponent("TextLanguage") as TextLanguage;
			print("2");
			b.initGui ();
			
		}
	}

}

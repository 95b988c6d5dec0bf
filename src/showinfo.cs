/*
 * On a click or touch exit, calls initGui on the TextLanguage component of the object named biale,
 * which Start looks up once.
 */
using UnityEngine;

public class showinfo : MonoBehaviour {

	GameObject biale;

	// Use this for initialization
	void Start () {

		biale = GameObject.Find("biale");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnTouchExit() {
		print(gameObject.name + " :ontouchexit");
		// The guard covers the case where no biale object existed when Start ran.
		if(biale != null) {
			TextLanguage textLanguage = biale.GetComponent("TextLanguage") as TextLanguage;
			textLanguage.initGui ();
			
		}
	}
	
	public void OnMouseDown() {
		print(gameObject.name + " :onmousedown");
		print("1");
		if(biale != null) {
			print("1.2");
			TextLanguage textLanguage = biale.GetComponent("TextLanguage") as TextLanguage;
			print("2");
			textLanguage.initGui ();
			
		}
	}

}

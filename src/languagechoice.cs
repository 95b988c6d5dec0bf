/*
 * Steps through the saved language index on each click or touch exit, shows that language's sprite
 * and stores its name under langname for other scripts.
 */
using System;
using UnityEngine;

[System.Serializable]
public class languagechoice : MonoBehaviour {
	
	[SerializeField]
	public Sprite[] langsprite;
	
	[SerializeField]
	public string[] langname;

	// Use this for initialization
	void Start () {
		// An unset key reads as 0, so the first language is the default.
		int lang = PlayerPrefs.GetInt("lang");
		PlayerPrefs.SetString("langname",langname[lang]);
		GetComponent<SpriteRenderer>().sprite = langsprite[lang];
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnTouchExit() {
		langOnClick();
	}

	public void OnMouseDown() {
		langOnClick();
	}

	void langOnClick(){
		// With three sprites, index 2 wraps to (2+1)%3 = 0.
		int lang = (PlayerPrefs.GetInt("lang") + 1)%langsprite.Length;
		PlayerPrefs.SetInt("lang",lang);
		PlayerPrefs.SetString("langname",langname[lang]);
		GetComponent<SpriteRenderer>().sprite = langsprite[lang];
	}
}

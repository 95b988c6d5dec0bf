using UnityEngine;

/// <summary>
/// Follows the pointer while a touch is held, keeping its own depth and tinting itself green.
/// </summary>
public class TouchElement : MonoBehaviour {
	
	public Transform target;
	
	public float speed;

	private float x;
	private float y;
	private float z;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

	//In order to check if input is touch use this function
	void OnTouchStay (Vector2 position){
		print ("OnTouchStay");
			gameObject.GetComponent<Renderer>().material.SetColor("_Color", Color.green);
		// Uses the mouse position, not the touch position passed in, converted to world space by
		// the main camera.
		Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		    // Keeps the original z so the element stays on its layer when it is moved.
		    pos.z = transform.position.z;
			gameObject.SetActive(true);
		    Vector3 temp = new Vector3(transform.position.x + 0.2f, transform.position.y, transform.position.z);
		    transform.position = pos;
			print ("OnTouchStay" + name + "   pos: " + temp);
		
	}

	void OnMouseDrag (){
		print ("OnMouseDrag");
		
	}

	void OnMouseDown (){
		print ("OnMouseDown");
	}

}

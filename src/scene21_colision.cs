/*
 * On a 2D collision with an object whose name contains brama, copies a state of 10 from that
 * object's DaDState onto this object's. The helpers read or change DaDState values and return -1
 * when the object or component is absent.
 */
using UnityEngine;

public class scene21_colision : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter2D(Collision2D coll) {
		GameObject obj = coll.gameObject;
		if(! coll.gameObject.name.Contains("brama"))
		    return;//return if we collide with something other than "brama"
		    
		int state = getState(obj);
		// Only state 10 carries over; any other value, including -1 for a missing component,
		// changes nothing.
		if(state == 10){
			setState(this.gameObject , DadActionType.SET , 10);
		}
	}
	//---------------------- util functions -------------------
	private void setState(GameObject obj , DadActionType type , int value){
			if(obj == null)	
				return;
			DaDState dsObj = obj.GetComponent("DaDState") as DaDState;
			if(dsObj == null)
				return;
			
			// COPY, or any other type, leaves the state unchanged.
			if(type == DadActionType.ADD){
			    dsObj.state = dsObj.state + value;
			}else if(type == DadActionType.DECREASE){
			    dsObj.state = dsObj.state - value;
			}else if(type == DadActionType.SET){
				dsObj.state = value;
			}
			
	}

	private int getState(GameObject obj){
		    if(obj == null)	
				return -1;
			DaDState dsObj = obj.GetComponent("DaDState") as DaDState;
			if(dsObj == null)
				return -1;
				
				return dsObj.state;
			
	}

}

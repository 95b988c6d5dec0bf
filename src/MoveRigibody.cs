/*
 * Lets one finger drag this object's Rigidbody2D, and sets the object's DaDState to
 * newStateAfterCollision when it collides with collisionObject. Update passes touch phases to
 * TouchStart, TouchMove and TouchUp. They share isTouched and touchId, so only the finger that
 * pressed the object moves it.
 */
using UnityEngine;
using System;

public class MoveRigibody : MonoBehaviour
{
	/// <summary>
	/// True while a finger holds the object; touchId stores that finger, or -1 when none does.
	/// </summary>
	private bool isTouched;
	private int touchId = -1;
	
	[SerializeField]
	public GameObject collisionObject;
	
	[SerializeField]
	public int newStateAfterCollision;
	
	public LayerMask touchInputMask;
	
	void Start ()
	{
		   
	}
	
	public void OnCollisionEnter2D(Collision2D col)
	{
		if(col.gameObject==collisionObject)
		{
			DaDTools.setState(gameObject, newStateAfterCollision);
		}
		
	}
	
	void Update () 
	{

        if ( Input.touchCount > 0) 
        {
            foreach ( Touch touch in Input.touches ) 
            {
                if ( touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled ) 
                    TouchUp( touch.position, touch.fingerId ); 
            
                else if ( touch.phase == TouchPhase.Began ) 
                    TouchStart( touch.position, touch.fingerId ); 
            
                else if ( touch.phase == TouchPhase.Moved ) {   
                    if ( Math.Abs( touch.deltaPosition.x ) + Math.Abs( touch.deltaPosition.y ) > 1 )
                        TouchMove( touch.position, touch.fingerId, touch.deltaTime );
                }
            }
        }
	}
	
	protected void TouchStart (Vector2 position, int fingerID) 
	{
		
		print("touch start1");
		
		// While one finger holds the object, new presses are ignored, even presses on the object
		// itself.
		if(isTouched)
		{
			return;
		}
		
		print("touch start2");
		
	    RaycastHit2D hit = hitObject(position);
        if ( hit && hit.transform != null && hit.transform.gameObject != null )
        {
			var touchedObject = hit.collider.gameObject;
			// A press captures the object only when the hit collider belongs to this same
			// GameObject.
			if(touchedObject==gameObject)
			{
		        touchId = fingerID;
				isTouched = true;
				
				print("touch start3");
			}
        }
		
	}
	
	protected void TouchMove( Vector2 position, int fingerID, float deltaTime) 
	{		
		print("touch move1");
		
		if(!isTouched || fingerID!=touchId)
		{
			return;
		}
		
				
		print("touch move2");
		
		Vector3 worldPosition = Camera.main.ScreenToWorldPoint(position);
		// Keeps the body's own depth.
		worldPosition.z = gameObject.transform.position.z;

		// Moves only when the finger is within one world unit of the body. With the body at (0,0),
		// a finger at (0.6,0.5) is 0.78 away and the body moves; at (1,1) it is 1.41 away and the
		// move is skipped, so a fast swipe leaves the body behind until the finger comes back near
		// it.
		if(Vector2.Distance(this.GetComponent<Rigidbody2D>().position, worldPosition)<1)
		{
			// MovePosition moves the body through the physics engine, so collisions, including the
			// one with collisionObject, are reported.
			this.GetComponent<Rigidbody2D>().MovePosition(worldPosition);
			
			print("touch move3");
		}
			
	}
	
	protected void TouchUp(Vector2 position, int fingerID ) 
	{
		// Only the capturing finger can release the object.
		if(!isTouched || fingerID!=touchId)
		{
			return;
		}
		
		isTouched = false;
		touchId = -1;
	}
	
	RaycastHit2D hitObject(Vector2 position)
	{
	    Ray ray = Camera.main.ScreenPointToRay(position);    
        Vector2 start = new Vector2(ray.origin.x-0.3f, ray.origin.y-0.3f);
 		Vector2 end = new Vector2(ray.origin.x+0.3f, ray.origin.y+0.3f);   
        return Physics2D.Linecast(start, end, touchInputMask);
	}
	
	
}

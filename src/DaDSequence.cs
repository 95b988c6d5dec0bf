/*
 * Runs a connect-the-dots touch sequence. The player presses the first of the ordered objects,
 * then slides a finger over the rest in order; each reached object turns green, and a line can be
 * drawn between them. Update passes touch phases to DTouchStart, DTouchMove and DTouchUp. These
 * share the finger table, the chosen list, the line list and the current target index. Lifting the
 * finger early resets the sequence to the first object. Reaching the end runs the stateTo actions
 * through clickEvent and leaves no target, so later touches match nothing.
 */
using System;
using System.Collections;
using UnityEngine;

public class DaDSequence : MonoBehaviour
{
	/// <summary>
	/// Layers that hitObject tests; touches on colliders in other layers are ignored.
	/// </summary>
	public LayerMask touchInputMask;
	
	/// <summary>
	/// Objects in the order they must be reached; the array needs at least one element, because
	/// Start reads index 0.
	/// </summary>
	public GameObject[] objects;
	
	public bool drawLines = false;
	public bool noMiddleSteps = false;
	/// <summary>
	/// Prefab cloned for each line segment; its LineRenderer is fetched by type name.
	/// </summary>
	public GameObject lineElement = null;
	
	/// <summary>
	/// When true, the first object must be reached again after the last one, closing the loop.
	/// </summary>
	public bool firstElementIsTheLast = false;
	
	/// <summary>
	/// Actions that clickEvent applies once the whole sequence is completed.
	/// </summary>
	public DaDAction[] stateTo;
	
	public bool newStateAsRed = false;
	public bool hideWhenFinished = false;
	
	public AudioClip singleSequenceStepClip;
	
	/// <summary>
	/// Objects reached so far; with firstElementIsTheLast its count decides when the loop is
	/// closed.
	/// </summary>
	protected ArrayList chosenElements = new ArrayList();
	
	/// <summary>
	/// The object the finger must hit next, kept in step with nextActiveIndex; it is null once the
	/// sequence has ended.
	/// </summary>
	protected GameObject nextActiveElement = null;
	protected int nextActiveIndex = 0;
	
    /// <summary>
    /// Maps a finger id to the DaDTouched recorded when that finger pressed the correct object;
    /// only fingers stored here drive moves and lifts.
    /// </summary>
    protected Hashtable hashtable = new Hashtable();
	
    /// <summary>
    /// Line objects created so far; the last one is the segment that follows the finger.
    /// </summary>
    protected ArrayList lineElements = new ArrayList();
	
	/// <summary>
	/// Called when the current target is reached. It marks the target, starts a new line from it
	/// and advances to the next target, or calls finishAction(true) when the final object was
	/// reached.
	/// </summary>
	protected void changeToNextState()
	{
		bool end = false;
		
		if(singleSequenceStepClip != null)
		{
			Camera.main.GetComponent<AudioSource>().PlayOneShot(singleSequenceStepClip);
		}
			
		// Pins the end of the segment that was following the finger onto the object just reached.
		if(lineElements.Count>0 && nextActiveElement!=null)
		{
			GameObject lineObj = (GameObject)lineElements[lineElements.Count-1];
			LineRenderer lineRend = (LineRenderer)lineObj.GetComponent( "LineRenderer" );
			lineRend.SetPosition(1, new Vector3(nextActiveElement.transform.position.x, nextActiveElement.transform.position.y, -1));
			
		}
		
		if(firstElementIsTheLast)
		{
			// DTouchStart has already added the first object before calling here, so the count
			// runs one ahead. Trace with three objects: reaching 0, 1 and 2 raises the count to 2,
			// 3 and 4 and wraps the index to 0; reaching object 0 again finds 4 == 3+1 and ends.
			if(chosenElements.Count == objects.Length+1)
			{
				end = true;
			}
			else
			{
				nextActiveElement.GetComponent<Renderer>().material.SetColor("_Color", Color.green);
				chosenElements.Add(nextActiveElement);
				if(drawLines==true)
				{
					GameObject lineObj = GameObject.Instantiate(lineElement) as GameObject;
					LineRenderer lineRend = (LineRenderer)lineObj.GetComponent( "LineRenderer" );
					lineRend.SetVertexCount(2);
					if(lineRend!=null)
					{
						Ray r = Camera.main.ScreenPointToRay(nextActiveElement.transform.position);
						Vector3 p1 = new Vector3(nextActiveElement.transform.position.x, nextActiveElement.transform.position.y, -1);
						// Both ends start on the reached object, giving a zero-length segment that
						// DTouchMove then stretches toward the finger.
						lineRend.SetPosition(0, p1);
						lineRend.SetPosition(1, new Vector3(nextActiveElement.transform.position.x, nextActiveElement.transform.position.y, -1));
						print("2222 lr 1: x, y, -1 "+r.origin.x+" "+r.origin.y);
						lineElements.Add(lineObj);
					}
				}
				// Wraps to 0 after the last object, so the first object becomes the target again.
				nextActiveIndex = (nextActiveIndex+1)%objects.Length;
				nextActiveElement = objects[nextActiveIndex];
				if(newStateAsRed==true)
				{
					nextActiveElement.GetComponent<Renderer>().material.SetColor("_Color", Color.red);
				}
			}
		}
		else
		{
			// Ends on reaching the last index, before advancing. For example, with three objects,
			// reaching index 2 ends the sequence, so the modulo below never wraps in this branch.
			if(nextActiveIndex == objects.Length-1)
			{
				end = true;
			}
			else
			{
				nextActiveElement.GetComponent<Renderer>().material.SetColor("_Color", Color.green);
				chosenElements.Add(nextActiveElement);
				if(drawLines==true)
				{
					GameObject lineObj = GameObject.Instantiate(lineElement) as GameObject;
					LineRenderer lineRend = (LineRenderer)lineObj.GetComponent( "LineRenderer" );
					lineRend.SetVertexCount(2);
					if(lineRend!=null)
					{
						Vector3 p1 = new Vector3(nextActiveElement.transform.position.x, nextActiveElement.transform.position.y, -1);
						lineRend.SetPosition(0, p1);
						lineRend.SetPosition(1, new Vector3(nextActiveElement.transform.position.x, nextActiveElement.transform.position.y, -1));
						lineElements.Add(lineObj);
					}								
				}
				nextActiveIndex = (nextActiveIndex+1)%objects.Length;
				nextActiveElement = objects[nextActiveIndex];
				if(newStateAsRed==true)
				{
					nextActiveElement.GetComponent<Renderer>().material.SetColor("_Color", Color.red);
				}
			}
		}
		
		
		
		if(end)
		{
			finishAction(true);
		}
	}
	
	/// <summary>
	/// Resets the colours, destroys every line and forgets every finger. It then either closes the
	/// sequence (ended true) or restarts it at the first object (ended false, after a lift).
	/// </summary>
	protected void finishAction(bool ended)
	{
		
		foreach(GameObject obj in objects)
		{
			obj.GetComponent<Renderer>().material.SetColor("_Color", Color.white);
		}
		
		chosenElements.Clear();
		
		foreach(GameObject obj in lineElements)
		{
			print("remove line");
			Destroy(obj);
		}
		lineElements.Clear();
		
		hashtable.Clear();
		
		if(ended)
		{
			// With index -1 and a null target, no touched collider can match, so the finished
			// sequence no longer reacts.
			nextActiveIndex = -1;
			nextActiveElement = null;
			
			clickEvent();
			
			if(hideWhenFinished)
			{
				foreach(GameObject obj in objects)
				{
					obj.SetActive(false);	
				}
			}
		}
		else
		{
			nextActiveIndex = 0;
			nextActiveElement = objects[nextActiveIndex];
		}
	}
	
	void Start ()
	{
		nextActiveIndex = 0;
		nextActiveElement = objects[nextActiveIndex];
	}
	
	protected void DTouchStart (Vector2 position, int fingerID) 
	{
	    // Only a press on the current target starts a drag; presses elsewhere record no finger.
	    RaycastHit2D hit = hitObject(position);
        if ( hit && hit.transform != null && hit.transform.gameObject != null )
        {
			var touchedObject = hit.collider.gameObject;
			
			print(touchedObject.name);
			
			if(touchedObject==nextActiveElement)
			{
	       
		        DaDTouched dadTouched = new DaDTouched();
		       
		        dadTouched.touchId = fingerID;
				dadTouched.touchedObject = touchedObject;
		        dadTouched.initPosition = touchedObject.transform.position;
		       
		        // Hashtable.Add throws if this finger id is already stored.
		        hashtable.Add( fingerID, dadTouched );
				
				touchedObject.GetComponent<Renderer>().material.SetColor("_Color", Color.green);
				chosenElements.Add(touchedObject);
				
				changeToNextState();
			}
        }
	}
	
	private void DTouchMove( Vector2 position, int fingerID, float deltatime) 
	{
        // Moves from fingers that did not press the target are ignored.
        if ( !hashtable.ContainsKey( fingerID ) ) return;
		
        DaDTouched dadTouched = (DaDTouched)hashtable[fingerID];
       
        if ( dadTouched == null ) return;
		
		if(lineElements.Count>0)
		{
			GameObject lineObj = (GameObject)lineElements[lineElements.Count-1];
			LineRenderer lineRend = (LineRenderer)lineObj.GetComponent( "LineRenderer" );
			// The line end takes the x and y of the screen ray's origin at z -1, the same depth as
			// the line's other points.
			Ray r = Camera.main.ScreenPointToRay(position);
			lineRend.SetPosition(1, new Vector3(r.origin.x, r.origin.y, -1));
			
		}
		RaycastHit2D hit = hitObject(position);
        if ( hit && hit.transform != null && hit.transform.gameObject != null )
        {
			var touchedObject = hit.collider.gameObject;
			// Sliding over the current target advances the sequence without lifting the finger.
			if(touchedObject==nextActiveElement)
			{
				changeToNextState();
			}
        }
	}
	
	private void DTouchUp(Vector2 position, int fingerID ) 
	{
        if ( !hashtable.ContainsKey( fingerID ) ) return;
		
        DaDTouched dadTouched = (DaDTouched)hashtable[fingerID];
       
        if ( dadTouched == null ) return;
		
		// Lifting or cancelling any recorded finger before the end resets the whole sequence,
		// including the records of other fingers.
		finishAction(false);

	}
	
	/// <summary>
	/// Resolves a placeholder name. "src_x" gives the object named source.name + "_x" (with source
	/// "box", "src_lid" looks up "box_lid"), and "dst_" works the same way with destation. "src"
	/// and "dst" return those objects, and any other name returns findObject itself.
	/// </summary>
	private GameObject findGameObjectByName(GameObject findObject, GameObject source, GameObject destation)
	{
		if(findObject.name.StartsWith("src_"))
		{
			return GameObject.Find(source.name+"_"+findObject.name.Replace("src_", string.Empty));
		}
		else if(findObject.name.StartsWith("dst_"))
		{
			return GameObject.Find(destation.name+"_"+findObject.name.Replace("dst_", string.Empty));
		}
		else if(findObject.name=="src")
		{
			return source;
		}
		else if(findObject.name=="dst")
		{
			return destation;
		}
		else
		{
			return findObject;	
		}
	}
	
	void Update () 
	{
        if ( Input.touchCount > 0) 
        {
            foreach ( Touch touch in Input.touches ) 
            {
                if ( touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled ) 
                    DTouchUp( touch.position, touch.fingerId ); 
            
                else if ( touch.phase == TouchPhase.Began ) 
                    DTouchStart( touch.position, touch.fingerId ); 
            
                else if ( touch.phase == TouchPhase.Moved ) {   
                    // A move whose x and y deltas sum to one pixel or less is skipped; for
                    // example, a delta of (0.5, 0.4) sums to 0.9 and is ignored.
                    if ( Math.Abs( touch.deltaPosition.x ) + Math.Abs( touch.deltaPosition.y ) > 1 )
                        DTouchMove( touch.position, touch.fingerId, touch.deltaTime );
                }
            }
        }
	}
	
	/// <summary>
	/// Changes an integer Animator parameter on the action's object by SET, ADD or DECREASE; ADD
	/// with value 3 on a parameter at 2 gives 5. Parameter names shorter than three characters are
	/// skipped.
	/// </summary>
	void setAnimatorParam(DaDAction dadaction)
	{
		if(dadaction.animatorParam==null || dadaction.animatorParam.Length<3)
		{
			return;
		}
		
		Animator animator = (Animator)dadaction.obj.GetComponent( "Animator" );
		if(animator!=null)
		{
			if(dadaction.animatorParamType==DadActionType.SET)
			{
				animator.SetInteger(dadaction.animatorParam, dadaction.animatorValue);
			}
			else if(dadaction.animatorParamType==DadActionType.ADD)
			{
				int integer = animator.GetInteger(dadaction.animatorParam) + dadaction.animatorValue;
				animator.SetInteger(dadaction.animatorParam, integer);
			}
			else if(dadaction.animatorParamType==DadActionType.DECREASE)
			{
				int integer = animator.GetInteger(dadaction.animatorParam) - dadaction.animatorValue;
				animator.SetInteger(dadaction.animatorParam, integer);
			}
		}
	}
	
	/// <summary>
	/// Applies each stateTo action in array order: its DaDState change, then its sound, its legacy
	/// Animation clip (played by name) and its Animator parameter.
	/// </summary>
	void clickEvent()
	{
		foreach (DaDAction action in stateTo)
		{
			
			setState(action.obj, action.actionType, action.value);
			if(action.audioClip!=null)
			{
				Camera.main.GetComponent<AudioSource>().PlayOneShot(action.audioClip);
			}
			if(action.animationClip!=null)
			{
				action.obj.transform.GetComponent<Animation>().Play(action.animationClip.name);
			}
			
			if(action.animatorParam!=null)
			{
				setAnimatorParam(action);
			}
		}
		
	}

	/// <summary>
	/// Returns -1 when the object or its DaDState is missing.
	/// </summary>
	int getState(GameObject obj)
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
	
	/// <summary>
	/// Applies ADD, DECREASE or SET to the object's DaDState; a null object, or one without a
	/// DaDState, is left unchanged.
	/// </summary>
	void setState(GameObject obj, DadActionType type, int value)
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
		
		if(type==DadActionType.ADD)
		{
			dadState.state += value;
		}
		else if(type==DadActionType.DECREASE)
		{
			dadState.state -= value;
		}
		else if(type==DadActionType.SET)
		{
			dadState.state = value;
		}
	}
	
	/// <summary>
	/// Casts a short diagonal line through the touch's world point, reaching 0.3 units each way on
	/// both axes, so a touch slightly off a collider still hits; only hits on touchInputMask layers
	/// count.
	/// </summary>
	RaycastHit2D hitObject(Vector2 position)
	{
	    Ray ray = Camera.main.ScreenPointToRay(position);    
        Vector2 start = new Vector2(ray.origin.x-0.3f, ray.origin.y-0.3f);
 		Vector2 end = new Vector2(ray.origin.x+0.3f, ray.origin.y+0.3f);   
        return Physics2D.Linecast(start, end, touchInputMask);
	}
	
	void setEnabled(GameObject obj, bool value)
	{
		BoxCollider2D collider = (BoxCollider2D)obj.GetComponent("BoxCollider2D");
		if(collider!=null)
		{
			collider.enabled = value;
		}
	}
}

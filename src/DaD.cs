/*
 * Drives touch-based click, drag-and-drop and drag-over (move) interactions between 2D objects.
 * Rule conditions are integer states held in DaDState components, and rule effects are DaDAction
 * lists. At Start the complex and pair rule lists are expanded into plain DaDElement rules and
 * appended to behaviours, which every event handler then scans. Update routes touch phases to
 * DTouchStart, DTouchMove and DTouchUp. A touch that begins on a clickable source fires clickEvent
 * at once, while a draggable one is recorded in hashtable under its finger id. Moves reposition
 * that object and fire MOVE rules for the object beneath it, and release puts it back and fires
 * DROP rules for the object under the finger.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

/// <summary>
/// One rule as scanned by DaD: a source, an optional destination, state conditions on both, and the
/// actions run when it fires. The complex and pair forms are turned into instances of this type at
/// Start.
/// </summary>
[Serializable]
public class DaDElement
{
	/// <summary>
	/// Cooldown in seconds: after the rule fires from a touch start or a move, it is skipped until
	/// Time.time passes nextBehaviourTime.
	/// </summary>
	[SerializeField]
	public float waittime;
	
	/// <summary>
	/// Time.time before which DTouchStart and moveEvent skip this rule.
	/// </summary>
	[HideInInspector]
	public float nextBehaviourTime;
	
	/// <summary>
	/// Seconds of hovering accumulated by moveEvent for a MOVE rule; each 0.25 seconds fires the
	/// actions once and is then subtracted.
	/// </summary>
	[HideInInspector]
	public float moveTime;
	
	[SerializeField]
	public DadDragType dragType;
	
	/// <summary>
	/// Inclusive range for the source's state: with From 1 and To 3, states 1, 2 and 3 pass.
	/// </summary>
	[SerializeField]
	public int myStateFrom;
	
	[SerializeField]
	public int myStateTo;
	
	/// <summary>
	/// When set, the source condition also passes whenever source and destination states are equal;
	/// this applies to drop, move and drag checks but not to clicks.
	/// </summary>
	[SerializeField]
	public bool srcStateLikeDst;
	
	/// <summary>
	/// Extra source states that pass outside the range; null counts as empty.
	/// </summary>
	[SerializeField]
	public int[] myStateIn;
	
	[SerializeField]
	public GameObject source;
	
	/// <summary>
	/// Null for rules with no destination; DROP and MOVE rules match only when the object under the
	/// finger is this exact object.
	/// </summary>
	[SerializeField]
	public GameObject destation;
	
	/// <summary>
	/// Inclusive range for the destination's state; a missing destination or DaDState reads as -1.
	/// </summary>
	[SerializeField]
	public int destationStateFrom;
	
	[SerializeField]
	public int destationStateTo;
	
	/// <summary>
	/// When set, the destination condition passes whenever source and destination states are equal.
	/// </summary>
	[SerializeField]
	public bool dstStateLikeDst;

	[SerializeField]
	public int[] destationsStateIn;


	/// <summary>
	/// Actions applied in order when the rule fires; each names its target object, state change,
	/// sound, animation and animator parameter.
	/// </summary>
	[SerializeField]
	public DaDAction[] stateTo;
	
}

/// <summary>
/// Rule template with lists of sources and destinations. unpackComplex turns it into one DaDElement
/// per source, or one per source and destination pair; for example, 2 sources and 3 destinations
/// give 6.
/// </summary>
[Serializable]
public class DaDElementComplex
{
	[SerializeField]
	public float waittime;
	
	[HideInInspector]
	public float nextBehaviourTime;
	
	[HideInInspector]
	public float moveTime;
	
	[SerializeField]
	public DadDragType dragType;
	
	[SerializeField]
	public int myStateFrom;
	
	[SerializeField]
	public int myStateTo;
	
	[SerializeField]
	public bool srcStateLikeDst;
	
	[SerializeField]
	public int[] myStateIn;
	
	[SerializeField]
	public GameObject[] source;
	
	[SerializeField]
	public GameObject[] destation;
	
	[SerializeField]
	public int destationStateFrom;
	
	[SerializeField]
	public int destationStateTo;
	
	/// <summary>
	/// Copied into dstStateLikeDst of each generated rule.
	/// </summary>
	[SerializeField]
	public bool dstStateLikeSrc;

	[SerializeField]
	public int[] destationsStateIn;


	[SerializeField]
	public DaDAction[] stateTo;
	
}
/// <summary>
/// An explicit source and destination; with mixed set, unpackPairs also adds the reverse rule with
/// the two objects' roles swapped.
/// </summary>
[Serializable]
public class DaDSinglePair
{
	
	[SerializeField]
	public GameObject source;
	
	[SerializeField]
	public GameObject destation;
	
	[SerializeField]
	public bool mixed;
}



/// <summary>
/// Rule template over a list of explicit pairs, expanded by unpackPairs into one DaDElement per
/// pair, or two when the pair is mixed.
/// </summary>
[Serializable]
public class DaDPair
{
	[SerializeField]
	public float waittime;
	
	[HideInInspector]
	public float nextBehaviourTime;
	
	[HideInInspector]
	public float moveTime;
	
	[SerializeField]
	public DadDragType dragType;
	
	[SerializeField]
	public int myStateFrom;
	
	[SerializeField]
	public int myStateTo;
	
	[SerializeField]
	public bool srcStateLikeDst;
	
	[SerializeField]
	public int[] myStateIn;
	
	[SerializeField]
	public DaDSinglePair[] pairs;

	[SerializeField]
	public int destationStateFrom;
	
	[SerializeField]
	public int destationStateTo;
	
	[SerializeField]
	public bool dstStateLikeSrc;

	[SerializeField]
	public int[] destationsStateIn;


	[SerializeField]
	public DaDAction[] stateTo;
	
}




/// <summary>
/// Component holding all rules and handling touches; it reads and writes the DaDState components on
/// the objects involved.
/// </summary>
public class DaD : MonoBehaviour
{
    /// <summary>
    /// Layers that the touch linecast in hitObject can hit.
    /// </summary>
    public LayerMask touchInputMask;
    /// <summary>
    /// Flat rule list that every handler scans in order. Start appends the expanded complex rules
    /// and then the pair rules, and DTouchStart acts on the first match, so order matters.
    /// </summary>
    public DaDElement[] behaviours;
    public DaDElementComplex[] complexbehaviours;
    public DaDPair[] pairbehaviours;

    /// <summary>
    /// Objects being dragged, keyed by finger id with DaDTouched values; an entry is added in
    /// DTouchStart and removed in DTouchUp.
    /// </summary>
    Hashtable hashtable = new Hashtable();


    /// <summary>
    /// Time of Start; Update ignores touches for the first two seconds after it.
    /// </summary>
    float startTime;
    /// <summary>
    /// Handles a touch beginning. Only rules out of cooldown whose source is the hit object are
    /// considered, and the first of them decides. The object is clicked if canBeClicked holds for
    /// any of its CLICK rules, otherwise dragged if canBeDragged holds; either way that rule's
    /// cooldown starts and the loop ends.
    /// </summary>
    protected void DTouchStart(Vector2 position, int fingerID)
    {
    	RaycastHit2D hit = hitObject(position);
        if (hit && hit.transform != null && hit.transform.gameObject != null)
        {
            GameObject g = hit.collider.gameObject;
            		print(g.name);
            foreach (DaDElement beh in behaviours)
            {
                if (beh.nextBehaviourTime > Time.time) continue;
                print("loop");
                if (g == beh.source)
                {
                    if (canBeClicked(g))
                    {
                        clickEvent(g);
                        print("click");
                        beh.nextBehaviourTime = Time.time + beh.waittime;
                        break;
                    }
                    else if (canBeDragged(g))
                    {

                    	beh.nextBehaviourTime = Time.time + beh.waittime;
                        print("drag");
                        
                        // Records the drag: the animator is paused and the box collider switched
                        // off so the object neither animates nor blocks hitObject while it follows
                        // the finger. Its start position is kept for the return on release.
                        DaDTouched touched = new DaDTouched();
                        touched.touchId = fingerID;
                        touched.touchedObject = g;
                        Animator anim = (Animator)touched.touchedObject.GetComponent("Animator");
                        if(anim){
                        	anim.enabled = false;
                        }
                        setEnabled(g, false);
                        touched.initPosition = g.transform.position;
                        // Hashtable.Add throws on a key already present, so a finger cannot start
                        // a second drag before its first entry is removed in DTouchUp.
                        hashtable.Add(fingerID, touched);
                        g.GetComponent<Renderer>().material.SetColor("_Color", Color.green);
                        break;
                    }
                }
            }
            
        }
    }

    /// <summary>
    /// Moves the dragged object under the finger and fires MOVE rules for whatever lies beneath it.
    /// The time step is clamped to at least 0.05 s, so eight moves of 0.02 s each count as 0.4 s
    /// rather than 0.16 s toward the 0.25 s threshold.
    /// </summary>
    void DTouchMove(Vector2 position, int fingerID, float deltatime)
    {
    	print ("move");
    	if(deltatime < 0.05){
    		deltatime = 0.05f;
    	}
        if (! hashtable.ContainsKey(fingerID)) return;

        DaDTouched touched = (DaDTouched) hashtable[fingerID];
        if (touched == null) return;

        print ("move 2 touched: " + touched.touchedObject.name);
        // The screen point becomes a world point while the object's own z is kept, so its depth
        // does not change.
        Vector3 wantedPosition = Camera.main.ScreenToWorldPoint(position);
        wantedPosition.z = touched.touchedObject.transform.position.z;
        touched.touchedObject.transform.position = wantedPosition;

            // The object's box collider is turned off for the raycast so the hit is the object
            // beneath it, then restored to whatever enabled state it had.
            BoxCollider2D boxc2d = (BoxCollider2D)touched.touchedObject.GetComponent("BoxCollider2D");
            bool boxactive = false;
            if(boxc2d!=null){
            	boxactive = boxc2d.enabled;
            	boxc2d.enabled = false;
            }
            RaycastHit2D hit = hitObject(position);
	        if (hit && hit.transform != null && hit.transform.gameObject != null)
	        {
	            GameObject g = hit.collider.gameObject;
	            print("recmove: "+g.name);
	            moveEvent(touched, g, deltatime);
	        }
            if(boxc2d!=null){
            	boxc2d.enabled = boxactive;
            }
    }

    /// <summary>
    /// Ends a drag: restores the animator, puts the object back at its start position and fires
    /// DROP rules against the object under the finger. It then resets the tint and collider and
    /// forgets the finger. A finger with no drag entry, such as one whose touch began on a
    /// clickable object, is ignored.
    /// </summary>
    void DTouchUp(Vector2 position, int fingerID)
    {
        if (!hashtable.ContainsKey(fingerID)) return;

        DaDTouched touched = (DaDTouched)hashtable[fingerID];
        if (touched == null) return;

        Animator anim = (Animator)touched.touchedObject.GetComponent("Animator");
        if (anim)
        {
            anim.enabled = true;
        }

        touched.touchedObject.transform.position = touched.initPosition;

        

        RaycastHit2D hit = hitObject(position);

        if (hit && hit.transform != null && hit.transform.gameObject != null)
        {
            print("drop hit "+hit.transform.gameObject.name);
            GameObject g = hit.collider.gameObject;
            dropEvent(touched.touchedObject, g);
        }

        touched.touchedObject.transform.position = touched.initPosition;
        touched.touchedObject.GetComponent<Renderer>().material.SetColor("_Color", Color.white);
        setEnabled(touched.touchedObject, true);
        // Removing the entry frees the finger id for its next DTouchStart.
        hashtable.Remove(fingerID);
    }

    /// <summary>
    /// The complex rules are unpacked before the pairs, so their expanded rules come earlier in
    /// behaviours.
    /// </summary>
    void Start()
    {
        startTime = Time.time;
        unpackComplex();
        unpackPairs();
    }
    /// <summary>
    /// Appends one DaDElement per source (destation null) when a complex rule has no destinations,
    /// or one per source and destination pair otherwise; complex rules with no sources add nothing.
    /// Actions are copied per generated rule, so each can resolve its own target via
    /// findGameObjectByName and keep its own lastTimePlayed. The state lists are arrays and so are
    /// shared rather than copied.
    /// </summary>
    void unpackComplex(){
    	if(complexbehaviours.Length>0){
    		List<DaDElement> newElement = new List<DaDElement>();
    		foreach(DaDElementComplex ele in complexbehaviours){
    			if(ele.source.Length > 0){
    				if(ele.destation.Length == 0){
    					foreach(GameObject src in ele.source){
		    				DaDElement newEle =  new DaDElement();
		    				newEle.destation = null;
		    				newEle.destationStateFrom = ele.destationStateFrom;
		    				newEle.destationStateTo = ele.destationStateTo;
		    				newEle.destationsStateIn = ele.destationsStateIn;
		    				newEle.dragType = ele.dragType;
		    				newEle.moveTime = ele.moveTime;
		    				newEle.myStateFrom = ele.myStateFrom;
		    				newEle.myStateTo = ele.myStateTo;
		    				newEle.srcStateLikeDst = ele.srcStateLikeDst;
		    				newEle.dstStateLikeDst = ele.dstStateLikeSrc;
		    				newEle.myStateIn = ele.myStateIn;
		    				newEle.nextBehaviourTime = ele.nextBehaviourTime;
		    				newEle.source = src;
		    				newEle.waittime = ele.waittime;
		    				newEle.stateTo = new DaDAction[ele.stateTo.Length];
		    				for(int i = 0; i < ele.stateTo.Length; i++){
		    					DaDAction act = ele.stateTo[i];
		    					DaDAction newact = new DaDAction();
		    					newEle.stateTo[i] = newact;
		    					newact.actionType = act.actionType;
		    					newact.animationClip = act.animationClip;
		    					newact.animatorParam = act.animatorParam;
		    					newact.animatorParamType = act.animatorParamType;
		    					newact.animatorValue = act.animatorValue;
		    					newact.audioClip = act.audioClip;
		    					newact.lastTimePlayed = act.lastTimePlayed;
		    					// Targets named with the src placeholders resolve against this
		    					// source; dst placeholders resolve to null here.
		    					newact.obj = findGameObjectByName(act.obj, src, null);
		    					
		    					newact.value = act.value;
		    				}
		    				newElement.Add(newEle);
		    			}
	    			}else{
		    			foreach(GameObject src in ele.source){
			    			foreach(GameObject dest in ele.destation){
			    				DaDElement newEle =  new DaDElement();
			    				newEle.destation = dest;
			    				newEle.destationStateFrom = ele.destationStateFrom;
			    				newEle.destationStateTo = ele.destationStateTo;
			    				newEle.destationsStateIn = ele.destationsStateIn;
			    				newEle.dragType = ele.dragType;
			    				newEle.moveTime = ele.moveTime;
			    				newEle.myStateFrom = ele.myStateFrom;
			    				newEle.myStateTo = ele.myStateTo;
			    				newEle.dstStateLikeDst = ele.dstStateLikeSrc;
			    				newEle.srcStateLikeDst = ele.srcStateLikeDst;
			    				newEle.myStateIn = ele.myStateIn;
			    				newEle.destationsStateIn = ele.destationsStateIn;
			    				newEle.nextBehaviourTime = ele.nextBehaviourTime;
			    				newEle.source = src;
			    				newEle.waittime = ele.waittime;
			    				newEle.stateTo = new DaDAction[ele.stateTo.Length];
			    				for(int i = 0; i < ele.stateTo.Length; i++){
			    					DaDAction act = ele.stateTo[i];
			    					DaDAction newact = new DaDAction();
			    					newEle.stateTo[i] = newact;
			    					newact.actionType = act.actionType;
			    					newact.animationClip = act.animationClip;
			    					newact.animatorParam = act.animatorParam;
			    					newact.animatorParamType = act.animatorParamType;
			    					newact.animatorValue = act.animatorValue;
			    					newact.audioClip = act.audioClip;
			    					newact.lastTimePlayed = act.lastTimePlayed;
			    					newact.obj = findGameObjectByName(act.obj, src, dest);
			    					
			    					newact.value = act.value;
			    				}
			    				newElement.Add(newEle);
			    			}
		    			}
		    		}
    			}
    		}

    		// A new array is built because arrays cannot grow; existing rules keep their positions
    		// ahead of the generated ones.
    		DaDElement[] allBehaviour = new DaDElement[behaviours.Length+newElement.Count];
    		for (int i = 0; i < behaviours.Length; i++) {
    			allBehaviour[i] = behaviours[i];
    		}
    		for (int i = 0; i < newElement.Count; i++) {
    			allBehaviour[i+behaviours.Length] = newElement[i];
    		}
    		behaviours = allBehaviour;
    		
    	}

    }
    /// <summary>
    /// Resolves an action's target placeholder. A name starting with "src_" is looked up as the
    /// source's name, an underscore and the rest: for source "Box" and target "src_lid" it finds
    /// "Box_lid". "dst_" works the same way with the destination, "src" and "dst" give the objects
    /// themselves, and any other object is returned as is.
    /// </summary>
    GameObject findGameObjectByName(GameObject findObject, GameObject source, GameObject destation){
    	if(findObject == null)
    		return null;

    	 if(findObject.name.StartsWith("src_")){
    		return GameObject.Find(source.name + "_" + findObject.name.Replace("src_", string.Empty));
    	}
    	else if(findObject.name.StartsWith("dst_")){
    		// When destation is null, as it is for rules without a destination, a "dst_" name
    		// resolves to nothing.
    		return destation == null ? null : GameObject.Find(destation.name + "_" + findObject.name.Replace("dst_", string.Empty));
    	}
    	else if(findObject.name == "src"){
    		return source;
    	}else if(findObject.name == "dst"){
    		return destation;
    	}else{
    		return findObject;
    	}
    }
    /// <summary>
    /// Appends one DaDElement per pair with its own source and destination, plus a reversed one
    /// when the pair is mixed; pair rules with no pairs add nothing. As in unpackComplex, actions
    /// are copied so that placeholders resolve per pair.
    /// </summary>
    void unpackPairs(){
    	if(pairbehaviours.Length>0){
    		List<DaDElement> newElement = new List<DaDElement>();
    		foreach(DaDPair ele in pairbehaviours){
    			if(ele.pairs.Length > 0){
    				foreach(DaDSinglePair pair in ele.pairs){
    					DaDElement newEle =  new DaDElement();
	    				newEle.destation = null;
	    				newEle.destationStateFrom = ele.destationStateFrom;
	    				newEle.destationStateTo = ele.destationStateTo;
	    				newEle.destationsStateIn = ele.destationsStateIn;
	    				newEle.dragType = ele.dragType;
	    				newEle.moveTime = ele.moveTime;
	    				newEle.myStateFrom = ele.myStateFrom;
	    				newEle.myStateTo = ele.myStateTo;
	    				newEle.srcStateLikeDst = ele.srcStateLikeDst;
	    				newEle.dstStateLikeDst = ele.dstStateLikeSrc;
	    				newEle.myStateIn = ele.myStateIn;
	    				newEle.nextBehaviourTime = ele.nextBehaviourTime;
	    				newEle.source = pair.source;
	    				newEle.destation = pair.destation;
	    				newEle.waittime = ele.waittime;
	    				newEle.stateTo = new DaDAction[ele.stateTo.Length];
	    				for(int i = 0; i < ele.stateTo.Length; i++){
	    					DaDAction act = ele.stateTo[i];
	    					DaDAction newact = new DaDAction();
	    					newEle.stateTo[i] = newact;
	    					newact.actionType = act.actionType;
	    					newact.animationClip = act.animationClip;
	    					newact.animatorParam = act.animatorParam;
	    					newact.animatorParamType = act.animatorParamType;
	    					newact.animatorValue = act.animatorValue;
	    					newact.audioClip = act.audioClip;
	    					newact.lastTimePlayed = act.lastTimePlayed;
	    					newact.obj = findGameObjectByName(act.obj, pair.source, pair.destation);
	    							
	    					newact.value = act.value;
	    				}
	    				newElement.Add(newEle);
	    				if(pair.mixed){
	    					newEle = new DaDElement();
		    				newEle.destation = null;
		    				newEle.destationStateFrom = ele.destationStateFrom;
		    				newEle.destationStateTo = ele.destationStateTo;
		    				newEle.destationsStateIn = ele.destationsStateIn;
		    				newEle.dragType = ele.dragType;
		    				newEle.moveTime = ele.moveTime;
		    				newEle.myStateFrom = ele.myStateFrom;
		    				newEle.myStateTo = ele.myStateTo;
		    				newEle.srcStateLikeDst = ele.srcStateLikeDst;
		    				newEle.dstStateLikeDst = ele.dstStateLikeSrc;
		    				newEle.myStateIn = ele.myStateIn;
		    				newEle.nextBehaviourTime = ele.nextBehaviourTime;
		    				// Roles swap: the pair's destination is dragged onto its source, and
		    				// placeholders resolve with src and dst exchanged.
		    				newEle.source = pair.destation;
		    				newEle.destation = pair.source;
		    				newEle.waittime = ele.waittime;
		    				newEle.stateTo = new DaDAction[ele.stateTo.Length];
		    				for(int i = 0; i < ele.stateTo.Length; i++){
		    					DaDAction act = ele.stateTo[i];
		    					DaDAction newact = new DaDAction();
		    					newEle.stateTo[i] = newact;
		    					newact.actionType = act.actionType;
		    					newact.animationClip = act.animationClip;
		    					newact.animatorParam = act.animatorParam;
		    					newact.animatorParamType = act.animatorParamType;
		    					newact.animatorValue = act.animatorValue;
		    					newact.audioClip = act.audioClip;
		    					newact.lastTimePlayed = act.lastTimePlayed;
		    					newact.obj = findGameObjectByName(act.obj, pair.destation, pair.source);
		    							
		    					newact.value = act.value;
		    				}
		    				newElement.Add(newEle);
	    				}
	    							
	    			}
    			}
    		}

    		DaDElement[] allBehaviour = new DaDElement[behaviours.Length+newElement.Count];
    		for (int i = 0; i < behaviours.Length; i++) {
    			allBehaviour[i] = behaviours[i];
    		}
    		for (int i = 0; i < newElement.Count; i++) {
    			allBehaviour[i+behaviours.Length] = newElement[i];
    		}
    		behaviours = allBehaviour;
    		
    	}

    }

	/// <summary>
	/// Routes each touch by phase. A Moved touch is passed on only when its frame delta, summed
	/// over both axes, exceeds one pixel; for example, a delta of (0.6, 0.3) is dropped.
	/// </summary>
	void Update ()
    {
        if (Time.time <= startTime + 2f) return;

        if (Input.touchCount > 0)
        {
            foreach (Touch touch in Input.touches)
            {
            	
                if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
                {
                    DTouchUp(touch.position, touch.fingerId);
                }
                else if (touch.phase == TouchPhase.Began)
                {
                    DTouchStart(touch.position, touch.fingerId);
                }
                else if (touch.phase == TouchPhase.Moved)
                {
                	if(Math.Abs(touch.deltaPosition.x)+Math.Abs(touch.deltaPosition.y)>1.0f)
                    	DTouchMove(touch.position, touch.fingerId, touch.deltaTime);
                }
            }
        }
    }
    /// <summary>
    /// True when value occurs in arr; a null array never matches.
    /// </summary>
    bool inArray(int[] arr, int value){
    	if(arr != null){
	    	foreach(int val in arr){
	    		if(val == value)return true;
	    	}
	    }
    	return false;
    }
    /// <summary>
    /// Runs every DROP rule whose source and destination are exactly these two objects and whose
    /// destination and source conditions both hold. Both states are read once before the loop, so
    /// actions that change them do not affect which later rules match in the same drop. Drops have
    /// no cooldown check.
    /// </summary>
    void dropEvent(GameObject src, GameObject dest){
    	int stateSrc = getState(src);
    	int stateDst = getState(dest);
        foreach (DaDElement beh in behaviours)
        {
            if(beh.dragType != DadDragType.DROP)continue;
            if(beh.destation != dest) continue;
            if(beh.source != src) continue;
            

            // The destination passes by range, by list, or by equality with the source state when
            // dstStateLikeDst is set. For example, From 0 and To 0 with stateDst -1 fails unless
            // -1 is in the list or the states match.
            if (
            	(beh.destationStateFrom <= stateDst && beh.destationStateTo >= stateDst) ||
                       inArray(beh.destationsStateIn, stateDst) ||
                            (beh.dstStateLikeDst && stateSrc == stateDst)
                       ){
            	if(	(beh.myStateFrom <= stateSrc && beh.myStateTo >= stateSrc) ||
                        inArray(beh.myStateIn, stateSrc) ||
                            (beh.srcStateLikeDst && stateSrc == stateDst)
                    ){
            		foreach(DaDAction act in beh.stateTo){
        				setState(act.obj, act.actionType, act.value, src);
                        if (act.audioClip != null)
                        {
                            // Sounds play through an AudioSource on the main camera.
                            Camera.main.GetComponent<AudioSource>().PlayOneShot(act.audioClip);
                        }
                        if (act.animationClip != null)
                        {
                            // Animation clips are played by name on the target's Animation
                            // component and then cross-faded.
                            act.obj.GetComponent<Animation>().Play(act.animationClip.name);
                            act.obj.GetComponent<Animation>().CrossFade(act.animationClip.name);
                        }
                        if (act.animatorParam != null)
                        {
                            setAnimatorParam(act);

                        }
        			}
            	}
            }
            
        }
    }

    /// <summary>
    /// Sets, raises or lowers an integer animator parameter on the action's target. Names shorter
    /// than three characters are ignored. For example, with ADD a parameter at 2 and animatorValue
    /// 3 becomes 5. Any other animatorParamType, or a target without an Animator, changes nothing.
    /// </summary>
    void setAnimatorParam(DaDAction dadaction){
    	if (dadaction.animatorParam == null || dadaction.animatorParam.Length < 3)
        	return;

        Animator anim = (Animator)dadaction.obj.GetComponent("Animator");
        if (anim != null)
        {
        	if(dadaction.animatorParamType == DadActionType.SET){
            	anim.SetInteger(dadaction.animatorParam, dadaction.animatorValue);
            }else if(dadaction.animatorParamType == DadActionType.ADD){
            	int addVal = anim.GetInteger(dadaction.animatorParam) +dadaction.animatorValue;
            	anim.SetInteger(dadaction.animatorParam, addVal);
            }else if(dadaction.animatorParamType == DadActionType.DECREASE){
            	int decVal = anim.GetInteger(dadaction.animatorParam)-dadaction.animatorValue;
            	anim.SetInteger(dadaction.animatorParam, decVal);
            }
        }
    }
    /// <summary>
    /// Fires MOVE rules matching the dragged object and the object under it, using the same
    /// condition checks as dropEvent. Hover time adds up in moveTime and the actions run once per
    /// 0.25 s, subject to the cooldown; for example, 0.3 s fires once and leaves 0.05 s toward the
    /// next firing.
    /// </summary>
    void moveEvent(DaDTouched tsrc, GameObject dest, float deltaTime){
    	int stateSrc = getState(tsrc.touchedObject);
    	int stateDst = getState(dest);
        foreach (DaDElement beh in behaviours)
        {
            if (beh.dragType == DadDragType.MOVE)
            {
                if (beh.destation == dest && beh.source == tsrc.touchedObject)
                {
                    if (
            			(beh.destationStateFrom <= stateDst && beh.destationStateTo >= stateDst) ||
	                           inArray(beh.destationsStateIn, stateDst) ||
	                                (beh.dstStateLikeDst && stateSrc == stateDst)
	                           ){
	            		if(	(beh.myStateFrom <= stateSrc && beh.myStateTo >= stateSrc) ||
	                            inArray(beh.myStateIn, stateSrc) ||
	                                (beh.srcStateLikeDst && stateSrc == stateDst)
	                        ){
	                        beh.moveTime += deltaTime;
	                        print ("aaamove: "+ tsrc.touchedObject.name +" "+dest.name );
	                        if (beh.moveTime >= 0.25f)
	                        {

	                            // During cooldown moveTime keeps growing, so the firing after it
	                            // can leave more than 0.25 s carried over.
	                            if (beh.nextBehaviourTime > Time.time) continue;
	                            beh.nextBehaviourTime = Time.time + beh.waittime;
	                            foreach (DaDAction act in beh.stateTo)
	                            {
	                                setState(act.obj, act.actionType, act.value, tsrc.touchedObject);

	                                if (act.animatorParam != null)
	                                {
	                                    setAnimatorParam(act);
	                                }
	                                // A sound is started only if its previous play has finished,
	                                // so continuous hovering does not stack copies of the clip.
	                                if (act.audioClip != null && (act.lastTimePlayed + act.audioClip.length < Time.time))
	                                {
	                                    act.lastTimePlayed = Time.time;
	                                    Camera.main.GetComponent<AudioSource>().PlayOneShot(act.audioClip);
	                                }

	                            }
	                            // The remainder is kept, and nothing in this class resets moveTime
	                            // otherwise, so partial hover time carries over between drags.
	                            beh.moveTime = beh.moveTime - 0.25f;
	                        }
	                    }
	                }
	            }
            }
        }
    }
    /// <summary>
    /// Runs every CLICK rule for this object whose source state passes the range or list test;
    /// there is no destination test and no srcStateLikeDst. The state is read once, before any
    /// action changes it.
    /// </summary>
    void clickEvent(GameObject obj){
    	int state = getState(obj);
        foreach (DaDElement beh in behaviours)
        {
            if (beh.dragType == DadDragType.CLICK)
            {
                if (beh.source == obj)
                {
                    if ((beh.myStateFrom <= state && beh.myStateTo >= state) ||
                        inArray(beh.myStateIn, state)
                        )
                    {
                        foreach (DaDAction act in beh.stateTo)
                        {
                            setState(act.obj, act.actionType, act.value, obj);
                            if (act.audioClip != null)
                            {
                                Camera.main.GetComponent<AudioSource>().PlayOneShot(act.audioClip);
                            }
                            if (act.animationClip != null)
                            {
                            	
                                // Unlike drops, click animations are played without a cross-fade.
                                act.obj.transform.GetComponent<Animation>().Play(act.animationClip.name);
                            }
                            if (act.animatorParam != null)
                            {
                                setAnimatorParam(act);

                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Returns the object's DaDState value, or -1 when the object is null or has none; -1 then
    /// takes part in range checks like any other state.
    /// </summary>
    int getState(GameObject obj){
    	if (obj == null) return -1;
    	DaDState state = (DaDState)obj.GetComponent("DaDState");
        if (state == null) return -1;
        return state.state;
    }
    /// <summary>
    /// COPY copies the state of src, which is the clicked object for click actions.
    /// </summary>
    void setState(GameObject obj , DadActionType type, int value, GameObject src){
    	if (obj == null) return;
    	DaDState state = (DaDState)obj.GetComponent("DaDState");
        if (state == null) return;
    	if (type == DadActionType.ADD){
            state.state += value;
        }
        else if (type == DadActionType.DECREASE)
        {
            state.state -= value;
        }
        else if (type == DadActionType.SET)
        {
            state.state = value;
        }
        else if(type == DadActionType.COPY){   
            DaDState srcState = (DaDState)src.GetComponent("DaDState");   
            state.state  = srcState.state;
        }
    }
    /// <summary>
    /// True when some DROP or MOVE rule for this object could fire right now against its configured
    /// destination, using that destination's current state (-1 for none). DTouchStart uses it to
    /// decide whether a touch may start a drag.
    /// </summary>
    public bool canBeDragged(GameObject obj)
    {
        int state = getState(obj);
        foreach (DaDElement beh in behaviours)
        {
            int stateDst = getState(beh.destation);
            if (beh.source == obj)
            {
                print(state + "    " + stateDst);
                if (beh.dragType == DadDragType.DROP ||     beh.dragType == DadDragType.MOVE 
                    ) {

                    if ((beh.destationStateFrom <= stateDst && beh.destationStateTo >= stateDst) ||
                       inArray(beh.destationsStateIn, stateDst) ||
                            (beh.dstStateLikeDst && state == stateDst)
                       )
                        if ((beh.myStateFrom <= state && beh.myStateTo >= state) ||
                            inArray(beh.myStateIn, state) ||
                                (beh.srcStateLikeDst && state == stateDst)
                        ){
                            print("true");
                            return true;
                    }
                }
            }
        }
        return false;
    }
    /// <summary>
    /// True when some CLICK rule for this object has its source state in range or in the list.
    /// DTouchStart checks this before canBeDragged, so clicking wins when both apply.
    /// </summary>
    public bool canBeClicked(GameObject obj)
    {
    	
        int state = getState(obj);
        foreach (DaDElement beh in behaviours)
        {
            int stateDst = getState(beh.destation);
            if (beh.dragType == DadDragType.CLICK)
            {
                if (beh.source == obj)
                {
                    if ((beh.myStateFrom <= state && beh.myStateTo >= state) ||
                        inArray(beh.myStateIn, state)
                        )
                        return true;
                }
            }
        }
        return false;
    }
    

        /// <summary>
        /// Hit-tests a touch with a 2D linecast along a diagonal centred on the touch ray's origin,
        /// 0.3 units out on each axis. A ray origin at (2, 1) casts from (1.7, 0.7) to (2.3, 1.3),
        /// and the first collider on the masked layers along that line is returned.
        /// </summary>
        RaycastHit2D hitObject(Vector2 position)
        {
            Ray ray =Camera.main.ScreenPointToRay(position);
            Vector2 start =  new Vector2(ray.origin.x-0.3f, ray.origin.y-0.3f);
            Vector2 end =  new Vector2(ray.origin.x+0.3f, ray.origin.y+0.3f);

            return Physics2D.Linecast(start, end, touchInputMask);
        }
        /// <summary>
        /// Switches only the BoxCollider2D; other collider types stay as they are.
        /// </summary>
        void setEnabled(GameObject obj, bool value){
        	BoxCollider2D boxc2d = (BoxCollider2D)obj.GetComponent("BoxCollider2D");
        	if(boxc2d != null){
        		boxc2d.enabled = value;
        	}

        }
}

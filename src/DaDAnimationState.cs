/*
 * Shows a sprite and switches 2D colliders according to the object's DaDState value. Each frame it
 * applies every entry whose inclusive state range contains the current state. A change of state
 * starts a delay taken from the first matching entry's waittime, and nothing is applied until that
 * delay passes. Start can capture the object's initial sprite into entries marked selfSprite.
 */
using UnityEngine;
using System;

/// <summary>
/// One state range mapped to a sprite and a collider setting; waittime delays the switch after the
/// state changes into the range.
/// </summary>
[Serializable]
public class DaDAnimationStateElement
{
	[SerializeField]
	public float waittime;

	[SerializeField]
	public int myStateFrom;
	[SerializeField]
	public int myStateTo;

	[SerializeField]
	public Sprite sprite;

	/// <summary>
	/// When set, Start replaces sprite with the SpriteRenderer's sprite at that moment.
	/// </summary>
	[SerializeField]
	public bool selfSprite;

	[SerializeField]
	public D2DColidorEnabled colidor2d;
}

[Serializable]
public class DaDAnimationState : MonoBehaviour {

	/// <summary>
	/// Last state seen; it starts at 0, so an initial state of 0 starts no delay.
	/// </summary>
	[HideInInspector]
	public int laststate;
	
	[HideInInspector]
	public float nextStateTime;
	
	public DaDAnimationStateElement[] frames;
	void Start () {
		foreach(DaDAnimationStateElement frame in frames){
			if(frame.selfSprite){
				SpriteRenderer sr = (SpriteRenderer)GetComponent("SpriteRenderer");
				if(sr != null){
					frame.sprite = sr.sprite;
				}
			}

		}

	}
	
	// Update is called once per frame
	void Update () {
		// Without a DaDState nothing changes. When the state changes, the first matching entry
		// updates laststate and sets nextStateTime; for example, waittime 0.5 and a change at t=10
		// apply the sprite from t=10.5. If several entries match, all are applied in order and the
		// last one wins.
		DaDState st = (DaDState)GetComponent("DaDState");

        if (st != null)
        {
            int state = st.state;
            foreach (DaDAnimationStateElement frame in frames)
            {
                if(frame.myStateFrom <= state && frame.myStateTo >= state){
                	if(state != laststate){
                		laststate = state;
                		nextStateTime = Time.time + frame.waittime;
                	}
                	if(Time.time < nextStateTime)continue;
                    GetComponent<SpriteRenderer>().sprite = frame.sprite;

                    BoxCollider2D boxc2d = (BoxCollider2D)GetComponent("BoxCollider2D");

                    if (boxc2d != null)
                    {
                        // NO and YES force the collider off or on; BASE_ON_SPRITE enables it only
                        // when the entry has a sprite, and any other value disables it.
                        if (frame.colidor2d == D2DColidorEnabled.NO)
                        {
                            boxc2d.enabled = false;
                        }
                        else if (frame.colidor2d == D2DColidorEnabled.YES)
                        {
                            boxc2d.enabled = true;
                        }
                        else if (frame.sprite != null && frame.colidor2d == D2DColidorEnabled.BASE_ON_SPRITE)
                        {
                            boxc2d.enabled = true;
                        }
                        else
                        {
                            boxc2d.enabled = false;
                        }
                    }

                    // The polygon collider follows the same rule as the box collider.
                    PolygonCollider2D polygonc2d = (PolygonCollider2D)GetComponent("PolygonCollider2D");
                    if (polygonc2d != null)
                    {
                        if (frame.colidor2d == D2DColidorEnabled.NO)
                        {
                            polygonc2d.enabled = false;
                        }
                        else if (frame.colidor2d == D2DColidorEnabled.YES)
                        {
                            polygonc2d.enabled = true;
                        }
                        else if (frame.sprite != null && frame.colidor2d == D2DColidorEnabled.BASE_ON_SPRITE)
                        {
                            polygonc2d.enabled = true;
                        }
                        else
                        {
                            polygonc2d.enabled = false;
                        }
                    }
                    
                }
            }
        }
	}
}

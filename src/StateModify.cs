/*
 * Waits for a source object's integer state to fall within an inclusive range, then after a delay
 * applies a list of actions that change other objects' states and integer animator parameters and
 * play their sounds through the main camera's AudioSource. Update runs a countdown kept in
 * finishTime, with zero meaning no countdown is running. The helper methods read and write the
 * DaDState and Animator components on the target objects.
 */
using UnityEngine;



    public class StateModify : MonoBehaviour
    {
        /// <summary>
        /// Time at which the actions fire. Zero marks that no countdown is running.
        /// </summary>
        private float finishTime;
    [SerializeField]
    public float seconds;
    [SerializeField]
    public GameObject source;
    [SerializeField]
    public int sourceStateFrom;
    [SerializeField]
    public int sourceStateTo;
    public DaDAction[] actions;
        // Use this for initialization
        void Start()
        {
        }
	
        // Update is called once per frame
        void Update()
        {
            //check source state
            int state = getState(source);
            if (state >= sourceStateFrom & state <= sourceStateTo)
            {

                // Example: with seconds = 2 and the state first in range at Time.time 10,
                // finishTime becomes 12 and the actions fire on the first frame after 12. Leaving
                // the range does not clear finishTime, so coming back after 12 fires at once.
                if (finishTime == 0)
                {
                    finishTime = Time.time + seconds;


                }
                if (finishTime != 0 && finishTime < Time.time)
                {

                    // Clearing first lets the next in-range frame start a new countdown, so the
                    // actions repeat about every seconds while the source stays in range.
                    finishTime = 0;
                    foreach (DaDAction action in actions)
                    {
                        setState(action.obj, action.actionType, action.value);
                        if (action.animatorParam.Length > 2)
                        {
                            setAnimatorParam(action);
                        }
                    }

                    foreach (DaDAction action in actions)
                    {
                        if (action.audioClip != null)
                        {
                            print(action.audioClip.name);
                            print("played : " + action.lastTimePlayed + action.audioClip.length + "   " + Time.time);

                        }
                        if (action.audioClip != null)
                        {
                            // A clip plays again only after its last play has run its full length,
                            // or if it has never played. lastTimePlayed is kept on the action, so
                            // the check carries across firings.
                            if (action.lastTimePlayed + action.audioClip.length < Time.time || action.lastTimePlayed == 0)
                            {
                                action.lastTimePlayed = Time.time;
                                Camera.main.GetComponent<AudioSource>().PlayOneShot(action.audioClip);
                                print("audio");
                            }
                        }
                    }



                }
            }

        }

        void setAnimatorParam(DaDAction dadaction)
        {
            if (dadaction.animatorParam == null)
            {
                return;
            }
            if (dadaction.animatorParam.Length < 3)
            {
                return;
            }
            // The Animator is found by type name on the action's target object. Without one, the
            // parameter change is skipped.
            Animator animator = (Animator)dadaction.obj.GetComponent("Animator");
            if (animator != null)
            {
                if (dadaction.animatorParamType == DadActionType.SET)
                {
                    animator.SetInteger(dadaction.animatorParam, dadaction.animatorValue);
                }
                else if (dadaction.animatorParamType == DadActionType.ADD)
                {
                    // ADD and DECREASE read the current integer and write back the sum or
                    // difference. Any other type leaves the parameter unchanged.
                    int cur = animator.GetInteger(dadaction.animatorParam);
                    cur += dadaction.animatorValue;
                    animator.SetInteger(dadaction.animatorParam, cur);

                }
                else if (dadaction.animatorParamType == DadActionType.DECREASE)
                {
                    int cur = animator.GetInteger(dadaction.animatorParam);
                    cur -= dadaction.animatorValue;
                    animator.SetInteger(dadaction.animatorParam, cur);

                }
            }
        }

        /// <summary>
        /// ADD and DECREASE shift the target's state.state by value, and SET replaces it. A null
        /// object or one without a DaDState is ignored.
        /// </summary>
        void setState(GameObject obj, DadActionType type, int value)
        {
            if (obj == null)
            {
                return;
            }
            DaDState state = (DaDState)obj.GetComponent("DaDState");
            if (state == null)
            {
                return;
            }
            if (type == DadActionType.ADD)
            {
                state.state = state.state + value;
            }
            else if (type == DadActionType.DECREASE)
            {
                state.state = state.state - value;

            }
            else if (type == DadActionType.SET)
            {
                state.state = value;
            }
        }
        int getState(GameObject obj)
        {
            if (obj == null)
            {
                return -1;
            }
            DaDState state = (DaDState)obj.GetComponent("DaDState");
            if (state == null)
            {
                return -1;
            }
            return state.state;
        }
    }


    /// <summary>
    /// Holds one list of actions, so StateModifyRandom can keep an array of alternative lists.
    /// </summary>
    [System.Serializable]
    public class ElementState
    {
    [SerializeField]
    public DaDAction[] actions;
    }

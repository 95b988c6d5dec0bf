/*
 * Works like a delayed state trigger, but first picks one of several action lists at random. While
 * the source object's state stays within an inclusive range, it plays that list's sounds when the
 * countdown starts. When the countdown ends, it applies the list's state and animator changes and
 * then draws a new list for the next round. finishTime links the two steps, with zero meaning
 * idle. The helper methods read and write the DaDState and Animator components on the target
 * objects.
 */
using UnityEngine;

    public class StateModifyRandom : MonoBehaviour
    {
        /// <summary>
        /// Time at which the chosen actions fire. Zero means no countdown is running.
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
        [SerializeField]
            public ElementState[] actionsMultiples;

        /// <summary>
        /// The list in use for the current round. It is set in Start and replaced after each
        /// firing.
        /// </summary>
        protected DaDAction[] actions;
        // Use this for initialization
        void Start()
        {
            actions = null;
            // The integer form of Random.Range excludes its upper bound, so with three lists it
            // yields 0, 1 or 2.
            int randomAction = Random.Range(0, actionsMultiples.Length);
            actions = actionsMultiples[randomAction].actions;
        }
	
        // Update is called once per frame
        void Update()
        {
            //check source state
            int state = getState(source);
            if (state >= sourceStateFrom & state <= sourceStateTo)
            {

                // Sounds play when the countdown starts, not when the state changes are applied at
                // its end.
                if (finishTime == 0)
                {
                    finishTime = Time.time + seconds;
                    foreach (DaDAction action in actions)
                    {
                        if (action.audioClip != null)
                        {
                            print(action.audioClip.name);
                            print("played : " + action.lastTimePlayed + action.audioClip.length + "   " + Time.time);

                        }
                        if (action.audioClip != null)
                        {
                            // A clip replays only once its previous play has had time to finish,
                            // or if it has never played. For example, a 3 second clip last played
                            // at 5 can play again after Time.time 8.
                            if (action.lastTimePlayed + action.audioClip.length < Time.time || action.lastTimePlayed == 0)
                            {
                                action.lastTimePlayed = Time.time;
                                Camera.main.GetComponent<AudioSource>().PlayOneShot(action.audioClip);
                                print("audio");
                            }
                        }
                    }

                }
                if (finishTime != 0 && finishTime < Time.time)
                {

                    // Resetting to zero lets the next in-range frame start a new round, which
                    // plays its sounds at once.
                    finishTime = 0;
                    foreach (DaDAction action in actions)
                    {
                        setState(action.obj, action.actionType, action.value);
                        if (action.animatorParam.Length > 2)
                        {
                            setAnimatorParam(action);
                        }
                    }
                    //select next action

                    int randomAction = Random.Range(0, actionsMultiples.Length);
                    // The draw can return the list just used, so one set of actions may repeat
                    // several rounds in a row.
                    actions = actionsMultiples[randomAction].actions;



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
            // The Animator comes from the action's target object. Without one, only the DaDState
            // change applies.
            Animator animator = (Animator)dadaction.obj.GetComponent("Animator");
            if (animator != null)
            {
                if (dadaction.animatorParamType == DadActionType.SET)
                {
                    animator.SetInteger(dadaction.animatorParam, dadaction.animatorValue);
                }
                else if (dadaction.animatorParamType == DadActionType.ADD)
                {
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
        /// ADD and DECREASE shift state.state by value, and SET overwrites it. A null object or
        /// missing DaDState is ignored.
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
        /// <summary>
        /// Returns -1 when the object or its DaDState is missing, so Update can tell that case from
        /// a real state.
        /// </summary>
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

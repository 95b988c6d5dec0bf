using UnityEngine;

    /// <summary>
    /// Like StateModify, but picks one ElementState at random and runs its actions, drawing a new
    /// set after each firing.
    /// </summary>
    public class StateModifyRandom : MonoBehaviour
    {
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

        protected DaDAction[] actions;
        // Use this for initialization
        void Start()
        {
            actions = null;
            // The integer overload of Random.Range excludes the maximum, so the index is always
            // valid; an empty actionsMultiples throws here.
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

                // Unlike StateModify, clips play as soon as the range is entered, at the start of
                // the delay, not when the state changes apply.
                if (finishTime == 0)
                {
                    finishTime = Time.time + seconds;
                    foreach (DaDAction dada in actions)
                    {
                        if (dada.audioClip != null)
                        {
                            print(dada.audioClip.name);
                            print("played : " + dada.lastTimePlayed + dada.audioClip.length + "   " + Time.time);

                        }
                        if (dada.audioClip != null)
                        {
                            // Clip play time is stored on the DaDAction itself, so it is shared by
                            // every set and scene object that uses that action.
                            if (dada.lastTimePlayed + dada.audioClip.length < Time.time || dada.lastTimePlayed == 0)
                            {
                                dada.lastTimePlayed = Time.time;
                                Camera.main.GetComponent<AudioSource>().PlayOneShot(dada.audioClip);
                                print("audio");
                            }
                        }
                    }

                }
                // The check follows the timer start, so with seconds 0 the actions still wait for
                // a later frame when Time.time has advanced past the deadline.
                if (finishTime != 0 && finishTime < Time.time)
                {

                    finishTime = 0;
                    foreach (DaDAction dada in actions)
                    {
                        setState(dada.obj, dada.actionType, dada.value);
                        // Same length rule as setAnimatorParam, which a null name never reaches
                        // because Length throws first.
                        if (dada.animatorParam.Length > 2)
                        {
                            setAnimatorParam(dada);
                        }
                    }
                    //select next action

                    int randomAction = Random.Range(0, actionsMultiples.Length);
                    // The next set may repeat the current one; its clips play when the timer next
                    // starts.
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
            Animator myAn = (Animator)dadaction.obj.GetComponent("Animator");
            if (myAn != null)
            {
                if (dadaction.animatorParamType == DadActionType.SET)
                {
                    myAn.SetInteger(dadaction.animatorParam, dadaction.animatorValue);
                }
                else if (dadaction.animatorParamType == DadActionType.ADD)
                {
                    int cur = myAn.GetInteger(dadaction.animatorParam);
                    cur += dadaction.animatorValue;
                    myAn.SetInteger(dadaction.animatorParam, cur);

                }
                else if (dadaction.animatorParamType == DadActionType.DECREASE)
                {
                    int cur = myAn.GetInteger(dadaction.animatorParam);
                    cur -= dadaction.animatorValue;
                    myAn.SetInteger(dadaction.animatorParam, cur);

                }
            }
        }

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
        /// Returns -1 when source or its DaDState is missing, so the range test treats that as
        /// state -1.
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

using UnityEngine;
using System;

/// <summary>
/// One change a rule makes: the state of obj by actionType and value, a sound, an animation and an
/// animator integer parameter.
/// </summary>
[Serializable]
public class DaDAction
{
	[SerializeField]
	public GameObject obj;

	[SerializeField]
	public DadActionType actionType;

	[SerializeField]
	public int value;

	[SerializeField]
	public AudioClip audioClip;

	[SerializeField]
	public AnimationClip animationClip;

	[SerializeField]
	public string animatorParam;

	[SerializeField]
	public DadActionType animatorParamType;

	[SerializeField]
	public int animatorValue;

	[HideInInspector]
	public float lastTimePlayed;
}

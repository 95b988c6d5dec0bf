using UnityEngine;

/// <summary>
/// Holds the task voice clips of a level: clips[i] is in language langname[i] and is named after
/// its level. The last one woken is the instance findClip reads.
/// </summary>
public class LanguagePackSingleton : MonoBehaviour {

	[SerializeField]
	public string[] langname;

	[SerializeField]
	public AudioClip[] clips;

	static LanguagePackSingleton instance;

	void Awake () {
		instance = this;
	}

	/// <summary>
	/// Returns null when no clip has that language and level name.
	/// </summary>
	public static AudioClip findClip(string lang, string scene){
		if(!instance){
			return null;
		}
		for(int i = 0; i < instance.clips.Length; i++){
			if(instance.langname[i] == lang && instance.clips[i].name == scene){
				return instance.clips[i];
			}
		}
		return null;
	}
}

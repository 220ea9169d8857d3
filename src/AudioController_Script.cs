/*
 * Keeps one persistent audio player across scene loads and plays clips by name, mapping each of
 * six fixed strings to a slot of the inspector-set source array.
 */
using UnityEngine;

public class AudioController_Script : MonoBehaviour {

	[SerializeField]
	private AudioSource[] audioSourceArr;

	public static AudioController_Script instance;

	private string currentScene;
	
	void Awake () {
		CreateInstance ();
	}
	
	void CreateInstance () {
		if (instance == null) {
			instance = this;
			DontDestroyOnLoad (gameObject);
		}
		else {
			Destroy (gameObject);
		}
	}
	
	/// <summary>
	/// Indices 0 to 5 follow the case order, so the array needs at least six sources; any other
	/// name plays nothing.
	/// </summary>
	public void PlaySound (string type) {
		switch (type){
			case "EntranceBackgroundMusic":
				audioSourceArr [0].Play ();
				break;
			case "GameBackgroundMusic":
				audioSourceArr [1].Play ();
				break;
			case "GameOverMusic":
				audioSourceArr [2].Play ();
				break;
			case "CarCrash":
				audioSourceArr [3].Play ();
				break;
			case "HumanHit":
				audioSourceArr [4].Play ();
				break;
            case "LevelUp":
                audioSourceArr[5].Play();
                break;
        }

		
	}
	
	/// <summary>
	/// Stops every source, background music included.
	/// </summary>
	public void StopAllSounds () {
		for (int i = 0; i < audioSourceArr.Length; i++) {
            audioSourceArr[i].Stop();
		}
	}
    
}

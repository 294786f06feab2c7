using UnityEngine;

/// <summary>
/// Plays the riders' effects and the background music; the one instance is exposed through
/// AudioInstence.
/// </summary>
public class AudioManagerScript : MonoBehaviour
{
	static AudioManagerScript audioInstence;
	// Four effect sources for each horse n: run loop at 4n, jump at 4n+1, death at 4n+2, coin at 4n+3.
	public AudioSource[] audioSources;
	public AudioSource backGroundMusic;

	public static AudioManagerScript AudioInstence{
		get{ return audioInstence;}
	}

	void Awake(){
		audioInstence = this;
	}

	void Start () {
		// GUIManager.musicBtnTap saves 1 for music off.
		backGroundMusic.mute = PlayerPrefs.GetInt ("musicstate") == 1;
		backGroundMusic.Play ();
	}

	public void RunSound(int n){
		audioSources [4 * n].Play ();
	}

	public void jumpSound(int n){
		audioSources [4 * n + 1].Play ();
	}

	public void horseDie(int n){
		audioSources [4 * n].Stop ();
		audioSources [4 * n + 2].Play ();
	}

	public void Collectable(int n){
		audioSources [4 * n + 3].Play ();
	}

	public void pauseSound(){
		for (int i = 0; i < audioSources.Length; i++) {
			audioSources [i].Pause ();
		}
	}

	public void ResumeSound(){
		for (int i = 0; i < audioSources.Length; i++) {
			audioSources [i].UnPause ();
		}
	}
}

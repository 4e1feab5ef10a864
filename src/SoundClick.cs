/*
 * Plays background music and click sounds through one AudioSource, both gated by
 * MotoState.check_sound.
 */
using UnityEngine;

public class SoundClick : MonoBehaviour
{
	public AudioClip sound_click;
	bool check_sound = true;
	void Start ()
	{
		GetComponent<AudioSource> ().Pause ();
	}

	void Update ()
	{
		if (!MotoState.check_sound) {
			GetComponent<AudioSource> ().Pause ();	
		}
		// Starts the music once, on the first frame; each frame after that pauses it while sound
		// is off.
		if (check_sound == true) {
			if (MotoState.check_sound) {
				GetComponent<AudioSource> ().Play ();
			}
			check_sound = false;
		}
	}

	public  void play_click ()
	{
		if (MotoState.check_sound) {
			GetComponent<AudioSource> ().PlayOneShot (sound_click);
		}
	}

	public void play_nen ()
	{
		GetComponent<AudioSource> ().Play ();
	}
}

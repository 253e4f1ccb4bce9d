using UnityEngine;

/// <summary>
/// On the main camera of both scenes. Music loops on the camera's AudioSource, one piece at a time;
/// move and hit sounds play once over it.
/// </summary>
public class SoundScript : MonoBehaviour {

	public AudioClip menuMusic;
	public AudioClip gameMusic;
	public AudioClip winnerMusic;
	public AudioClip lossMusic;
	public AudioClip moveSound;
	public AudioClip hitSound;

	void PlayMenuBackgroundMusic () {
		PlayMusic (menuMusic);
	}

	void PlayBackgroundMusic () {
		PlayMusic (gameMusic);
	}

	void PlayWinnerMusic () {
		PlayMusic (winnerMusic);
	}

	void PlayLossMusic () {
		PlayMusic (lossMusic);
	}

	void StopBackgroundMusic () {
		GetComponent<AudioSource> ().Stop ();
	}

	void PlayMoveSound () {
		GetComponent<AudioSource> ().PlayOneShot (moveSound);
	}

	void PlayHitSound () {
		GetComponent<AudioSource> ().PlayOneShot (hitSound);
	}

	void PlayMusic (AudioClip music) {
		GetComponent<AudioSource> ().Stop ();
		GetComponent<AudioSource> ().clip = music;
		GetComponent<AudioSource> ().loop = true;
		GetComponent<AudioSource> ().Play ();
	}
}

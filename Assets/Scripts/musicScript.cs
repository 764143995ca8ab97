using UnityEngine;

/// <summary>
/// Music player that survives scene loads. Only the first copy is kept, as in appStoreManager.
/// </summary>
public class musicScript : MonoBehaviour {

	public static musicScript Instance;
	public static byte muted=0;
	public static byte firstV=0;

	public AudioClip menuM;
	public AudioClip gameM;

	void Awake () {
		if (Instance == null) {
			Instance = this;
			DontDestroyOnLoad (gameObject);
		} else {
			Destroy (gameObject);
			Destroy (this);
		}
	}

	public void playMenuM () {
		playM (menuM);
	}

	public void playGameM () {
		playM (gameM);
	}

	// Loops the clip on the object's AudioSource, unless the music is muted.
	void playM (AudioClip clip) {
		if (muted == 0) {
			AudioSource music = GetComponent<AudioSource> ();
			music.clip = clip;
			music.loop = true;
			music.Play ();
		}
	}

	public void stopMusic () {
		GetComponent<AudioSource> ().Stop ();
	}
}

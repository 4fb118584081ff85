using UnityEngine;

/// <summary>
/// Loops the background music on this object's AudioSource.
/// </summary>
public class soundcontrollerBG : MonoBehaviour {
	public AudioClip bgsound;

	/// <summary>
	/// A saved "Music" value of 0 means music is on, as on the level select; any other value keeps
	/// it silent.
	/// </summary>
	public void playBGSound() {
		if (PlayerPrefs.GetInt("Music") != 0)
			return;
		GetComponent<AudioSource>().clip = bgsound;
		GetComponent<AudioSource>().loop = true;
		GetComponent<AudioSource>().Play();
	}

	public void StopBGSound() {
		GetComponent<AudioSource>().Stop();
	}
}

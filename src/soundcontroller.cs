using UnityEngine;

/// <summary>
/// Plays the one-shot game sounds on this object's AudioSource.
/// </summary>
public class soundcontroller : MonoBehaviour {
	public AudioClip levelcompletesound;

	public void levelcompletesoundd() {
		GetComponent<AudioSource>().clip = levelcompletesound;
		GetComponent<AudioSource>().Play();
	}
}

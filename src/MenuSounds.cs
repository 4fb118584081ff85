using UnityEngine;
using System.Collections;

public class MenuSounds : MonoBehaviour 
{
	public AudioClip menusdloop;
	// Use this for initialization
	void Start () 
	{
		// The loop first starts after 2 s.
		StartCoroutine(wait(2));
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	IEnumerator wait(float sec)
	{
		yield return new WaitForSeconds(sec);
		sdloop();
	}

	/// <summary>
	/// Plays the clip again every 7 s; if the clip is longer than that, it restarts before it ends.
	/// </summary>
	void sdloop()
	{
		GetComponent<AudioSource>().clip=menusdloop;
		GetComponent<AudioSource>().Play();
		StartCoroutine(wait(7));
	}
}

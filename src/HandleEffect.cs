using UnityEngine;
using System.Collections;

/// <summary>
/// Keeps the particle effect off for its first 0.2 s of scaled time after Start.
/// </summary>
public class HandleEffect : MonoBehaviour {

	// Use this for initialization
	
	void Start () {
	
		GetComponent<NcParticleSystem>().enabled = false;
		StartCoroutine("EnableEffect");
				
	}
		
	IEnumerator EnableEffect()
	{
	yield return new WaitForSeconds(0.2f);
		GetComponent<NcParticleSystem>().enabled = true;
	}
	// Update is called once per frame
	void Update () {
	
	}
}

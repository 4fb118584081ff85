/*
 * Drives a target character's looping pose animation, chosen by posName in the Inspector. Start
 * caches the apple positions and the legacy Animation component, then ApplyPos either cross-fades
 * a single clip or starts one of the Pos coroutines. Each Pos coroutine plays a timed sequence of
 * clips and restarts itself by name at the end. GameManager.levelFailed and anim are checked at
 * the start of each pass, so the loop stops only between passes.
 */
using UnityEngine;
using System.Collections;

public class CharacterCont : MonoBehaviour {
	public string posName="Pos2";
	Vector3 appleLeftPos;
	Vector3 appleRightPos;
	public GameObject DummyChar;
	public GameObject appleRight;
	public GameObject appleLeft;
	
	
	Animation anim;
	// Use this for initialization
	void Start () {
		  
		
		// Only appleLeft is tested, but appleRight is read as well, so both must be assigned
		// together.
		if (appleLeft) {
			
			
			appleLeftPos=appleLeft.transform.position;
			
			appleRightPos=appleRight.transform.position;
			
		}
		// anim must be cached before ApplyPos runs, because the single-clip branches use it
		// without a null check.
		anim = this.GetComponent<Animation> ();
		
		ApplyPos ();
	}
	void ApplyPos()
	{
		Debug.Log ("AplyPos"+posName);
		// A posName that matches no case starts no clip.
		switch (posName) {
				
				case "set":
						anim.CrossFade ("Set");

						break;
				case "Idle":
						anim.CrossFade ("IdleState");

						break;
				case "Tpose":
						anim.CrossFade ("Tpos");

						break;
				case "Pos1":
						StartCoroutine ("Pos1");

						break;
				case "Pos2":
						StartCoroutine ("Pos2");
						break;
				case "Pos3":
						StartCoroutine ("Pos3");
						break;

		}
	}
	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator Pos1()
	{
		if (anim && !GameManager.levelFailed) {


			anim.CrossFade ("CSawIdle");
			yield return new WaitForSeconds(0.5f);		
			


			anim.CrossFade ("Csaw");
			Debug.Log ("Left Hand Playing");

			yield return new WaitForSeconds(0.625f);



			anim.CrossFade ("CSawIdle");
			yield return new WaitForSeconds (0.5f);
			

			anim.CrossFade ("Csaw1");
			yield return new WaitForSeconds (0.792f);

			// A pass takes 0.5 + 0.625 + 0.5 + 0.792 = 2.417 seconds before the coroutine restarts
			// itself.
			StartCoroutine ("Pos1");



			


		}
		
	}
	IEnumerator Pos2()
	{
				Debug.Log ("Pos2");
		if (anim && !GameManager.levelFailed) {
				


			
			anim.CrossFade ("Idle");
			yield return new WaitForSeconds(0.2f);
			
			
			
			anim.CrossFade ("LeftHand");
			Debug.Log ("Left Hand Playing");
			
			yield return new WaitForSeconds(2f);
			
			
			
			anim.CrossFade ("Idle");
			yield return new WaitForSeconds (.5f);
			
			
			anim.CrossFade ("RightHand");
			yield return new WaitForSeconds (1.5f);
			
			// A pass takes 0.2 + 2 + 0.5 + 1.5 = 4.2 seconds.
			StartCoroutine ("Pos2");
			
		}
		
	}
	IEnumerator Pos3()
	{
		if (anim && !GameManager.levelFailed) {
			
	if (appleLeft) {
			
			appleRight.SetActive (true);
			appleLeft.SetActive (false);
		}
			anim.CrossFade ("Idle");
			yield return new WaitForSeconds(0.5f);
			

	Debug.Log ("Happen Here");
			
			anim.CrossFade ("singleHand");
			// While singleHand plays, the right apple is shown, the left one is hidden, and the
			// left apple is snapped back to its position cached in Start.
			if (appleLeft) {
			appleLeft.SetActive(false);
			appleRight.SetActive(true);
			
			appleLeft.transform.position=appleLeftPos;
			
		}

			yield return new WaitForSeconds(1.792f);



			anim.CrossFade ("IdleS2");
			  if (appleLeft) {
			appleRight.SetActive(false);
			appleLeft.SetActive(true);
			}
			yield return new WaitForSeconds (.5f);
		if (appleLeft) {
			appleRight.SetActive(false);
			appleLeft.SetActive(true);
		}
			anim.CrossFade ("singleHand2");
			yield return new WaitForSeconds (1.792f);



			
			
			anim.CrossFade ("Idle");
			yield return new WaitForSeconds (.5f);

			// A pass takes 0.5 + 1.792 + 0.5 + 1.792 + 0.5 = 5.084 seconds.
			StartCoroutine ("Pos3");
			
		}
		
	}
}

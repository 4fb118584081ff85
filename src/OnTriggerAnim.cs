/*
 * Handles a hit on one body-part collider of a target character. On an arrow trigger, or on a call
 * to LetHimDie, it picks one of the level-fail messages by randomNumber and asks the current level
 * object to release its apples through DeActiveIsK. It then shows the dummy character playing a
 * hit clip chosen by this object's tag. The arrow path also spawns blood and an embedded arrow,
 * and AnimateChar then plays sounds, destroys the character and tells the GameManager that the
 * level failed. State is shared through static fields on LevelFailed, MenuPage and GameManager,
 * through currentDiename, and through the PlayerPrefs key Level.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class OnTriggerAnim : MonoBehaviour {
	public string HitType="ragHead";
	public GameObject dummychar;
	public string s ;
	Vector3 headApplePos;
	GameObject headApp;
	bool animating;
	Animation a;
	GameObject lev;
	GameObject charact;
	string idlePosName;
	int randomNumber;
	GameObject shootArrow;
	string colliderName;
	GameObject bloodEffect;
	bool playShot;
	/// <summary>
	/// Static, so it is shared by every instance; AnimateChar uses it as the name of a child of the
	/// level object.
	/// </summary>
	public static string currentDiename;
	public GameObject CharacterObj;
	bool blueRagDoll;
	public  string isSet; 
	string anim;
	
	void Start () {
		// Replaces whatever was assigned to dummychar with the DummyChar of the CharacterCont on
		// CharacterObj, so CharacterObj must be set.
		dummychar = CharacterObj.GetComponent<CharacterCont>().DummyChar;
		// The int overload of Random.Range excludes its upper bound, so randomNumber is 0 to 4 and
		// stays fixed for this object's lifetime.
		randomNumber = Random.Range (0, 5);
	}
	/// <summary>
	/// Maps PlayerPrefs Level 1 to 10 to an idle clip name, with several levels sharing one; for
	/// example, 2, 7 and 10 all give IdleT. Any other level leaves idlePosName unchanged.
	/// </summary>
	void SetIdlePosName()
	{
				switch (PlayerPrefs.GetInt ("Level")) {
				case 1:
						idlePosName = "Idle";
						break;
				case 2:
						idlePosName = "IdleT";
						break;
				case 3:
						idlePosName = "level3";
						break;
				case 4:
						idlePosName = "level6";
						break;
				case 5:
						idlePosName = "level5";
						break;
				case 6:
						idlePosName = "level6";
						break;
				case 7:
						idlePosName = "IdleT";
						break;
				case 8:
						idlePosName = "level3";
						break;
					case 9:
				idlePosName = "level5";
				Debug.Log ("Level5   Pos");
				break;
				case 10:
				idlePosName = "IdleT";
				break;
				
		}
	}

	/// <summary>
	/// Fails the level without an arrow collision. Unlike OnTriggerEnter, it spawns no blood or
	/// arrow, and it deactivates the character instead of destroying it.
	/// </summary>
	public void LetHimDie()
	{
		
		
		// levelFailText holds the single-line message and showText the same message with manual
		// line breaks; values 0 and 4 give identical text.
		if (randomNumber == 0) {
			
			LevelFailed.levelFailText = "You need to be accurate while shooting the target.";
			LevelFailed.showText = "  You need to be accurate\nwhile shooting the target.";
		} else if (randomNumber == 1) {
			
			
			LevelFailed.levelFailText = "Just Focus and keep aiming.";
			LevelFailed.showText = "Just Focus and\n  keep aiming.";
			
		} else if (randomNumber == 2) {
			
			
			LevelFailed.levelFailText = "The First Lesson of Archery is to Focus. Better try next time!";
			LevelFailed.showText = "The First Lesson of\nArchery is to Focus.\nBetter try next time!";
			
		} else if (randomNumber == 3) {
			
			
			LevelFailed.levelFailText = "Stay ambitious, stay focus to hit the bullsEye, next time!";
			LevelFailed.showText = "                Stay ambitious,\nstay focus to hit the bullsEye,\n                       next time!";
			
		} else if (randomNumber == 4) {
			
			
			LevelFailed.levelFailText = "You need to be accurate while shooting the target.";
			LevelFailed.showText = "  You need to be accurate\nwhile shooting the target.";
			
		}
		CharacterObj.SetActive (false);
				// The level lookup runs only when a MenuPage instance exists. Classic mode uses
				// Level1; otherwise the name comes from the saved level, so Level 3 finds Level3.
				if (MenuPage.instance) {
						if (!MenuPage.classicMode) {
								GameObject.Find ("Level" + PlayerPrefs.GetInt ("Level").ToString ()).SendMessage ("DeActiveIsK");
						} else {
								GameObject.Find ("Level1").SendMessage ("DeActiveIsK");
						}
				
				}
				Debug.Log (PlayerPrefs.GetInt("Level"));
		
				playShot = true;
				// The dummy takes the live character's position, rotation and scale, so it appears
				// exactly where the hidden character stood.
				dummychar.transform.position = CharacterObj.transform.position;
				dummychar.transform.rotation = CharacterObj.transform.rotation;
				dummychar.transform.localScale = CharacterObj.transform.localScale;

				Debug.Log (this.gameObject.tag);
				// The tag selects the hit clip. A head hit plays Head or Head1 with equal chance,
				// because Random.Range(0, 2) yields only 0 or 1.
				if (this.gameObject.tag == "ragHead") {
						int r = Random.Range (0, 2);
						dummychar.SetActive (true);
						if (r == 0) {
								dummychar.GetComponent<Animation> ().CrossFade ("Head");
						}
						if (r == 1) {
								dummychar.GetComponent<Animation> ().CrossFade ("Head1");
						}
				}
				if (this.gameObject.tag == "ragLHand") {
						dummychar.SetActive (true);
						dummychar.GetComponent<Animation> ().CrossFade ("LHand");
				}
				if (this.gameObject.tag == "ragRHand") {
						dummychar.SetActive (true);
						dummychar.GetComponent<Animation> ().CrossFade ("RHand");
				}
				if (this.gameObject.tag == "ragMiddle") {
						dummychar.SetActive (true);
						dummychar.GetComponent<Animation> ().CrossFade ("Chest");
				}

	
		// The dummy is activated whatever the tag, even when no clip was cross-faded above.
		dummychar.SetActive (true);

		// SendMessage needs a LevelFailByTime receiver on the object tagged GameManager, or Unity
		// logs an error.
		GameObject.FindWithTag ("GameManager").SendMessage ("LevelFailByTime");
				
	}
	public void DetectHit()
	{
		// Does not end the level here; it only passes this component to GameManager.PopLifeVideo.
		GameManager.instance.PopLifeVideo (this);
	}
	
	void OnTriggerEnter(Collider coll)
	{

		// Only objects named arr(Clone) are handled; anything else entering the trigger is
		// ignored.
		if (coll.gameObject.name == "arr(Clone)") {
			
						if (randomNumber == 0) {
					
								LevelFailed.levelFailText = "You need to be accurate while shooting the target.";
								LevelFailed.showText = "  You need to be accurate\nwhile shooting the target.";
						} else if (randomNumber == 1) {

					
								LevelFailed.levelFailText = "Just Focus and keep aiming.";
								LevelFailed.showText = "Just Focus and\n  keep aiming.";

						} else if (randomNumber == 2) {

					
								LevelFailed.levelFailText = "The First Lesson of Shooting is to Focus. Better try next time!";
								LevelFailed.showText = "The First Lesson of\nArchery is to Focus.\nBetter try next time!";

						} else if (randomNumber == 3) {

					
								LevelFailed.levelFailText = "Stay ambitious, stay focus to hit the bullsEye, next time!";
								LevelFailed.showText = "                Stay ambitious,\nstay focus to hit the bullsEye,\n                       next time!";

						} else if (randomNumber == 4) {

					
								LevelFailed.levelFailText = "You need to be accurate while shooting the target.";
								LevelFailed.showText = "  You need to be accurate\nwhile shooting the target.";

						}
						// Kept in a field because AnimateChar later parents it under the embedded
						// arrow.
						bloodEffect=Instantiate(Resources.Load("BloodEffect"),coll.transform.position,coll.transform.rotation) as GameObject;
						
						if (!MenuPage.classicMode) {
							GameObject.Find ("Level" + PlayerPrefs.GetInt ("Level").ToString ()).SendMessage ("DeActiveIsK");
						} else {
							GameObject.Find ("Level1").SendMessage ("DeActiveIsK");
						}
						
						Debug.Log (PlayerPrefs.GetInt("Level"));
						// coll's transform is still read after this call, which works because
						// Destroy takes effect only at the end of the frame.
						Destroy (coll.gameObject);
						playShot = true;
						// A kinematic arrMe copy is placed at the arrow's pose and parented to
						// this body part, so it stays embedded as the part moves.
						shootArrow = Instantiate (Resources.Load ("arrMe") as GameObject)as GameObject;
						shootArrow.GetComponent<Rigidbody> ().isKinematic = true;
						shootArrow.transform.position = coll.transform.position;
						shootArrow.gameObject.transform.parent = this.transform;
						shootArrow.transform.rotation = coll.transform.rotation;
						Debug.Log (this.gameObject.tag);
						if (this.gameObject.tag == "ragHead") {
								int r = Random.Range (0, 2);
								dummychar.SetActive (true);
								if (r == 0) {
										dummychar.GetComponent<Animation> ().CrossFade ("Head");
								}
								if (r == 1) {
										dummychar.GetComponent<Animation> ().CrossFade ("Head1");
								}
						}
						if (this.gameObject.tag == "ragLHand") {
								dummychar.SetActive (true);
								dummychar.GetComponent<Animation> ().CrossFade ("LHand");
						}
						if (this.gameObject.tag == "ragRHand") {
								dummychar.SetActive (true);
								dummychar.GetComponent<Animation> ().CrossFade ("RHand");
						}
						if (this.gameObject.tag == "ragMiddle") {
								dummychar.SetActive (true);
								dummychar.GetComponent<Animation> ().CrossFade ("Chest");
						}

						AnimateChar (coll);
	
		
		}


  }
	void CheckHitPoint(GameObject ragdoll)
	{
		
	}
	/// <summary>
	/// Repeats the sound and level lookup of AnimateChar, without any collision response.
	/// </summary>
	void AnimateCharNew()
	{
	
			AudioSource.PlayClipAtPoint (Resources.Load ("HitPerson")as AudioClip, GameObject.FindWithTag ("MainCamera").transform.position);
		GameObject levelObj;
		if (!MenuPage.classicMode) {
			levelObj=GameObject.Find ("Level" + PlayerPrefs.GetInt ("Level").ToString ());
			} else {
				levelObj=GameObject.Find ("Level1");
			}
		
			if (levelObj.transform.FindChild ("TChar") != null && PlayerPrefs.GetInt ("Level") < 11) {
				
			charact=(levelObj.transform.FindChild(currentDiename).gameObject);
			
			charact=CharacterObj;
			} else {
				
				charact=CharacterObj;
			}
	     
		
	}
	void AnimateChar(Collider coll)
	{
		AudioSource.PlayClipAtPoint (Resources.Load ("HitPerson")as AudioClip, GameObject.FindWithTag ("MainCamera").transform.position);
		
		Debug.Log (coll.transform.parent);
		GameObject levelObj;
		if (!MenuPage.classicMode) {
			levelObj=GameObject.Find ("Level" + PlayerPrefs.GetInt ("Level").ToString ());
		} else {
			levelObj=GameObject.Find ("Level1");
		}
		
		// The FindChild result is replaced on the next line, so charact ends as CharacterObj in
		// both branches. A child named by currentDiename must still exist, or reading .gameObject
		// throws.
		if (levelObj.transform.FindChild ("TChar") != null && PlayerPrefs.GetInt ("Level") < 11) {
			
			charact=(levelObj.transform.FindChild(currentDiename).gameObject);
			
			charact=CharacterObj;
		} else {
			
			charact=CharacterObj;
		}
		
		// The failure sequence runs only while no TCharRag(Clone) object exists in the scene.
		if (GameObject.Find ("TCharRag(Clone)") == null) {
			
		
		
			GameObject.FindWithTag("GameManager").SendMessage("LevelFailByTime");
			

			// charact is CharacterObj here, so the live character is destroyed after the
			// level-fail message has been sent.
			Destroy (charact);
			
			if (GameObject.Find (this.transform.gameObject.name) != null) {
				
				Debug.Log (this.transform.gameObject.name);
				
				
				GameObject arrowOnce = Instantiate (Resources.Load ("arrMe") as GameObject)as GameObject;
				
				
				Debug.Log (arrowOnce.tag);
				
				arrowOnce.GetComponent<Rigidbody>().isKinematic=true;
				
				
				arrowOnce.transform.position = coll.transform.position;
				
				arrowOnce.transform.rotation = coll.transform.rotation;
				
				
				// An object named finger must exist for the reparenting below. bloodEffect must
				// already be set by OnTriggerEnter, which calls this method only after creating
				// it.
				GameObject finger = GameObject.Find ("finger");
				
				GameObject BloodFlood=Instantiate(Resources.Load("BloodFlood"),coll.transform.position,coll.transform.rotation) as GameObject;
				
				arrowOnce.transform.parent=finger.transform;
				bloodEffect.transform.parent=arrowOnce.transform;
				BloodFlood.gameObject.transform.parent=arrowOnce.transform;
				
		
				
				AudioSource.PlayClipAtPoint (Resources.Load ("LEVELFAIL")as AudioClip, GameObject.FindWithTag ("MainCamera").transform.position);			
				// The receiver is looked up by name here, unlike the tag lookups used elsewhere,
				// so the GameManager object must carry that exact name.
				GameObject.Find("GameManager").SendMessage("SecondSoundLevelFail");
				
				
				
			}
			
			
			playShot = false;
			
		}
	}
	/// <summary>
	/// The leading slash limits Find to a root TCharRag(Clone) object. If one exists, its Camera1
	/// takes the main camera's position and rotation.
	/// </summary>
	void ChangeCamPos()
	{
		Camera newCam = Camera.main;
		if (GameObject.Find ("/TCharRag(Clone)/Camera1")) {
			GameObject charCam=GameObject.Find ("/TCharRag(Clone)/Camera1");
			
			charCam.transform.position=newCam.transform.position;
			
			charCam.transform.rotation=newCam.transform.rotation;
			
		}
		
	}
	/// <summary>
	/// Must be started with StartCoroutine, since a plain call runs none of the body. It stores
	/// currentLevel as 1, waits four seconds and then sends LevelFail to the object tagged
	/// GameManager.
	/// </summary>
	IEnumerator Reset()
	{
		PlayerPrefs.SetInt ("currentLevel", 1);
		PlayerPrefs.GetInt ("currentLevel");
		yield return new WaitForSeconds (4f);
		playShot = true;
	
		GameObject.FindWithTag ("GameManager").SendMessage ("LevelFail");
		Debug.Log ("Reset");
	}
	// Update is called once per frame
	void Update () {
		
	}
	
		
}

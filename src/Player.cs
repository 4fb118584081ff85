/*
 * Drives a first-person bow. On start it shows only the bow chosen by BowSwitcher, hides the
 * crosshair, and on level 1 shows the first hint. Each frame, a ray from the camera turns the
 * crosshair red over a TargetAimScriptMe. GetReady raises the hands and narrows the view until
 * Shoot spends an arrow, applies its raycast hit, and lowers the hands 0.2 seconds later. The
 * touchActive flag ends whichever easing coroutine is running.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Player : MonoBehaviour {
	public Animation Anim;
	public static Player instance;
	public Camera CameraRayCaster;
	public Image Croshair;
	public GameObject HandsPivot;
	public float CameraFOV=40f;
	public AudioClip FireSound;
	public GameObject[] AllGuns;
	public GameObject HelpImage;
	public GameObject HelpText1;
	public GameObject HelpText2;

	public int level;


	void Start () {
		for (int i = 0; i < AllGuns.Length; i++) {
			AllGuns [i].SetActive (false);
		}
		// BowSwitcher.currentBow counts from 1, so bow 1 is AllGuns[0]; a value of 0 or above
		// AllGuns.Length throws here.
		AllGuns [BowSwitcher.currentBow - 1].SetActive (true);

		Anim = AllGuns [BowSwitcher.currentBow - 1].GetComponent<Animation>();

		instance = this;
		CameraRayCaster=transform.GetComponentInChildren<Camera>();
		// The hands start tilted 20 degrees down, the same pose HandsDown eases back to.
		HandsPivot.transform.localRotation=Quaternion.Euler(new Vector3(20f,0f,0f));
		Croshair = GameObject.Find("Croshair").GetComponent<Image>();
		Croshair.gameObject.SetActive(false);

		level = PlayerPrefs.GetInt ("Level");
		if (level == 1) {
			HelpImage.SetActive (true);
			HelpText1.SetActive (true);
		} 

	}



	RaycastHit testHit;
	void Update(){
		if (Physics.Raycast (CameraRayCaster.transform.position, CameraRayCaster.transform.forward, out testHit)) {
			if (testHit.transform.GetComponent<TargetAimScriptMe> ()) {
				Croshair.color = Color.red;
				// On level 1, aiming at a target swaps the first hint for the second, repeating
				// every frame while aimed, until HideTuto has hidden the help image.
				if (level == 1 && HelpImage.activeInHierarchy) {
					HelpImage.SetActive (true);
					HelpText2.SetActive (true);
					HelpText1.SetActive (false);
				}
			} else {
				Croshair.color = Color.white;
			}
		} else {
			Croshair.color = Color.white;
		}

		if (GameManager.levelFailed) {
			Croshair.gameObject.SetActive (false);
		}
	}



	public void GetReady(){
		touchActive = true;
		Debug.Log ("GetReady");

		StartCoroutine (HandsReady());
		Croshair.gameObject.SetActive (true);
		
	}

	bool touchActive=false;
	IEnumerator HandsReady(){
		while(touchActive){
			// Each frame this closes deltaTime*5 of the remaining gap, about 8% at 60 fps, so it
			// only approaches the target and keeps looping until Shoot clears touchActive.
			HandsPivot.transform.localRotation=Quaternion.Lerp(HandsPivot.transform.localRotation,Quaternion.Euler(Vector3.zero),Time.deltaTime*5f);
			CameraRayCaster.fieldOfView=Mathf.Lerp(CameraRayCaster.fieldOfView,35f,Time.deltaTime*5f);
			yield return null;
		}
		yield return null;
	}
	IEnumerator HandsDown(){
		while(!touchActive){
			HandsPivot.transform.localRotation=Quaternion.Lerp(HandsPivot.transform.localRotation,Quaternion.Euler(new Vector3(20f,0f,0f)),Time.deltaTime*10f);
			yield return null;
		}
		yield return null;
	}





	public void Shoot(){
		// The view snaps back to 40 even when the bow was not raised.
		CameraRayCaster.fieldOfView=40f;
		if (touchActive) {

			Croshair.gameObject.SetActive (false);

			touchActive = false;



			// With zero arrows left, CheckLevelFail, the animation and the hit test still run;
			// only the arrow count and sound are skipped.
			if (Time.timeScale > 0f && GameManager.instance.GameStarted && !GameController.LEVELFAIL) {
				Debug.Log ("Shoot" + GameController.gamePaused);
				if (GameController.totalArrows > 0) {
					GameController.totalArrows -= 1;

					if (PlayerPrefs.GetInt ("Sound") == 0) {
						AudioSource.PlayClipAtPoint (FireSound, this.transform.position, 1.0f);
					}

				}
				GameController.instance.CheckLevelFail ();
				Anim.Play ();

				RaycastHit hit;
				if (Physics.Raycast (CameraRayCaster.transform.position, CameraRayCaster.transform.forward, out hit)) {
					if (hit.transform.GetComponent<TargetAimScriptMe> ()) {
						Debug.Log ("hit" + hit.transform.name);
						hit.transform.GetComponent<TargetAimScriptMe> ().HitTarget ();
					} else if (hit.collider.GetComponent<OnTriggerAnim> ()) {
						Debug.Log ("Hitttt" + hit.collider.name);
						hit.collider.GetComponent<OnTriggerAnim> ().DetectHit ();
					}
				}
			}

			Invoke ("StartDown", 0.2f);
		}
			
	}

	void StartDown(){
		StartCoroutine (HandsDown ());
	}

	public void HideTuto(){
		// Only HelpImage is checked before all three hint objects are hidden.
		if (HelpImage) {
			HelpImage.SetActive (false);
			HelpText1.SetActive (false);
			HelpText2.SetActive (false);
		}
	}
}

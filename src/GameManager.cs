/*
 * Drives one gameplay scene. On Awake it stores itself in static fields, resets per-run flags and
 * PlayerPrefs counters, and then sets up one of two modes: level mode activates the level object
 * chosen by the saved "Level" number and sets its apple target, while classic mode sets up the
 * distance labels and the Next Level button. While playing, Update polls Escape and mouse clicks
 * for pause and, in classic mode, for the Next Level button. Running out of lives, time or arrows
 * freezes time and shows a popup. There the player either watches a rewarded video to get a bonus
 * and resume, or declines, which for time and arrows leads to LevelFail.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{

		/// <summary>
		/// Starting pose of headApple, captured in CheckEverything; LoadDuplApple spawns its
		/// replacement at this pose.
		/// </summary>
		private Vector3 intPos;
		private Quaternion intRot;

		public int level;
		public GameObject[] lv;
		public GameObject dummy1, dummy2, dummylevel;
		public GameObject headApple;
		public GUITexture pauseGui;
	    public GUITexture noOfArrow;
		GameObject apple;

		/// <summary>
		/// Found by name in ClassicMode only, so in level mode these stay null and only
		/// classic-mode paths may use them.
		/// </summary>
		GUITexture NextLevel; GUIText Distance, DistanceAnim;
		/// <summary>
		/// Set false during setup and true in LevelFail; ButtonEvent blocks the pause button while
		/// it is true, and being static it outlives the scene, hence the reset.
		/// </summary>
		public static bool CheckLevelFail;
		/// <summary>
		/// Only x is used, as the slide-in target for the Next Level button in CheckLevelComplete.
		/// </summary>
		Vector3 nextLevelposi = new Vector3 (0.4f, 0.1f, 1f); // Position of DistanceTxT in NextLevel


	    public GUITexture helppop;
	    public GUITexture helpCloseBtn;
		public static GUITexture help;
		public static GameManager obj;
		/// <summary>
		/// Awake assigns both obj and instance, so the last GameManager to wake is the one other
		/// scripts reach.
		/// </summary>
		public static GameManager instance;
		/// <summary>
		/// Classic-mode distance; it starts at 10 and CheckLevelComplete adds 5 per cleared round,
		/// giving 15F, 20F and so on.
		/// </summary>
		float disCount = 10;
	    private Font newfont;
		// Level Fail

        public GameObject AddLifePopup, AddTimePopup, AddBulletsPopup;

		/// <summary>
		/// Character passed to PopLifeVideo; DontNeedLife lets it die if it still exists.
		/// </summary>
		OnTriggerAnim HitChar;
		public GameObject taskObj;
		/// <summary>
		/// Apples the level needs; CheckLevelComplete compares the saved "AppleShooted" count with
		/// it.
		/// </summary>
		public int appleToShoot;
		public GameObject levelFail;
		/// <summary>
		/// Once true, the Pop*Video methods do nothing, so no reward popup opens over the fail
		/// screen.
		/// </summary>
		public static bool levelFailed;
		public GameObject pauseObj;
		public bool GameStarted = true;
	    /// <summary>
	    /// Reference layout size: GuiTextureSizer scales sizes given in pixels at 1280x800 to the
	    /// real screen.
	    /// </summary>
	    float buildTexPageWidth = 1280;
	    float buildTexPageHeight = 800;
	    /// <summary>
	    /// Awake runs before any Start, so the resets in CheckEverything are done before other
	    /// scripts begin the round.
	    /// </summary>
	    void Awake() {
				instance = this;
			if (gameConfigs.mee)

			{
				gameConfigs.mee.runActions (gameConfigs.INGAME_page, 1);
			}
		 
			obj = this;
	        help = helppop;
			Resources.UnloadUnusedAssets ();
			CheckEverything ();


		}


		/// <summary>
		/// Freezing time stops the level until the popup is closed; HitChar is kept so DontNeedLife
		/// can finish that character later.
		/// </summary>
		public void PopLifeVideo(OnTriggerAnim Char){
			if(!levelFailed){
				HitChar=Char;
				Time.timeScale=0f;
				AddLifePopup.SetActive (true);
			}
		}
		public void PopTimeVideo(){
			if(!levelFailed){
				Time.timeScale=0f;
				AddTimePopup.SetActive (true);
			}
		}

		public void PopBulletVideo(){
			if(!levelFailed){
				Time.timeScale=0f;
				AddBulletsPopup.SetActive (true);
			}
		}

		/// <summary>
		/// Time is restored before LevelFail because MonoBehaviour.Invoke counts scaled time, and
		/// with timeScale at 0 its delayed calls would never fire.
		/// </summary>
		public void DontNeedBullet(){
			Time.timeScale=1f;
			AddBulletsPopup.SetActive (false);			
			LevelFail ();
		}

		public void DontNeedTime(){
			Time.timeScale=1f;
			AddTimePopup.SetActive (false);
			LevelFail ();
			
		}

		/// <summary>
		/// Unlike the time and arrow versions this does not call LevelFail; it hands the death to
		/// the stored character instead.
		/// </summary>
		public void DontNeedLife(){
			Time.timeScale=1f;
			if(HitChar){
				HitChar.LetHimDie();
			}
			AddLifePopup.SetActive (false);
		}

		/// <summary>
		/// If the "rewardedVideo" placement is not ready, only a toast is shown and the popup stays
		/// open with time frozen. The callback compares the result's string form with "Finished",
		/// so a skipped or failed ad also leaves the popup open. On success, 15 seconds are added
		/// to the countdown and play resumes.
		/// </summary>
		public void WatchTimeVideo() {
				Debug.Log ("Watchh");
				if (Advertisement.IsReady ("rewardedVideo")) {
						var options = new ShowOptions { resultCallback = result => {
								Debug.Log ("UnityAdsss=" + result.ToString ());
								if (result.ToString () == "Finished") {
										// Reward the user for watching the ad to completion.
									GameController.revtime=2;
									GameController.time_to_complete+=15;
									Time.timeScale=1f;
									AddTimePopup.SetActive (false);
								}
						}
						};
						Advertisement.Show ("rewardedVideo", options);
				} else 
		if (gameConfigs.mee) {
					gameConfigs.mee.jarToast ("Video is getting ready, please wait");
						}
		}


		public void WatchBulletVideo() {
				Debug.Log ("Watchh");
				if (Advertisement.IsReady ("rewardedVideo")) {
						var options = new ShowOptions { resultCallback = result => {
								Debug.Log ("UnityAdsss=" + result.ToString ());
								if (result.ToString () == "Finished") {
										// Reward the user for watching the ad to completion.
									GameController.totalArrows =5;
									Time.timeScale=1f;
									AddBulletsPopup.SetActive (false);
								}
						}
						};
						Advertisement.Show ("rewardedVideo", options);
				} else 
		if (gameConfigs.mee) {
					gameConfigs.mee.jarToast ("Video is getting ready, please wait");
						}
		}

		/// <summary>
		/// The life reward only closes the popup and resumes; HitChar is not told to die, so the
		/// character carries on.
		/// </summary>
		public void WatchLifeVideo() {
				Debug.Log ("Watchh");
				if (Advertisement.IsReady ("rewardedVideo")) {
						var options = new ShowOptions { resultCallback = result => {
								Debug.Log ("UnityAdsss=" + result.ToString ());
								if (result.ToString () == "Finished") {
										// Reward the user for watching the ad to completion.
									AddLifePopup.SetActive (false);
									Time.timeScale=1f;

								}
						}
						};
						Advertisement.Show ("rewardedVideo", options);
				} else 
		if (gameConfigs.mee) {
					gameConfigs.mee.jarToast ("Video is getting ready, please wait");
						}
		}

		void Start(){
	    }

		/// <summary>
		/// Called from Awake; headApple's pose is captured and PlayerPrefs counters are cleared
		/// before the level is loaded.
		/// </summary>
		public void CheckEverything()
		{
		if (dummy1 != null && dummy2 != null && dummylevel != null) {
						dummy1.gameObject.SetActive (true);
						dummy2.gameObject.SetActive (true);
						dummylevel.gameObject.SetActive (false);
				}
		 
			Debug.Log ("aaaaaaaaaaa"+Time.timeScale);
		 
	        GuiTextureSizer(pauseGui,112,112);
		    helppop.transform.position = new Vector3(0.19f, 0.19f, 1.1f);
		    // The popup is sized to 60% of the screen's width and height.
		    helppop.pixelInset = new Rect(0, 0, Screen.width * 0.6f, Screen.height * 0.6f);
		    helppop.gameObject.SetActive(false);



		    helpCloseBtn.transform.position = new Vector3(0.74f, 0.68f, 1.2f);
		    helpCloseBtn.pixelInset = new Rect(0, 0, Screen.width * 0.05f, Screen.height * 0.08f);
		    helpCloseBtn.gameObject.SetActive(false);

		    // Both branches move the help popup and close button far off-screen; only the else
		    // branch also removes the arrow counter and, in level mode, shows the task panel with
		    // time frozen.
		    if (!MenuPage.classicMode && PlayerPrefs.GetInt("Level") == 1)
		    {
		        helppop.gameObject.transform.position = new Vector3(1000, 1000, 1000);
		        helpCloseBtn.gameObject.transform.position = new Vector3(1000, 1000, 1000);
		    }
		    else
		    {
		        helppop.gameObject.transform.position = new Vector3(1000, 1000, 1000);
		        helpCloseBtn.gameObject.transform.position = new Vector3(1000, 1000, 1000);
		        Destroy(noOfArrow);

		        if (!MenuPage.classicMode)
		        {
		            taskObj.SetActive(true);
		            Time.timeScale = 0f;
		        }
		    }
		    CheckLevelFail = false;
			levelFailed=false;
			// Score and apple counters are zeroed each time the scene starts, so
			// CheckLevelComplete counts only this run.
			PlayerPrefs.SetInt("Score",0);
			PlayerPrefs.SetInt("AppleShooted",0);
		PlayerPrefs.SetInt("AppleHit",0);
	        
	        intRot = headApple.transform.rotation;
			intPos = headApple.transform.position;
			Debug.Log("StartGame");

			// Level mode hides every level object first so that only the one LoadLevel picks stays
			// active.
			if(!MenuPage.classicMode){
				DisableLevels();
				LoadLevel();
			}else{
				ClassicMode();
			}
			
			
			// The fail screen's audio is set to match whether it is already visible, and when it
			// is, the camera's audio is muted.
			if(levelFail.activeInHierarchy)
			{ 
				Camera.main.GetComponent<AudioSource>().volume = 0f;
				levelFail.GetComponent<AudioSource>().volume = 1f;	
				levelFail.GetComponent<AudioSource>().loop = true;
			}
			else if (!levelFail.activeInHierarchy)
			{ 
				 
				levelFail.GetComponent<AudioSource>().volume = 0f;	
				levelFail.GetComponent<AudioSource>().loop = false;
			}
		    if (PlayerPrefs.GetInt("Music") == 0)
		    {
		    }
		}
		public void arrowAnim() {
		if (PlayerPrefs.GetInt("Level") == 1)
		{
		}
		}

	    /// <summary>
	    /// Bounces the arrow counter between x 0.11 and 0.15, then destroys it after the last wait;
	    /// GameStarted is cleared at the start.
	    /// </summary>
	    IEnumerator TweenHelp()
	    {
	        GameStarted = false;
			iTween.MoveTo (noOfArrow.gameObject, iTween.Hash ("x", 0.11, "time", 0.3,"delay",1.2,"easetype","bounce"));
			yield return new WaitForSeconds (1.2f);
				iTween.MoveTo (noOfArrow.gameObject, iTween.Hash ("x", 0.15, "time", 0.3,"delay",1.2,"easetype","bounce"));
			yield return new WaitForSeconds (2.2f);
				iTween.MoveTo (noOfArrow.gameObject, iTween.Hash ("x", 0.11, "time", 0.3,"delay",1.2,"easetype","bounce"));
			yield return new WaitForSeconds (2.8f);
			Destroy (noOfArrow.gameObject);
		}

		void DisableLevels(){
			for (int i = 0; i < lv.Length; i++) {
				lv[i].SetActive(false);
			}
		}

		/// <summary>
		/// Classic mode gives 10000 arrows and one apple per round. Font sizes follow screen width,
		/// so on a 1280-wide screen Distance gets ceil(38.4) = 39 and DistanceAnim gets ceil(44.8)
		/// = 45. DistanceAnim is parked at viewport x 1.5, past the right edge.
		/// </summary>
		void ClassicMode(){
			appleToShoot=1;
			GameController.totalArrows = 10000;
			NextLevel = GameObject.Find ("Nextlevel").GetComponent<GUITexture> ();
			GuiTextureSizer (NextLevel, 296, 96);
			Distance = GameObject.Find ("Distance").GetComponent<GUIText> ();
			Distance.fontSize = Mathf.CeilToInt (Screen.width * 0.03f);
			DistanceAnim = GameObject.Find ("DistanceAnim").GetComponent<GUIText> ();
			DistanceAnim.fontSize = Mathf.CeilToInt (Screen.width * 0.035f);
			DistanceAnim.transform.position = new Vector3 (1.5f, 0.67f, 1f);
		}
		/// <summary>
		/// Each case activates lv[level - 1] and sets that level's apple target; level 7, for
		/// example, activates lv[6] and needs 5 apples. A saved level outside 1 to 30 activates
		/// nothing and keeps appleToShoot at its current value, which is still saved below. lv must
		/// hold at least 30 entries.
		/// </summary>
		void LoadLevel (){
			Debug.Log ("LoadLevel");
			switch (PlayerPrefs.GetInt ("Level")) {
				
				//EN01 AND PT01
			case 1:
				lv [PlayerPrefs.GetInt ("Level") - 1].SetActive (true);

				appleToShoot=1;
				break;
				
				//EN02 AND PT02
			case 2:
				lv [PlayerPrefs.GetInt ("Level") - 1].SetActive (true);

				appleToShoot=2;
				break;
				
				//EN03 AND PT03
			case 3:
				lv [PlayerPrefs.GetInt ("Level") - 1].SetActive (true);

				appleToShoot=3;
				break;
				
			case 4:
				lv [PlayerPrefs.GetInt ("Level") - 1].SetActive (true);

				appleToShoot=4;
				break;
				
			case 5:
				lv [PlayerPrefs.GetInt ("Level") - 1].SetActive (true);
				
				appleToShoot=4;
				break;
				
			case 6:
				lv [PlayerPrefs.GetInt ("Level") - 1].SetActive (true);

				appleToShoot=6;
				break;
				
			case 7:
				lv [PlayerPrefs.GetInt ("Level") - 1].SetActive (true);
				
				appleToShoot=5;
				
				break;
				
			case 8:
				lv [PlayerPrefs.GetInt ("Level") - 1].SetActive (true);

				appleToShoot=6;
				
				break;
				
			case 9:
				lv [PlayerPrefs.GetInt ("Level") - 1].SetActive (true);

				appleToShoot=7;
				
				break;
				
			case 10:
				lv [PlayerPrefs.GetInt ("Level") - 1].SetActive (true);

				appleToShoot=4;
				break;
			
			case 11:
				lv [PlayerPrefs.GetInt ("Level") - 1].SetActive (true);

				appleToShoot=7;
				
				break;
			
			case 12:
				lv [PlayerPrefs.GetInt ("Level") - 1].SetActive (true);
				
				appleToShoot=7;
				
				break;
				
			case 13:
				lv [PlayerPrefs.GetInt ("Level") - 1].SetActive (true);
				
				appleToShoot=7;
				
				break;
				
			case 14:
				lv [PlayerPrefs.GetInt ("Level") - 1].SetActive (true);

				appleToShoot=9;
				
				break;
				
			case 15:
				lv [PlayerPrefs.GetInt ("Level") - 1].SetActive (true);

				appleToShoot=5;
				
				break;
				
			case 16:
				lv [PlayerPrefs.GetInt ("Level") - 1].SetActive (true);

				appleToShoot=7;
				
				break;
				
			case 17:
				lv [PlayerPrefs.GetInt ("Level") - 1].SetActive (true);

				appleToShoot=6;
				
				break;
				
			case 18:
				lv [PlayerPrefs.GetInt ("Level") - 1].SetActive (true);

				appleToShoot=9;
				
				break;
			
			case 19:
				lv [PlayerPrefs.GetInt ("Level") - 1].SetActive (true);

				appleToShoot=3;
				
				break;
				
			case 20:
				lv [PlayerPrefs.GetInt ("Level") - 1].SetActive (true);

				appleToShoot=4;
				
				break;
				
				
			case 21:
				lv [PlayerPrefs.GetInt ("Level") - 1].SetActive (true);

				appleToShoot=8;
				break;
				
				
			case 22:
				lv [PlayerPrefs.GetInt ("Level") - 1].SetActive (true);

				appleToShoot=7;
				break;
				
				
			case 23:
				lv [PlayerPrefs.GetInt ("Level") - 1].SetActive (true);

				appleToShoot=12;
				break;
				
			case 24:
				lv [PlayerPrefs.GetInt ("Level") - 1].SetActive (true);

				appleToShoot=12;
				break;
				
			case 25:
				lv [PlayerPrefs.GetInt ("Level") - 1].SetActive (true);
				
				appleToShoot=12;
				break;
				
			case 26:
				lv [PlayerPrefs.GetInt ("Level") - 1].SetActive (true);

				appleToShoot=5;
				break;
				
			case 27:
				lv [PlayerPrefs.GetInt ("Level") - 1].SetActive (true);

				appleToShoot=6;
				break;
				
			case 28:
				lv [PlayerPrefs.GetInt ("Level") - 1].SetActive (true);

				appleToShoot=7;
				break;
				
			case 29:
				lv [PlayerPrefs.GetInt ("Level") - 1].SetActive (true);
				
				appleToShoot=7;
				break;
				
			case 30:
				lv [PlayerPrefs.GetInt ("Level") - 1].SetActive (true);
				
				appleToShoot=10;
				break;
				
			}
			// Saved so that other scripts and scenes can read this run's target.
			PlayerPrefs.SetInt ("TotalApplesToBeShoot", appleToShoot);
		}

		void LoadApple()
		{
			headApple.SetActive(true);
		}
		/// <summary>
		/// Hides the original apple and spawns the "headAppleD" resource at the stored starting
		/// pose.
		/// </summary>
		void LoadDuplApple()
		{
			headApple.SetActive(false);       
			Instantiate(Resources.Load("headAppleD"), intPos, intRot);
		}
		void LevelFailByTime()
		{
			print("Levelfail...");
			Invoke("LevelFail",1.5f);
		}
		/// <summary>
		/// The beep is stopped before the delayed LevelFail, which fires 0.5 s later, against 1.5 s
		/// in LevelFailByTime.
		/// </summary>
		public void LevelFailByTimer()
		{
            beepcontrol.obj.stopBeepSound();
			print("Timer level fail...");
			Invoke("LevelFail",0.5f);
			
		}
	/// <summary>
	/// Acts only on the apple spawned by CheckDistance, so in level mode, where apple stays null,
	/// it does nothing.
	/// </summary>
	public void removeapple()
	{
		if (apple) {
						apple.GetComponent<Rigidbody> ().isKinematic = false;
						apple.gameObject.SetActive (false);
				}
	}
		/// <summary>
		/// In order: the fail screen and flags go on, audio switches to the looping fail sound, the
		/// fail-page actions run after 0.8 s and time stops after 2 s. Both delays use scaled time,
		/// so timeScale must be non-zero when this runs.
		/// </summary>
		public void LevelFail()
		{
			if (PlayerPrefs.GetInt ("Level") == 1) {
				Player.instance.HideTuto();
			}

		
			print("Level fail .."+apple);

			levelFail.SetActive(true);
			CheckLevelFail = true;
			levelFailed = true;
			Camera.main.GetComponent<AudioSource>().volume = 0f;
			levelFail.GetComponent<AudioSource>().volume = 1f;
			levelFail.GetComponent<AudioSource>().Play();
			levelFail.GetComponent<AudioSource>().loop = true;
			
			Invoke("TimerStop",2f);
			
			Invoke ("LevelFailAd", 0.8f);
			
			
		}
		
		void LevelFailAd (){
		print ("reaching here");
			if (gameConfigs.mee)

			{
				gameConfigs.mee.runActions (gameConfigs.LEVELFAIL_page, 2);
			
				PlusButtonsAPIExample.mee.HideButtons();
			
			}
		}
		void Check1()
		{
		}
		void TimerStop()
		{
			print(" time scale 0 "); 
			// Freezes the game under the fail screen once its intro has played.
			Time.timeScale = 0;
		}
		void SecondSoundLF()
		{
			AudioSource.PlayClipAtPoint(Resources.Load("LEVELFAIL2") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);		
		}
		/// <summary>
		/// Plays the LEVELFAIL2 clip at the main camera's position 0.35 s after this call.
		/// </summary>
		void SecondSoundLevelFail()
		{
			Invoke("SecondSoundLF",0.35f);
		}
		
		/// <summary>
		/// In level mode it loads the LevelComplete scene 1 s after the saved shot count reaches
		/// appleToShoot and does nothing below that. In classic mode every call counts as a cleared
		/// round: the Next Level button slides in, the distance grows and pause stays off until the
		/// button is tapped.
		/// </summary>
		void CheckLevelComplete()//call this to start window for next level unlock
		{
			if (!MenuPage.classicMode) {
				int applesShot = PlayerPrefs.GetInt ("AppleShooted");
				Debug.Log ("AppleShooted" + PlayerPrefs.GetInt ("AppleShooted"));
				if (applesShot >= appleToShoot) {
					PlayerPrefs.SetString ("Win", "Comp");
					if (PlayerPrefs.GetInt ("Level") >= 30) {
						Invoke ("LevelComplet", 1);
					} else {
						Invoke ("LevelComplet", 1);
					}
					
				} 
			} else {
				iTween.MoveTo(NextLevel.gameObject,iTween.Hash("x",nextLevelposi.x ,"time",1));
				disCount+=5;
				// Starting from 10, the first call shows "Next Distance:15F".
				DistanceAnim.text = "Next Distance:" + disCount + "F";
				iTween.MoveTo(DistanceAnim.gameObject,iTween.Hash("x",0.5,"time",1));
				GameStarted = false;
				pauseGui.enabled = false;
			}
		}

		/// <summary>
		/// Runs when Next Level is tapped. It slides the button and label away, moves PlayerGuns 10
		/// units back along its local x, spawns a new headApple under lv[0] at a fixed local spot,
		/// updates the label and resets the camera.
		/// </summary>
		void CheckDistance() {
			iTween.MoveTo(NextLevel.gameObject,iTween.Hash("x",1,"time",1));
			iTween.MoveTo(DistanceAnim.gameObject,iTween.Hash("x",-1,"time",0.5f));
			GameObject go = GameObject.Find("PlayerGuns");
			go.transform.localPosition = new Vector3(go.transform.localPosition.x-10,go.transform.localPosition.y,go.transform.localPosition.z);
			apple = Instantiate(Resources.Load("headApple")) as GameObject;
			apple.transform.parent = lv[0].transform;
			apple.transform.localPosition = new Vector3(0.75f,8.5f,-0.37f);
			Distance.text = "Distance:" + disCount + "F";
			checkcamposi();
			Invoke("anim", 1f);
		}

		/// <summary>
		/// Returns DistanceAnim to the off-screen spot set in ClassicMode, ready for the next
		/// slide-in.
		/// </summary>
		void anim() {
			DistanceAnim.transform.position = new Vector3 (1.5f, 0.67f, 1f);
		}

		void checkcamposi(){
			GameController.obj.resetCamera();
			print("GOT >>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>");
		}
		void GameWin()
		{
			Application.LoadLevel("GameWinPage");
		}
		void LevelComplet()
		{
			Application.LoadLevel("LevelComplete");
		}


		
		/// <summary>
		/// Opening is delayed by 0.5 s, so the second check in the same frame still sees the pause
		/// object inactive and one press never opens and closes it at once; the delay counts scaled
		/// time, so it waits while time is frozen.
		/// </summary>
		void Update()
		{
			if (Input.GetKeyUp(KeyCode.Escape) && !pauseObj.gameObject.active)
			{
				Invoke("ShowPausePopUp",0.5f);
			}
		
			if (Input.GetKeyUp(KeyCode.Escape) && pauseObj.gameObject.active)
		    	{
			    	HidePausePopUp();
		    	}

			
			
			ButtonEvent();
			
			
		}
	   
		void ShowPausePopUp()
		{
			// Does nothing while GameController reports the game as paused.
			if (GameController.gamePaused == false)
			{
				pauseObj.SetActive(true);
				Time.timeScale = 0f;
			}
		}
		void HidePausePopUp()
		{
			PausePopUp.instance.HidePopUp ();
		}
		void ButtonEvent()
		{
			if(Input.GetMouseButtonDown(0))
			{
				// The pause button stops working once the level has failed or while it is disabled.
				if (pauseGui.enabled && pauseGui.GetScreenRect().Contains(Input.mousePosition) && !CheckLevelFail)
				{
					ShowPausePopUp();	
				}			
				
			}
			// Tapping Next Level re-enables pause and marks the round as started again.
			if (MenuPage.classicMode) {
					if (NextLevel) {
							if (NextLevel.GetScreenRect ().Contains (Input.mousePosition) && Input.GetMouseButtonDown (0)) {
									CheckDistance ();
									pauseGui.enabled = true;
									GameStarted = true;
							}
					}
			} 
		}
		
		void ShowCamera()
		{
		}
		/// <summary>
		/// Scales a reference-size pixel rectangle to the screen; 112x112 on a 1920x1080 screen
		/// becomes 168 x 151.2 pixels.
		/// </summary>
		void GuiTextureSizer(GUITexture guitextureName,float textureWidth,float textureHeight)
		{
			guitextureName.pixelInset = new Rect(0, 0, Screen.width *(textureWidth / buildTexPageWidth), Screen.height * (textureHeight / buildTexPageHeight));
		}
}

/*
 * Runs one level of an aiming game. Awake resets the static score, flag and timer state, then
 * reads the level number from PlayerPrefs to choose the arrow count, time limit and arrow height,
 * and sizes and places the HUD for the screen. Update refreshes the apple counter, the arrow count
 * and the countdown on each unpaused frame, and calls checklevelfail to end timed levels at zero.
 * directionController handles presses and releases, resets nextCounter and schedules
 * CheckLevelFail. throwArrow counts nextCounter down to ready the next arrow and spends one. Most
 * state is static, so other scripts read it and it outlives scene loads.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameController : MonoBehaviour {

	/// <summary>
	/// Update skips the arrow count, clock and fail checks while this is true; showPauseScreen sets
	/// it and hidePauseScreen clears it.
	/// </summary>
	public static bool gamePaused = false;

	private bool scroller;

	public static int bowStrength = 6000;
	public GameObject mainAim;
	/// <summary>
	/// throwArrow activates this object each time a new arrow is readied.
	/// </summary>
	public static GameObject arrow;
	public static GameObject shootArrow;
	private GameObject targetObject;
	private Animator anim;
	public static int totalArrows = 0;
	public static GameObject bowArr;
	public Animator handAnim;
	public static int currentLevel;
	public static int time_to_complete = 0;

	//Properties
	public static List<GameObject> Arrows = new List<GameObject>(10);
	/// <summary>
	/// Countdown for throwArrow, which lowers it by one per call and readies the next arrow at
	/// zero; starting from 150 that takes 150 calls unless a press in directionController sets it
	/// straight to zero.
	/// </summary>
	public static int nextCounter = 150;
	public static bool releasedArrow = false;
	public static int timer = 0;
	public static int startTime = 0;
	/// <summary>
	/// Seconds left in a timed level: time_to_complete minus timer, floored at zero. checklevelfail
	/// treats zero as time up.
	/// </summary>
	public static int revtime = 100;

	public static int num_targets = 0;
	public static int num_jars = 0;
	public static int num_targets_score = 0;

	public static bool LEVELCOMPLETE = false;
	public static bool LEVELFAIL = false;

	/// <summary>
	/// Compared with the hand Animator's current nameHash on release; a release is only checked
	/// further while the hand is in this state.
	/// </summary>
	private int readyArrowHash;
	private GUITexture pauseButton;
	private GUITexture pauseScreenBg;
	private GUITexture arrowcountimg;
	private GUITexture timebackground;
	private GUITexture TargetBG;
	private GUIText TargetText;
	private GUIText timertext;
	private GUIText arrowcount;
	private GUITexture closebtn;
	private GUITexture homebtn;
	private GUITexture resetbtn;
	private GUITexture moregamesbtn;
	private GUITexture blackbg;
	private int levelno;
	private Vector3 finalpos ;
	public static int score;
	private int handdownHash;
	private GUITexture helppopup;
	private bool nextpop;
	private soundcontroller sc;
	public soundcontrollerBG bgs;
	public static bool mute;

	public static bool bonuslevel = false;
	public static int leveltoload = 1;
	public static int totalscore = 0;
	public static int bonusscore = 0;
	public static int moneyavailable = 0;
	public static int coinsearned = 0;

	public static bool helprun = false;

	/// <summary>
	/// Static fields keep their values across scene loads, so the scores, counters and level flags
	/// are reset here before the level data is read.
	/// </summary>
	void Awake()
	{
		instance = this;
		// Picked once per level load; both fail checks use it to choose which hint text
		// LevelFailed gets, so one level always shows the same hint.
		randomNumber = Random.Range (0, 5);
		GameController.obj = this;

		// Both sound controllers are looked up by object name and must exist, since bgs is used a
		// few lines later to start the background sound.
		sc = GameObject.Find("soundclipps").GetComponent<soundcontroller>();
		bgs = GameObject.Find("soundbg").GetComponent<soundcontrollerBG>();

		// pos keeps the look target's starting position, the centre RestrictBound clamps z around.
		if(LookAts!=null)
			pos = LookAts.transform.position;

		bonusscore = 0;
		score = 0;
		coinsearned = 0;
		bonuslevel = false;

		startTime = 0;
		timer = 0;

		// The same saved level number also picks the CheckLevelFail delay in directionController.
		currentLevel = PlayerPrefs.GetInt("Level");
		levelno = currentLevel;
		leveltoload = levelno;

		bgs.playBGSound ();

		gamePaused = false;
		LEVELCOMPLETE = false;
		LEVELFAIL = false;

		num_targets = 0;
		num_targets_score = 0;
		num_jars = 0;

		// Sets arrows, time limit (timer mode only) and arrowHeight per level. A level outside 1
		// to 30 matches no case, so totalArrows and time_to_complete keep their previous static
		// values and arrowHeight stays zero.
		switch(PlayerPrefs.GetInt("Level")) {
			case 1:
				totalArrows = 3;
				if(MenuPage.timerModeBool)
					time_to_complete = 25;
				arrowHeight=3.2f;
				break;
			case 2:
				totalArrows = 5;
				if(MenuPage.timerModeBool)
					time_to_complete = 40;
				arrowHeight=2.7f;
				break;
			case 3:
				totalArrows = 6;
				if(MenuPage.timerModeBool)
					time_to_complete = 50;
				arrowHeight=3.9f;
				break;
			case 4:
				totalArrows = 6;
				if(MenuPage.timerModeBool)
					time_to_complete = 60;
				arrowHeight=3.9f;
				break;
			case 5:
				totalArrows = 8;
				if(MenuPage.timerModeBool)
					time_to_complete = 80;
				arrowHeight=3.9f;
				break;
			case 6:
				totalArrows = 9;
				if(MenuPage.timerModeBool)
					time_to_complete = 90;
				arrowHeight=3.9f;
				break;
			case 7:
				totalArrows = 10;
				if(MenuPage.timerModeBool)
					time_to_complete = 85;
				arrowHeight=3.9f;
				break;
			case 8:
				totalArrows = 9;
				if(MenuPage.timerModeBool)
					time_to_complete = 90;
				arrowHeight=3.9f;
				break;
			case 9:
				totalArrows = 9;
				if(MenuPage.timerModeBool)
					time_to_complete = 90;
				arrowHeight=3.9f;
				break;
			case 10:
				totalArrows = 10;
				if(MenuPage.timerModeBool)
					time_to_complete = 100;
				arrowHeight=3.9f;
				break;
			case 11:
				totalArrows = 14;
				if(MenuPage.timerModeBool)
					time_to_complete = 110;
				arrowHeight=3.9f;
				break;
			case 12:
				totalArrows = 12;
				if(MenuPage.timerModeBool)
					time_to_complete = 110;
				arrowHeight=3.9f;
				break;
			case 13:
				totalArrows = 17;
				if(MenuPage.timerModeBool)
					time_to_complete = 120;
				arrowHeight=3.9f;
				break;
			case 14:
				totalArrows = 13;
				if(MenuPage.timerModeBool)
					time_to_complete = 110;
				arrowHeight=3.9f;
				break;
			case 15:
				totalArrows = 14;
				if(MenuPage.timerModeBool)
					time_to_complete = 120;
				arrowHeight=3.9f;
				break;
			case 16:
				totalArrows = 13;
				if(MenuPage.timerModeBool)
					time_to_complete = 120;
				arrowHeight=3.9f;
				break;
			case 17:
				totalArrows = 15;
				if(MenuPage.timerModeBool)
					time_to_complete = 120;
				arrowHeight=5f;
				break;
			case 18:
				totalArrows = 14;
				if(MenuPage.timerModeBool)
					time_to_complete = 110;
				arrowHeight=3.9f;
				break;
			case 19:
				totalArrows = 13;
				if(MenuPage.timerModeBool)
					time_to_complete = 120;
				arrowHeight=3.9f;
				break;
			case 20:
				totalArrows = 16;
				if(MenuPage.timerModeBool)
					time_to_complete = 120;
				arrowHeight=3.9f;
				break;
			case 21:
				totalArrows = 16;
				if(MenuPage.timerModeBool)
					time_to_complete = 120;
				arrowHeight=3.9f;
				break;
			case 22:
				totalArrows = 16;
				if(MenuPage.timerModeBool)
					time_to_complete = 120;
				arrowHeight=3.9f;
				break;
			case 23:
				totalArrows = 25;
				if(MenuPage.timerModeBool)
					time_to_complete = 120;
				arrowHeight=3.9f;
				break;
			case 24:
				totalArrows = 25;
				if(MenuPage.timerModeBool)
					time_to_complete = 120;
				arrowHeight=3.9f;
				break;
			case 25:
				totalArrows = 25;
				if(MenuPage.timerModeBool)
					time_to_complete = 120;
				arrowHeight=3.9f;
				break;
			case 26:
				totalArrows = 6;
				if(MenuPage.timerModeBool)
					time_to_complete = 120;
				arrowHeight=3.9f;
				break;
			case 27:
				totalArrows = 16;
				if(MenuPage.timerModeBool)
					time_to_complete = 120;
				arrowHeight=3.9f;
				break;
			case 28:
				totalArrows = 16;
				if(MenuPage.timerModeBool)
					time_to_complete = 120;
				arrowHeight=3.9f;
				break;
			case 29:
				totalArrows = 16;
				if(MenuPage.timerModeBool)
					time_to_complete = 120;
				arrowHeight=3.9f;
				break;
			case 30:
				totalArrows = 20;
				if(MenuPage.timerModeBool)
					time_to_complete = 120;
				arrowHeight=3.9f;
				break;
		}

		// Classic mode replaces the table's arrow count with 100000, and Update does not refresh
		// the count text in this mode.
		if(MenuPage.classicMode)
		{
			totalArrows = 100000;
		}

		StartCoroutine("bowswitcher");
		// Time base for the countdown: each timer update adds the whole seconds elapsed since
		// startTime, then moves startTime up to now.
		startTime = (int)Time.time;
		Input.multiTouchEnabled = false;

		// throwArrow puts the camera back at this position each time it readies an arrow.
		cameraPos = Camera.main.transform.position;
		pauseButton = GameObject.Find("PauseButton").GetComponent<GUITexture>();
		// Sizes are pixels on a 1280 by 800 layout, scaled to the screen by GuiTextureSizer;
		// positions are viewport fractions.
		GuiTextureSizer(pauseButton, 112, 112);
		pauseButton.transform.position = new Vector3(0.89f, 0.82f, 0.0f);

		if(GameObject.Find("timebg")) {
			timebackground = GameObject.Find("timebg").GetComponent<GUITexture>();
			GuiTextureSizer(timebackground, 184, 80);
			timebackground.transform.position = new Vector3(0.44f, 0.84f, -1.0f);
		}

		// Without classic mode an apple counter is shown; in classic mode TargetText stays null
		// and Update skips it.
		if(!MenuPage.classicMode) {
			TargetBG = GameObject.Find("TargetBG").GetComponent<GUITexture>();
			GuiTextureSizer(TargetBG, 184, 80);
			TargetBG.transform.position = new Vector3(0.25f, 0.84f, -1.0f);

			TargetText = GameObject.Find("TargetText").GetComponent<GUIText>();
			TargetText.transform.position = new Vector3(0.32f, 0.855f, 0.0f);
			// Font size follows screen height: on a 1080-pixel screen, 1080 × 0.05 = 54.
			TargetText.fontSize = Mathf.CeilToInt(Screen.height*0.05f);
		}


		if(GameObject.Find("TimerText")) {
			timertext = GameObject.Find("TimerText").GetComponent<GUIText>();
			timertext.transform.position = new Vector3(0.505f, 0.855f, 0.0f);
			timertext.fontSize = Mathf.CeilToInt(Screen.height*0.046f);
		}

		arrowcountimg = GameObject.Find("arrowcountimg").GetComponent<GUITexture>();
		GuiTextureSizer(arrowcountimg, 184, 80);
		arrowcountimg.transform.position = new Vector3(0.02f, 0.84f, -1.0f);

		arrowcount = GameObject.Find("arrowcount").GetComponent<GUIText>();
		arrowcount.transform.position = new Vector3(0.11f, 0.89f, 0.5f);
		arrowcount.fontSize = Mathf.CeilToInt(Screen.height*0.05f);
		arrowcount.text = totalArrows.ToString();

		if(currentLevel == 1 && helprun == false) {
		} else {
			gamePaused = false;
		}

		if(GameObject.Find("Nextlevel")){
			nextBtn = GameObject.Find("Nextlevel");
			Debug.Log("FindNextButton");
		}

		if(MenuPage.timerModeBool) {
			timebackground.transform.position = new Vector3(0.44f, 0.84f, -1.0f);
			timertext.transform.position = new Vector3(0.505f, 0.855f, 0.0f);
		}

		// Timer mode shows the clock; otherwise the clock objects are hidden when they exist.
		if(MenuPage.timerModeBool) {
				timebackground.gameObject.SetActive(true);
				timertext.gameObject.SetActive(true);
		} else {
			if(timebackground) {
				timebackground.gameObject.SetActive(false);
				timertext.gameObject.SetActive(false);
			}
		}

		// startTime was just set, so timer gains about nothing here; this primes revtime and the
		// clock, so level 2 in timer mode opens at 00:40.
		timer += (int)Time.time - startTime;
		startTime = (int)Time.time;

		revtime = time_to_complete - timer;
		if(revtime < 0)
			revtime = 0;

		timertext.text = string.Format("{0:00}:{1:00}", revtime/60, revtime%60);
	}

	public void resetCamera() {
	}

	IEnumerator bowswitcher() {
		yield return new WaitForSeconds(0.010f);
	}

	/// <summary>
	/// The apple counter updates every frame, but the arrow count, clock and fail check run only
	/// when not paused and timeScale is above zero.
	/// </summary>
	void Update () {
		if(TargetText) {
			// Apples hit so far, as saved in PlayerPrefs, over GameManager's goal, shown as for
			// example 2/5.
			TargetText.text = PlayerPrefs.GetInt("AppleShooted").ToString()+"/"+GameManager.instance.appleToShoot.ToString();
		}
		if(!gamePaused && Time.timeScale > 0) {
			if(!MenuPage.classicMode && arrowcount) {
				arrowcount.text = totalArrows.ToString();
			}
			if(MenuPage.timerModeBool)
			{
				displayTime();
			}
			checklevelfail ();
		}
	}

	/// <summary>
	/// Ends a timed level once revtime reaches zero, unless it is a bonus level or already
	/// complete: it sets the hint text from randomNumber and calls GameManager.PopTimeVideo.
	/// Running out of arrows is handled by CheckLevelFail instead.
	/// </summary>
	public void checklevelfail(){
		if(MenuPage.timerModeBool)
		if( !GameController.bonuslevel && !GameController.LEVELCOMPLETE && revtime <= 0)
		{
			if(randomNumber == 0){
				LevelFailed.levelFailText = "You need to be quick to clear the level.";
				LevelFailed.showText = "You need to be quick\n     to clear the level.";
			} else if (randomNumber == 1){
				LevelFailed.levelFailText = "Check the time often to complete the task in time!";
				LevelFailed.showText = "  Check the time often to\ncomplete the task in time!";
			} else if (randomNumber == 2){
				LevelFailed.levelFailText = "Try to make it within time to clear the level.";
				LevelFailed.showText = "Try to make it within time\n            to clear the level.";
			} else if (randomNumber == 3){
				LevelFailed.levelFailText = "Rise up and aim it with enthusiasm before time up!";
				LevelFailed.showText = "     Rise up and aim it with\nenthusiasm before time up!";
			} else if (randomNumber == 4){
				LevelFailed.levelFailText = "Oops! Time up, you can do better next time.";
				LevelFailed.showText = "                 Oops! Time up,\nyou can do better next time.";
			} else if (randomNumber == 5){
				LevelFailed.levelFailText = "You need to be quick to clear the level.";
				LevelFailed.showText = "You need to be quick\n     to clear the level.";
			}

			GameManager.instance.PopTimeVideo ();
		}

		// On a completed bonus level, clearing LEVELCOMPLETE first makes the completion sound and
		// the sound stops happen once rather than on every frame.
		if(GameController.bonuslevel && GameController.LEVELCOMPLETE){
			GameController.LEVELCOMPLETE = false;
			sc.levelcompletesoundd ();
			bgs.StopBGSound ();
			beepcontrol.obj.stopBeepSound ();
		}
	}
	public static GameController instance;

	void ScrollMe()
	{
	}

	/// <summary>
	/// Keeps LookAts within 20 units of its starting z, and when a limit applies x snaps back to
	/// the starting x. With a start z of 10, a z of 35 becomes 30.
	/// </summary>
	void RestrictBound() {
		if(LookAts.transform.position.z > pos.z+20) 
			LookAts.transform.position = new Vector3(pos.x, LookAts.transform.position.y, pos.z+20);
		if(LookAts.transform.position.z < pos.z-20)
			LookAts.transform.position =  new Vector3(pos.x, LookAts.transform.position.y, pos.z-20);
	}

	void timeScalenew() {
		Time.timeScale = 1;
	}

	private int randomNumber;
	private GameObject arrowNew;
	/// <summary>
	/// Shot input. A press can reset nextCounter so throwArrow readies the next arrow at once. A
	/// release with the hand in the ready state and a raycast hit on the shot that would take the
	/// last apple schedules CheckLevelFail.
	/// </summary>
	void directionController()
	{
		if(Input.GetMouseButtonDown(0)) {
			// A press while the hand is in its lowered state skips the reload countdown.
			if(handAnim.GetCurrentAnimatorStateInfo(0).nameHash == handdownHash) {
				nextCounter = 0;
			}
		}

		if(arrowReady && !levelFail) {
			if(Input.GetMouseButtonDown(0)|| Input.GetKeyDown(KeyCode.LeftControl)) {
				// Presses over the pause button, or after the level has completed or failed, do
				// not skip the countdown.
				if(!pauseButton.GetScreenRect().Contains(Input.mousePosition) && !LEVELCOMPLETE && !LEVELFAIL && nextCounter > 0) {
					nextCounter = 0;
				}
			}

			// In classic mode a release counts only while nextBtn's x position is past 0.8.
			if( ( Input.GetMouseButtonUp(0) && !MenuPage.classicMode ) ||
			    (Input.GetMouseButtonUp(0) && MenuPage.classicMode && nextBtn.transform.position.x > 0.8f )) {
				scroller = false;

					finalpos = mainAim.transform.position;

				if(handAnim.GetCurrentAnimatorStateInfo(0).nameHash == readyArrowHash) {
					// Only the shot fired when AppleShooted is one below the total, such as 4 of
					// 5, schedules the arrow check, which then runs after a delay chosen per
					// level.
					if(raycastTrue && (PlayerPrefs.GetInt("AppleShooted") == PlayerPrefs.GetInt("TotalApplesToBeShoot")-1))
					{
						// Classic mode always waits 1.2 s. The level branches below exclude
						// classic mode, and non-classic levels above 15 schedule nothing.
						if(MenuPage.classicMode)
						{
							Invoke("CheckLevelFail", 1.2f);
						}

						if(PlayerPrefs.GetInt("Level") == 1 && !MenuPage.classicMode)
						{
							Invoke("CheckLevelFail", 0.75f);
						}
						else if(PlayerPrefs.GetInt("Level") == 2 && !MenuPage.classicMode)
						{
							Invoke("CheckLevelFail", 0.9f);
						}
						else if(PlayerPrefs.GetInt("Level") == 3 && !MenuPage.classicMode)
						{
							Invoke("CheckLevelFail", 0.9f);
						}
						else if(PlayerPrefs.GetInt("Level") == 4 && !MenuPage.classicMode)
						{
							Invoke("CheckLevelFail", 0.85f);
						}
						else if(PlayerPrefs.GetInt("Level") == 5 && !MenuPage.classicMode)
						{
							Invoke("CheckLevelFail", 0.9f);
						}
						else if(PlayerPrefs.GetInt("Level") == 6 && !MenuPage.classicMode)
						{
							Invoke("CheckLevelFail", 0.95f);
						}
						else if(PlayerPrefs.GetInt("Level") == 7 && !MenuPage.classicMode)
						{
							Invoke("CheckLevelFail", 0.9f);
						}
						else if(PlayerPrefs.GetInt("Level") == 8 && !MenuPage.classicMode)
						{
							Invoke("CheckLevelFail", 0.95f);
						}
						else if(PlayerPrefs.GetInt("Level") == 9 && !MenuPage.classicMode)
						{
							Invoke("CheckLevelFail", 0.9f);
						}
						else if(PlayerPrefs.GetInt("Level") == 10 && !MenuPage.classicMode)
						{
							Invoke("CheckLevelFail", 1.2f);
						}
						else if(PlayerPrefs.GetInt("Level") == 11 && !MenuPage.classicMode)
						{
							Invoke("CheckLevelFail", 0.9f);
						}
						else if(PlayerPrefs.GetInt("Level") == 12 && !MenuPage.classicMode)
						{
							Invoke("CheckLevelFail", 1.0f);
						}
						else if(PlayerPrefs.GetInt("Level") == 13 && !MenuPage.classicMode)
						{
							Invoke("CheckLevelFail", 1.0f);
						}
						else if(PlayerPrefs.GetInt("Level") == 14 && !MenuPage.classicMode)
						{
							Invoke("CheckLevelFail", 1.2f);
						}
						else if(PlayerPrefs.GetInt("Level") == 15 && !MenuPage.classicMode)
						{
							Invoke("CheckLevelFail", 1.0f);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Invoked by name from directionController, and ends the level when no arrows remain. Outside
	/// timer mode it also refreshes the count text first. Both paths set the hint from randomNumber
	/// and call GameManager.PopBulletVideo.
	/// </summary>
	public void CheckLevelFail() 
	{
		Debug.Log("in Check"+MenuPage.timerModeBool);
		if(!MenuPage.timerModeBool)
		{
			Debug.Log("CheckLevelFail");
			arrowcount.text = totalArrows.ToString();
			if(totalArrows < 1) {
				Debug.Log("LevelFailed");
				if(randomNumber == 0){
					LevelFailed.levelFailText = "Be confident in the direction of your Gun, if you're left with one!";
					LevelFailed.showText = "Be confident in the\ndirection of your Gun,\nif you're left with one!";
				} else if(randomNumber == 1){
					LevelFailed.levelFailText = "Be accurate enough before you're out of Bullets!";
					LevelFailed.showText = "         Be accurate enough\nbefore you're out of Bullets!";
				} else if(randomNumber == 2){
					LevelFailed.levelFailText = "Stay focus before you're out of Bullets!";
					LevelFailed.showText = "    Stay focus before\nyou're out of Bullets!";
				} else if(randomNumber == 3){
					LevelFailed.levelFailText = "Be confident in the direction of your Gun, if you're left with one!";
					LevelFailed.showText = "Be confident in the\ndirection of your Gun,\nif you're left with one!";
				} else if(randomNumber == 4){
					LevelFailed.levelFailText = "Be accurate enough before you're out of Bullets!";
					LevelFailed.showText = "         Be accurate enough\nbefore you're out of Bullets!";
				} else if(randomNumber == 5){
					LevelFailed.levelFailText = "Stay focus before you're out of Bullets!";
					LevelFailed.showText = "    Stay focus before\nyou're out of Bullets!";
				}

			GameManager.instance.PopBulletVideo ();
			}
		}
		if(MenuPage.timerModeBool && totalArrows < 1) {
			if(randomNumber == 0){
				LevelFailed.levelFailText = "Be confident in the direction of your Gun, if you're left with one!";
				LevelFailed.showText = "Be confident in the\ndirection of your Gun,\nif you're left with one!";
			} else if(randomNumber == 1){
				LevelFailed.levelFailText = "Be accurate enough before you're out of Bullets!";
				LevelFailed.showText = "         Be accurate enough\nbefore you're out of Bullets!";
			} else if(randomNumber == 2){
				LevelFailed.levelFailText = "Stay focus before you're out of Bullets!";
				LevelFailed.showText = "    Stay focus before\nyou're out of Bullets!";
			} else if(randomNumber == 3){
				LevelFailed.levelFailText = "Be confident in the direction of your Gun, if you're left with one!";
				LevelFailed.showText = "Be confident in the\ndirection of your Gun,\nif you're left with one!";
			} else if(randomNumber == 4){
				LevelFailed.levelFailText = "Be accurate enough before you're out of Bullets!";
				LevelFailed.showText = "         Be accurate enough\nbefore you're out of Bullets!";
			} else if(randomNumber == 5){
				LevelFailed.levelFailText = "Stay focus before you're out of Bullets!";
				LevelFailed.showText = "    Stay focus before\nyou're out of Bullets!";
			}

			GameManager.instance.PopBulletVideo ();
		}

	}

	/// <summary>
	/// Sets levelFail, which stops directionController from handling shots, and sends LevelFail to
	/// the object named GameManager.
	/// </summary>
	public void lf() {
		levelFail = true;

		GameObject.Find("GameManager").SendMessage("LevelFail");
	}

	/// <summary>
	/// Copies mainAim's position into temp and moves each coordinate that lies outside that
	/// position plus the given offsets. It records finalpos whenever a limit applies and writes
	/// temp back to mainAim.
	/// </summary>
	void restrictBoundaries(int left, int right, int top, int bottm) {
		temp.x = mainAim.transform.position.x;
		temp.y = mainAim.transform.position.y;
		temp.z = mainAim.transform.position.z;
		
		if(temp.x < mainAim.transform.position.x+left) {
			temp.x = mainAim.transform.position.x+left;
			finalpos = mainAim.transform.position;
		}
		if(temp.x > mainAim.transform.position.x+right) {
			temp.x = mainAim.transform.position.x+right;
			finalpos = mainAim.transform.position;
		}

		if(temp.y > mainAim.transform.position.y+top) {
			temp.y = mainAim.transform.position.y+top;
			finalpos = mainAim.transform.position;
		}

		if(temp.y < mainAim.transform.position.y+bottm) {
			temp.y = mainAim.transform.position.y+bottm;
			finalpos = mainAim.transform.position;
		}
		
		mainAim.transform.position = temp;
	}

	public float valSign;

	/// <summary>
	/// Turns each arrow that has a Rigidbody toward its velocity direction, blending by
	/// Time.deltaTime on each call. Then, if more than one arrow is listed, it removes and destroys
	/// the oldest, one per call.
	/// </summary>
	void PointArrowDirection() {
		for(int a = 0; a < Arrows.Count; a++) {
			if(Arrows[a] != null && Arrows[a].GetComponent<Rigidbody>() != null) {
				Arrows[a].transform.forward = Vector3.Slerp(Arrows[a].transform.forward, Arrows[a].GetComponent<Rigidbody>().velocity.normalized, Time.deltaTime);
			}
		}
		if(Arrows.Count > 1) {
			GameObject item = Arrows[0];
			Arrows.RemoveAt(0);
			DestroyObject(item);
		}
	}

	/// <summary>
	/// Reload step. While no arrow is ready and some remain, nextCounter counts down; at zero the
	/// arrow is shown, the camera returns to cameraPos aimed at mainAim, the hand animator is set
	/// to ready and one arrow is spent.
	/// </summary>
	void throwArrow() {
		if(arrowReady == false && GameController.totalArrows > 0) {
			nextCounter--;
			
			if(nextCounter <= 0) {
				arrow.SetActive(true);
								
				arrowReady = true;
				releasedArrow = false;
				
				Camera.main.transform.position = cameraPos;
				Camera.main.transform.LookAt(mainAim.transform);
				shootArrow = null;
				handAnim.SetBool("makeReady", true);
				handAnim.SetBool("handDown", false);
				
				totalArrows -=1;
				// If the level is already complete and not a bonus level, the completion sound
				// plays here and the background and beep sounds stop.
				if(!bonuslevel && LEVELCOMPLETE) {
					sc.levelcompletesoundd();
					bgs.StopBGSound();
					beepcontrol.obj.stopBeepSound();
				}
			}
		}
	}

	private Vector3 pos;
	public Vector3 mAxval;
	public Transform LookAts;
	public static GameController obj;

	/// <summary>
	/// Time only accrues while the task panel is hidden; otherwise startTime follows the clock, so
	/// time spent with the panel open is not charged once it closes.
	/// </summary>
	void displayTime() {
		if(timertext != null && Time.timeScale > 0 && GameManager.instance.taskObj.activeInHierarchy == false) {
			timer += (int)Time.time - startTime;
			startTime = (int)Time.time;
			// With time_to_complete 90 and timer 15, revtime is 75 and the clock reads 01:15.
			revtime = time_to_complete - timer;
			if(revtime < 0)
				revtime = 0;

			timertext.text = string.Format("{0:00}:{1:00}", revtime/ 60, revtime% 60);
		}
		else
			startTime = (int)Time.time;
		
		// The arrow count text is refreshed even while the clock is frozen.
		arrowcount.text = totalArrows.ToString();
	}

	/// <summary>
	/// Mutes all audio, shows the pause panel and its buttons, and darkens the screen with the
	/// black overlay at half alpha; gamePaused stops Update's game logic.
	/// </summary>
	public void showPauseScreen() {
		AudioListener.volume = 0;
		pauseScreenBg.enabled = true;
		gamePaused = true;
		pauseButton.enabled = false;
		homebtn.enabled = true;
		homebtn.transform.position = new Vector3(0.29f, 0.35f, 3.0f);
		resetbtn.enabled = true;
		moregamesbtn.enabled = true;
		closebtn.enabled = true;
		Color c = blackbg.GetComponent<GUITexture>().color;
		c.a = 0.5f;
		blackbg.GetComponent<GUITexture>().color = c;
	}

	public void hidePauseScreen() {

		pauseScreenBg.enabled = false;
		gamePaused = false;
		pauseButton.enabled = true;
		// Restarting startTime here keeps the paused seconds out of timer.
		startTime = (int)Time.time;

		homebtn.enabled = false;
		resetbtn.enabled = false;
		moregamesbtn.enabled = false;
		closebtn.enabled = false;
		Color c = blackbg.GetComponent<GUITexture>().color;
		c.a = 0f;
		blackbg.GetComponent<GUITexture>().color = c;

		// Audio comes back only when mute is off.
		if(mute) {
			AudioListener.volume = 0;		
		} else {
			AudioListener.volume = 1;
		}
	}

	Vector3 cameraPos = new Vector3(0,0,0);
	/// <summary>
	/// directionController handles shots only while this is true, and throwArrow counts down only
	/// while it is false.
	/// </summary>
	bool arrowReady = true;
	public bool levelFail;

	private Vector3 init = new Vector3(0,0,0);
	private Vector3 diff = new Vector3(0,0,0);
	private Vector3 temp = new Vector3(0,0,0);

	//GUI stuff
	private float buildTexPageWidth = 1280.0f;
	private float buildTexPageHeight = 800.0f;
	private float arrowHeight;

	private Ray ray;
	private Vector3 fwd;
	private GameObject nextBtn;
	public LayerMask applemask;

	private bool raycastTrue;
	private RaycastHit hit;
	private Vector2 firstPressPos;
	private Vector2 secondPressPos;
	private Vector2 currentSwipe;
	private Vector2 checkPressPos;
	private int count;
	public float MaxY;

	/// <summary>
	/// Scales a size on the 1280 by 800 layout to the screen: 112 × 112 on 1920 × 1080 becomes 1920
	/// × 112/1280 = 168 wide and 1080 × 112/800 = 151.2 high.
	/// </summary>
	void GuiTextureSizer(GUITexture guitextureName, int textureWidth, int textureHeight) {
		guitextureName.pixelInset = new Rect(0, 0, Screen.width*(textureWidth/buildTexPageWidth),  Screen.height*(textureHeight/buildTexPageHeight));
	}
}

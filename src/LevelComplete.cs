/*
 * Runs the level-complete screen. Start scales each GUITexture field from a 1280x800 layout to the
 * current screen. It then looks up this level's score, adds it to the stored running total and
 * shows both numbers. TweenPage slides the board and buttons in and fades in the three stars,
 * submits the new total to the leaderboard, schedules the ad and achievement checks, and raises
 * the unlocked-level counter. Update then polls every button each frame. The play, close, rate and
 * Escape paths raise the saved "Level" by one, up to a cap, and pass a scene name to Loading
 * before loading the Loading scene.
 */
using System;
using Prime31;
using UnityEngine;
using UnityEngine.SocialPlatforms.GameCenter;

public class LevelComplete : MonoBehaviour
{
	public GameObject[] t2;

	public GUITexture playGui;

	public GUITexture moreGui;

	public GUITexture sharGui;

	public GUITexture homeGui2;

	public GUITexture boardGui;

	public GUITexture BG;

	public GUITexture title;

	public GUITexture star_1;

	public GUITexture star_2;

	public GUITexture star_3;

	public GUITexture facebook;

	public GUITexture rate_Close;

	public GUITexture rate_PopUp;

	public GUITexture rate_btn;

	public GUIText scoretext;

	public GUIText totscoretext;

	public GUIText t11;

	public GUIText t22;

	/// <summary>
	/// Indexed by the saved Level minus one, so entry 0 holds level 1's score; the array needs an
	/// entry for every level that can reach this screen.
	/// </summary>
	public int[] scores;

	public GUISkin gskin;

	/// <summary>
	/// Set when DeTweenPage starts sliding the page away.
	/// </summary>
	private bool hideGui;

	/// <summary>
	/// Records the last pressed button; each click handler writes it.
	/// </summary>
	private GUITexture currentClickBtn;

	/// <summary>
	/// Same value as the GUITexture default tint; clickColor darkens a pressed button.
	/// </summary>
	private Color defaultColor = new Color(0.5f, 0.5f, 0.5f, 0.5f);

	private Color clickColor = new Color(0.15f, 0.15f, 0.15f, 0.416f);

	/// <summary>
	/// Reference resolution that the sizes passed to GuiTextureSizer were laid out for.
	/// </summary>
	private float buildTexPageWidth = 1280f;

	private float buildTexPageHeight = 800f;

	private const string FACEBOOK_APP_ID = "YOUR_FACEBOOK_APP_ID";

	private const string FACEBOOK_URL = "http://www.facebook.com/dialog/feed";

	private void Awake()
	{
		// Frees assets left unreferenced by the previous scene before this page builds.
		Resources.UnloadUnusedAssets();
		print(PlayerPrefs.GetInt(gameEnum.TotalScore));
	}

	private void LoadScore()
	{
		print(PlayerPrefs.GetInt("Level"));
	}

	private void Start()
	{
		LoadScore();
		ControlFontSize(gskin);
		GuiTextureSizer(playGui, 248f, 100f);
		GuiTextureSizer(homeGui2, 132f, 132f);
		GuiTextureSizer(title, 512f, 128f);
		GuiTextureSizer(moreGui, 132f, 132f);
		GuiTextureSizer(sharGui, 112f, 112f);
		GuiTextureSizer(boardGui, 852f, 544f);
		GuiTextureSizer(BG, 1280f, 800f);
		GuiTextureSizer(facebook, 240f, 60f);
		GuiTextureSizer(star_1, 112f, 116f);
		GuiTextureSizer(star_2, 132f, 132f);
		GuiTextureSizer(star_3, 108f, 120f);
		GuiTextureSizer(rate_btn, 200f, 88f);
		GuiTextureSizer(rate_Close, 84f, 84f);
		GuiTextureSizer(rate_PopUp, 460f, 456f);
		// Level is 1-based, so level 3 reads scores[2]; a Level of 0, or one above scores.Length,
		// throws IndexOutOfRangeException.
		int levelScore = scores[PlayerPrefs.GetInt("Level") - 1];
		PlayerPrefs.SetInt("Score", levelScore);
		// "Score" is written and read straight back, so this is the level score plus the old
		// total; e.g. 150 on a stored 1200 gives 1350. Each start of this scene adds the level
		// score again.
		int totalScore = PlayerPrefs.GetInt("Score") + PlayerPrefs.GetInt(gameEnum.TotalScore);
		PlayerPrefs.SetInt(gameEnum.TotalScore, totalScore);
		print(PlayerPrefs.GetInt(gameEnum.TotalScore));
		// Text scales with screen width: 3% of 1280 pixels gives size 38.
		scoretext.fontSize = (int)(Screen.width * 0.03f);
		totscoretext.fontSize = (int)(Screen.width * 0.03f);
		scoretext.text = levelScore.ToString();
		totscoretext.text = totalScore.ToString();
		TweenPage();
		t11.fontSize = (int)(Screen.width * 0.03f);
		t22.fontSize = (int)(Screen.width * 0.03f);
	}

	/// <summary>
	/// Positions are viewport fractions (0 to 1). The delays stagger the pieces 0.05 s apart, and
	/// the stars follow at 0.4, 0.8 and 1.2 s.
	/// </summary>
	private void TweenPage()
	{
		Debug.Log("LevelComplete");
		iTween.MoveTo(title.gameObject, iTween.Hash("y", 0.75, "time", 0.5, "delay", 0.05, "easetype", "spring"));
		iTween.MoveTo(facebook.gameObject, iTween.Hash("y", 0.07, "time", 0.5, "delay", 0.1, "easetype", "spring"));
		iTween.MoveTo(sharGui.gameObject, iTween.Hash("y", 0.07, "time", 0.5, "delay", 0.15, "easetype", "spring"));
		iTween.MoveTo(boardGui.gameObject, iTween.Hash("x", 0.15, "time", 0.1, "delay", 0.2, "easetype", iTween.EaseType.easeInBack));
		iTween.MoveTo(homeGui2.gameObject, iTween.Hash("y", 0.18, "time", 0.5, "delay", 0.25, "easetype", "spring"));
		iTween.MoveTo(moreGui.gameObject, iTween.Hash("y", 0.18, "time", 0.5, "delay", 0.3, "easetype", "spring"));
		iTween.MoveTo(playGui.gameObject, iTween.Hash("y", 0.2, "time", 0.5, "delay", 0.35, "easetype", "spring"));
		// A GUITexture's size is its transform scale times the screen plus its pixelInset, so
		// scaling to 0 leaves just the inset set in Start while the star fades in.
		iTween.ScaleTo(star_1.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.7, "delay", 0.4, "easetype", "easeOutQuint"));
		iTween.FadeTo(star_1.gameObject, iTween.Hash("alpha", 1, "time", 0.6, "delay", 0.4, "easetype", "easeOutQuint"));
		iTween.ScaleTo(star_2.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.7, "delay", 0.8, "easetype", "easeOutQuint"));
		iTween.FadeTo(star_2.gameObject, iTween.Hash("alpha", 1, "time", 0.6, "delay", 0.8, "easetype", "easeOutQuint"));
		iTween.ScaleTo(star_3.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.7, "delay", 1.2, "easetype", "easeOutQuint"));
		iTween.FadeTo(star_3.gameObject, iTween.Hash("alpha", 1, "time", 0.6, "delay", 1.2, "easetype", "easeOutQuint"));
		// Runs after Start has stored the new total, so the leaderboard gets the updated sum.
		PlayGameServices.submitScore(GSConfig.LeaderBoardID, PlayerPrefs.GetInt(gameEnum.TotalScore), string.Empty);
		// Invoke finds methods by name string, so renaming LevelComAd or acchivement stops these
		// calls without a compile error.
		Invoke("LevelComAd", 1.8f);
		Invoke("acchivement", 1f);
		UnLockLevel();
	}

	/// <summary>
	/// Moves everything to ±1.5, outside the 0 to 1 viewport, fades the stars and scores out, and
	/// brings in the rating popup with its button and close button.
	/// </summary>
	private void DeTweenPage()
	{
		hideGui = true;
		iTween.MoveTo(title.gameObject, iTween.Hash("y", 1.5, "time", 0.5, "delay", 0.05, "easetype", "spring"));
		iTween.MoveTo(facebook.gameObject, iTween.Hash("y", -1.5, "time", 0.5, "delay", 0.1, "easetype", "spring"));
		iTween.MoveTo(sharGui.gameObject, iTween.Hash("y", -1.5, "time", 0.5, "delay", 0.15, "easetype", "spring"));
		iTween.MoveTo(boardGui.gameObject, iTween.Hash("x", -1.5, "time", 0.1, "delay", 0.2, "easetype", iTween.EaseType.easeInBack));
		iTween.MoveTo(homeGui2.gameObject, iTween.Hash("y", -1.5, "time", 0.5, "delay", 0.25, "easetype", "spring"));
		iTween.MoveTo(moreGui.gameObject, iTween.Hash("y", -1.5, "time", 0.5, "delay", 0.3, "easetype", "spring"));
		iTween.MoveTo(playGui.gameObject, iTween.Hash("y", -1.5, "time", 0.5, "delay", 0.35, "easetype", "spring"));
		iTween.FadeTo(star_1.gameObject, iTween.Hash("alpha", 0, "time", 0.4, "delay", 0, "easetype", "easeOutQuint"));
		iTween.FadeTo(star_2.gameObject, iTween.Hash("alpha", 0, "time", 0.4, "delay", 0, "easetype", "easeOutQuint"));
		iTween.FadeTo(star_3.gameObject, iTween.Hash("alpha", 0, "time", 0.4, "delay", 0, "easetype", "easeOutQuint"));
		iTween.FadeTo(scoretext.gameObject, iTween.Hash("alpha", 0, "time", 0.1, "delay", 0, "easetype", "easeOutQuint"));
		iTween.FadeTo(totscoretext.gameObject, iTween.Hash("alpha", 0, "time", 0.1, "delay", 0, "easetype", "easeOutQuint"));
		iTween.ScaleTo(rate_PopUp.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.8, "delay", 0.7, "easetype", "easeOutQuint"));
		iTween.FadeTo(rate_PopUp.gameObject, iTween.Hash("alpha", 1, "time", 0.7, "delay", 0.6, "easetype", "easeOutQuint"));
		iTween.MoveTo(rate_btn.gameObject, iTween.Hash("y", 0.19, "time", 0.8, "delay", 0.5, "easetype", "spring"));
		iTween.MoveTo(rate_Close.gameObject, iTween.Hash("y", 0.74, "time", 0.8, "delay", 0.6, "easetype", "spring"));
	}

	private void LevelComAd()
	{
		// The ad call only runs when the shared gameConfigs.mee instance exists.
		if (gameConfigs.mee)
		{
			gameConfigs.mee.runActions(gameConfigs.LEVELCOMPLETE_page, 2);
		}
		print(" add in Level complete");
	}

	private void acchivement()
	{
		GSConfig.CheckAchievments();
	}

	/// <summary>
	/// Timer mode outside classic uses the TMLvlUnlocked counter, and other non-classic play uses
	/// LevelsUnlocked. The counter rises only when the finished level is at or past it: with a
	/// counter of 5, finishing level 5 gives 6, while finishing level 3 leaves 5. Classic mode
	/// changes neither counter.
	/// </summary>
	private void UnLockLevel()
	{
		if (MenuPage.timerModeBool && !MenuPage.classicMode)
		{
			if (PlayerPrefs.GetInt("Level") >= PlayerPrefs.GetInt(gameEnum.TMLvlUnlocked) && !MenuPage.classicMode)
			{
				PlayerPrefs.SetInt(gameEnum.TMLvlUnlocked, PlayerPrefs.GetInt(gameEnum.TMLvlUnlocked) + 1);
			}
		}
		else if (PlayerPrefs.GetInt("Level") >= PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) && !MenuPage.classicMode)
		{
			PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) + 1);
		}
	}

	private void Update()
	{
		ButtonEvent();
	}

	private void ControlFontSize(GUISkin skin)
	{
		// Integer division: a 1280-pixel-wide screen gives a label size of 32.
		skin.label.fontSize = Screen.width / 40;
	}

	/// <summary>
	/// Each button test is a separate if, and hit tests compare pixel rectangles with the mouse
	/// position. GetMouseButtonDown is true only in the frame of the press, so one tap triggers
	/// once.
	/// </summary>
	private void ButtonEvent()
	{
		if (playGui.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0))
		{
			playGui.color = clickColor;
			currentClickBtn = playGui;
			int level = PlayerPrefs.GetInt("Level");
			// Level is capped at 30 before adding one, so this path saves at most 31; e.g. 12
			// becomes 13, and 30 or 40 becomes 31.
			if (level >= 30)
			{
				level = 30;
			}
			PlayerPrefs.SetInt("Level", level + 1);
			// Classic mode goes to "classicmode"; both other branches load "SelectLevel".
			if (MenuPage.classicMode)
			{
				Loading.levelName = "classicmode";
				Application.LoadLevel("Loading");
			}
			else if (MenuPage.timerModeBool)
			{
				Loading.levelName = "SelectLevel";
				Application.LoadLevel("Loading");
			}
			else if (!MenuPage.timerModeBool && !MenuPage.classicMode)
			{
				Loading.levelName = "SelectLevel";
				Application.LoadLevel("Loading");
			}
		}
		// Works like the play button but caps at 15, so it saves at most 16, and timer mode goes
		// to "SelectLevelTimeMode". It tints and records playGui.
		if (rate_Close.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0))
		{
			playGui.color = clickColor;
			currentClickBtn = playGui;
			int level = PlayerPrefs.GetInt("Level");
			if (level >= 15)
			{
				level = 15;
			}
			PlayerPrefs.SetInt("Level", level + 1);
			if (MenuPage.classicMode)
			{
				Loading.levelName = "classicmode";
				Application.LoadLevel("Loading");
			}
			else if (MenuPage.timerModeBool)
			{
				Loading.levelName = "SelectLevelTimeMode";
				Application.LoadLevel("Loading");
			}
			else if (!MenuPage.timerModeBool && !MenuPage.classicMode)
			{
				Loading.levelName = "SelectLevel";
				Application.LoadLevel("Loading");
			}
		}
		if (rate_btn.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0))
		{
			Application.OpenURL("market://details?id=com.example.appleshooter");
			// After opening the store page, LevelChange runs 1 s later and advances the level the
			// same way the close button does.
			Invoke("LevelChange", 1f);
		}
		if (homeGui2.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0))
		{
			homeGui2.color = clickColor;
			currentClickBtn = homeGui2;
			MenuPage.menuSelector = 0;
			Loading.levelName = "MenuPage";
			Application.LoadLevel("Loading");
		}
		if (moreGui.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0))
		{
			Application.OpenURL("market://search?q=pub:Example Studio");
			Debug.Log("More Game");
		}
		if (sharGui.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0))
		{
		}
		if (facebook.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0))
		{
			// Sharing is handed to the FBMainMenu singleton.
			FBMainMenu.Instance.ShareLevelCompleteNormal();
			Debug.Log("Share Game");
		}
		// On Android the back key arrives as Escape. This path caps at 30, and every non-classic
		// mode, timer mode included, returns to "SelectLevel".
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			int level = PlayerPrefs.GetInt("Level");
			if (level >= 30)
			{
				level = 30;
			}
			PlayerPrefs.SetInt("Level", level + 1);
			if (MenuPage.classicMode)
			{
				Loading.levelName = "classicmode";
				Application.LoadLevel("Loading");
			}
			if (!MenuPage.classicMode)
			{
				Loading.levelName = "SelectLevel";
				Application.LoadLevel("Loading");
			}
		}
	}

	/// <summary>
	/// Invoked by name from the rate button. It matches the close-button branch: cap 15, and scene
	/// chosen by mode.
	/// </summary>
	private void LevelChange()
	{
		playGui.color = clickColor;
		currentClickBtn = playGui;
		int level = PlayerPrefs.GetInt("Level");
		if (level >= 15)
		{
			level = 15;
		}
		PlayerPrefs.SetInt("Level", level + 1);
		if (MenuPage.classicMode)
		{
			Loading.levelName = "classicmode";
			Application.LoadLevel("Loading");
		}
		else if (MenuPage.timerModeBool)
		{
			Loading.levelName = "SelectLevelTimeMode";
			Application.LoadLevel("Loading");
		}
		else if (!MenuPage.timerModeBool && !MenuPage.classicMode)
		{
			Loading.levelName = "SelectLevel";
			Application.LoadLevel("Loading");
		}
	}

	private void GuiTextureSizer(GUITexture guitextureName, float textureWidth, float textureHeight)
	{
		// Scales the layout size by the real screen: 248x100 on 1920x1080 gives 372x135 pixels.
		// The inset origin is 0,0, so the texture's bottom-left corner sits at the transform
		// position.
		guitextureName.pixelInset = new Rect(0f, 0f, Screen.width * (textureWidth / buildTexPageWidth), Screen.height * (textureHeight / buildTexPageHeight));
	}

	private void ShareToFacebook(string linkParameter, string nameParameter, string captionParameter, string descriptionParameter, string redirectParameter)
	{
		Application.OpenURL("http://www.facebook.com/dialog/feed?app_id=YOUR_FACEBOOK_APP_ID&link=" + WWW.EscapeURL(linkParameter) + "&name=" + WWW.EscapeURL(nameParameter) + "&caption=" + WWW.EscapeURL(captionParameter) + "&description=" + WWW.EscapeURL(descriptionParameter) + "&redirect_uri=" + WWW.EscapeURL(redirectParameter));
	}
}

/*
 * Runs the level-failed screen. Start stretches the background sprites to the camera width, scales
 * the GUITextures from a 1280x800 layout and tweens the board, title and buttons in. It then
 * places failText according to which known message the static levelFailText holds and displays
 * showText; both statics must be set before this scene loads. Update polls the buttons and keeps
 * PauseObj deactivated. Retry reloads the current scene outside classic mode and goes through
 * Loading in classic mode; home returns to the menu.
 */
using UnityEngine;

public class LevelFailed : MonoBehaviour
{
	public GUITexture playGui;

	public GUITexture moreGui;

	public GUITexture homeGui;

	public GUITexture boardGui;

	public GUITexture title;

	public GUITexture bg;

	public GUIText failText;

	/// <summary>
	/// Only chooses where failText is placed; showText supplies the words that appear.
	/// </summary>
	public static string levelFailText;

	public static string showText;

	/// <summary>
	/// Read in order; the first null entry ends the fitting loop.
	/// </summary>
	public SpriteRenderer[] sr;

	public GameObject PauseObj;

	private GUITexture currentClickBtn;

	private Color defaultColor = new Color(0.5f, 0.5f, 0.5f, 0.5f);

	private Color clickColor = new Color(0.15f, 0.15f, 0.15f, 0.416f);

	private float buildTexPageWidth = 1280f;

	private float buildTexPageHeight = 800f;

	/// <summary>
	/// Makes each sprite span the camera's view width. Orthographic size 5 gives a visible height
	/// of 10, so at 1920x1080 the width is 17.78 units; an 8-unit sprite is scaled by 2.22 on both
	/// axes. Point filtering avoids smoothing on the stretched texture.
	/// </summary>
	private void fitCameraWidth()
	{
		for (int i = 0; i < sr.Length; i++)
		{
			if (sr[i] == null)
			{
				// Entries after a null are never scaled.
				break;
			}
			sr[i].sprite.texture.filterMode = FilterMode.Point;
			double spriteSizeX = sr[i].sprite.bounds.size.x;
			double screenSizeY = Camera.main.orthographicSize * 2.0;
			double screenSizeX = screenSizeY / Screen.height * Screen.width;
			sr[i].transform.localScale = new Vector2(1f, 1f) * (float)(screenSizeX / spriteSizeX);
		}
	}

	private void Awake()
	{
		Resources.UnloadUnusedAssets();
	}

	private void Start()
	{
		fitCameraWidth();
		GuiTextureSizer(title, 360, 104);
		GuiTextureSizer(playGui, 132, 132);
		GuiTextureSizer(moreGui, 132, 132);
		GuiTextureSizer(homeGui, 132, 132);
		GuiTextureSizer(boardGui, 744, 448);
		GuiTextureSizer(bg, 1280, 800);
		// Integer division: a 1280-pixel-wide screen gives size 40.
		failText.fontSize = Screen.width / 32;
		TweenPage();
		// The match must be exact. Any other message keeps the text's scene position, and z stays
		// 10 in every branch.
		if (levelFailText == "You need to be accurate while shooting the target.")
		{
			failText.transform.position = new Vector3(0.3f, 0.6f, 10f);
		}
		else if (levelFailText == "Just Focus and keep aiming.")
		{
			failText.transform.position = new Vector3(0.41f, 0.6f, 10f);
		}
		else if (levelFailText == "The First Lesson of Archery is to Focus. Better try next time!")
		{
			failText.transform.position = new Vector3(0.37f, 0.65f, 10f);
		}
		else if (levelFailText == "Stay ambitious, stay focus to hit the bullsEye, next time!")
		{
			failText.transform.position = new Vector3(0.3f, 0.65f, 10f);
		}
		else if (levelFailText == "Be confident in the direction of your Gun, if you're left with one!")
		{
			failText.transform.position = new Vector3(0.35f, 0.65f, 10f);
		}
		else if (levelFailText == "Be accurate enough before you're out of Bullets!")
		{
			failText.transform.position = new Vector3(0.31f, 0.625f, 10f);
		}
		else if (levelFailText == "Stay focus before you're out of Bullets!")
		{
			failText.transform.position = new Vector3(0.37f, 0.61f, 10f);
		}
		else if (levelFailText == "You need to be quick to clear the level.")
		{
			failText.transform.position = new Vector3(0.36f, 0.61f, 10f);
		}
		else if (levelFailText == "Check the time often to complete the task in time!")
		{
			failText.transform.position = new Vector3(0.31f, 0.61f, 10f);
		}
		else if (levelFailText == "Try to make it within time to clear the level.")
		{
			failText.transform.position = new Vector3(0.3f, 0.61f, 10f);
		}
		else if (levelFailText == "Rise up and aim it with enthusiasm before time up!")
		{
			failText.transform.position = new Vector3(0.32f, 0.61f, 10f);
		}
		else if (levelFailText == "Oops! Time up, you can do better next time.")
		{
			failText.transform.position = new Vector3(0.29f, 0.61f, 10f);
		}
		failText.text = showText;
	}

	private void TweenPage()
	{
		iTween.FadeTo(boardGui.gameObject, iTween.Hash("alpha", 1, "time", 0.1, "delay", 0.2, "easeInQuad", "spring"));
		iTween.FadeTo(title.gameObject, iTween.Hash("alpha", 1, "time", 0.1, "delay", 0.2, "easeInQuad", "spring"));
		iTween.MoveTo(playGui.gameObject, iTween.Hash("y", 0.175, "time", 0.1, "delay", 0.1, "easetype", "spring"));
		iTween.MoveTo(moreGui.gameObject, iTween.Hash("y", 0.175, "time", 0.1, "delay", 0.1, "easetype", "spring"));
		iTween.MoveTo(homeGui.gameObject, iTween.Hash("y", 0.175, "time", 0.1, "delay", 0.1, "easetype", "spring"));
	}

	private void Update()
	{
		ButtonEvent();
		// Deactivated every frame while this page runs, so anything that re-enables it is undone
		// on the next frame.
		if (PauseObj)
		{
			PauseObj.SetActive(false);
		}
	}

	private void ButtonEvent()
	{
		if (playGui.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0))
		{
			// Cleared before leaving so the next attempt starts without the fail flag.
			GameManager.CheckLevelFail = false;
			playGui.color = clickColor;
			currentClickBtn = playGui;
			if (!MenuPage.classicMode)
			{
				// Reloads the scene by index. Time.timeScale persists across scene loads, so it is
				// restored to 1 here.
				Application.LoadLevel(Application.loadedLevel);
				Time.timeScale = 1f;
			}
			else
			{
				Loading.levelName = "ClassicMode";
				Application.LoadLevel("Loading");
			}
		}
		if (homeGui.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0))
		{
			homeGui.color = clickColor;
			currentClickBtn = homeGui;
			MenuPage.menuSelector = 0;
			Loading.levelName = "MenuPage";
			Application.LoadLevel("Loading");
			GameManager.CheckLevelFail = false;
			Time.timeScale = 1f;
		}
		if (moreGui.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0))
		{
			Debug.Log("More Game");
			Application.OpenURL("market://search?q=pub:Example Studio");
		}
	}

	private void GuiTextureSizer(GUITexture guitextureName, int textureWidth, int textureHeight)
	{
		// The int sizes are divided by float fields, so the division is not truncated: 360 / 1280
		// gives 0.28125.
		guitextureName.pixelInset = new Rect(0f, 0f, Screen.width * (textureWidth / buildTexPageWidth), Screen.height * (textureHeight / buildTexPageHeight));
	}
}

using UnityEngine;

/// <summary>
/// The first scene. Its three buttons choose the mode, then go through the Loading scene to that
/// mode's level select, or straight into classic play.
/// </summary>
public class MenuPage : MonoBehaviour {
	public static bool timerModeBool;
	public static bool classicMode;
	public static int levelshowed;
	public static int menuSelector;
	public static MenuPage instance;

	/// <summary>
	/// One menu object lives through the whole run; the copy built when the menu opens again goes.
	/// </summary>
	void Awake() {
		if (instance) {
			Destroy(gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad(gameObject);
	}

	public void NormalMode() {
		OpenMode(false, false, "SelectLevel");
	}

	public void TimerMode() {
		OpenMode(true, false, "SelectLevelTimeMode");
	}

	public void ClassicMode() {
		OpenMode(false, true, "classicmode");
	}

	/// <summary>
	/// Both flags are set on every button, so a mode never carries over from the last run.
	/// </summary>
	void OpenMode(bool timer, bool classic, string scene) {
		timerModeBool = timer;
		classicMode = classic;
		Loading.levelName = scene;
		Application.LoadLevel("Loading");
	}
}

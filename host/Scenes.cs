/*
 * Builds from code every scene and prefab the game scripts expect. Register maps each Resources
 * name to a factory and each scene name to a builder method, and loading a scene runs that
 * builder. Builders create objects with Make and small helpers for screen textures, labels,
 * cameras, colliders and clips, then assign them to the public fields of the scripts that read
 * them. BuildPlay calls Level thirty times and hands the resulting array, the HUD textures and the
 * popups to GameManager. ApplesPerLevel ties the static AppleManager.index to the length of each
 * level's apple row.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The game's scenes, in build order, and its Resources assets, standing in for what the Unity
/// editor saved: every object the scripts look up, by the name they use, with its fields wired and
/// blank art. Shooting goes along +x: the player stands at x = -20, the target at the origin.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Sets AppleManager.index, each level's legthI and the number of apples built per level. The
	/// last two indices, 12 and 13, are the apples that Pos3 levels hand to CharacterCont.
	/// </summary>
	const int ApplesPerLevel = 14;
	/// <summary>
	/// Level n takes Poses[(n - 1) % 6]: level 1 gets Idle, level 6 gets Pos3 and level 7 wraps
	/// back to Idle. So levels 6, 12, 18, 24 and 30 are the Pos3 levels.
	/// </summary>
	static readonly string[] Poses = { "Idle", "Tpose", "set", "Pos1", "Pos2", "Pos3" };
	/// <summary>
	/// Every character carries all twelve clip names, whatever its pose.
	/// </summary>
	static readonly string[] PoseClips = { "Set", "IdleState", "Tpos", "CSawIdle", "Csaw", "Csaw1", "Idle", "LeftHand", "RightHand", "singleHand", "IdleS2", "singleHand2" };
	/// <summary>
	/// Clips for the inactive DummyChar; four of them share names with the body parts built by
	/// Part.
	/// </summary>
	static readonly string[] HitClips = { "Head", "Head1", "LHand", "RHand", "Chest" };

	public static void Register()
	{
		// Both apple prefabs are plain apples at the origin that differ only in name.
		Resources.Register("headApple", () => Apple("headApple", null, 0, 0, 0));
		Resources.Register("headAppleD", () => Apple("headAppleD", null, 0, 0, 0));
		Resources.Register("arr", () =>
		{
			GameObject arrow = Arrow("arr");
			// Only the arr prefab carries RayCollide; arrMe is the same arrow without it.
			arrow.AddComponent<RayCollide>();
			return arrow;
		});
		Resources.Register("arrMe", () => Arrow("arrMe"));
		Resources.Register("BloodEffect", () =>
		{
			GameObject effect = Effect("BloodEffect", 1f);
			effect.AddComponent<NcParticleSystem>();
			effect.AddComponent<HandleEffect>();
			return effect;
		});
		Resources.Register("BloodFlood", () => Effect("BloodFlood", 2f));
		// Each foreach iteration has its own clip variable (C# 5 and later), so each lambda builds
		// the clip with its own name.
		foreach (string clip in new[] { "HitPerson", "LEVELFAIL", "LEVELFAIL2" })
			Resources.Register(clip, () => Clip(clip));

		SceneManager.Register("MenuPage", BuildMenuPage);
		SceneManager.Register("Loading", BuildLoading);
		SceneManager.Register("SelectLevel", BuildSelectLevel);
		SceneManager.Register("SelectLevelTimeMode", BuildSelectLevelTimeMode);
		// CharacterSelection and Character both build the normal play scene; only classicmode
		// passes true.
		SceneManager.Register("CharacterSelection", () => BuildPlay(false));
		SceneManager.Register("Character", () => BuildPlay(false));
		SceneManager.Register("classicmode", () => BuildPlay(true));
		SceneManager.Register("LevelComplete", BuildLevelComplete);
		SceneManager.Register("GameWinPage", BuildGameWinPage);
	}

	/// <summary>
	/// The position is set after parenting, so x, y and z are local to the parent. Without a parent
	/// they are world coordinates.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static GameObject Inactive(GameObject go)
	{
		// Returns the same object so that a call can wrap Make inline.
		go.SetActive(false);
		return go;
	}

	static AudioClip Clip(string name)
	{
		return new AudioClip { name = name };
	}

	/// <summary>
	/// x and y in viewport units, the size in pixels of the 1280x800 page.
	/// </summary>
	static GUITexture Texture(string name, float x, float y, float width, float height, GameObject parent = null)
	{
		GUITexture texture = Make(name, parent).AddComponent<GUITexture>();
		// The inset starts at (0, 0), so the viewport position places the rect's lower-left
		// corner. barBG at (0.33, 0.2) with 424x40 covers x 422.4 to 846.4 and y 160 to 200 on
		// 1280x800.
		texture.transform.position = new Vector3(x, y, 0);
		texture.pixelInset = new Rect(0, 0, width, height);
		return texture;
	}

	static GUIText Label(string name, string text, float x, float y, GameObject parent = null)
	{
		GUIText label = Make(name, parent).AddComponent<GUIText>();
		// A GUIText sits at a viewport point like Texture, but has no size.
		label.transform.position = new Vector3(x, y, 0);
		label.text = text;
		return label;
	}

	static Text Caption(string name, string text, GameObject parent = null)
	{
		Text caption = Make(name, parent).AddComponent<Text>();
		caption.text = text;
		return caption;
	}

	/// <summary>
	/// An inactive popup with its caption.
	/// </summary>
	static GameObject Panel(string name, string caption)
	{
		// The caption label is a child, so it is inactive in the hierarchy, and absent from Show,
		// until the panel itself is activated.
		GameObject panel = Inactive(Make(name));
		Label(name + "Text", caption, 0.3f, 0.6f, panel);
		return panel;
	}

	static Camera MainCamera(GameObject parent, float x, float y, float z)
	{
		GameObject go = Make("Main Camera", parent, x, y, z);
		// Camera.main looks for this tag, together with an active object and an enabled Camera.
		go.tag = "MainCamera";
		go.AddComponent<AudioSource>();
		return go.AddComponent<Camera>();
	}

	static Camera OrthographicCamera()
	{
		Camera camera = MainCamera(null, 0, 0, -10);
		// With the default orthographicSize of 5 and a 1.6 aspect, this camera sees x from -8 to 8
		// and y from -5 to 5.
		camera.orthographic = true;
		return camera;
	}

	static Collider Box(GameObject go, float size)
	{
		// The box is a cube with the given edge. Callers that need another shape, such as the
		// ground, overwrite size afterwards.
		Collider box = go.AddComponent<Collider>();
		box.size = new Vector3(size, size, size);
		return box;
	}

	static void Clips(GameObject go, params string[] names)
	{
		Animation animation = go.AddComponent<Animation>();
		foreach (string name in names)
			animation.AddClip(name);
	}

	static T Sound<T>(string name) where T : Component, new()
	{
		GameObject go = Make(name);
		// The AudioSource is added with the script, so the sound scripts'
		// GetComponent<AudioSource>() calls find it on the same object.
		go.AddComponent<AudioSource>();
		return go.AddComponent<T>();
	}

	static GameObject Apple(string name, GameObject parent, float x, float y, float z)
	{
		GameObject apple = Make(name, parent, x, y, z);
		// TargetAimScriptMe takes the hit. isKinematic keeps physics from moving the apple, which
		// still has its 0.8 box.
		apple.AddComponent<TargetAimScriptMe>();
		apple.AddComponent<Animator>();
		apple.AddComponent<Rigidbody>().isKinematic = true;
		Box(apple, 0.8f);
		return apple;
	}

	static GameObject Arrow(string name)
	{
		GameObject arrow = Make(name);
		// The Rigidbody is left non-kinematic, so the velocity that spawn sets applies to arrows.
		arrow.AddComponent<Rigidbody>();
		Box(arrow, 0.3f);
		return arrow;
	}

	static GameObject Effect(string name, float lifetime)
	{
		GameObject effect = Make(name);
		// The lifetime goes to DestroyMe.time: 1 for BloodEffect, 2 for BloodFlood.
		effect.AddComponent<DestroyMe>().time = lifetime;
		return effect;
	}

	static void BuildMenuPage()
	{
		// The MenuPage object is built each time this scene opens. MenuPage.Awake destroys every
		// copy after the first, and the first lives on across scenes.
		MainCamera(null, 0, 0, -10).gameObject.AddComponent<MenuSounds>().menusdloop = Clip("menuloop");
		Make("MenuPage").AddComponent<MenuPage>();
	}

	static void BuildLoading()
	{
		Loading loading = Make("Loading").AddComponent<Loading>();
		loading.menuBg = Texture("menuBg", 0, 0, 1280, 800);
		loading.barBG = Texture("barBG", 0.33f, 0.2f, 424, 40);
		// barFill at (0.34, 0.21) with 88x28 starts at (435.2, 168), inside barBG's rect.
		loading.barFill = Texture("barFill", 0.34f, 0.21f, 88, 28);
		loading.percentage = Label("percentage", "", 0.48f, 0.3f);
		loading.t1 = Caption("t1", "0%");
		loading.ProgressBar = Make("ProgressBar").AddComponent<Image>();
		loading.ProgressStatus = Make("ProgressStatus").AddComponent<TextMesh>();
		loading.ProgressStatus.text = "Loading";
		// LoadingSet gets its own object beside Loading.
		Make("LoadingSet").AddComponent<LoadingSet>();
	}

	/// <summary>
	/// The 30 level sprites stand on a strip, five to a theme position 15 units apart, so the
	/// orthographic camera sees the five of the position that LVScript scrolls to.
	/// </summary>
	static void BuildSelectLevel()
	{
		OrthographicCamera();
		LVScript select = Make("LVScript").AddComponent<LVScript>();
		select.ScreenWidth = 1280;
		select.ScreenHeight = 800;
		select.locktex = new Sprite { name = "lock" };
		select.levelholder = Make("levelholder");
		// Three LevelSet parents under levelholder; level i goes under AllLevelSets[i / 10], ten
		// to a set.
		select.AllLevelSets = Enumerable.Range(1, 3).Select(n => Make("LevelSet" + n, select.levelholder)).ToArray();
		Sprite open = new Sprite { name = "level" };
		select.levels = Enumerable.Range(0, 30).Select(i =>
		{
			// x = 15 * (i / 5) + 3 * (i % 5 - 2), with integer division. Level1 sits at -6, Level5
			// at 6, Level6 at 9 and Level30 at 81. Each group of five spans -6 to 6 around a
			// multiple of 15, which fits the camera's -8 to 8 view.
			GameObject level = Make("Level" + (i + 1), select.AllLevelSets[i / 10], 15 * (i / 5) + 3 * (i % 5 - 2), 0, 0);
			level.AddComponent<SpriteRenderer>().sprite = open;
			// The 2-unit box gives each sprite a collider for clicks.
			Box(level, 2f);
			return level;
		}).ToArray();
		// The theme buttons are children of the LVScript object.
		select.unlockallthemes = Texture("unlockallthemes", 0.4f, 0.05f, 256, 80, select.gameObject);
		select.left = Texture("left", 0.02f, 0.45f, 100, 100, select.gameObject);
		select.right = Texture("right", 0.9f, 0.45f, 100, 100, select.gameObject);
	}

	/// <summary>
	/// The 30 level buttons, then the icon screens: Icon1 to Icon20, Lvl1 to Lvl20 and the store
	/// buttons, in rows that the camera sees.
	/// </summary>
	static void BuildSelectLevelTimeMode()
	{
		OrthographicCamera();
		for (int n = 1; n <= 30; n++)
		{
			LevelButton button = Make("LevelButton" + n).AddComponent<LevelButton>();
			// LevelNum runs from 1 to 30. Each Lock starts inactive with an Image, and each
			// LevelText starts empty.
			button.LevelNum = n;
			button.Lock = Inactive(Make("Lock" + n, button.gameObject));
			button.Lock.AddComponent<Image>();
			button.LevelText = Caption("LevelText" + n, "", button.gameObject);
		}
		for (int n = 1; n <= 20; n++)
		{
			// Ten to a row, 1.5 apart: n = 1 and n = 11 sit at x = -6.75, n = 10 and n = 20 at
			// 6.75. Icons fill rows y = 4 and 2.5, Lvl objects rows y = 0 and -1.5, all inside the
			// camera's view.
			float x = -6.75f + 1.5f * ((n - 1) % 10);
			Box(Make("Icon" + n, null, x, n <= 10 ? 4f : 2.5f, 0), 1f).gameObject.AddComponent<LVMouseDetector>();
			Box(Make("Lvl" + n, null, x, n <= 10 ? 0f : -1.5f, 0), 1f).gameObject.AddComponent<LVMouseDetector2>();
		}
		string[] store = { "moregames", "Unlock-levels", "Unlock-bows" };
		for (int i = 0; i < store.Length; i++)
			Box(Make(store[i], null, -4 + 4 * i, -4, 0), 1f).gameObject.AddComponent<LVMouseDetector>();
	}

	/// <summary>
	/// The play scene. Levels 1 to 30 start inactive (GameManager shows the chosen one); the
	/// classic scene has Level1 active and the distance HUD.
	/// </summary>
	static void BuildPlay(bool classic)
	{
		GameObject configs = Make("gameConfigs");
		// gameConfigs and PlusButtonsAPIExample set their static mee in Awake, so the scene's
		// scripts reach them through it.
		configs.AddComponent<gameConfigs>();
		configs.AddComponent<PlusButtonsAPIExample>();
		// Each sound script gets its own object, with an AudioSource and its clip.
		Sound<soundcontroller>("soundclipps").levelcompletesound = Clip("levelcomplete");
		Sound<soundcontrollerBG>("soundbg").bgsound = Clip("music");
		Sound<beepcontrol>("beep").beepsound = Clip("beep");

		GUITexture pauseButton = Texture("PauseButton", 0.89f, 0.82f, 112, 112);
		Texture("timebg", 0.44f, 0.84f, 184, 80);
		Texture("arrowcountimg", 0.02f, 0.84f, 184, 80);
		Texture("TargetBG", 0.25f, 0.84f, 184, 80);
		Label("TargetText", "", 0.32f, 0.855f);
		GUITexture noOfArrow = Texture("noOfArrow", 0.11f, 0.7f, 64, 64);
		GUITexture helppop = Texture("helppop", 0.19f, 0.19f, 768, 480);
		GUITexture helpCloseBtn = Texture("helpCloseBtn", 0.74f, 0.68f, 64, 64);
		Label("TimerText", "", 0.505f, 0.855f);
		Label("arrowcount", "", 0.11f, 0.89f);
		Texture("Frame", 0, 0, 1280, 40).gameObject.AddComponent<guifit>();
		Make("Croshair").AddComponent<Image>();
		// The help image and texts start inactive; Player receives them below.
		GameObject helpImage = Inactive(Make("HelpImage"));
		helpImage.AddComponent<Image>();
		GameObject helpText1 = Inactive(Caption("HelpText1", "Get ready, then aim at the apple").gameObject);
		GameObject helpText2 = Inactive(Caption("HelpText2", "Now shoot").gameObject);

		// The player rig hangs from PlayerGuns at x = -20, so its children's world x is 20 less
		// than their local x.
		GameObject guns = Make("PlayerGuns", null, -20, 0, 0);
		Player player = Make("Player", guns).AddComponent<Player>();
		player.HandsPivot = Make("HandsPivot", player.gameObject, 0, 7.5f, 0);
		// Two guns under HandsPivot, each with a Fire clip; BowSwitcher.currentBow of 1 or 2 picks
		// between them.
		player.AllGuns = new[] { Make("Gun1", player.HandsPivot), Make("Gun2", player.HandsPivot) };
		foreach (GameObject gun in player.AllGuns)
			Clips(gun, "Fire");
		player.FireSound = Clip("fire");
		player.HelpImage = helpImage;
		player.HelpText1 = helpText1;
		player.HelpText2 = helpText2;
		// The view camera is a child of Player at local y 8.5, which puts it at (-20, 8.5, 0): the
		// apples' height, 20 units back from the target.
		Camera view = MainCamera(player.gameObject, 0, 8.5f, 0);
		view.fieldOfView = 40f;
		// Looks down the range at the character's chest.
		view.transform.localRotation = Quaternion.Euler(8.5f, 90, 0);

		GameObject pausePopup = Panel("PausePopUp", "Paused");
		pausePopup.AddComponent<PausePopUp>();
		// LevelFail starts inactive. Its textures and label are children, so they appear only when
		// it does.
		GameObject levelFail = Inactive(Make("LevelFail"));
		levelFail.AddComponent<AudioSource>().clip = Clip("levelfail");
		LevelFailed failed = levelFail.AddComponent<LevelFailed>();
		failed.bg = Texture("FailBG", 0, 0, 1280, 800, levelFail);
		failed.boardGui = Texture("FailBoard", 0.2f, 0.3f, 744, 448, levelFail);
		failed.title = Texture("FailTitle", 0.36f, 0.8f, 360, 104, levelFail);
		// These three buttons start at viewport y = -0.5, which is 400 pixels below the screen.
		failed.homeGui = Texture("FailHome", 0.3f, -0.5f, 132, 132, levelFail);
		failed.playGui = Texture("FailRetry", 0.45f, -0.5f, 132, 132, levelFail);
		failed.moreGui = Texture("FailMore", 0.6f, -0.5f, 132, 132, levelFail);
		failed.failText = Label("failText", "", 0.33f, 0.58f, levelFail);
		failed.sr = new SpriteRenderer[0];
		failed.PauseObj = pausePopup;

		Make("appleHold");
		Make("finger", null, 0, 14, 0);
		// A scene object named headApple at Apple1's spot, (0.75, 8.5, -0.37), handed to
		// GameManager below.
		GameObject headApple = Make("headApple", null, 0.75f, 8.5f, -0.37f);
		// The static count is set before any level is built.
		AppleManager.index = ApplesPerLevel;
		// Only in classic mode does Level1 start active; every other level starts inactive.
		GameObject[] levels = Enumerable.Range(1, 30).Select(n => Level(n, classic && n == 1)).ToArray();
		if (classic)
		{
			// Nextlevel starts at the right edge (viewport x = 1), and DistanceAnim further right
			// at 1.5.
			Texture("Nextlevel", 1f, 0.1f, 296, 96);
			Label("Distance", "Distance:10F", 0.75f, 0.95f);
			Label("DistanceAnim", "", 1.5f, 0.67f);
		}

		GameObject managerObject = Make("GameManager");
		// TargetAimScriptMe reaches this object through GameObject.Find("GameManager"), so the
		// object's name matters as well as its tag.
		managerObject.tag = "GameManager";
		GameManager manager = managerObject.AddComponent<GameManager>();
		manager.lv = levels;
		manager.headApple = headApple;
		manager.pauseGui = pauseButton;
		manager.noOfArrow = noOfArrow;
		manager.helppop = helppop;
		manager.helpCloseBtn = helpCloseBtn;
		// Each popup is an inactive Panel with its caption.
		manager.AddLifePopup = Panel("AddLifePopup", "Watch a video to live on?");
		manager.AddTimePopup = Panel("AddTimePopup", "Watch a video for 15 more seconds?");
		manager.AddBulletsPopup = Panel("AddBulletsPopup", "Watch a video for 5 more bullets?");
		manager.taskObj = Panel("Task", "Shoot the apples, not the man");
		manager.levelFail = levelFail;
		manager.pauseObj = pausePopup;
		Make("GameController").AddComponent<GameController>();
	}

	/// <summary>
	/// A level: the character with its four tagged body parts and its dummy, then the apples in a
	/// row at head height, 1.5 apart; Apple1 stands where classic mode puts each new apple. The
	/// last two are the ones that the Pos3 pose swaps, beyond the 12 that a level asks for at most.
	/// </summary>
	static GameObject Level(int number, bool active)
	{
		GameObject level = Make("Level" + number);
		// Children made under an inactive level are inactive in the hierarchy too.
		level.SetActive(active);
		GameObject character = Make("Character", level);
		CharacterCont pose = character.AddComponent<CharacterCont>();
		pose.posName = Poses[(number - 1) % Poses.Length];
		Clips(character, PoseClips);
		// DummyChar is a sibling of Character, not its child, and starts inactive.
		pose.DummyChar = Inactive(Make("DummyChar", level));
		Clips(pose.DummyChar, HitClips);
		// The head sits at local y 7.5; the chest and hands sit at 5.5, with the hands 1.5 to
		// either side along z.
		Part(character, "Head", "ragHead", 7.5f, 0, new Vector3(0.8f, 0.8f, 0.8f));
		Part(character, "Chest", "ragMiddle", 5.5f, 0, new Vector3(1, 2, 1));
		Part(character, "LHand", "ragLHand", 5.5f, -1.5f, new Vector3(0.6f, 0.6f, 0.6f));
		Part(character, "RHand", "ragRHand", 5.5f, 1.5f, new Vector3(0.6f, 0.6f, 0.6f));
		AppleManager apples = level.AddComponent<AppleManager>();
		apples.legthI = ApplesPerLevel;
		// Apples run along z in steps of 1.5 at y 8.5: Apple1 at -0.37, Apple2 at 1.13, Apple14 at
		// 19.13.
		for (int i = 0; i < ApplesPerLevel; i++)
			apples.apple[i] = Apple("Apple" + (i + 1), level, 0.75f, 8.5f, -0.37f + 1.5f * i);
		// Only the Pos3 levels, 6, 12, 18, 24 and 30, get appleLeft and appleRight.
		if (pose.posName == "Pos3")
		{
			pose.appleLeft = apples.apple[ApplesPerLevel - 2];
			pose.appleRight = apples.apple[ApplesPerLevel - 1];
		}
		// Props go only to level 1, the level that classic mode starts active.
		if (number == 1)
			Props(level, character);
		return level;
	}

	static void Part(GameObject character, string name, string tag, float y, float z, Vector3 size)
	{
		GameObject part = Make(name, character, 0, y, z);
		part.tag = tag;
		// Each part gets a trigger collider of its own size, and its OnTriggerAnim points back at
		// the owning character.
		Collider trigger = part.AddComponent<Collider>();
		trigger.isTrigger = true;
		trigger.size = size;
		part.AddComponent<OnTriggerAnim>().CharacterObj = character;
	}

	/// <summary>
	/// Level 1's scenery, which carries the remaining scripts.
	/// </summary>
	static void Props(GameObject level, GameObject character)
	{
		character.AddComponent<AnimControler>();
		// Each piece of scenery carries one moving script; the fan's axis field is set to "y".
		Make("Fan", level, 5, 12, 8).AddComponent<fanRotatScript>().axis = "y";
		Make("Rotor", level, 5, 12, -8).AddComponent<ObjectRotate>();
		Make("Mover", level, 11, 14, 6).AddComponent<MovingObjScript>();
		MoveAnimControl bird = Make("Bird", level, 8, 10, 0).AddComponent<MoveAnimControl>();
		bird.yval = 16;
		bird.zValPos = 10;
		bird.zValNeg = -10;
		// The swing at z = 4 gets FrontLimit at z = 6 and BackLimit at z = 2, two units either way
		// along z.
		FrontAndBack swing = Make("Swing", level, 6, 1, 4).AddComponent<FrontAndBack>();
		swing.frontLimit = Make("FrontLimit", level, 6, 1, 6);
		swing.BackLimit = Make("BackLimit", level, 6, 1, 2);
		GameObject looper = Make("Looper", level, -5, 0, 8);
		Clips(looper, "Take 001");
		looper.AddComponent<LoopTest>();
		GameObject ground = Make("Ground", level, 0, -0.5f, 0);
		// The box is stretched to 100x1x100. With the ground at y = -0.5, its top face is at y =
		// 0.
		Box(ground, 1f).size = new Vector3(100, 1, 100);
		ground.AddComponent<GarbageCollision>();
		GameObject ragdollCamera = Make("RagdollCam", level, -30, 12, 0);
		// RagdollCam's Camera has no MainCamera tag, so Camera.main never returns it.
		ragdollCamera.AddComponent<Camera>();
		ragdollCamera.AddComponent<RagdollCam>();
		Make("SubGM", level).AddComponent<SubGM>();
	}

	static void BuildLevelComplete()
	{
		// Each end screen builds its own gameConfigs, so gameConfigs.mee is set in these scenes
		// too.
		Make("gameConfigs").AddComponent<gameConfigs>();
		LevelComplete complete = Make("LevelComplete").AddComponent<LevelComplete>();
		complete.BG = Texture("BG", 0, 0, 1280, 800);
		// The board starts at viewport x = -1, the title at y = 1.2, the bottom buttons at y =
		// -0.5 and the rate popup at y = 1.5, all off the screen.
		complete.boardGui = Texture("board", -1f, 0.3f, 852, 544);
		complete.title = Texture("title", 0.3f, 1.2f, 512, 128);
		complete.facebook = Texture("facebook", 0.05f, -0.5f, 240, 60);
		complete.sharGui = Texture("share", 0.85f, -0.5f, 112, 112);
		complete.homeGui2 = Texture("home", 0.3f, -0.5f, 132, 132);
		complete.moreGui = Texture("more", 0.45f, -0.5f, 132, 132);
		complete.playGui = Texture("play", 0.6f, -0.5f, 248, 100);
		complete.star_1 = Texture("star1", 0.35f, 0.55f, 112, 116);
		complete.star_2 = Texture("star2", 0.45f, 0.55f, 132, 132);
		complete.star_3 = Texture("star3", 0.55f, 0.55f, 108, 120);
		complete.rate_PopUp = Texture("ratePopUp", 0.32f, 1.5f, 460, 456);
		complete.rate_btn = Texture("rate", 0.8f, 0.45f, 200, 88);
		complete.rate_Close = Texture("rateClose", 0.92f, 0.74f, 84, 84);
		complete.scoretext = Label("scoretext", "", 0.55f, 0.45f);
		complete.totscoretext = Label("totscoretext", "", 0.55f, 0.38f);
		complete.t11 = Label("t11", "Score", 0.35f, 0.45f);
		complete.t22 = Label("t22", "Total", 0.35f, 0.38f);
		// Entry n - 1 holds 100 * n: 100 for level 1, 3000 for level 30.
		complete.scores = Enumerable.Range(1, 30).Select(n => 100 * n).ToArray();
		complete.gskin = new GUISkin();
	}

	static void BuildGameWinPage()
	{
		Make("gameConfigs").AddComponent<gameConfigs>();
		GameWin win = Make("GameWin").AddComponent<GameWin>();
		win.boardGui = Texture("board", 0.225f, 0.45f, 704, 240);
		// The title starts right of the screen at x = 1.2. Home and more both start at (1, 0.375),
		// on the right edge.
		win.title = Texture("title", 1.2f, 0.8f, 360, 104);
		win.homeGui2 = Texture("home", 1f, 0.375f, 132, 132);
		win.moreGui = Texture("more", 1f, 0.375f, 132, 132);
		win.sr = new SpriteRenderer[0];
		win.gskin = new GUISkin();
	}
}

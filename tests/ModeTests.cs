/*
 * Checks the two other modes. Timer-mode tests cover the countdown text, the add-time video popup
 * and the per-mode unlock counter. Classic-mode tests cover the growing shooting distance, failing
 * and retrying through the Loading scene, and that finishing a level leaves both unlock counters
 * alone. Each class sets its mode flag after the shared base reset.
 */
using UnityEngine;
using Xunit;

public class TimerModeTests : GameTest
{
	static readonly string[] TimeMessages =
	{
		"You need to be quick to clear the level.",
		"Check the time often to complete the task in time!",
		"Try to make it within time to clear the level.",
		"Rise up and aim it with enthusiasm before time up!",
		"Oops! Time up, you can do better next time."
	};

	/// <summary>
	/// The base constructor runs first and clears timerModeBool, so setting it here is what turns
	/// every test in this class into a timer-mode test.
	/// </summary>
	public TimerModeTests()
	{
		MenuPage.timerModeBool = true;
	}

	[Fact]
	public void TheTimerButtonLeadsToACountdownInWholeSeconds()
	{
		Run("load MenuPage", "send MenuPage TimerMode", "wait 10", "send LevelButton1 SelectLevel");
		Assert.Equal("CharacterSelection", Scene);
		// Time advances by timeScale/60 a frame, so the two-second wait takes 00:25 down to 00:23
		// only while the game runs at normal speed.
		Assert.Equal("00:25", TextOf("TimerText"));
		Run("wait 2");
		Assert.Equal("00:23", TextOf("TimerText"));
	}

	[Fact]
	public void TheCountdownWaitsForTheTaskPanelToClose()
	{
		Play(2);
		Run("send GameController timeScalenew", "wait 3");
		// Three seconds after timeScalenew, the countdown still reads 00:40. Hiding the Task panel
		// does not change it at once; only the following second takes it to 00:39.
		Assert.Equal("00:40", TextOf("TimerText"));
		Run("hide Task");
		Assert.Equal("00:40", TextOf("TimerText"));
		Run("wait 1");
		Assert.Equal("00:39", TextOf("TimerText"));
	}

	[Fact]
	public void DecliningTheTimeVideoFailsWithATimeMessage()
	{
		Play(1);
		// A tenth of a second past 25 seconds, so a countdown from 00:25 has run out and the
		// add-time popup is showing.
		Run("wait 25.1");
		Assert.True(Shown("AddTimePopup"));
		Assert.Equal(0f, Time.timeScale);
		Run("send GameManager DontNeedTime", "wait 1");
		Assert.True(Shown("LevelFail"));
		Assert.Contains(LevelFailed.levelFailText, TimeMessages);
		Assert.Equal(LevelFailed.showText, TextOf("failText"));
	}

	[Fact]
	public void WatchingTheTimeVideoAddsFifteenSeconds()
	{
		Play(1);
		Run("wait 25.1", "send GameManager WatchTimeVideo");
		Assert.False(Shown("AddTimePopup"));
		// The video sets the countdown to 00:15 and the game runs again, so the next second takes
		// it to 00:14.
		Assert.Equal("00:15", TextOf("TimerText"));
		Run("wait 1");
		Assert.Equal("00:14", TextOf("TimerText"));
	}

	[Fact]
	public void CompletingALevelRaisesOnlyTheTimerCounter()
	{
		PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 1);
		PlayerPrefs.SetInt(gameEnum.TMLvlUnlocked, 1);
		Play(1);
		Shoot("Apple1");
		Run("wait 1.1");
		Assert.Equal("LevelComplete", Scene);
		// Both counters start at 1; finishing level 1 takes only the timer-mode counter to 2.
		Assert.Equal(2, PlayerPrefs.GetInt(gameEnum.TMLvlUnlocked));
		Assert.Equal(1, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
	}
}

public class ClassicModeTests : GameTest
{
	public ClassicModeTests()
	{
		MenuPage.classicMode = true;
	}

	[Fact]
	public void EachHitMovesThePlayerBackAndGrowsTheDistance()
	{
		Run("load MenuPage", "send MenuPage ClassicMode", "wait 10");
		Assert.Equal("classicmode", Scene);
		Assert.Equal("", TextOf("TargetText"));
		// Classic mode shows no target count and gives at least 10000 arrows.
		Assert.True(GameController.totalArrows >= 10000);
		Shoot("Apple1");
		Run("wait 1.1");
		// Each hit on the apple adds 5 to the distance: the first hit offers 15, and a hit on the
		// next level's apple offers 20.
		Assert.Equal("Next Distance:15F", TextOf("DistanceAnim"));
		Assert.Equal(0.4f, Find("Nextlevel").transform.position.x, 3);
		Assert.False(Find("PauseButton").GetComponent<GUITexture>().enabled);
		// Tapping Nextlevel puts the pause button back and moves the player's guns to x -30.
		Run("tap Nextlevel", "wait 1.1");
		Assert.True(Find("PauseButton").GetComponent<GUITexture>().enabled);
		Assert.Equal(-30f, Find("PlayerGuns").transform.localPosition.x, 3);
		Assert.Equal("Distance:15F", TextOf("Distance"));
		Assert.Equal("Level1", Find("headApple(Clone)").transform.parent.name);
		Shoot("headApple(Clone)");
		Run("wait 0.1");
		Assert.Equal("Next Distance:20F", TextOf("DistanceAnim"));
	}

	[Fact]
	public void AShotAtTheCharacterFailsAndRetryReturnsThroughLoading()
	{
		Run("load classicmode", "wait 0.1");
		Shoot("Head");
		Run("send GameManager DontNeedLife", "wait 2");
		Assert.True(Shown("LevelFail"));
		Run("tap FailRetry");
		// Retry opens Loading straight away; ten seconds later the classic scene is back with its
		// apple.
		Assert.Equal("Loading", Scene);
		Run("wait 10");
		Assert.Equal("classicmode", Scene);
		Assert.True(Shown("Apple1"));
	}

	[Fact]
	public void ClassicModeUnlocksNothing()
	{
		PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 3);
		PlayerPrefs.SetInt(gameEnum.TMLvlUnlocked, 3);
		PlayerPrefs.SetInt("Level", 3);
		// Level is 3 and both unlock counters are 3 before the completion and win scenes open, so
		// an unchanged 3 afterwards means neither scene raised a counter.
		Run("load LevelComplete", "wait 0.1", "load GameWinPage", "wait 0.1");
		Assert.Equal(3, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
		Assert.Equal(3, PlayerPrefs.GetInt(gameEnum.TMLvlUnlocked));
	}
}

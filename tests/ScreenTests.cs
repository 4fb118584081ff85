/*
 * Walks the menu, loading, level-select and result screens by loading scenes and tapping keys,
 * taps or sends to named objects, then checks the active scene, UI text and PlayerPrefs values.
 * Static fields such as MenuPage.timerModeBool, MenuPage.classicMode and Loading.levelName carry
 * state from one scene to the next, so tests set them before loading a scene and read them
 * afterwards to see where a button leads. Store, share, score and purchase buttons are checked
 * only through the output text that Run returns.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuAndLoadingTests : GameTest
{
	[Fact]
	public void EachMenuButtonSetsItsModeAndGoesThroughLoading()
	{
		// Each tuple holds the button, the scene Loading must open, and the expected timerModeBool
		// and classicMode values.
		var buttons = new[] { ("NormalMode", "SelectLevel", false, false), ("TimerMode", "SelectLevelTimeMode", true, false), ("ClassicMode", "classicmode", false, true) };
		foreach (var (button, scene, timer, classic) in buttons)
		{
			Run("load MenuPage", "send MenuPage " + button);
			Assert.Equal("Loading", Scene);
			Assert.Equal(timer, MenuPage.timerModeBool);
			Assert.Equal(classic, MenuPage.classicMode);
			// Ten seconds is given for Loading to reach its target; the next test checks the
			// percentages it shows on the way.
			Run("wait 10");
			Assert.Equal(scene, Scene);
		}
		// classicMode is still true from the last tuple, so it is cleared before Escape from
		// SelectLevel, which must return to MenuPage.
		MenuPage.classicMode = false;
		Run("load SelectLevel", "key Escape");
		Assert.Equal("MenuPage", Scene);
	}

	[Fact]
	public void LoadingRisesThenOpensItsSceneAtAHundredPercent()
	{
		Loading.levelName = "GameWinPage";
		Run("load Loading");
		List<int> percentages = new List<int>();
		// Reads the t1 percentage once per wait 0 step until the scene changes; readings must
		// start at 0, never drop, and end at 70 or more.
		while (Scene == "Loading")
		{
			percentages.Add(int.Parse(TextOf("t1").TrimEnd('%')));
			Run("wait 0");
		}
		Assert.Equal("GameWinPage", Scene);
		Assert.Equal(0, percentages[0]);
		// The last step before the scene opens adds at most 30%.
		Assert.True(percentages[percentages.Count - 1] >= 70);
		for (int i = 1; i < percentages.Count; i++)
			Assert.True(percentages[i] >= percentages[i - 1]);
	}
}

public class LevelSelectTests : GameTest
{
	static bool Locked(string level)
	{
		// A level counts as locked when its sprite is the same object as LVScript's locktex.
		return Find(level).GetComponent<SpriteRenderer>().sprite == Find("LVScript").GetComponent<LVScript>().locktex;
	}

	static float StripX
	{
		get { return Find("levelholder").transform.position.x; }
	}

	[Fact]
	public void TheSetThemeAndLocksFollowTheUnlockedCount()
	{
		// With 12 unlocked, the second set is shown, the strip sits at -30 and level 13 is the
		// first locked one; tapping it keeps the scene, while level 12 opens CharacterSelection
		// and stores 12 as Level.
		PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 12);
		Run("load SelectLevel", "wait 1");
		Assert.True(Shown("LevelSet2") && !Shown("LevelSet1"));
		Assert.Equal(-30f, StripX, 3);
		Assert.True(Locked("Level13") && !Locked("Level12"));
		Run("tap Level13");
		Assert.Equal("SelectLevel", Scene);
		Run("tap Level12");
		Assert.Equal("CharacterSelection", Scene);
		Assert.Equal(12, PlayerPrefs.GetInt("Level"));
	}

	[Fact]
	public void TimerModeFollowsItsOwnCount()
	{
		// Timer mode reads TMLvlUnlocked instead; 22 unlocked shows the third set with the strip
		// at -60.
		MenuPage.timerModeBool = true;
		PlayerPrefs.SetInt(gameEnum.TMLvlUnlocked, 22);
		Run("load SelectLevel", "wait 1");
		Assert.True(Shown("LevelSet3"));
		Assert.Equal(-60f, StripX, 3);
		Assert.True(Locked("Level23") && !Locked("Level22"));
	}

	[Fact]
	public void LeftAndRightMoveTheStripWithinItsBounds()
	{
		// Left and then right leave the strip at -15; ending at -75 after seven more right taps
		// shows it stops at that bound.
		Run("load SelectLevel", "tap left", "wait 1", "tap right", "wait 1");
		Assert.Equal(-15f, StripX, 3);
		for (int i = 0; i < 7; i++)
			Run("tap right", "wait 0.6");
		Run("wait 1");
		Assert.Equal(-75f, StripX, 3);
	}

	[Fact]
	public void UpdateCurLevelSetSwitchesSetsWithinTheThree()
	{
		Run("load SelectLevel");
		// Three steps each way end on set 3 and then on set 1, so neither direction goes past the
		// three sets.
		for (int i = 0; i < 3; i++)
			Run("send LVScript updateCurLevelSet true");
		Assert.True(Shown("LevelSet3") && !Shown("LevelSet2"));
		for (int i = 0; i < 3; i++)
			Run("send LVScript updateCurLevelSet false");
		Assert.True(Shown("LevelSet1") && !Shown("LevelSet3"));
	}

	[Fact]
	public void UnlockingAllAsksBillingAndTheLevelsStayLocked()
	{
		Run("load SelectLevel");
		// The purchase is only reported as unpaid, and Level2 stays locked.
		Assert.Contains("purchase unlock_levels: unpaid", Run("tap unlockallthemes"));
		Assert.True(Locked("Level2"));
	}
}

public class TimerLevelSelectTests : GameTest
{
	public TimerLevelSelectTests()
	{
		// With 3 timer levels unlocked, level 4 shows its lock and level 3 does not.
		MenuPage.timerModeBool = true;
		PlayerPrefs.SetInt(gameEnum.TMLvlUnlocked, 3);
		Run("load SelectLevelTimeMode", "wait 0.1");
	}

	[Fact]
	public void LevelButtonsShowTheirNumberAndOnlyUnlockedOnesOpen()
	{
		Assert.Equal("4", TextOf("LevelText4"));
		Assert.True(Shown("Lock4") && !Shown("Lock3"));
		// SelectLevel on the locked button keeps the scene; on the unlocked one it opens
		// CharacterSelection and saves the level number.
		Run("send LevelButton4 SelectLevel");
		Assert.Equal("SelectLevelTimeMode", Scene);
		Run("send LevelButton3 SelectLevel");
		Assert.Equal("CharacterSelection", Scene);
		Assert.Equal(3, PlayerPrefs.GetInt("Level"));
	}

	[Fact]
	public void IconsOpenTheirLevel()
	{
		// Icon15 opens the Character scene and stores 15 even though only 3 are unlocked.
		Run("tap Icon15");
		Assert.Equal("Character", Scene);
		Assert.Equal(15, PlayerPrefs.GetInt("Level"));
		Run("load SelectLevelTimeMode", "tap Lvl7");
		Assert.Equal(7, PlayerPrefs.GetInt("Level"));
	}

	[Fact]
	public void TheStoreButtonsPrintTheirUrlAndStayUnpaid()
	{
		// The store buttons only produce output text, and the scene stays SelectLevelTimeMode.
		Assert.Contains("OpenURL market://search?q=pub:Example Publisher", Run("tap moregames"));
		Assert.Contains("purchase unlock_levels: unpaid", Run("tap Unlock-levels"));
		Assert.Contains("purchase unlock_bows: unpaid", Run("tap Unlock-bows"));
		Assert.Equal("SelectLevelTimeMode", Scene);
	}
}

public class ResultScreenTests : GameTest
{
	/// <summary>
	/// Sets the level, both unlock counts and a total of 500, then loads LevelComplete and returns
	/// Run's output from its first two seconds for the score tests to search.
	/// </summary>
	static string OpenLevelComplete(int level, int unlocked = 1)
	{
		PlayerPrefs.SetInt("Level", level);
		PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, unlocked);
		PlayerPrefs.SetInt(gameEnum.TMLvlUnlocked, unlocked);
		PlayerPrefs.SetInt(gameEnum.TotalScore, 500);
		return Run("load LevelComplete", "wait 2");
	}

	[Fact]
	public void LevelCompleteAddsTheScoreAndUnlocksTheNextLevelOnce()
	{
		// Level 3 scores 300, so the total 500 + 300 = 800 is shown and submitted; two seconds
		// later it is saved, and LevelsUnlocked goes from 3 to 4 while the timer count stays 3.
		string output = OpenLevelComplete(3, 3);
		Assert.Equal("300", TextOf("scoretext"));
		Assert.Equal("800", TextOf("totscoretext"));
		Assert.Contains("submitScore leaderboard 800", output);
		Run("wait 2");
		Assert.Equal(800, PlayerPrefs.GetInt(gameEnum.TotalScore));
		Assert.Equal(4, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
		Assert.Equal(3, PlayerPrefs.GetInt(gameEnum.TMLvlUnlocked));
	}

	[Fact]
	public void ReplayingAnEarlierLevelUnlocksNothing()
	{
		// Finishing level 2 with 5 unlocked leaves the count at 5.
		OpenLevelComplete(2, 5);
		Assert.Equal(5, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
	}

	[Fact]
	public void PlayGoesToTheNextLevelThroughLoading()
	{
		OpenLevelComplete(3);
		// Play stores level 4 and opens Loading with SelectLevel as its target.
		Run("tap play");
		Assert.Equal(4, PlayerPrefs.GetInt("Level"));
		Assert.Equal("SelectLevel", Loading.levelName);
		Assert.Equal("Loading", Scene);
	}

	[Fact]
	public void HomeMoreGamesAndFacebook()
	{
		OpenLevelComplete(3);
		Assert.Contains("OpenURL market://search?q=pub:Example Studio", Run("tap more"));
		Assert.Contains("share: level complete", Run("tap facebook"));
		// Home targets MenuPage and leaves Level at 3.
		Run("tap home");
		Assert.Equal("MenuPage", Loading.levelName);
		Assert.Equal(3, PlayerPrefs.GetInt("Level"));
	}

	[Fact]
	public void RateOpensTheStoreThenChangesTheLevelASecondLater()
	{
		// Level stays 3 right after the tap; a second later it becomes 4 and Loading opens.
		OpenLevelComplete(3);
		Assert.Contains("OpenURL market://details?id=com.example.appleshooter", Run("tap rate"));
		Assert.Equal(3, PlayerPrefs.GetInt("Level"));
		Run("wait 1");
		Assert.Equal(4, PlayerPrefs.GetInt("Level"));
		Assert.Equal("Loading", Scene);
	}

	/// <summary>
	/// Play and Escape stop at level 31, the rate popup's close at 16; timer mode returns to its
	/// own select from the close, to the level select from play.
	/// </summary>
	[Fact]
	public void TheLevelCapsAndTheScreenThatEachButtonOpens()
	{
		OpenLevelComplete(30);
		Run("tap play");
		Assert.Equal(31, PlayerPrefs.GetInt("Level"));
		OpenLevelComplete(30);
		Run("key Escape");
		Assert.Equal(31, PlayerPrefs.GetInt("Level"));
		Assert.Equal("SelectLevel", Loading.levelName);
		// timerModeBool stays set for the rest of this test, so the next load runs in timer mode.
		MenuPage.timerModeBool = true;
		OpenLevelComplete(20);
		Run("tap rateClose");
		// From level 20 the close gives 16, not 21, and targets the timer select screen.
		Assert.Equal(16, PlayerPrefs.GetInt("Level"));
		Assert.Equal("SelectLevelTimeMode", Loading.levelName);
	}

	[Fact]
	public void GameWinAddsTheScoreAndShowsTheTotal()
	{
		PlayerPrefs.SetInt("Level", 30);
		PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 30);
		PlayerPrefs.SetInt(gameEnum.TotalScore, 500);
		PlayerPrefs.SetInt("Score", 200);
		// The total 500 + 200 = 700 is found in the show output, and LevelsUnlocked goes from 30
		// to 31.
		string output = Run("load GameWinPage", "wait 1", "show");
		Assert.Contains("label: \"700\"", output);
		Assert.Equal(31, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
		Assert.Contains("OpenURL market://search?q=pub:Sample Studio", Run("tap more"));
		Run("tap home");
		Assert.Equal("MenuPage", Loading.levelName);
		Assert.Equal("Loading", Scene);
	}

	[Fact]
	public void TheGameWinEventOpensTheGameWinPage()
	{
		Play(1);
		// GameWin sent during level 1 switches straight to GameWinPage.
		Run("send GameManager GameWin");
		Assert.Equal("GameWinPage", Scene);
	}
}

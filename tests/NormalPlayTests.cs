/*
 * Plays normal mode through host commands. Tests open a level, aim and shoot at named objects, and
 * then check the target and arrow texts, the popups and timeScale. The life, bullet and time
 * popups are each tested by declining the video, which fails the level, and by watching it, which
 * lets play go on. The base class has already set up a ready video that finishes, so only the
 * no-video test changes that. Other tests cover pausing and the buttons on the level-failed
 * overlay.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class NormalPlayTests : GameTest
{
	/// <summary>
	/// Hides the Task panel and then sends timeScalenew; level 2 opens with the panel up and
	/// timeScale at 0, and this pair gets the game running again.
	/// </summary>
	static void CloseTask()
	{
		Run("hide Task", "send GameController timeScalenew");
	}

	static void RunOutOfArrows()
	{
		// Shoots at the finger until the bullets popup shows. The loop stops after at most three
		// shots beyond the arrow count, so if the popup never shows, the test fails on its
		// assertion and does not hang.
		for (int arrow = 0; arrow < GameController.totalArrows + 3 && !Shown("AddBulletsPopup"); arrow++)
			Shoot("finger");
	}

	[Fact]
	public void TheMenusPlayButtonLeadsIntoLevelOne()
	{
		Run("load MenuPage", "send MenuPage NormalMode", "wait 10", "tap Level1", "wait 0.1");
		Assert.Equal("CharacterSelection", Scene);
		Assert.Equal("0/1", TextOf("TargetText"));
		Shoot("Apple1");
		Assert.Equal("1/1", TextOf("TargetText"));
	}

	[Fact]
	public void LevelsStartFromTheirTables()
	{
		Play(1);
		// Level 1 starts with 3 arrows and one apple and shows its help. Level 2 starts with 5
		// arrows and two apples, and its Task panel stops time.
		Assert.Equal("3", TextOf("arrowcount"));
		Assert.Equal("0/1", TextOf("TargetText"));
		Assert.True(Shown("HelpImage") && Shown("HelpText1"));
		Assert.False(Shown("Task"));

		Play(2);
		Assert.Equal("5", TextOf("arrowcount"));
		Assert.Equal("0/2", TextOf("TargetText"));
		Assert.True(Shown("Task"));
		Assert.Equal(0f, Time.timeScale);
		CloseTask();
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void AHitCountsTheAppleOnceAndAMissUsesOnlyTheArrow()
	{
		Play(2);
		CloseTask();
		GameObject apple = Find("Apple1");
		Run("send Player GetReady", "aim Apple1");
		// Aiming at an apple turns the crosshair red before any shot is fired.
		Assert.Equal(Color.red, Find("Croshair").GetComponent<Image>().color);
		Run("send Player Shoot", "send Player GetReady");
		// The second shot uses the kept object, not a search by name, so it aims at the apple that
		// was just hit.
		Camera.main.transform.LookAt(apple.transform);
		Run("send Player Shoot");
		Assert.Equal("1/2", TextOf("TargetText"));
		// Two shots take 5 arrows down to 3. The apple counts once, so the target reads 1/2, not
		// 2/2.
		Assert.Equal("3", TextOf("arrowcount"));
	}

	[Fact]
	public void TheLastAppleOpensLevelCompleteOneSecondLater()
	{
		Play(1);
		Shoot("Apple1");
		// 0.9 seconds after the last hit the scene has not changed, and 1.1 seconds after it
		// LevelComplete is open. This places the switch at about one second.
		Run("wait 0.9");
		Assert.Equal("CharacterSelection", Scene);
		Run("wait 0.2");
		Assert.Equal("LevelComplete", Scene);
	}

	[Fact]
	public void DecliningTheLifeVideoFailsTheLevel()
	{
		Run("load MenuPage", "send MenuPage NormalMode", "wait 10", "tap Level1", "wait 0.1");
		// Looked up by its path before the shot, because after the failure the apple is under a
		// different parent.
		GameObject apple = Find("Level1/Apple1");
		Shoot("Head");
		Assert.True(Shown("AddLifePopup"));
		Assert.Equal(0f, Time.timeScale);
		Run("send GameManager DontNeedLife");
		Animation dummy = Find("DummyChar").GetComponent<Animation>();
		Assert.True(dummy.IsPlaying("Head") || dummy.IsPlaying("Head1"));
		// After the decline the apple sits under appleHold and is no longer kinematic, so the
		// physics engine moves it.
		Assert.Equal("appleHold", apple.transform.parent.name);
		Assert.False(apple.GetComponent<Rigidbody>().isKinematic);
		Run("wait 1.6");
		Assert.True(Shown("LevelFail"));
		Assert.Equal(LevelFailed.showText, TextOf("failText"));
		Assert.NotEmpty(LevelFailed.showText);
	}

	[Fact]
	public void EachBodyPartPlaysItsOwnClip()
	{
		foreach (string part in new[] { "Head", "LHand", "RHand", "Chest" })
		{
			Play(1);
			Shoot(part);
			Run("send GameManager DontNeedLife");
			Animation dummy = Find("DummyChar").GetComponent<Animation>();
			// A head shot may play either of two clips; each other part must play the clip with
			// its own name.
			Assert.True(dummy.IsPlaying(part) || part == "Head" && dummy.IsPlaying("Head1"));
		}
	}

	/// <summary>
	/// The overlay places its text by the message; a message it does not know keeps the scene's
	/// place.
	/// </summary>
	[Fact]
	public void TheFailureTextIsPlacedByItsMessage()
	{
		var messages = new[]
		{
			("You need to be accurate while shooting the target.", 0.3f, 0.6f),
			("Oops! Time up, you can do better next time.", 0.29f, 0.61f),
			("The First Lesson of Shooting is to Focus. Better try next time!", 0.33f, 0.58f)
		};
		// Both failure texts are set before the level opens. The position is compared as an exact
		// pair, so a place off by any amount fails.
		foreach (var (message, x, y) in messages)
		{
			LevelFailed.levelFailText = message;
			LevelFailed.showText = message;
			Play(1);
			Run("send GameManager LevelFail");
			Vector3 place = Find("failText").transform.position;
			Assert.Equal((x, y), (place.x, place.y));
			Assert.Equal(message, TextOf("failText"));
		}
	}

	[Fact]
	public void WatchingTheLifeVideoLetsPlayGoOn()
	{
		Play(1);
		Shoot("Chest");
		Run("send GameManager WatchLifeVideo");
		Assert.False(Shown("AddLifePopup"));
		Assert.Equal(1f, Time.timeScale);
		Shoot("Apple1");
		Assert.Equal("1/1", TextOf("TargetText"));
	}

	[Fact]
	public void DecliningTheBulletVideoFailsTheLevel()
	{
		Play(1);
		RunOutOfArrows();
		Assert.True(Shown("AddBulletsPopup"));
		Assert.Equal(0f, Time.timeScale);
		Run("send GameManager DontNeedBullet", "wait 1");
		Assert.False(Shown("AddBulletsPopup"));
		Assert.True(Shown("LevelFail"));
		Assert.Contains(LevelFailed.levelFailText, new[]
		{
			"Be confident in the direction of your Gun, if you're left with one!",
			"Be accurate enough before you're out of Bullets!",
			"Stay focus before you're out of Bullets!"
		});
	}

	[Fact]
	public void WatchingTheBulletVideoGivesFiveArrows()
	{
		Play(1);
		RunOutOfArrows();
		Run("send GameManager WatchBulletVideo");
		Assert.False(Shown("AddBulletsPopup"));
		Assert.Equal("5", TextOf("arrowcount"));
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void WithNoVideoReadyOnlyAToastShows()
	{
		Play(1);
		RunOutOfArrows();
		// Set after the arrows run out, so the popup is already up when the video is asked for.
		Advertisement.ready = false;
		string output = Run("send GameManager WatchBulletVideo");
		Assert.Contains("toast: Video is getting ready, please wait", output);
		Assert.True(Shown("AddBulletsPopup"));
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void EscapeAndThePauseButtonPauseTheGame()
	{
		Play(1);
		// The popup is checked only after 0.6 seconds of waiting. A second Escape closes it and
		// sets timeScale back to 1.
		Run("key Escape", "wait 0.6");
		Assert.True(Shown("PausePopUp"));
		Assert.Equal(0f, Time.timeScale);
		Run("key Escape");
		Assert.False(Shown("PausePopUp"));
		Assert.Equal(1f, Time.timeScale);
		Run("tap PauseButton");
		Assert.True(Shown("PausePopUp"));
	}

	[Fact]
	public void ThePauseButtonDoesNothingOnceTheLevelHasFailed()
	{
		Play(1);
		RunOutOfArrows();
		Run("send GameManager DontNeedBullet", "tap PauseButton");
		// Once the level has failed, tapping pause leaves timeScale at 1.
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void RetryReplaysAFrozenFailedLevel()
	{
		Play(1);
		RunOutOfArrows();
		Run("send GameManager DontNeedBullet", "wait 3");
		// Three seconds after the failure, time is frozen. Retry has to set timeScale back to 1
		// and give a level where the apple can still be hit.
		Assert.Equal(0f, Time.timeScale);
		Run("tap FailRetry", "wait 0.1");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Shown("LevelFail"));
		Shoot("Apple1");
		Assert.Equal("1/1", TextOf("TargetText"));
	}

	[Fact]
	public void TheFailedOverlaysHomeAndMoreGamesButtons()
	{
		Play(1);
		RunOutOfArrows();
		Run("send GameManager DontNeedBullet", "wait 3");
		// Application.OpenURL only prints its address, and Run captures the print, so the button
		// is checked by its output.
		Assert.Contains("OpenURL market://search?q=pub:Example Studio", Run("tap FailMore"));
		Run("tap FailHome");
		// Home goes through the Loading scene, like retry in classic mode, and reaches the menu
		// within ten seconds.
		Assert.Equal("Loading", Scene);
		Run("wait 10");
		Assert.Equal("MenuPage", Scene);
	}
}

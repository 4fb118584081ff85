/*
 * Drives levels through the GameTest harness and checks character poses, arrows, moving props,
 * effects and sounds against the times and positions the game produces. Each test loads a level
 * with Play, moves the game on with Run command strings such as wait, send and spawn, and then
 * reads components found by name. CharacterTests keeps an elapsed clock so that PosesAt can turn
 * absolute times into relative waits. PlayAndCloseTask resets that clock, so it must run before
 * each PosesAt sequence. ArrowTests and PropTests load level 1 in their constructors, so every
 * test in them starts there.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CharacterTests : GameTest
{
	/// <summary>
	/// Looked up again on each access, so after each Play it reads the Character object of the
	/// level then loaded.
	/// </summary>
	static Animation Pose
	{
		get { return Find("Character").GetComponent<Animation>(); }
	}

	/// <summary>
	/// Seconds already waited since the last PlayAndCloseTask; PosesAt subtracts it so each
	/// requested time is absolute rather than relative to the previous one.
	/// </summary>
	float elapsed;

	/// <summary>
	/// The pose playing at each of the given times, counted from the first frame that time runs.
	/// </summary>
	string[] PosesAt(params float[] seconds)
	{
		// Single throws unless exactly one of these clips is playing, so a cross-fade with two
		// clips active, or a clip missing from this list, fails the test.
		string[] clips = { "Set", "IdleState", "Tpos", "CSawIdle", "Csaw", "Csaw1", "Idle", "LeftHand", "RightHand", "singleHand", "IdleS2", "singleHand2" };
		// The lambda runs the waits and updates elapsed, and the ToArray at the end is what makes
		// those waits happen, in order, before returning.
		return seconds.Select(time =>
		{
			// With elapsed at 1/60, the times 0.3 then 0.8 give waits of about 0.283 s and then
			// 0.5 s.
			Run("wait " + (time - elapsed));
			elapsed = time;
			return clips.Single(clip => Pose.IsPlaying(clip));
		}).ToArray();
	}

	void PlayAndCloseTask(int level)
	{
		Play(level);
		Run("hide Task", "send GameController timeScalenew");
		// One 1/60 s frame counts as already passed, so times are measured from the first frame
		// after the task closes.
		elapsed = 1 / 60f;
	}

	[Fact]
	public void StillPosesCrossFadeToTheirClip()
	{
		Play(1);
		Assert.True(Pose.IsPlaying("IdleState"));
		Play(2);
		Assert.True(Pose.IsPlaying("Tpos"));
		Play(3);
		Assert.True(Pose.IsPlaying("Set"));
	}

	[Fact]
	public void Pos1AndPos2PlayTheirClipsInOrderAndLoop()
	{
		PlayAndCloseTask(4);
		// CSawIdle plays at 0.3, 1.4 and 2.6 s between the actions, which alternate Csaw and Csaw1
		// and are back at Csaw by 3.2 s, showing the loop.
		Assert.Equal(new[] { "CSawIdle", "Csaw", "CSawIdle", "Csaw1", "CSawIdle", "Csaw" }, PosesAt(0.3f, 0.8f, 1.4f, 2f, 2.6f, 3.2f));
		PlayAndCloseTask(5);
		Assert.Equal(new[] { "Idle", "LeftHand", "Idle", "RightHand", "Idle", "LeftHand" }, PosesAt(0.1f, 1.2f, 2.5f, 3.5f, 4.3f, 4.8f));
	}

	[Fact]
	public void Pos3SwapsTheTwoApples()
	{
		PlayAndCloseTask(6);
		Assert.Equal(new[] { "Idle", "singleHand" }, PosesAt(0.3f, 1.4f));
		// After the first single-hand pose Apple14 is shown and Apple13 hidden; the second pose
		// reverses this.
		Assert.True(Shown("Apple14") && !Shown("Apple13"));
		Assert.Equal(new[] { "IdleS2", "singleHand2", "Idle" }, PosesAt(2.6f, 3.5f, 4.8f));
		Assert.True(Shown("Apple13") && !Shown("Apple14"));
	}

	[Fact]
	public void TheLoopStopsOnceTheLevelHasFailed()
	{
		PlayAndCloseTask(4);
		// This 2.5 s wait is not added to elapsed, so PosesAt(3, ...) waits about 2.98 s on top of
		// it and the first check comes about 5.5 s after the task closed.
		Run("send GameManager DontNeedBullet", "wait 2.5", "send GameController timeScalenew");
		string[] poses = PosesAt(3f, 4f, 5f, 6f);
		Assert.All(poses, pose => Assert.Equal("Csaw1", pose));
	}
}

public class ArrowTests : GameTest
{
	public ArrowTests()
	{
		Play(1);
	}

	[Fact]
	public void AnArrowInABodyPartFailsTheLevel()
	{
		GameObject apple = Find("Apple1");
		// By 0.3 s after the spawn the character is hidden and DummyChar plays one of two head
		// clips, so either clip passes.
		Run("spawn arr -5 7.5 0 30 0 0", "wait 0.3");
		Assert.False(Shown("Character"));
		Animation dummy = Find("DummyChar").GetComponent<Animation>();
		Assert.True(dummy.IsPlaying("Head") || dummy.IsPlaying("Head1"));
		// The arrow clone is a child of finger, and both blood effects are children of that arrow.
		GameObject stuck = Find("finger").transform.FindChild("arrMe(Clone)").gameObject;
		Assert.NotNull(stuck.transform.FindChild("BloodEffect(Clone)"));
		Assert.NotNull(stuck.transform.FindChild("BloodFlood(Clone)"));
		// The apple is moved under appleHold and handed to physics: its Rigidbody is non-kinematic
		// and its Animator is off.
		Assert.Equal("appleHold", apple.transform.parent.name);
		Assert.False(apple.GetComponent<Rigidbody>().isKinematic);
		Assert.False(apple.GetComponent<Animator>().enabled);
		// LevelFail shows only after a further 1.5 s, 1.8 s after the spawn.
		Run("wait 1.5");
		Assert.True(Shown("LevelFail"));
	}

	[Fact]
	public void TheRagdollCameraFollowsTheStuckArrow()
	{
		Transform camera = Find("RagdollCam").transform;
		Run("spawn arr -5 7.5 0 30 0 0", "wait 0.3");
		Vector3 arrow = Find("finger").transform.FindChild("arrMe(Clone)").position;
		// The point 25 units along -x from the arrow; within a second the camera must get closer
		// to it, and its angle to the arrow must round to 0 at one decimal place.
		Vector3 behind = arrow - new Vector3(25, 0, 0);
		float before = (camera.position - behind).magnitude;
		Run("wait 1");
		Assert.True((camera.position - behind).magnitude < before);
		Assert.Equal(0f, Angle(camera.forward, arrow - camera.position), 1);
	}

	[Fact]
	public void ActiveIsKHoldsTheReleasedApplesAgain()
	{
		// DeActiveIsK lets Apple1 drop below y 8.5 within half a second; after ActiveIsK it is
		// kinematic and its height must equal the stored value exactly.
		Run("send Level1 DeActiveIsK", "wait 0.5");
		GameObject apple = Find("Apple1");
		Assert.True(apple.transform.position.y < 8.5f);
		Run("send Level1 ActiveIsK");
		float y = apple.transform.position.y;
		Run("wait 0.5");
		Assert.True(apple.GetComponent<Rigidbody>().isKinematic);
		Assert.Equal(y, apple.transform.position.y);
	}

	[Fact]
	public void TheGroundKeepsAnArrowThatHitsIt()
	{
		Run("spawn arr 20 2 20 0 -10 0", "wait 1");
		// The arrow ends up as a child of Ground with no Rigidbody, and its position is unchanged
		// a second later.
		GameObject arrow = Find("Ground").transform.FindChild("arr(Clone)").gameObject;
		Assert.Null(arrow.GetComponent<Rigidbody>());
		Vector3 position = arrow.transform.position;
		Run("wait 1");
		Assert.Equal(position, arrow.transform.position);
	}

	[Fact]
	public void RayCollideKeepsASlowArrowMoving()
	{
		Run("spawn arr 20 60 20 3 0 0", "wait 0.5");
		Rigidbody arrow = Find("arr(Clone)").GetComponent<Rigidbody>();
		Assert.True(arrow.velocity.magnitude > 10f);
		Assert.True(arrow.velocity.x > 10f);
	}
}

public class PropTests : GameTest
{
	public PropTests()
	{
		Play(1);
	}

	[Fact]
	public void TheFanAndTheRotorTurnAroundTheUpAxis()
	{
		Vector3 fan = Find("Fan").transform.forward, rotor = Find("Rotor").transform.forward;
		// After one wait 0 step the fan has turned by 1 and the rotor by 2500/60, about 41.7, each
		// compared to one decimal place.
		Run("wait 0");
		Assert.Equal(1f, Angle(fan, Find("Fan").transform.forward), 1);
		Assert.Equal(2500f / 60f, Angle(rotor, Find("Rotor").transform.forward), 1);
	}


	[Fact]
	public void TheMoverGoesBackAndForthBetweenItsEnds()
	{
		// Samples x after each of 130 wait 0 steps; the lowest must be -9 and the highest after
		// that point 11, so the mover reaches -9 and then travels back to 11 within the run.
		float[] xs = Enumerable.Range(0, 130).Select(i =>
		{
			Run("wait 0");
			return Find("Mover").transform.position.x;
		}).ToArray();
		Assert.Equal(-9f, xs.Min(), 1);
		Assert.Equal(11f, xs.Skip(System.Array.IndexOf(xs, xs.Min())).Max(), 1);
	}

	[Fact]
	public void MoveAnimControlClampsHeightAndDepthWhileTimeRuns()
	{
		Transform bird = Find("Bird").transform;
		// Outside its range y is cut from 20 to 16 and z to 10 or -10 while x stays 8, and a y of
		// 5 is kept; with timeScale at 0 no clamping happens and y stays 20.
		bird.position = new Vector3(8, 20, 15);
		Run("wait 0");
		Assert.Equal(new Vector3(8, 16, 10), bird.position);
		bird.position = new Vector3(8, 5, -15);
		Run("wait 0");
		Assert.Equal(new Vector3(8, 5, -10), bird.position);
		Time.timeScale = 0f;
		bird.position = new Vector3(8, 20, 15);
		Run("wait 0");
		Assert.Equal(20f, bird.position.y);
	}

	[Fact]
	public void FrontAndBackHoldsTheFrontLimitAndLoopTestLoopsAtHalfSpeed()
	{
		// Swing sits exactly at FrontLimit, and Looper loops its Take 001 clip at half speed.
		Assert.Equal(Find("FrontLimit").transform.position, Find("Swing").transform.position);
		Animation loop = Find("Looper").GetComponent<Animation>();
		Assert.Equal(WrapMode.Loop, loop.wrapMode);
		Assert.Equal(0.5f, loop["Take 001"].speed);
	}
}

public class EffectAndSoundTests : GameTest
{
	static AudioSource Source(string name)
	{
		return Find(name).GetComponent<AudioSource>();
	}

	[Fact]
	public void EffectsEnableAfterAFifthOfASecondAndGoAfterTheirTime()
	{
		Play(1);
		// The spawned BloodEffect starts with its particle system disabled and enables it within
		// 0.2 s; BloodFlood is still shown at 1.9 s and gone by 2.1 s.
		Run("spawn BloodEffect 0 20 0");
		NcParticleSystem particles = Find("BloodEffect(Clone)").GetComponent<NcParticleSystem>();
		Assert.False(particles.enabled);
		Run("wait 0.2");
		Assert.True(particles.enabled);
		Run("spawn BloodFlood 0 20 0", "wait 1.9");
		Assert.True(Shown("BloodFlood(Clone)"));
		Run("wait 0.2");
		Assert.False(Shown("BloodFlood(Clone)"));
	}

	[Fact]
	public void TheMenuLoopStartsAfterTwoSecondsAndRestartsEverySeven()
	{
		// Nothing plays 1.9 s after the load and menuloop plays by 2.1 s; after the manual Stop it
		// is silent at 6.8 s and playing again by 7.0 s, roughly 9.1 s from the load, about 2 + 7.
		Run("load MenuPage", "wait 1.9");
		AudioSource menu = Source("Main Camera");
		Assert.False(menu.isPlaying);
		Run("wait 0.2");
		Assert.True(menu.isPlaying);
		Assert.Equal("menuloop", menu.clip.name);
		menu.Stop();
		Run("wait 6.8");
		Assert.False(menu.isPlaying);
		Run("wait 0.2");
		Assert.True(menu.isPlaying);
	}

	[Fact]
	public void ASecondBeepStartDoesNotRestartTheClip()
	{
		Play(1);
		Run("send beep startBeepSound");
		Assert.True(Source("beep").isPlaying);
		Source("beep").Stop();
		// A second startBeepSound after a manual Stop leaves the source silent; it only starts
		// again after stopBeepSound.
		Run("send beep startBeepSound");
		Assert.False(Source("beep").isPlaying);
		Run("send beep stopBeepSound", "send beep startBeepSound");
		Assert.True(Source("beep").isPlaying);
	}

	[Fact]
	public void MusicLoopsUnlessItIsOffAndTheLevelCompleteSoundPlays()
	{
		Play(1);
		Assert.True(Source("soundbg").isPlaying && Source("soundbg").loop);
		Run("send soundbg StopBGSound", "send soundclipps levelcompletesoundd");
		Assert.False(Source("soundbg").isPlaying);
		Assert.True(Source("soundclipps").isPlaying);
		// With Music set to 1, soundbg stays silent when level 1 loads again.
		PlayerPrefs.SetInt("Music", 1);
		Play(1);
		Assert.False(Source("soundbg").isPlaying);
	}
}

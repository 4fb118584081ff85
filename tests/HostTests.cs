/*
 * Checks the host and the scene set: each registered scene opens without an exception, levels 1 to
 * 30 each build the four body parts and apples the camera can hit, classic mode starts on its
 * first level, and bad command lines print errors while later lines still run.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HostTests : GameTest
{
	[Fact]
	public void EverySceneOpensWithoutAnException()
	{
		PlayerPrefs.SetInt("Level", 1);
		string[] scenes = { "MenuPage", "Loading", "SelectLevel", "SelectLevelTimeMode", "CharacterSelection", "Character", "classicmode", "LevelComplete", "GameWinPage" };
		foreach (string scene in scenes)
		{
			string output = Run("load " + scene, "wait 1", "show");
			// The space after the name keeps SelectLevel from matching the line printed for
			// SelectLevelTimeMode.
			Assert.Contains("scene " + scene + " ", output);
			Assert.DoesNotContain("Exception", output);
		}
	}

	/// <summary>
	/// Each level shows its character's four body parts and, where aim reaches them, as many apples
	/// as GameManager asks for.
	/// </summary>
	[Fact]
	public void EveryLevelHasItsBodyPartsAndEnoughApplesInReach()
	{
		for (int level = 1; level <= 30; level++)
		{
			Play(level);
			foreach (string tag in new[] { "ragHead", "ragLHand", "ragRHand", "ragMiddle" })
				Assert.NotNull(GameObject.FindWithTag(tag));
			for (int apple = 1; apple <= GameManager.instance.appleToShoot; apple++)
			{
				Run("aim Apple" + apple);
				RaycastHit hit;
				// The first thing along the camera's forward ray must be the apple itself, so
				// nothing may stand in front of it.
				Assert.True(Physics.Raycast(Camera.main.transform.position, Camera.main.transform.forward, out hit));
				Assert.Equal("Apple" + apple, hit.transform.name);
			}
		}
	}

	[Fact]
	public void ClassicSceneHasLevelOneActive()
	{
		MenuPage.classicMode = true;
		Run("load classicmode");
		Assert.True(Shown("Level1"));
		Assert.False(Shown("Level2"));
	}

	[Fact]
	public void WrongLinesPrintAnErrorAndTheRunGoesOn()
	{
		Run("load MenuPage");
		// Five lines should fail, among them a wait with no time and Space, which KeyCode does not
		// define; show still runs afterwards.
		string output = Run("jump", "tap Nowhere", "wait", "click 10", "key Space", "show");
		Assert.Equal(5, output.Split('\n').Count(line => line.StartsWith("error: ")));
		Assert.Contains("scene MenuPage", output);
	}
}

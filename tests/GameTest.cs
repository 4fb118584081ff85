using System;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from empty PlayerPrefs, running time, the normal mode and no menu object left
/// from an earlier test, and drives the game through the host's scenes and commands.
/// </summary>
public abstract class GameTest
{
	static GameTest()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS", Path.GetTempFileName());
		Scenes.Register();
	}

	protected GameTest()
	{
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1f;
		if (MenuPage.instance)
			UnityEngine.Object.Destroy(MenuPage.instance.gameObject);
		MenuPage.instance = null;
		MenuPage.timerModeBool = false;
		MenuPage.classicMode = false;
		Advertisement.ready = true;
		Advertisement.result = ShowResult.Finished;
	}

	/// <summary>
	/// Runs host commands and returns what they printed.
	/// </summary>
	protected static string Run(params string[] lines)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			foreach (string line in lines)
				Commands.Run(line);
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString();
	}

	/// <summary>
	/// Opens a level of the play scene, as the level select does.
	/// </summary>
	protected static void Play(int level, string scene = "CharacterSelection")
	{
		PlayerPrefs.SetInt("Level", level);
		Run("load " + scene, "wait 0.1");
	}

	protected static void Shoot(string target)
	{
		Run("send Player GetReady", "aim " + target, "send Player Shoot");
	}

	protected static GameObject Find(string name)
	{
		return GameObject.Find(name);
	}

	protected static bool Shown(string name)
	{
		return Find(name) != null;
	}

	protected static string TextOf(string name)
	{
		GameObject go = Find(name);
		return go.GetComponent<GUIText>() != null ? go.GetComponent<GUIText>().text : go.GetComponent<Text>().text;
	}

	/// <summary>
	/// The angle between two directions, in degrees.
	/// </summary>
	protected static float Angle(Vector3 a, Vector3 b)
	{
		a = a.normalized;
		b = b.normalized;
		return (float)(Math.Acos(Math.Clamp(a.x * b.x + a.y * b.y + a.z * b.z, -1f, 1f)) * 180 / Math.PI);
	}

	protected static string Scene
	{
		get { return Application.loadedLevelName; }
	}
}

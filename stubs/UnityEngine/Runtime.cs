// Stand-in for the Unity engine's runtime services: Time, Input, Screen, Application, scene
// loading (SceneManager, AsyncOperation), Resources, PlayerPrefs (kept in a text file) and Debug.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	/// <summary>
	/// 60 frames a second; time and deltaTime follow timeScale.
	/// </summary>
	public static class Time
	{
		internal static double now;
		public static float timeScale = 1f;
		public static float deltaTime { get; private set; }
		internal static int frameCount;
		public static float time { get { return (float)now; } }

		internal static void Advance()
		{
			frameCount++;
			deltaTime = timeScale / 60f;
			now += deltaTime;
		}
	}

	public enum KeyCode
	{
		None,
		Escape,
		LeftControl
	}

	/// <summary>
	/// The host sets the pointer and keys for one frame at a time; mousePosition is in pixels from
	/// the bottom left.
	/// </summary>
	public static class Input
	{
		static bool mouseDown, mouseUp;
		static KeyCode keyDown, keyUp;
		public static bool multiTouchEnabled;
		public static Vector3 mousePosition { get; private set; }

		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
		public static bool GetKeyDown(KeyCode key) { return key != KeyCode.None && key == keyDown; }
		public static bool GetKeyUp(KeyCode key) { return key != KeyCode.None && key == keyUp; }

		public static void PressMouse(Vector3 position)
		{
			mousePosition = position;
			mouseDown = true;
		}

		public static void ReleaseMouse()
		{
			mouseUp = true;
		}

		public static void PressKey(KeyCode key)
		{
			keyDown = key;
		}

		public static void ReleaseKey(KeyCode key)
		{
			keyUp = key;
		}

		internal static void EndFrame()
		{
			mouseDown = mouseUp = false;
			keyDown = keyUp = KeyCode.None;
		}
	}

	public static class Screen
	{
		public static int width { get { return 1280; } }
		public static int height { get { return 800; } }
	}

	public static class Application
	{
		public static int loadedLevel { get { return SceneManager.current.buildIndex; } }
		public static string loadedLevelName { get { return SceneManager.current.name; } }

		/// <summary>
		/// The scene opens at the end of the frame.
		/// </summary>
		public static void LoadLevel(string name)
		{
			SceneManager.Request(SceneManager.Lookup(name));
		}

		public static void LoadLevel(int index)
		{
			SceneManager.Request(SceneManager.Lookup(index));
		}

		public static AsyncOperation LoadLevelAsync(string name)
		{
			AsyncOperation operation = new AsyncOperation { scene = SceneManager.Lookup(name) };
			SceneManager.loading = operation;
			return operation;
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL " + url);
		}
	}

	/// <summary>
	/// A scene load held back until allowSceneActivation is set.
	/// </summary>
	public class AsyncOperation
	{
		internal SceneManager.Entry scene;
		public bool allowSceneActivation = true;
		public float progress { get { return scene == null ? 0f : 0.9f; } }
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		/// <summary>
		/// The host gives the assets; a GameObject made here stays out of every scene.
		/// </summary>
		public static void Register(string name, Func<Object> make)
		{
			assets[name] = PlayerLoop.BuildAsset(make);
		}

		public static Object Load(string name)
		{
			Object asset;
			return assets.TryGetValue(name, out asset) ? asset : null;
		}

		public static void UnloadUnusedAssets()
		{
		}
	}

	/// <summary>
	/// Kept in a plain text file, one key=value a line: playerprefs.txt in the working directory,
	/// or the file that the environment variable PLAYERPREFS names. Written on each Set.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;

		static string FilePath
		{
			get { return Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt"; }
		}

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, string>();
					if (File.Exists(FilePath))
						foreach (string line in File.ReadAllLines(FilePath))
							if (line.Contains('='))
								values[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
				}
				return values;
			}
		}

		static void Save()
		{
			File.WriteAllLines(FilePath, Values.Select(pair => pair.Key + "=" + pair.Value));
		}

		public static int GetInt(string key)
		{
			string value;
			int number;
			return Values.TryGetValue(key, out value) && int.TryParse(value, out number) ? number : 0;
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value.ToString();
			Save();
		}

		public static void SetString(string key, string value)
		{
			Values[key] = value;
			Save();
		}

		public static void DeleteAll()
		{
			values = new Dictionary<string, string>();
			Save();
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class WWW
	{
		public static string EscapeURL(string s)
		{
			return WebUtility.UrlEncode(s);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	/// <summary>
	/// The scenes of the build, registered by the host: a name, the build index (order of
	/// registration) and the method that builds the scene's objects.
	/// </summary>
	public static class SceneManager
	{
		internal class Entry
		{
			public string name;
			public int buildIndex;
			public Action build;
		}

		static readonly List<Entry> scenes = new List<Entry>();
		static Entry requested;
		internal static AsyncOperation loading;
		internal static Entry current = new Entry { name = "", buildIndex = -1 };

		public static void Register(string name, Action build)
		{
			scenes.Add(new Entry { name = name, buildIndex = scenes.Count, build = build });
		}

		/// <summary>
		/// Names are compared without regard to case, as Unity does.
		/// </summary>
		internal static Entry Lookup(string name)
		{
			Entry entry = scenes.FirstOrDefault(s => string.Equals(s.name, name, StringComparison.OrdinalIgnoreCase));
			if (entry == null)
				Debug.Log("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings.");
			return entry;
		}

		internal static Entry Lookup(int index)
		{
			return scenes.FirstOrDefault(s => s.buildIndex == index);
		}

		internal static void Request(Entry entry)
		{
			if (entry != null)
				requested = entry;
		}

		/// <summary>
		/// Opens the scene at once: every object of the current scene goes, statics and
		/// PlayerPrefs stay.
		/// </summary>
		public static void LoadScene(string name)
		{
			Entry entry = Lookup(name);
			if (entry != null)
				Open(entry);
		}

		static void Open(Entry entry)
		{
			requested = null;
			loading = null;
			current = entry;
			PlayerLoop.Rebuild(entry.build);
		}

		internal static void EndOfFrame()
		{
			if (requested != null)
				Open(requested);
			else if (loading != null && loading.scene != null && loading.allowSceneActivation)
				Open(loading.scene);
		}
	}
}

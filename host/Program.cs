/*
 * Drives the game from a script of text commands. Main registers the scene builders and Resources
 * factories, opens the menu scene, then feeds each input line to Commands.Run. Run strips a
 * trailing # comment, splits the line into words and passes the first word to Execute. Execute
 * turns it into simulated input, object lookups or scene loads, and steps PlayerLoop by whole
 * frames so that each press and each release lands in its own frame. Show prints what a script can
 * check: the texts, textures, animations and sounds the scene holds.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does the Unity player's part: opens the menu, then reads commands, one a line, from standard
/// input or from the file named as the argument.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		// Must run before the first LoadScene, since the menu and every other scene are looked up
		// by the names registered here.
		Scenes.Register();
		SceneManager.LoadScene("MenuPage");
		// With a file argument the commands come from that file; otherwise from standard input.
		// Either way the loop ends when ReadLine returns null at the end of the input.
		TextReader input = args.Length > 0 ? File.OpenText(args[0]) : Console.In;
		string line;
		while ((line = input.ReadLine()) != null)
			Commands.Run(line);
	}
}

/// <summary>
/// The typed commands: input for one frame at a time, UI events, waiting, scenes and the screen.
/// A wrong line prints an error and changes nothing.
/// </summary>
public static class Commands
{
	public static void Run(string line)
	{
		// Everything after the first # is dropped, and runs of spaces or tabs count as one
		// separator, so "tap  PauseButton # pause" becomes the words tap and PauseButton. A blank
		// or comment-only line does nothing.
		string[] words = line.Split('#')[0].Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		try
		{
			Execute(words[0], words.Skip(1).ToArray());
		}
		catch (ArgumentException e)
		{
			// The command helpers throw ArgumentException for bad input, which prints as a plain
			// error. Any other exception, such as one from a missing main camera, prints with its
			// type name, and the loop goes on to the next line.
			Console.WriteLine("error: " + e.Message);
		}
		catch (Exception e)
		{
			Console.WriteLine(e.GetType().Name + ": " + e.Message);
		}
	}

	static void Execute(string command, string[] args)
	{
		switch (command)
		{
			case "click":
				// click takes raw screen pixels, x then y from the bottom left, and both are
				// required.
				Click(new Vector3(Number(args, 0), Number(args, 1), 0));
				break;
			case "tap":
				// tap clicks the point that ScreenPoint works out for the named object.
				Click(ScreenPoint(Find(args)));
				break;
			case "key":
				KeyCode key;
				// The key name must match a KeyCode member. The key is down for one frame and up
				// the next.
				if (args.Length < 1 || !Enum.TryParse(args[0], out key))
					throw new ArgumentException("no key " + string.Join(" ", args));
				Input.PressKey(key);
				PlayerLoop.Frame();
				Input.ReleaseKey(key);
				PlayerLoop.Frame();
				break;
			case "send":
				if (args.Length < 2)
					throw new ArgumentException("send NAME METHOD [ARG]");
				// Words after the method name are joined with single spaces and typed by Argument.
				// So "send Player SetSpeed 2.5" passes the float 2.5, and "send X Say hello world"
				// passes the string "hello world". With no argument the message carries null.
				Find(args).SendMessage(args[1], args.Length > 2 ? Argument(string.Join(" ", args.Skip(2))) : null);
				PlayerLoop.Frame();
				break;
			case "hide":
				Find(args).SetActive(false);
				PlayerLoop.Frame();
				break;
			case "aim":
				// Camera.main can be null, and then the failure reaches Run's general catch rather
				// than the error path.
				Camera.main.transform.LookAt(Find(args).transform);
				PlayerLoop.Frame();
				break;
			case "spawn":
				Spawn(args);
				PlayerLoop.Frame();
				break;
			case "wait":
				// Seconds become frames at 60 a second, rounded, with a floor of one: "wait 0.5"
				// steps 30 frames, while "wait 0.004" and "wait 0" each step one.
				int frames = Math.Max(1, (int)Math.Round(Number(args, 0) * 60));
				for (int i = 0; i < frames; i++)
					PlayerLoop.Frame();
				break;
			case "load":
				if (args.Length < 1)
					throw new ArgumentException("load SCENE");
				// Unlike most commands, no frame is stepped after the load.
				SceneManager.LoadScene(args[0]);
				break;
			case "show":
				Show();
				break;
			default:
				throw new ArgumentException("unknown command " + command);
		}
	}

	static float Number(string[] args, int index)
	{
		float value;
		// Parses with the invariant culture, so "1.5" reads the same under any system locale. A
		// missing word and an unparsable one raise the same error.
		if (index >= args.Length || !float.TryParse(args[index], NumberStyles.Float, CultureInfo.InvariantCulture, out value))
			throw new ArgumentException("a number is missing");
		return value;
	}

	/// <summary>
	/// The order of tries decides the type. bool comes first ("true" or "false", any case), then
	/// int, so "3" stays an int, then float for "3.5" or "1e3". Anything else is passed on as the
	/// string itself.
	/// </summary>
	static object Argument(string text)
	{
		bool flag;
		int whole;
		float number;
		if (bool.TryParse(text, out flag))
			return flag;
		if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out whole))
			return whole;
		if (float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
			return number;
		return text;
	}

	static GameObject Find(string[] args)
	{
		// Only the first word is used as the name. A name not found and an empty argument list
		// both end in the same error.
		GameObject go = args.Length > 0 ? GameObject.Find(args[0]) : null;
		if (go == null)
			throw new ArgumentException("no object " + (args.Length > 0 ? args[0] : "named") + " in the scene");
		return go;
	}

	static Vector3 ScreenPoint(GameObject go)
	{
		// A GUITexture is clicked at the centre of its screen rect. PauseButton sits at viewport
		// (0.89, 0.82) with a 112x112 inset, so on 1280x800 it covers x 1139.2 to 1251.2 and y 656
		// to 768, and the click lands at (1195.2, 712).
		GUITexture texture = go.GetComponent<GUITexture>();
		if (texture != null)
		{
			Rect rect = texture.GetScreenRect();
			return new Vector3(rect.x + rect.width / 2, rect.y + rect.height / 2, 0);
		}
		// Any other object is projected through the main camera, so a camera tagged MainCamera
		// must be active and enabled.
		if (Camera.main == null)
			throw new ArgumentException("no camera sees " + go.name);
		return Camera.main.WorldToScreenPoint(go.transform.position);
	}

	/// <summary>
	/// The primary button goes down at the point for one frame and up the next.
	/// </summary>
	static void Click(Vector3 point)
	{
		Input.PressMouse(point);
		PlayerLoop.Frame();
		Input.ReleaseMouse();
		PlayerLoop.Frame();
	}

	static void Spawn(string[] args)
	{
		// The cast yields null for a loaded asset that is not a GameObject, which reports the same
		// error as an unknown name.
		GameObject asset = args.Length > 0 ? Resources.Load(args[0]) as GameObject : null;
		if (asset == null)
			throw new ArgumentException("no asset " + (args.Length > 0 ? args[0] : "named"));
		// All numbers are parsed before anything is created, so a bad number leaves the scene
		// unchanged.
		Vector3 position = new Vector3(Number(args, 1), Number(args, 2), Number(args, 3));
		// Velocity is optional, but once a fifth word is given, all three of its components are
		// required.
		Vector3 velocity = args.Length > 4 ? new Vector3(Number(args, 4), Number(args, 5), Number(args, 6)) : Vector3.zero;
		GameObject copy = (GameObject)UnityEngine.Object.Instantiate(asset, position, Quaternion.identity);
		// Only copies with a Rigidbody, such as the arrows, take the velocity; on others it is
		// ignored.
		if (copy.GetComponent<Rigidbody>() != null)
			copy.GetComponent<Rigidbody>().velocity = velocity;
	}

	static string Format(float value)
	{
		// At most two decimals, invariant culture, trailing zeros dropped: 1139.2 prints as
		// 1139.2, 0.5f as 0.5 and 1/3f as 0.33.
		return value.ToString("0.##", CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// The scene and time scale, then the active texts, the enabled textures and images, the
	/// playing animation clips and sounds, and the labels that OnGUI drew in the last frame.
	/// </summary>
	static void Show()
	{
		Console.WriteLine("scene " + Application.loadedLevelName + " timeScale " + Format(Time.timeScale));
		// Only objects active in their hierarchy are listed, so the children of an inactive popup
		// stay out even when enabled themselves.
		foreach (GameObject go in PlayerLoop.SceneObjects().Where(o => o.activeInHierarchy))
		{
			GUIText guiText = go.GetComponent<GUIText>();
			Text text = go.GetComponent<Text>();
			TextMesh mesh = go.GetComponent<TextMesh>();
			GUITexture texture = go.GetComponent<GUITexture>();
			Image image = go.GetComponent<Image>();
			// On an object with several text components, GUIText wins over Text and Text over
			// TextMesh. Newlines are escaped so that each entry stays on one line.
			if (guiText != null || text != null || mesh != null)
				Console.WriteLine(go.name + ": \"" + (guiText != null ? guiText.text : text != null ? text.text : mesh.text).Replace("\n", "\\n") + "\"");
			if (texture != null && texture.enabled)
			{
				Rect r = texture.GetScreenRect();
				// Printed as x, y, width and height in screen pixels.
				Console.WriteLine(go.name + " [" + string.Join(" ", new[] { r.x, r.y, r.width, r.height }.Select(Format)) + "]");
			}
			if (image != null && image.enabled)
				Console.WriteLine(go.name + " [fill " + Format(image.fillAmount) + "] " + image.color);
			Animation animation = go.GetComponent<Animation>();
			// Animation keeps a single playing clip, the last one passed to Play or CrossFade, so
			// at most one line prints per object.
			if (animation != null)
				foreach (AnimationState state in animation)
					if (animation.IsPlaying(state.name))
						Console.WriteLine(go.name + " plays \"" + state.name + "\"");
			AudioSource sound = go.GetComponent<AudioSource>();
			if (sound != null && sound.isPlaying)
				Console.WriteLine(go.name + " plays \"" + sound.clip.name + "\"");
		}
		// GUI.labels holds the texts passed to GUI.Label.
		foreach (string label in GUI.labels)
			Console.WriteLine("label: \"" + label + "\"");
	}
}

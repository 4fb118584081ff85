// Stand-in for the Unity engine's cameras, legacy GUI (GUITexture, GUIText, GUI, GUISkin), sprites,
// text meshes, animation and audio. Nothing is drawn or heard: each keeps the state the scripts set
// (texts, rects, colours, the playing clip) so that the host can show it. Art is a blank
// placeholder.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// A perspective (vertical fieldOfView) or orthographic camera over the 1280x800 screen.
	/// </summary>
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public bool orthographic;
		public float orthographicSize = 5f;

		/// <summary>
		/// The enabled camera tagged MainCamera on an active object.
		/// </summary>
		public static Camera main
		{
			get
			{
				GameObject go = PlayerLoop.SceneObjects().FirstOrDefault(o => o.tag == "MainCamera" && o.activeInHierarchy
					&& o.GetComponent<Camera>() != null && o.GetComponent<Camera>().enabled);
				return go == null ? null : go.GetComponent<Camera>();
			}
		}

		float Aspect { get { return (float)Screen.width / Screen.height; } }

		float HalfHeight
		{
			get { return orthographic ? orthographicSize : (float)Math.Tan(fieldOfView * Math.PI / 360.0); }
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			Quaternion q = transform.rotation;
			Vector3 right = q * new Vector3(1, 0, 0), up = q * Vector3.up, forward = q * Vector3.forward;
			float sx = (position.x / Screen.width * 2f - 1f) * HalfHeight * Aspect;
			float sy = (position.y / Screen.height * 2f - 1f) * HalfHeight;
			if (orthographic)
				return new Ray(transform.position + right * sx + up * sy, forward);
			return new Ray(transform.position, forward + right * sx + up * sy);
		}

		/// <summary>
		/// Pixels from the bottom left; z is the distance in front of the camera.
		/// </summary>
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Quaternion inverse = Quaternion.Inverse(transform.rotation);
			Vector3 local = inverse * (position - transform.position);
			float scale = orthographic ? 1f : local.z;
			float sx = local.x / scale / (HalfHeight * Aspect), sy = local.y / scale / HalfHeight;
			return new Vector3((sx + 1f) / 2f * Screen.width, (sy + 1f) / 2f * Screen.height, local.z);
		}
	}

	/// <summary>
	/// A legacy screen texture: its object's position is in viewport units, pixelInset in pixels.
	/// </summary>
	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);

		public Rect GetScreenRect()
		{
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public int fontSize;
		public Color color = Color.white;
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class Font : Object
	{
	}

	public class GUIStyle
	{
		public int fontSize;
	}

	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle();
	}

	/// <summary>
	/// OnGUI labels are kept for the frame they were drawn in.
	/// </summary>
	public static class GUI
	{
		public static GUISkin skin = new GUISkin();
		public static readonly List<string> labels = new List<string>();

		public static void Label(Rect position, string text)
		{
			labels.Add(text);
		}
	}

	public enum FilterMode
	{
		Point,
		Bilinear
	}

	public class Texture2D : Object
	{
		public FilterMode filterMode = FilterMode.Bilinear;
	}

	public class Sprite : Object
	{
		public Texture2D texture = new Texture2D();
		public Bounds bounds;
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}

	public enum WrapMode
	{
		Default,
		Loop
	}

	public class AnimationState
	{
		public string name;
		public float speed = 1f;
	}

	/// <summary>
	/// Legacy animation: the host names the clips; Play and CrossFade set the playing one.
	/// </summary>
	public class Animation : Behaviour, IEnumerable
	{
		readonly Dictionary<string, AnimationState> clips = new Dictionary<string, AnimationState>();
		string playing;
		public WrapMode wrapMode;

		public void AddClip(string clipName)
		{
			clips[clipName] = new AnimationState { name = clipName };
		}

		public IEnumerator GetEnumerator()
		{
			return clips.Values.GetEnumerator();
		}

		public AnimationState this[string clipName]
		{
			get
			{
				AnimationState state;
				return clips.TryGetValue(clipName, out state) ? state : null;
			}
		}

		public bool Play()
		{
			return Play(clips.Keys.FirstOrDefault());
		}

		bool Play(string clipName)
		{
			if (clipName == null || !clips.ContainsKey(clipName))
				return false;
			playing = clipName;
			return true;
		}

		public void CrossFade(string clipName)
		{
			Play(clipName);
		}

		public bool IsPlaying(string clipName)
		{
			return playing == clipName;
		}
	}

	public struct AnimatorStateInfo
	{
		public int nameHash;
	}

	/// <summary>
	/// Mecanim holds no states here: it stays in its entry state.
	/// </summary>
	public class Animator : Behaviour
	{
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			return new AnimatorStateInfo();
		}

		public void SetBool(string parameter, bool value)
		{
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = clip != null;
		}

		public void Stop()
		{
			isPlaying = false;
		}

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1f)
		{
		}
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public float fillAmount = 1f;
		public Color color = Color.white;
	}

	public class Text : Behaviour
	{
		public string text = "";
	}
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
	/// <summary>
	/// Game Center is not used; this type lets the scripts' using directive compile.
	/// </summary>
	public class GameCenterPlatform
	{
	}
}

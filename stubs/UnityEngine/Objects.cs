// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// Behaviour, MonoBehaviour, Transform). Unity itself is not available here; this keeps what the
// game's scripts rely on: destroyed objects read as null, Find, SendMessage, Instantiate, the
// transform hierarchy and the lifecycle calls that PlayerLoop drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		static bool IsNull(Object o)
		{
			return ReferenceEquals(o, null) || o.destroyed;
		}

		public static implicit operator bool(Object o)
		{
			return !IsNull(o);
		}

		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b))
				return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override string ToString()
		{
			return name + " (" + GetType().Name + ")";
		}

		/// <summary>
		/// Removes a GameObject with its children, or one component, at the end of the frame, or
		/// after t seconds of scaled time.
		/// </summary>
		public static void Destroy(Object obj, float t = 0f)
		{
			if (!IsNull(obj))
				PlayerLoop.ScheduleDestroy(obj, t);
		}

		public static void DestroyObject(Object obj, float t = 0f)
		{
			Destroy(obj, t);
		}

		/// <summary>
		/// Keeps a root GameObject, with its children, running when a scene opens.
		/// </summary>
		public static void DontDestroyOnLoad(Object target)
		{
			((GameObject)target).keptOnLoad = true;
		}

		public static Object Instantiate(Object original)
		{
			GameObject source = Prefab(original);
			return source.Clone(source.transform.position, source.transform.rotation);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Prefab(original).Clone(position, rotation);
		}

		static GameObject Prefab(Object original)
		{
			if (IsNull(original))
				throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original as GameObject;
			// Unity can also instantiate a component, cloning its whole object and returning the
			// copy's component; this stub accepts only a GameObject and throws for anything else.
			if (source == null)
				throw new ArgumentException("Only GameObjects can be instantiated here.");
			return source;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool inScene;
		internal bool keptOnLoad;
		bool selfActive = true;
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			PlayerLoop.Register(this);
		}

		public GameObject gameObject { get { return this; } }

		public bool active { get { return activeInHierarchy; } }

		public bool activeInHierarchy
		{
			get
			{
				if (destroyed || !selfActive)
					return false;
				Transform parent = transform.parent;
				return parent == null || parent.gameObject.activeInHierarchy;
			}
		}

		/// <summary>
		/// Activating an object gives Awake to the components that have never been active.
		/// </summary>
		public void SetActive(bool value)
		{
			if (selfActive == value)
				return;
			selfActive = value;
			// Only Awake is called; this stub calls neither OnEnable nor OnDisable, which Unity
			// calls when SetActive changes whether the object is active in the hierarchy.
			if (value && activeInHierarchy)
				PlayerLoop.AwakeAll(this);
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in components)
				if (!c.destroyed && c is T)
					return c as T;
			return null;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			if (activeInHierarchy)
				PlayerLoop.AwakeAll(this);
			return component;
		}

		/// <summary>
		/// Calls the named method, whatever its access, on every MonoBehaviour of this object.
		/// Inactive objects receive nothing; a missing receiver is logged.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			if (!activeInHierarchy)
				return;
			if (!PlayerLoop.Call(this, methodName, value))
				Debug.Log("SendMessage " + methodName + " has no receiver on " + name + "!");
		}

		/// <summary>
		/// The first active object with that name; "A/B" and "/A/B" name a path of parents.
		/// </summary>
		public static GameObject Find(string name)
		{
			string[] parts = name.Split('/');
			bool fromRoot = name.StartsWith("/");
			foreach (GameObject go in PlayerLoop.SceneObjects())
			{
				if (!go.activeInHierarchy || go.name != parts[parts.Length - 1])
					continue;
				Transform t = go.transform;
				int i = parts.Length - 1;
				while (i > 0 && parts[i - 1] != "" && t.parent != null && t.parent.name == parts[i - 1])
				{
					t = t.parent;
					i--;
				}
				bool matched = i == 0 || (i == 1 && fromRoot && t.parent == null);
				if (matched)
					return go;
			}
			return null;
		}

		public static GameObject FindWithTag(string tag)
		{
			// A tag that is not defined gives null in this stub, unlike Unity, which throws.
			return PlayerLoop.SceneObjects().FirstOrDefault(go => go.activeInHierarchy && go.tag == tag);
		}

		/// <summary>
		/// Copies this object with its children and components (field values copied); the copy
		/// is named "X(Clone)" and wakes if active.
		/// </summary>
		internal GameObject Clone(Vector3 position, Quaternion rotation)
		{
			GameObject copy = CopyTree(this, null);
			copy.name = name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			if (copy.activeInHierarchy)
				PlayerLoop.AwakeAll(copy);
			return copy;
		}

		static GameObject CopyTree(GameObject source, Transform parent)
		{
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.selfActive = source.selfActive;
			copy.transform.SetParentLocal(parent);
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components)
			{
				if (c is Transform || c.destroyed)
					continue;
				Component clone = (Component)Activator.CreateInstance(c.GetType());
				// Every instance field above Object, private or not, is copied as it is, so
				// references still point at the source's objects; Unity copies only serialized
				// fields and points references inside the copied hierarchy at the copies.
				for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						f.SetValue(clone, f.GetValue(c));
				clone.gameObject = copy;
				clone.ResetState();
				copy.components.Add(clone);
			}
			foreach (Transform child in source.transform.children.ToList())
				CopyTree(child.gameObject, copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		/// <summary>
		/// Only the getter is overridden, so assigning a component's name goes to the base setter
		/// and leaves the object's name, which this getter reads, unchanged; in Unity the
		/// assignment renames the object.
		/// </summary>
		public override string name
		{
			get { return gameObject.name; }
		}

		internal virtual void ResetState()
		{
		}

		public T GetComponent<T>() where T : class
		{
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInChildren<T>() where T : class
		{
			return GetComponentsInChildren<T>().FirstOrDefault();
		}

		/// <summary>
		/// This object's components and those of its active children, depth first.
		/// </summary>
		public T[] GetComponentsInChildren<T>() where T : class
		{
			List<T> found = new List<T>();
			Collect(transform, found);
			return found.ToArray();
		}

		static void Collect<T>(Transform t, List<T> found) where T : class
		{
			foreach (Component c in t.gameObject.components)
				if (!c.destroyed && c is T)
					found.Add(c as T);
			foreach (Transform child in t.children)
				if (child.gameObject.activeInHierarchy)
					Collect(child, found);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal double resumeAt;
		internal int resumeFrame;
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		internal override void ResetState()
		{
			awoken = false;
			started = false;
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}

		public void Invoke(string methodName, float time)
		{
			PlayerLoop.AddInvoke(this, methodName, time, -1f);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			PlayerLoop.AddInvoke(this, methodName, time, repeatRate);
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return PlayerLoop.StartCoroutine(this, routine);
		}

		public Coroutine StartCoroutine(string methodName)
		{
			MethodInfo method = PlayerLoop.FindMethod(GetType(), methodName);
			return StartCoroutine((IEnumerator)method.Invoke(this, null));
		}
	}

	public enum Space
	{
		World,
		Self
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				// World position and rotation are kept but not world scale, which Unity's parent
				// setter also keeps by changing localScale.
				SetParentLocal(value);
				position = worldPosition;
				rotation = worldRotation;
			}
		}

		internal void SetParentLocal(Transform value)
		{
			if (parentTransform != null)
				parentTransform.children.Remove(this);
			parentTransform = value;
			if (value != null)
				value.children.Add(this);
		}

		Vector3 lossyScale
		{
			get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); }
		}

		public Vector3 position
		{
			get
			{
				if (parentTransform == null)
					return localPosition;
				return parentTransform.position + parentTransform.rotation * Vector3.Scale(parentTransform.lossyScale, localPosition);
			}
			set
			{
				if (parentTransform == null)
				{
					localPosition = value;
					return;
				}
				Vector3 local = Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
				Vector3 scale = parentTransform.lossyScale;
				localPosition = new Vector3(local.x / scale.x, local.y / scale.y, local.z / scale.z);
			}
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 forward
		{
			get { return rotation * Vector3.forward; }
			set { rotation = Quaternion.LookRotation(value); }
		}

		public void LookAt(Transform target)
		{
			rotation = Quaternion.LookRotation(target.position - position);
		}

		public void Rotate(Vector3 eulerAngles, Space relativeTo = Space.Self)
		{
			if (relativeTo == Space.Self)
				localRotation = localRotation * Quaternion.Euler(eulerAngles);
			else
				rotation = Quaternion.Euler(eulerAngles) * rotation;
		}

		public Transform FindChild(string name)
		{
			return children.FirstOrDefault(child => child.name == name);
		}
	}
}

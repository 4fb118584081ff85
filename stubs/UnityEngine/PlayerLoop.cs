// Stand-in for the Unity player's frame loop: the scene's objects, Awake and Start, Update, OnGUI,
// OnMouseDown, the physics step, Invoke, coroutines, Destroy and scene loading, 60 frames a second.
// The host program calls Frame(); the game's scripts never see this class.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public double at;
			public float repeatRate;
		}

		class PendingDestroy
		{
			public Object target;
			public double at;
		}

		static List<GameObject> objects = new List<GameObject>();
		static readonly List<Invocation> invocations = new List<Invocation>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<PendingDestroy> destroys = new List<PendingDestroy>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static readonly HashSet<string> reported = new HashSet<string>();
		static bool building;

		internal static void Register(GameObject go)
		{
			go.inScene = true;
			objects.Add(go);
		}

		/// <summary>
		/// Takes an object and its children out of the scene: an asset that Resources holds.
		/// </summary>
		internal static void Unregister(GameObject go)
		{
			go.inScene = false;
			objects.Remove(go);
			foreach (Transform child in go.transform.children)
				Unregister(child.gameObject);
		}

		/// <summary>
		/// Builds an asset: it stays out of the scene and never wakes.
		/// </summary>
		internal static Object BuildAsset(Func<Object> make)
		{
			building = true;
			try
			{
				Object asset = make();
				if (asset is GameObject)
					Unregister((GameObject)asset);
				return asset;
			}
			finally
			{
				building = false;
			}
		}

		/// <summary>
		/// The live objects of the scene, in the order they were made.
		/// </summary>
		public static IEnumerable<GameObject> SceneObjects()
		{
			return objects.Where(go => !go.destroyed).ToList();
		}

		/// <summary>
		/// Destroys every object of the scene, and its pending calls, but those kept on load; then
		/// builds the next scene, whose active objects wake once the whole scene stands.
		/// </summary>
		internal static void Rebuild(Action build)
		{
			foreach (GameObject go in objects.Where(go => !Kept(go)))
			{
				go.destroyed = true;
				foreach (Component c in go.components)
					c.destroyed = true;
			}
			objects = objects.Where(Kept).ToList();
			invocations.RemoveAll(call => !Kept(call.owner.gameObject));
			coroutines.RemoveAll(coroutine => !Kept(coroutine.owner.gameObject));
			destroys.RemoveAll(pending => !Kept(pending.target as GameObject ?? ((Component)pending.target).gameObject));
			Physics.Reset();
			building = true;
			try
			{
				build();
			}
			finally
			{
				building = false;
			}
			foreach (GameObject go in objects.ToList())
				if (go.transform.parent == null && go.activeInHierarchy)
					AwakeAll(go);
		}

		static bool Kept(GameObject go)
		{
			return go.transform.parent == null ? go.keptOnLoad : Kept(go.transform.parent.gameObject);
		}

		internal static void AwakeAll(GameObject root)
		{
			if (building || !root.inScene)
				return;
			foreach (MonoBehaviour mb in root.transform.GetComponentsInChildren<MonoBehaviour>())
			{
				if (mb.awoken || !mb.gameObject.activeInHierarchy)
					continue;
				mb.awoken = true;
				Run(mb, "Awake", null);
			}
		}

		internal static MethodInfo FindMethod(Type type, string name)
		{
			MethodInfo found;
			if (methods.TryGetValue((type, name), out found))
				return found;
			for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
			methods[(type, name)] = found;
			return found;
		}

		/// <summary>
		/// Calls the method on every MonoBehaviour of the object that has it; false when none has.
		/// </summary>
		internal static bool Call(GameObject go, string methodName, object value)
		{
			bool received = false;
			foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
				received |= CallOne(mb, methodName, value);
			return received;
		}

		static bool CallOne(MonoBehaviour mb, string methodName, object value)
		{
			MethodInfo method = FindMethod(mb.GetType(), methodName);
			if (method == null || mb.destroyed)
				return false;
			object[] args = null;
			ParameterInfo[] parameters = method.GetParameters();
			if (parameters.Length == 1)
			{
				Type wanted = parameters[0].ParameterType;
				args = new[] { value == null || wanted.IsInstanceOfType(value) ? value : Convert.ChangeType(value, wanted) };
			}
			try
			{
				method.Invoke(mb, args);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
			return true;
		}

		/// <summary>
		/// A lifecycle or timed call: an exception is logged, as the Unity console does (each
		/// distinct one once), and the frame goes on.
		/// </summary>
		static void Run(MonoBehaviour mb, string methodName, object value)
		{
			try
			{
				CallOne(mb, methodName, value);
			}
			catch (Exception e)
			{
				string report = e.GetType().Name + ": " + e.Message + " in " + mb.GetType().Name + "." + methodName;
				if (reported.Add(report))
					Debug.Log(report);
			}
		}

		static List<MonoBehaviour> ActiveBehaviours()
		{
			List<MonoBehaviour> found = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToList())
				if (go.activeInHierarchy)
					found.AddRange(go.components.OfType<MonoBehaviour>().Where(mb => !mb.destroyed && mb.enabled));
			return found;
		}

		static bool Live(MonoBehaviour mb)
		{
			return !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy;
		}

		/// <summary>
		/// One frame of 1/60 s: Start, OnMouseDown, physics, Update, coroutines,
		/// Invoke, OnGUI, then the end of the frame (Destroy, scene loading).
		/// </summary>
		public static void Frame()
		{
			Time.Advance();
			foreach (MonoBehaviour mb in ActiveBehaviours())
			{
				if (!mb.started && Live(mb))
				{
					mb.started = true;
					Run(mb, "Start", null);
				}
			}
			if (Input.GetMouseButtonDown(0) && Camera.main != null)
			{
				RaycastHit hit;
				if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit))
					foreach (MonoBehaviour mb in hit.collider.gameObject.components.OfType<MonoBehaviour>().ToList())
						if (Live(mb))
							Run(mb, "OnMouseDown", null);
			}
			foreach (var contact in Physics.Step(Time.deltaTime))
			{
				foreach (MonoBehaviour mb in contact.Item1.gameObject.components.OfType<MonoBehaviour>().ToList())
					if (Live(mb))
						Run(mb, contact.Item2 is Collision ? "OnCollisionEnter" : "OnTriggerEnter", contact.Item2);
			}
			foreach (MonoBehaviour mb in ActiveBehaviours())
				if (mb.started && Live(mb))
					Run(mb, "Update", null);
			StepCoroutines();
			StepInvocations();
			GUI.labels.Clear();
			foreach (MonoBehaviour mb in ActiveBehaviours())
				if (mb.started && Live(mb))
					Run(mb, "OnGUI", null);
			EndOfFrame();
			Input.EndFrame();
		}

		internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeatRate)
		{
			invocations.Add(new Invocation { owner = owner, method = method, at = Time.now + time, repeatRate = repeatRate });
		}

		static void StepInvocations()
		{
			foreach (Invocation call in invocations.OrderBy(i => i.at).ToList())
			{
				if (call.owner.destroyed)
				{
					invocations.Remove(call);
					continue;
				}
				if (call.at > Time.now + 1e-9 || !invocations.Contains(call))
					continue;
				if (call.repeatRate > 0f)
					call.at += call.repeatRate;
				else
					invocations.Remove(call);
				Run(call.owner, call.method, null);
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(coroutine);
			Resume(coroutine);
			return coroutine;
		}

		/// <summary>
		/// Runs the routine to its next yield: null waits one frame, WaitForSeconds scaled time.
		/// </summary>
		static void Resume(Coroutine coroutine)
		{
			bool more;
			try
			{
				more = coroutine.routine.MoveNext();
			}
			catch (Exception e)
			{
				Debug.Log(e.GetType().Name + ": " + e.Message + " in coroutine of " + coroutine.owner.GetType().Name);
				more = false;
			}
			if (!more)
			{
				coroutines.Remove(coroutine);
				return;
			}
			WaitForSeconds wait = coroutine.routine.Current as WaitForSeconds;
			coroutine.resumeAt = wait == null ? 0 : Time.now + wait.seconds;
			coroutine.resumeFrame = Time.frameCount + 1;
		}

		static void StepCoroutines()
		{
			foreach (Coroutine coroutine in coroutines.ToList())
			{
				if (!coroutine.owner.gameObject.activeInHierarchy || coroutine.owner.destroyed)
					coroutines.Remove(coroutine);
				else if (Time.frameCount >= coroutine.resumeFrame && Time.now + 1e-9 >= coroutine.resumeAt)
					Resume(coroutine);
			}
		}

		internal static void ScheduleDestroy(Object target, float delay)
		{
			destroys.Add(new PendingDestroy { target = target, at = Time.now + delay });
		}

		static void EndOfFrame()
		{
			foreach (PendingDestroy pending in destroys.ToList())
			{
				if (pending.at > Time.now + 1e-9)
					continue;
				destroys.Remove(pending);
				Component component = pending.target as Component;
				if (component != null)
				{
					component.destroyed = true;
					component.gameObject.components.Remove(component);
				}
				else if (pending.target is GameObject)
				{
					DestroyTree((GameObject)pending.target);
				}
			}
			SceneManager.EndOfFrame();
		}

		static void DestroyTree(GameObject go)
		{
			foreach (Transform child in go.transform.children.ToList())
				DestroyTree(child.gameObject);
			go.transform.SetParentLocal(null);
			go.destroyed = true;
			foreach (Component c in go.components)
				c.destroyed = true;
			objects.Remove(go);
		}
	}
}

// Stand-in for the Unity engine's player loop: the host side (no engine type) that registers scenes
// and Resources, loads levels and runs frames, touches, keys, pause and quit, calling the scripts'
// messages by name as the engine does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Player
	{
		class Routine
		{
			public MonoBehaviour Owner;
			public IEnumerator Body;
			public string Name;
			public int Frame;
			public bool Stopped;
		}

		class Invoke
		{
			public MonoBehaviour Owner;
			public string Method;
			public double Next;
			public float Rate;
		}

		/// <summary>
		/// Every object of the loaded scene; registered prefabs are not among them.
		/// </summary>
		public static readonly List<GameObject> Objects = new List<GameObject>();
		public static bool Quitting;

		static readonly List<(string Name, Action Build)> scenes = new List<(string, Action)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static List<Routine> routines = new List<Routine>();
		static List<Invoke> invokes = new List<Invoke>();
		static HashSet<(Collider, Collider)> overlaps = new HashSet<(Collider, Collider)>();
		static GameObject pressed;
		static int frame;
		internal static double Now;
		internal static int? NextLevel;
		internal static AsyncOperation Loading;

		public static void Scene(string name, Action build) { scenes.Add((name, build)); }

		internal static int SceneIndex(string name) { return scenes.FindIndex(s => s.Name == name); }

		/// <summary>
		/// A GameObject registered here is a prefab: it never wakes; only its clones do.
		/// </summary>
		public static void Resource(string path, Object asset)
		{
			Resources.assets[path] = asset;
			if (asset is GameObject prefab) Prefab(prefab);
		}

		static void Prefab(GameObject o)
		{
			o.prefab = true;
			Objects.Remove(o);
			foreach (Transform child in o.transform.children) Prefab(child.gameObject);
		}

		public static bool Released(Object asset) { return Resources.released.Contains(asset); }

		/// <summary>
		/// Replaces the scene with the one registered at this index and wakes it.
		/// </summary>
		public static void Load(int index)
		{
			Drop();
			scenes[index].Build();
			foreach (GameObject o in Objects.ToArray())
				if (o.transform.parent == null && o.activeSelf) Live(o, true);
		}

		public static void Touch(Vector3 position)
		{
			Input.mousePosition = position;
			Input.down = true;
		}

		public static void Lift() { Input.up = true; }

		/// <summary>
		/// Holds the key down for the next frame.
		/// </summary>
		public static void Key(KeyCode key) { Input.held = key; }

		public static void Frame(float seconds)
		{
			frame++;
			Now += seconds;
			Time.deltaTime = seconds;
			if (Loading != null && (Loading.progress = Math.Min(1, Loading.progress + 0.2f)) >= 1)
			{
				Loading.isDone = true;
				NextLevel = Loading.level;
			}
			if (Input.down)
			{
				pressed = Touched();
				if (pressed) Message(pressed, "OnMouseDown");
			}
			if (Input.up && pressed)
			{
				if (pressed.activeInHierarchy) Message(pressed, "OnMouseUp");
				pressed = null;
			}
			foreach (MonoBehaviour b in Components<MonoBehaviour>(false).ToArray())
				if (!b.started && b.gameObject.activeInHierarchy)
				{
					b.started = true;
					Send(b, "Start");
				}
			foreach (MonoBehaviour b in Components<MonoBehaviour>(false).ToArray())
				if (b.started && b.gameObject.activeInHierarchy) Send(b, "Update");
			foreach (Invoke i in invokes.ToArray())
				if (invokes.Contains(i) && Now >= i.Next)
				{
					i.Next += i.Rate;
					Send(i.Owner, i.Method);
				}
			Resume(false);
			TriggerExits();
			Resume(true);
			Input.down = Input.up = false;
			Input.held = KeyCode.None;
			if (NextLevel != null) Load(NextLevel.Value);
		}

		/// <summary>
		/// The object whose collider is nearest under the touch, through any active camera.
		/// </summary>
		static GameObject Touched()
		{
			RaycastHit best = new RaycastHit { distance = float.MaxValue };
			foreach (Camera c in Components<Camera>(true).ToArray())
				if (Physics.Raycast(c.ScreenPointToRay(Input.mousePosition), out RaycastHit hit) && hit.distance < best.distance) best = hit;
			return best.collider ? best.collider.gameObject : null;
		}

		/// <summary>
		/// A trigger and another collider that stop overlapping tell the scripts of both.
		/// </summary>
		static void TriggerExits()
		{
			Collider[] colliders = Components<Collider>(true).ToArray();
			var now = new HashSet<(Collider, Collider)>();
			foreach (Collider a in colliders.Where(c => c.isTrigger))
				foreach (Collider b in colliders)
					if (a != b && a.Overlaps(b)) now.Add((a, b));
			foreach ((Collider a, Collider b) in overlaps)
				if (!now.Contains((a, b)) && a.gameObject.activeInHierarchy && b.gameObject.activeInHierarchy)
				{
					Message(a.gameObject, "OnTriggerExit", b);
					Message(b.gameObject, "OnTriggerExit", a);
				}
			overlaps = now;
		}

		public static void Pause(bool paused)
		{
			foreach (MonoBehaviour b in Components<MonoBehaviour>(true).ToArray()) Send(b, "OnApplicationPause", paused);
		}

		public static void Quit()
		{
			if (Quitting) return;
			Quitting = true;
			foreach (MonoBehaviour b in Components<MonoBehaviour>(true).ToArray()) Send(b, "OnApplicationQuit");
		}

		/// <summary>
		/// Drops every scene, asset, object and pending call, and sets time and screen back.
		/// </summary>
		public static void Reset()
		{
			Drop();
			scenes.Clear();
			Resources.assets.Clear();
			Resources.released.Clear();
			Quitting = false;
			frame = 0;
			Now = 0;
			Input.down = Input.up = false;
			Input.held = KeyCode.None;
			Screen.width = 1280;
			Screen.height = 720;
			Screen.orientation = ScreenOrientation.LandscapeLeft;
		}

		static void Drop()
		{
			NextLevel = null;
			Loading = null;
			pressed = null;
			Objects.Clear();
			routines.Clear();
			invokes.Clear();
			overlaps.Clear();
		}

		internal static IEnumerable<T> Components<T>(bool activeOnly) where T : Component
		{
			return Objects.Where(o => !activeOnly || o.activeInHierarchy).SelectMany(o => o.components.OfType<T>());
		}

		internal static void Live(GameObject o, bool on)
		{
			foreach (Component c in o.components.ToArray())
				if (o.activeInHierarchy == on) c.Live(on);
			foreach (Transform child in o.transform.children.ToArray())
				if (child.gameObject.activeSelf && child.gameObject.activeInHierarchy == on) Live(child.gameObject, on);
		}

		static void Message(GameObject o, string method, params object[] args)
		{
			foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().ToArray()) Send(b, method, args);
		}

		/// <summary>
		/// Calls the named method of the script, private or public, if it has one; what it throws is
		/// printed and the frame goes on.
		/// </summary>
		internal static object Send(Component c, string method, params object[] args)
		{
			if (!methods.TryGetValue((c.GetType(), method), out MethodInfo m))
				methods[(c.GetType(), method)] = m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return null;
			try
			{
				return m.Invoke(c, m.GetParameters().Length == 0 ? null : args);
			}
			catch (TargetInvocationException e)
			{
				Debug.Log(e.InnerException);
				return null;
			}
		}

		/// <summary>
		/// The body runs at once up to its first yield.
		/// </summary>
		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body, string name = null)
		{
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.Log("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return;
			}
			var r = new Routine { Owner = owner, Body = body, Name = name };
			routines.Add(r);
			Step(r);
		}

		static void Step(Routine r)
		{
			r.Frame = frame;
			bool more = false;
			try
			{
				more = r.Body.MoveNext();
			}
			catch (Exception e)
			{
				Debug.Log(e);
			}
			if (!more)
			{
				r.Stopped = true;
				routines.Remove(r);
			}
		}

		/// <summary>
		/// Steps, once each, the coroutines that wait for the end of the frame, or the others whose
		/// wait is over and that did not yield in this frame.
		/// </summary>
		static void Resume(bool endOfFrame)
		{
			foreach (Routine r in routines.ToArray())
			{
				object wait = r.Body.Current;
				if (!r.Stopped && (wait is WaitForEndOfFrame) == endOfFrame && (endOfFrame || r.Frame < frame && (!(wait is YieldInstruction y) || y.Ready)))
					Step(r);
			}
		}

		internal static void StopCoroutines(MonoBehaviour owner, string name = null)
		{
			foreach (Routine r in routines.Where(r => r.Owner == owner && (name == null || r.Name == name)).ToArray())
			{
				r.Stopped = true;
				routines.Remove(r);
			}
		}

		internal static void InvokeRepeating(MonoBehaviour owner, string method, float time, float rate)
		{
			invokes.Add(new Invoke { Owner = owner, Method = method, Next = Now + time, Rate = rate });
		}

		internal static void CancelInvoke(MonoBehaviour owner) { invokes.RemoveAll(i => i.Owner == owner); }
	}
}

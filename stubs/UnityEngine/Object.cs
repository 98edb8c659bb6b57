// Stand-in for the Unity engine's object model (Object, GameObject, Component, MonoBehaviour), plainly:
// written from what the scripts call, with the engine's messages found by name.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";

		public virtual string name { get { return objectName; } set { objectName = value; } }

		/// <summary>
		/// Only a null reference tests false in this stub; in Unity a destroyed object also does.
		/// </summary>
		public static implicit operator bool(Object o) { return o != null; }

		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		/// <summary>
		/// Clones a GameObject with its children and components, named "name(Clone)"; fields that
		/// point inside the original point at the clones. The clone wakes if it is active.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			var map = new Dictionary<Object, Object>();
			// Only a GameObject can be cloned here: any other Object throws InvalidCastException
			// at this cast, while Unity's Instantiate also clones components and assets.
			GameObject clone = GameObject.Copy((GameObject)original, null, map);
			clone.name = original.name + "(Clone)";
			foreach (Component c in map.Values.OfType<Component>())
				for (System.Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						object value = f.GetValue(c);
						if (value is Object o && map.ContainsKey(o))
							f.SetValue(c, map[o]);
						else if (value is Object[] array && array.Any(e => e != null && map.ContainsKey(e)))
						{
							var copy = (Object[])array.Clone();
							for (int i = 0; i < copy.Length; i++)
								if (copy[i] != null && map.ContainsKey(copy[i])) copy[i] = map[copy[i]];
							f.SetValue(c, copy);
						}
					}
			if (clone.activeSelf) Player.Live(clone, true);
			return clone;
		}

		internal Object Copy() { return (Object)MemberwiseClone(); }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool prefab;
		bool active = true;
		public string tag = "Untagged";
		public readonly Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Player.Objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !prefab && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

		/// <summary>
		/// Scripts that come into the hierarchy wake (Awake, OnEnable); those that leave it get
		/// OnDisable and lose their coroutines.
		/// </summary>
		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			if (activeInHierarchy != was) Player.Live(this, !was);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			// A tag that matches nothing gives null in this stub, while Unity throws for a tag
			// that is not defined.
			return Player.Objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
		}

		public void SendMessage(string methodName)
		{
			// A name that no script has is silently skipped here, while Unity's SendMessage logs
			// an error by default when nothing receives it.
			foreach (Component c in components.ToArray()) Player.Send(c, methodName);
		}

		internal static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> map)
		{
			var clone = new GameObject(original.name) { tag = original.tag, active = original.active };
			map[original] = clone;
			map[original.transform] = clone.transform;
			clone.transform.parent = parent;
			clone.transform.localPosition = original.transform.localPosition;
			clone.transform.localRotation = original.transform.localRotation;
			clone.transform.localScale = original.transform.localScale;
			foreach (Component c in original.components.Where(c => !(c is Transform)))
			{
				var copy = (Component)c.Copy();
				copy.gameObject = clone;
				clone.components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in original.transform.children) Copy(child.gameObject, clone.transform, map);
			return clone;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		/// <summary>
		/// Called when the object comes into (true) or leaves (false) the active hierarchy.
		/// </summary>
		internal virtual void Live(bool on) { }
	}

	public class MonoBehaviour : Component
	{
		internal bool woken, started;

		public static void print(object message) { Debug.Log(message); }

		public void StartCoroutine(string methodName) { Player.StartCoroutine(this, (IEnumerator)Player.Send(this, methodName), methodName); }
		public void StartCoroutine(IEnumerator routine) { Player.StartCoroutine(this, routine); }
		public void StopCoroutine(string methodName) { Player.StopCoroutines(this, methodName); }
		public void StopAllCoroutines() { Player.StopCoroutines(this); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Player.InvokeRepeating(this, methodName, time, repeatRate); }
		public void CancelInvoke() { Player.CancelInvoke(this); }

		internal override void Live(bool on)
		{
			if (on)
			{
				if (!woken)
				{
					woken = true;
					Player.Send(this, "Awake");
				}
				Player.Send(this, "OnEnable");
			}
			else if (woken)
			{
				Player.Send(this, "OnDisable");
				StopAllCoroutines();
			}
		}
	}
}

// Stand-in for the Unity engine's components and assets, plainly: renderers with one material each,
// audio that plays for its clip's length, animator flags, cameras that cast rays, box colliders.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Renderer : Component
	{
		Material own;

		/// <summary>
		/// One material per renderer, made on first use.
		/// </summary>
		public Material material { get { return own ?? (own = new Material { name = name }); } }
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class Material : Object
	{
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();

		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }

		public void SetTexture(string propertyName, Texture texture) { textures[propertyName] = texture; }
		public Texture GetTexture(string propertyName) { textures.TryGetValue(propertyName, out Texture texture); return texture; }
		public void SetFloat(string propertyName, float value) { floats[propertyName] = value; }
		public float GetFloat(string propertyName) { floats.TryGetValue(propertyName, out float value); return value; }
	}

	public class Texture : Object { }

	public class Texture2D : Texture { }

	public class Sprite : Object { }

	/// <summary>
	/// A named placeholder with a length in seconds.
	/// </summary>
	public class AudioClip : Object
	{
		public float length = 1;
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		double end;

		public bool isPlaying { get { return end > Player.Now; } }

		public void Play() { end = clip == null ? 0 : Player.Now + clip.length; }
		public void Stop() { end = 0; }
	}

	public class Animator : Component
	{
		internal Dictionary<string, bool> flags;

		public void SetBool(string name, bool value) { (flags ?? (flags = new Dictionary<string, bool>()))[name] = value; }
		public bool GetBool(string name) { return flags != null && flags.TryGetValue(name, out bool value) && value; }
	}

	public class Light : Component
	{
		public float intensity = 1;
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	/// <summary>
	/// Looks along +z from its position: orthographicSize is half the view height; a perspective
	/// view sees 60 degrees from top to bottom.
	/// </summary>
	public class Camera : Component
	{
		public bool orthographic;
		public float orthographicSize = 5;

		internal static event Action Disabled;

		public static Camera main { get { return Player.Components<Camera>(true).FirstOrDefault(c => c.tag == "MainCamera"); } }

		/// <summary>
		/// Half the view height in world units at the given depth.
		/// </summary>
		float Half(float depth) { return orthographic ? orthographicSize : depth * (float)Math.Tan(Math.PI / 6); }

		public Ray ScreenPointToRay(Vector3 position)
		{
			float half = Half(1), unit = Screen.height / 2f;
			var offset = new Vector3((position.x - Screen.width / 2f) / unit * half, (position.y - unit) / unit * half, 0);
			return orthographic ? new Ray(transform.position + offset, new Vector3(0, 0, 1)) : new Ray(transform.position, offset + new Vector3(0, 0, 1));
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 d = position - transform.position;
			float half = Half(d.z), unit = Screen.height / 2f;
			return new Vector3(Screen.width / 2f + d.x / half * unit, unit + d.y / half * unit, d.z);
		}

		internal override void Live(bool on)
		{
			if (!on && Disabled != null) Disabled();
		}
	}

	/// <summary>
	/// A box of the given size at its object's world position.
	/// </summary>
	public class Collider : Component
	{
		public Vector3 size = new Vector3(1, 1, 1);
		public bool isTrigger;

		internal bool Overlaps(Collider other)
		{
			Vector3 d = transform.position - other.transform.position;
			return Math.Abs(d.x) * 2 <= size.x + other.size.x && Math.Abs(d.y) * 2 <= size.y + other.size.y && Math.Abs(d.z) * 2 <= size.z + other.size.z;
		}

		/// <summary>
		/// Distance along the ray to the box, or -1 when the ray misses it.
		/// </summary>
		internal float Hit(Ray ray)
		{
			Vector3 c = transform.position;
			float near = 0, far = float.MaxValue;
			float[] origin = { ray.origin.x, ray.origin.y, ray.origin.z }, direction = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] low = { c.x - size.x / 2, c.y - size.y / 2, c.z - size.z / 2 }, high = { c.x + size.x / 2, c.y + size.y / 2, c.z + size.z / 2 };
			for (int i = 0; i < 3; i++)
			{
				if (direction[i] == 0)
				{
					if (origin[i] < low[i] || origin[i] > high[i]) return -1;
					continue;
				}
				float a = (low[i] - origin[i]) / direction[i], b = (high[i] - origin[i]) / direction[i];
				near = Math.Max(near, Math.Min(a, b));
				far = Math.Min(far, Math.Max(a, b));
			}
			return near <= far ? near : -1;
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
	}

	public static class Physics
	{
		/// <summary>
		/// The nearest active collider on the ray.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit { distance = float.MaxValue };
			foreach (Collider c in Player.Components<Collider>(true))
			{
				float distance = c.Hit(ray);
				if (distance >= 0 && distance < hitInfo.distance) hitInfo = new RaycastHit { collider = c, distance = distance };
			}
			return hitInfo.collider != null;
		}
	}
}

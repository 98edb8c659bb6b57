// The example: does the engine's part, so the app runs from typed lines (see README.md). Each line is
// echoed; what the scripts log follows it.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Vuforia;

public static class Example
{
	const float FrameLength = 1 / 30f;

	public static void Main(string[] args)
	{
		Start(args.Contains("google-play"));
		string line;
		while (!Player.Quitting && (line = Console.ReadLine()) != null) Command(line);
		Player.Quit();
	}

	/// <summary>
	/// Registers the scenes and Resources and loads the first scene.
	/// </summary>
	public static void Start(bool googlePlay)
	{
		Scenes.Register(googlePlay);
		Player.Load(0);
	}

	public static void Command(string line)
	{
		Console.WriteLine("> " + line);
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try
		{
			switch (words.FirstOrDefault())
			{
				case "wait":
					for (int i = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / FrameLength); i > 0; i--) Player.Frame(FrameLength);
					break;
				case "tap":
					Player.Touch(words.Length == 3 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float x) ? new Vector3(x, float.Parse(words[2], CultureInfo.InvariantCulture), 0) : OnScreen(line.Substring(4).Trim()));
					Player.Frame(FrameLength);
					Player.Lift();
					Player.Frame(FrameLength);
					break;
				case "turn":
					bool portrait = words[1] == "portrait";
					Screen.width = portrait ? 720 : 1280;
					Screen.height = portrait ? 1280 : 720;
					Screen.orientation = portrait ? ScreenOrientation.Portrait : ScreenOrientation.LandscapeLeft;
					break;
				case "show":
				case "lose":
					Find(words[1].ToUpperInvariant() + "_Target", false).GetComponent<TrackableBehaviour>().Seen(words[0] == "show");
					break;
				case "back":
					Player.Key(KeyCode.Escape);
					Player.Frame(FrameLength);
					break;
				case "pause":
				case "resume":
					Player.Pause(words[0] == "pause");
					break;
				case "look":
					foreach (GameObject o in Player.Objects.Where(o => o.transform.parent == null && o.activeSelf)) Look(o.transform, "");
					break;
				case "quit":
					Player.Quit();
					break;
				case null:
					break;
				default:
					Console.WriteLine("unknown line: " + line);
					break;
			}
		}
		catch (Exception e)
		{
			Console.WriteLine(e.Message);
		}
	}

	/// <summary>
	/// The object of that name in the loaded scene, the first active one when activeOnly is set.
	/// </summary>
	public static GameObject Find(string name, bool activeOnly = true)
	{
		return Player.Objects.FirstOrDefault(o => o.name == name && (!activeOnly || o.activeInHierarchy)) ?? throw new ArgumentException("no " + name + " here");
	}

	/// <summary>
	/// The screen point where an active camera sees the active object of that name.
	/// </summary>
	static Vector3 OnScreen(string name)
	{
		Vector3 position = Find(name).transform.position;
		foreach (Camera camera in Player.Objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).Where(c => c != null))
		{
			Vector3 point = camera.WorldToScreenPoint(position);
			if (point.z > 0 && point.x >= 0 && point.x <= Screen.width && point.y >= 0 && point.y <= Screen.height) return point;
		}
		throw new ArgumentException(name + " is not on the screen");
	}

	/// <summary>
	/// Prints each active object, indented under its parent, with what it shows or plays.
	/// </summary>
	static void Look(Transform t, string indent)
	{
		var parts = t.gameObject.components.Select(Describe).Where(s => s != null).ToList();
		if (!t.localRotation.Equals(Quaternion.identity)) parts.Add("rotation " + t.localRotation.eulerAngles);
		Console.WriteLine(indent + t.name + (parts.Count > 0 ? ": " + string.Join(", ", parts) : ""));
		for (int i = 0; i < t.childCount; i++)
			if (t.GetChild(i).gameObject.activeSelf) Look(t.GetChild(i), indent + "  ");
	}

	static string Describe(Component c)
	{
		switch (c)
		{
			case SpriteRenderer s:
				return "sprite " + (s.sprite ? s.sprite.name : "none");
			case Renderer r:
				Texture texture = r.material.mainTexture;
				return "texture " + (texture ? texture.name + (Player.Released(texture) ? " (released)" : "") : "none");
			case TextMesh m:
				return "text \"" + m.text + "\"";
			case Light l:
				return "light " + l.intensity.ToString(CultureInfo.InvariantCulture);
			case AudioSource a:
				return a.isPlaying ? "playing " + a.clip.name : null;
			case Animator a when a.flags != null && a.flags.ContainsValue(true):
				return "animator " + string.Join(" ", a.flags.Where(f => f.Value).Select(f => f.Key));
			case Camera camera when camera.orthographic:
				return "size " + camera.orthographicSize.ToString(CultureInfo.InvariantCulture);
			default:
				return null;
		}
	}
}

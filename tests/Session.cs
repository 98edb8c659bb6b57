// A fresh run of the example for each test, driven with the typed lines a user gives.
using System.IO;
using System.Linq;
using UnityEngine;

// The engine stand-in is static, so the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public abstract class Session
{
	protected readonly string DataPath = Directory.CreateTempSubdirectory().FullName;

	protected void Start(bool googlePlay = false)
	{
		Player.Reset();
		Application.persistentDataPath = DataPath;
		Example.Start(googlePlay);
	}

	protected static void Run(params string[] lines)
	{
		foreach (string line in lines) Example.Command(line);
	}

	protected void OpenCamera()
	{
		Start();
		Run("wait 1", "tap CameraButton", "wait 3");
	}

	protected static GameObject Find(string name) { return Example.Find(name, false); }

	protected static bool Shown(string name) { return Player.Objects.Any(o => o.name == name && o.activeInHierarchy); }

	protected static T Part<T>(string name) where T : Component { return Find(name).GetComponent<T>(); }

	protected static string Texture(string name, string property = "_MainTex") { return Part<Renderer>(name).material.GetTexture(property).name; }

	protected static float Angle(string name) { return Find(name).transform.localRotation.eulerAngles.y; }

	/// <summary>
	/// The single light of the Light prefab's clone and one of its child lights.
	/// </summary>
	protected static (float Single, float Children) Lights() { return (Part<Light>("Light(Clone)").intensity, Part<Light>("Directional1").intensity); }

	protected static string Playing(AudioSource source) { return source.isPlaying ? source.clip.name : null; }
}

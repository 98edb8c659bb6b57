// Stand-in for the Unity engine's static services, plainly: input and screen set by the host, levels,
// Resources registered by the host, WWW (files from disk; http only through the proxy that http_proxy
// names), facts read from this machine, engine time, and the waits a coroutine yields.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
	public enum KeyCode { None, Escape }

	public static class Input
	{
		internal static bool down, up;
		internal static KeyCode held;

		public static Vector3 mousePosition { get; internal set; }

		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		public static bool GetKey(KeyCode key) { return key == held; }
	}

	public enum ScreenOrientation { Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight }

	/// <summary>
	/// Set by the host.
	/// </summary>
	public static class Screen
	{
		public static int width = 1280, height = 720;
		public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
	}

	public enum SystemLanguage { Unknown, Chinese, Dutch, English, French, German, Italian, Japanese, Korean, Portuguese, Russian, Spanish }

	public static class Application
	{
		/// <summary>
		/// The StreamingAssets folder of the build output, as a URL that WWW reads.
		/// </summary>
		public static string streamingAssetsPath { get { return "file://" + Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); } }

		/// <summary>
		/// A folder the host may set.
		/// </summary>
		public static string persistentDataPath = Path.Combine(AppContext.BaseDirectory, "Persistent");

		public static SystemLanguage systemLanguage
		{
			get { return Enum.TryParse(CultureInfo.CurrentUICulture.EnglishName.Split(' ')[0], out SystemLanguage language) ? language : SystemLanguage.Unknown; }
		}

		public static void Quit() { Player.Quit(); }

		public static void LoadLevel(int index) { Player.NextLevel = index; }

		public static AsyncOperation LoadLevelAsync(string levelName)
		{
			return Player.Loading = new AsyncOperation { level = Player.SceneIndex(levelName) };
		}
	}

	public enum DeviceType { Desktop }

	/// <summary>
	/// Read from this machine.
	/// </summary>
	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier { get { return new Guid(MD5.HashData(Encoding.UTF8.GetBytes(Environment.MachineName))).ToString("N"); } }
		public static string operatingSystem { get { return RuntimeInformation.OSDescription; } }
		public static DeviceType deviceType { get { return DeviceType.Desktop; } }
		public static string deviceModel { get { return RuntimeInformation.OSArchitecture + " " + Environment.MachineName; } }
		public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes >> 20); } }
		public static int processorCount { get { return Environment.ProcessorCount; } }
		public static string graphicsDeviceName { get { return "no GPU"; } }
		public static int graphicsMemorySize { get { return 0; } }

		public static string processorType
		{
			get
			{
				string model = File.Exists("/proc/cpuinfo") ? File.ReadLines("/proc/cpuinfo").FirstOrDefault(l => l.StartsWith("model name")) : null;
				return model != null ? model.Substring(model.IndexOf(':') + 1).Trim() : RuntimeInformation.ProcessArchitecture.ToString();
			}
		}
	}

	/// <summary>
	/// The assets the host registered under their paths. A released asset comes back on its next Load.
	/// </summary>
	public static class Resources
	{
		internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
		internal static readonly HashSet<Object> released = new HashSet<Object>();

		public static Object Load(string path) { return Load(path, typeof(Object)); }

		public static Object Load(string path, Type systemTypeInstance)
		{
			if (path == null || !assets.TryGetValue(path, out Object asset) || !systemTypeInstance.IsInstanceOfType(asset)) return null;
			released.Remove(asset);
			return asset;
		}

		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

		public static void UnloadAsset(Object assetToUnload)
		{
			if (assetToUnload != null) released.Add(assetToUnload);
		}

		/// <summary>
		/// Releases nothing more: the placeholder assets hold no data that only this would free.
		/// </summary>
		public static void UnloadUnusedAssets() { }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		public static float value { get { return (float)random.NextDouble(); } }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public class UnityException : Exception { }

	/// <summary>
	/// What a coroutine may yield; it resumes once Ready.
	/// </summary>
	public class YieldInstruction
	{
		internal virtual bool Ready { get { return true; } }
	}

	public class WaitForSeconds : YieldInstruction
	{
		readonly double due;

		public WaitForSeconds(float seconds) { due = Player.Now + seconds; }

		internal override bool Ready { get { return Player.Now >= due; } }
	}

	public class WaitForEndOfFrame : YieldInstruction { }

	public class AsyncOperation : YieldInstruction
	{
		internal int level;
		public float progress;
		public bool isDone;

		internal override bool Ready { get { return isDone; } }
	}

	/// <summary>
	/// Done when made: a file URL is read from disk; an http request is sent, and waited for, only
	/// through the proxy that the http_proxy variable names, and without one nothing is sent.
	/// </summary>
	public class WWW : YieldInstruction
	{
		public byte[] bytes = new byte[0];
		public string error;

		public WWW(string url) : this(url, null, null) { }

		public WWW(string url, byte[] postData, Dictionary<string, string> headers)
		{
			try
			{
				if (!url.StartsWith("http"))
				{
					bytes = File.ReadAllBytes(new Uri(url.Replace("jar:", "").Replace("!/", "/")).LocalPath);
					return;
				}
				string proxy = Environment.GetEnvironmentVariable("http_proxy");
				if (string.IsNullOrEmpty(proxy))
				{
					error = "http_proxy is not set, so nothing was sent";
					return;
				}
				using var client = new HttpClient(new HttpClientHandler { Proxy = new WebProxy(proxy), UseProxy = true }) { Timeout = TimeSpan.FromSeconds(5) };
				var request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url);
				if (postData != null) request.Content = new ByteArrayContent(postData);
				foreach (KeyValuePair<string, string> header in headers ?? new Dictionary<string, string>())
					request.Headers.TryAddWithoutValidation(header.Key, header.Value);
				using HttpResponseMessage response = client.Send(request);
				bytes = response.Content.ReadAsByteArrayAsync().Result;
				if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (Exception e)
			{
				error = e.Message;
			}
		}

		public static string EscapeURL(string s) { return WebUtility.UrlEncode(s); }
	}
}

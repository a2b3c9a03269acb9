// Stand-in for Unity's services: Time, PlayerPrefs (in memory, kept by the host in a plain file),
// Input and Application (both set by the host), Random (seedable), Debug (to the console), Screen, and WWW over real HTTP.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
	/// <summary>
	/// Imitates Unity's static services with process-wide state that the host reads and sets. Time
	/// is advanced by EngineHost's frames, and Input holds keys and touches for one frame until
	/// EndFrame clears them. WWW starts a real HTTP request when it is constructed and blocks on it
	/// when a result is read.
	/// </summary>
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static int frameCount { get; internal set; }
		public static float timeScale = 1;
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static int GetInt(string key, int defaultValue = 0) { return prefs.TryGetValue(key, out object v) ? (int)v : defaultValue; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static string GetString(string key, string defaultValue = "") { return prefs.TryGetValue(key, out object v) ? (string)v : defaultValue; }
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static void DeleteAll() { prefs.Clear(); }

		/// <summary>Host side: reads the prefs that Save wrote, one "key, int or string, value" a line, tab-separated.</summary>
		public static void Load(string path)
		{
			if (!File.Exists(path)) return;
			foreach (string[] f in File.ReadAllLines(path).Select(line => line.Split('\t', 3)))
				prefs[f[0]] = f[1] == "int" ? int.Parse(f[2]) : (object)f[2];
		}

		public static void Save(string path)
		{
			File.WriteAllLines(path, prefs.Select(p => p.Key + "\t" + (p.Value is int ? "int" : "string") + "\t" + p.Value));
		}
	}

	public enum KeyCode { Escape = 27 }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public TouchPhase phase { get; set; }
	}

	/// <summary>The host sets keys and touches for the next frame; acceleration stays until changed.</summary>
	public static class Input
	{
		public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static Vector3 acceleration { get; set; }
		public static Touch[] touches { get; set; } = new Touch[0];
		public static int touchCount { get { return touches.Length; } }
		/// <summary>
		/// Mouse position is fixed at zero and both mouse-button queries return false, unlike
		/// Unity, which reports the real pointer.
		/// </summary>
		public static Vector3 mousePosition { get { return Vector3.zero; } }

		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static bool GetKeyDown(string name) { return keysDown.Any(k => k.ToString().ToLower() == name); }
		public static bool GetMouseButton(int button) { return false; }
		public static bool GetMouseButtonDown(int button) { return false; }

		internal static void EndFrame()
		{
			keysDown.Clear();
			touches = new Touch[0];
		}
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static bool isPlaying { get; set; } = true;
		public static bool quit;
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

		/// <summary>The scene is replaced at the end of the frame.</summary>
		public static void LoadLevel(string name) { EngineHost.pendingScene = name; }
		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
		public static void Quit() { quit = true; Console.WriteLine("Quit"); }
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 480;
	}

	public static class Random
	{
		static System.Random random = new System.Random(1);
		public static void InitState(int seed) { random = new System.Random(seed); }
		public static float value { get { return (float)random.NextDouble(); } }
		public static int Range(int min, int max) { return max <= min ? min : random.Next(min, max); }
		public static float Range(float min, float max) { return min + value * (max - min); }
		public static Vector3 insideUnitSphere { get { return new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f)).normalized * value; } }
	}

	public static class Debug
	{
		public static readonly List<Exception> exceptions = new List<Exception>();
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogException(Exception e) { exceptions.Add(e); Console.WriteLine("Exception: " + e); }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { Console.WriteLine("DrawLine " + start + " " + end); }
	}

	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string name, string value) { fields.Add(new KeyValuePair<string, string>(name, value)); }
		public void AddField(string name, int value) { AddField(name, value.ToString()); }
	}

	/// <summary>Real HTTP through the machine's proxy setting; POST when a form is given.</summary>
	public class WWW
	{
		static readonly HttpClient client = new HttpClient();
		readonly System.Threading.Tasks.Task<byte[]> task;

		public WWW(string url) : this(url, null) { }

		public WWW(string url, WWWForm form)
		{
			task = form == null ? client.GetByteArrayAsync(url) : Post(url, form);
		}

		static async System.Threading.Tasks.Task<byte[]> Post(string url, WWWForm form)
		{
			HttpResponseMessage response = await client.PostAsync(url, new FormUrlEncodedContent(form.fields));
			response.EnsureSuccessStatusCode();
			return await response.Content.ReadAsByteArrayAsync();
		}

		public bool isDone { get { return task.IsCompleted; } }
		/// <summary>
		/// Reading error blocks for up to ten seconds on the request, whereas Unity returns null at
		/// once while a request is pending.
		/// </summary>
		public string error { get { Wait(); return task.IsFaulted ? task.Exception.InnerException.Message : null; } }
		public byte[] bytes { get { Wait(); return task.IsCompletedSuccessfully ? task.Result : new byte[0]; } }
		public string text { get { return Encoding.UTF8.GetString(bytes); } }
		public void LoadImageIntoTexture(Texture2D texture) { texture.LoadImage(bytes); }

		internal void Wait()
		{
			try { task.Wait(TimeSpan.FromSeconds(10)); } catch (AggregateException) { }
		}
	}
}

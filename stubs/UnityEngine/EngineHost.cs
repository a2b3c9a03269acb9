// Stand-in for the Unity player loop: the host's entry that loads scenes from the host's builders
// and runs frames (Start, Invoke, Update, coroutines, LateUpdate, OnGUI, OnBecameVisible).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class EngineHost
	{
		/// <summary>Builds a scene's objects by name, as Unity loads them from the scene file.</summary>
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static string loadedScene;
		internal static string pendingScene;

		/// <summary>Clears every object, PlayerPrefs, time and input, for a fresh start.</summary>
		public static void Reset(int seed = 1)
		{
			foreach (GameObject g in GameObject.all.ToList()) Object.Destroy(g);
			PlayerPrefs.DeleteAll();
			Time.time = 0;
			Time.timeScale = 1;
			Random.InitState(seed);
			Input.acceleration = Vector3.zero;
			Application.quit = false;
			pendingScene = null;
		}

		/// <summary>Replaces the scene's objects, keeping those marked DontDestroyOnLoad; the ground is back.</summary>
		public static void Load(string scene)
		{
			CharacterController.ground = true;
			foreach (GameObject g in GameObject.all.ToList())
				if (g.transform.parent == null && !g.kept) Object.Destroy(g);
			loadedScene = scene;
			GameObject.loading++;
			scenes[scene]();
			GameObject.loading--;
			foreach (GameObject g in GameObject.all.ToList())
				if (g.transform.parent == null) g.Refresh();
		}

		/// <summary>Keeps an object out of the scene, as a prefab asset, for Instantiate to copy.</summary>
		public static void MakePrefab(GameObject go)
		{
			go.asset = true;
		}

		/// <summary>Runs one frame of 1/60 s scaled by Time.timeScale.</summary>
		public static void Frame()
		{
			Time.frameCount++;
			Time.deltaTime = Time.timeScale / 60f;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour b in Live().Where(b => !b.started))
			{
				b.started = true;
				b.Send("Start");
			}
			foreach (MonoBehaviour b in Scripts())
				for (int i = 0; i < b.invokes.Count; i++)
				{
					var inv = b.invokes[i];
					if (inv.at > Time.time || b.destroyed) continue;
					if (inv.repeat < 0) b.invokes.RemoveAt(i--);
					else b.invokes[i] = (inv.method, inv.at + Math.Max(inv.repeat, 0.001f), inv.repeat);
					b.Send(inv.method);
				}
			Broadcast("Update");
			foreach (MonoBehaviour b in Live())
				foreach (Coroutine c in b.routines.ToList())
					if (!c.done && b.live && b.Ready(c)) b.Step(c);
			Broadcast("LateUpdate");
			GUILayout.drawn.Clear();
			Broadcast("OnGUI");
			foreach (Renderer r in GameObject.Live().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Renderer>()).ToList())
				if (r.enabled && !r.seen && r.gameObject.components.OfType<MonoBehaviour>().All(b => b.started))
				{
					r.seen = true;
					r.gameObject.SendMessage("OnBecameVisible");
				}
			Input.EndFrame();
			if (pendingScene != null)
			{
				string scene = pendingScene;
				pendingScene = null;
				Load(scene);
			}
		}

		/// <summary>Runs frames for the given seconds of real time.</summary>
		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds * 60); i++) Frame();
		}

		/// <summary>Sends a message to every live script of the scene, as the host does for app events.</summary>
		public static void Broadcast(string message, object value = null)
		{
			foreach (MonoBehaviour b in Live())
				if (b.live && !b.destroyed) b.Send(message, value);
		}

		static List<MonoBehaviour> Scripts()
		{
			return GameObject.Live().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
		}

		static List<MonoBehaviour> Live()
		{
			return Scripts().Where(b => b.live && !b.destroyed).ToList();
		}
	}
}

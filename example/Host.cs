// The host's part: starts the loopback servers, loads the scenes, turns one line of input into what
// a player, the physics engine or the device does, runs the frames, and tells what the screens show.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Host
{
	static LoopbackServer server;
	static string prefsFile;

	/// <summary>A start from the splash scene, with the PlayerPrefs of the file, if one is given, else cleared.</summary>
	public static void Start(int seed = 1, string prefsFile = null)
	{
		Host.prefsFile = prefsFile;
		if (server == null)
		{
			server = LoopbackServer.Start();
			HttpClient.DefaultProxy = new WebProxy(server.Url);
			Scenes.Register();
		}
		EngineHost.Reset(seed);
		Debug.exceptions.Clear();
		Scenes.tutorial = false;
		if (prefsFile != null) PlayerPrefs.Load(prefsFile);
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		EngineHost.Load("Splash");
	}

	/// <summary>Runs one host action, e.g. "wait 2", "click ClickManager PlayBtnMainMenuClick", "hit Coins".</summary>
	public static void Do(string line)
	{
		string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith("#")) return;
		string arg = words.Length > 1 ? line.Trim().Substring(words[0].Length).Trim() : "";
		switch (words[0])
		{
			case "wait": EngineHost.Run(float.Parse(arg, System.Globalization.CultureInfo.InvariantCulture)); return;
			case "click": Target(words[1]).SendMessage(words[2]); break;
			case "press": Target(arg).GetComponent<UnityEngine.UI.Button>().Press(); break;
			case "tap": Input.touches = new[] { new Touch { phase = TouchPhase.Ended } }; break;
			case "swipe": Input.touches = new[] { new Touch { phase = TouchPhase.Ended, deltaPosition = new Vector2(0, 20) } }; break;
			case "tilt": Input.acceleration = new Vector3(float.Parse(arg, System.Globalization.CultureInfo.InvariantCulture), 0, 0); break;
			case "key": Input.keysDown.Add((KeyCode)Enum.Parse(typeof(KeyCode), arg, true)); break;
			case "hit": Touch(arg, Target("Player"), "OnTriggerEnter"); break;
			case "pass": Touch(arg, Target("PowerRange"), "OnTriggerExit"); break;
			case "fall": CharacterController.ground = false; break;
			case "tutorial": Scenes.tutorial = true; return;
			case "type": Target("PlayerName").GetComponent<UILabel>().text = arg; break;
			case "offline": Application.internetReachability = NetworkReachability.NotReachable; break;
			case "online": Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork; break;
			case "suspend": EngineHost.Broadcast("OnApplicationPause", true); break;
			case "quit": EngineHost.Broadcast("OnApplicationQuit"); Application.Quit(); return;
			case "load": EngineHost.Load(arg); break;
			case "show": return;
			default: throw new ArgumentException("unknown host action: " + line);
		}
		EngineHost.Frame();
	}

	/// <summary>An active object by name, else one that carries a script of that name.</summary>
	public static GameObject Target(string name)
	{
		return GameObject.Find(name)
			?? Object.FindObjectsOfType(typeof(MonoBehaviour)).Cast<Component>().First(c => c.GetType().Name == name).gameObject;
	}

	/// <summary>
	/// Reports a trigger contact to the receiver: with the nearest active collider of that tag, or
	/// with a new one on its own parent object when none is out.
	/// </summary>
	static void Touch(string tag, GameObject receiver, string message)
	{
		Collider collider = Object.FindObjectsOfType(typeof(Collider)).Cast<Collider>()
			.Where(c => c.tag == tag && !(c is CharacterController))
			.OrderBy(c => (c.transform.position - receiver.transform.position).sqrMagnitude).FirstOrDefault();
		GameObject made = null;
		if (collider == null)
		{
			made = new GameObject(tag + "Holder");
			collider = new GameObject(tag) { tag = tag }.AddComponent<Collider>();
			collider.transform.parent = made.transform;
		}
		receiver.SendMessage(message, collider);
		if (made != null) Object.Destroy(made);
	}

	/// <summary>The active screens with their labels, one a line; a tweened panel's only while played in.</summary>
	public static string Show()
	{
		var lines = new List<string>();
		GameObject ui = GameObject.Find("UI Root");
		foreach (Transform screen in ui.transform)
			if (screen.gameObject.activeInHierarchy && screen.GetComponentsInChildren<UILabel>().Length > 0)
				lines.Add("[" + screen.name + "] " + string.Join("  ", screen.GetComponentsInChildren<UILabel>()
					.Where(l => l.text != "" && (l.GetComponent<UITweener>() == null || l.GetComponent<UITweener>().direction == AnimationOrTween.Direction.Forward)).Select(l => l.name + ": " + l.text)));
		lines.AddRange(GUILayout.drawn.Select(text => "[debug] " + text));
		return string.Join(Environment.NewLine, lines);
	}

	/// <summary>Stops the servers and keeps the PlayerPrefs in the start's file, as the device does.</summary>
	public static void Stop()
	{
		if (prefsFile != null) PlayerPrefs.Save(prefsFile);
		server?.Dispose();
	}
}

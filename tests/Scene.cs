using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from the splash scene with cleared PlayerPrefs, and drives the host.</summary>
public abstract class Scene : IDisposable
{
	protected Scene() { Host.Start(); }

	/// <summary>A script that raised an exception fails the test.</summary>
	public void Dispose() { Assert.Empty(Debug.exceptions); }

	protected static void Do(params string[] actions) { foreach (string a in actions) Host.Do(a); }

	/// <summary>What the host's console gets while the action runs.</summary>
	protected static string Printed(Action action)
	{
		TextWriter was = Console.Out;
		var output = new StringWriter();
		Console.SetOut(output);
		try { action(); }
		finally { Console.SetOut(was); }
		return output.ToString();
	}

	protected static string Printed(params string[] actions) { return Printed(() => Do(actions)); }

	/// <summary>From the splash into the game scene's main menu.</summary>
	protected static void ToMenu() { Do("wait 2.1"); }

	protected static void Play() { Do("wait 2.1", "click ClickManager PlayBtnMainMenuClick", "wait 0.5"); }

	protected static GameObject Go(string name) { return Host.Target(name); }
	protected static T Get<T>(string name) { return Go(name).GetComponent<T>(); }
	protected static string Label(string name) { return Get<UILabel>(name).text; }
	protected static bool Active(string name) { return GameObject.Find(name) != null; }
	protected static MainScript Main { get { return Get<MainScript>("GameManager"); } }
}

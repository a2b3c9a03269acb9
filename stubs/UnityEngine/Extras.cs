// Stand-ins for Unity's ads service (UnityEngine.Advertisements), which reports the result that the
// host sets (Finished when unset), and for the scene manager (UnityEngine.SceneManagement).
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement
	{
		public static ShowResult result = ShowResult.Finished;
		public static bool isReady(string zoneId) { return true; }
		public static void Show(string zoneId, ShowOptions options) { options.resultCallback(result); }
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName) { Application.LoadLevel(sceneName); }
	}
}

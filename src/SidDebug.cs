/*
 * Collects log lines in a static list and draws them on screen on each GUI pass. Drawing goes
 * through one persistent component created on first use in play mode; outside play mode, messages
 * go to the Unity console instead.
 */
using UnityEngine;
using System.Collections.Generic;

public class SidDebug : MonoBehaviour
{
	static List<string> mLines = new List<string>();
	static SidDebug mInstance = null;

	/// <summary>
	/// Log a message to the debug window.
	/// </summary>

	static public void Log (string text)
	{
		if (Application.isPlaying)
		{
			// Trimming before adding keeps at most 21 lines: at 21, one is removed and one is
			// added.
			if (mLines.Count > 20) mLines.RemoveAt(0);
			mLines.Add(text);

			if (mInstance == null)
			{
				GameObject go = new GameObject("_NGUI Debug");
				mInstance = go.AddComponent<SidDebug>();
				DontDestroyOnLoad(go);
			}
		}
		else
		{
			Debug.Log(text);
		}
	}

	/// <summary>
	/// Given the bounding rectangle, draw the outline.
	/// </summary>

	static public void DrawBounds (Bounds b)
	{
		// Draws the four edges of the box's XY face in red at the centre's depth.
		Vector3 center = b.center;
		Vector3 v0 = b.center - b.extents;
		Vector3 v1 = b.center + b.extents;

		Debug.DrawLine(new Vector3(v0.x, v0.y, center.z), new Vector3(v1.x, v0.y, center.z), Color.red);
		Debug.DrawLine(new Vector3(v0.x, v0.y, center.z), new Vector3(v0.x, v1.y, center.z), Color.red);
		Debug.DrawLine(new Vector3(v1.x, v0.y, center.z), new Vector3(v1.x, v1.y, center.z), Color.red);
		Debug.DrawLine(new Vector3(v0.x, v1.y, center.z), new Vector3(v1.x, v1.y, center.z), Color.red);
	}

	void OnGUI ()
	{
		for (int i = 0, imax = mLines.Count; i < imax; ++i)
			GUILayout.Label(mLines[i]);
	}
}

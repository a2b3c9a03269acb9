// Stand-in for the Google Universal Analytics plug-in (Analytics.gua): the hits are kept and
// written instead of being sent.
using System.Collections.Generic;
using UnityEngine;

public class Analytics
{
	public static readonly Analytics gua = new Analytics();
	public readonly List<string> hits = new List<string>();

	public void sendEventHit(string eventCategory, string eventAction, string eventLabel, int eventValue)
	{
		string hit = eventCategory + " | " + eventAction + " | " + eventLabel;
		hits.Add(hit);
		Debug.Log("Analytics hit: " + hit);
	}
}

// Stand-in for the ad plug-in's AdsHandler: no ad network can be reached here, so LoadAd only
// writes and counts the load.
using UnityEngine;

public class AdsHandler : MonoBehaviour
{
	public static AdsHandler Instance;
	public int loads;

	void Awake() { Instance = this; }

	public void LoadAd()
	{
		loads++;
		Debug.Log("AdsHandler.LoadAd");
	}
}

/*
 * Plays the "rewardedVideoZone" placement through Unity Ads: ShowAdvertisement stores a callback
 * and shows the video, and OnVideoCompleted runs that callback only when the result is Finished.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class VideoAdHandler : MonoBehaviour
{

    public static VideoAdHandler instance;

    System.Action callBack;

    void OnEnable()
    {
        // The first handler to be enabled becomes the static instance, and later ones leave it
        // unchanged.
        if (instance != null)
        {
            return;
        }
        instance = this;

    }
 

    void Start()
    {
       
    }

    public bool IsAvailable()
    {
       return Advertisement.isReady(null);
    }

    public bool IsRewardedVideoAvailable()
    {
        return Advertisement.isReady("rewardedVideoZone");
    }

    public void ShowAdvertisement(System.Action cb)
    {
        // Only one callback is held, so a second call made before the first result arrives
        // replaces it.
        callBack = cb;
        var options = new ShowOptions { resultCallback = OnVideoCompleted };
        Advertisement.Show("rewardedVideoZone", options);

    }

    void OnVideoCompleted(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Failed:
                Debug.Log("Video Failed");
                break;
            // Skipped and failed views leave the stored callback uncalled.
            case ShowResult.Skipped:
                break;
            case ShowResult.Finished:
                callBack();
                break;
        }
    }
}

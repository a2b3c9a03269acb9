/*
 * Each enable counts one death, kept in PlayerPrefs across sessions; with the default of 2, every
 * second death asks AdsHandler to load an ad and the count restarts at zero.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ShowAd : MonoBehaviour
{
    private int _deathCounter;
    public int _deathUntilAdvert = 2;

    void OnEnable()
    {
        _deathCounter = PlayerPrefs.GetInt("DeathCounter");
        _deathCounter++;
        if (_deathCounter >= _deathUntilAdvert)
        {
            if(AdsHandler.Instance != null)
                AdsHandler.Instance.LoadAd();
            _deathCounter = 0;
        }
        PlayerPrefs.SetInt("DeathCounter", _deathCounter);
    }
}

/*
 * Drives the global leaderboard screen. When enabled with a network connection, it asks for a name
 * the first time and otherwise shows the board and starts a fetch. Without a connection it shows
 * only the failure panel. Submitting a name stores it and saves and posts a new local best, then
 * fetches the board two seconds later. Escape and the home button reload the UnicornGame scene.
 */
using UnityEngine;
using System.Collections;

public class GetSetHighscoreScript : MonoBehaviour {
	public GlobalHighScoreDataScript globalHighScoreDataScript;
	public GameObject EnterYourNameHUD;
	public GameObject GlobalLeaderBoardHUD;
	public UILabel playerName;
	public ScoreManager scoreHandler;
	public GameObject loadingSpriteNew;
	public GameObject connectionFailure;
	public ClickManager clickManager;
	
	// Use this for initialization
	void Start () {
		
	}
	
	void OnEnable()
	{
		if( (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork) || (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork) ) {
			// The "name" flag stays 0, and a missing key also reads 0, until SubButtonClicked
			// stores a name.
			if(PlayerPrefs.GetInt("name") == 0) {
				loadingSpriteNew.SetActiveRecursively(false);
				EnterYourNameHUD.SetActiveRecursively(true);
				GlobalLeaderBoardHUD.SetActiveRecursively(false);
			}
			else {
				loadingSpriteNew.SetActiveRecursively(true);
				EnterYourNameHUD.SetActiveRecursively(false);
				GlobalLeaderBoardHUD.SetActiveRecursively(true);
				globalHighScoreDataScript.GetGlobalUserDataVal1();
			}
		}
		else {
			loadingSpriteNew.SetActiveRecursively(false);
			EnterYourNameHUD.SetActiveRecursively(false);
			GlobalLeaderBoardHUD.SetActiveRecursively(false);
			connectionFailure.SetActiveRecursively(true);
		}
		
		
	}
	
	void Update () {
		if(Input.GetKeyDown("escape"))
		{
			Application.LoadLevel("UnicornGame");
		}
	
	}
	
	void HomeBtnClick()
	{
		Application.LoadLevel("UnicornGame");
	}
	
	IEnumerator GetAllData()
	{
		yield return new WaitForSeconds(2f);
		globalHighScoreDataScript.GetGlobalUserDataVal1();
	}
	
	void SubButtonClicked()
	{
		// The placeholder text or an empty entry does nothing and leaves the name panel open.
		if(playerName.text == "Player Name" || playerName.text.Length < 1){
		}
		else{
			
			PlayerPrefs.SetInt("name",1);
			PlayerPrefs.SetString("username",playerName.text);
			loadingSpriteNew.SetActiveRecursively(true);
			EnterYourNameHUD.SetActiveRecursively(false);
			GlobalLeaderBoardHUD.SetActiveRecursively(true);
			int temp = scoreHandler.GetFinalScores ();
		
			// Posts only when the final score is strictly above the stored best; equal or lower
			// scores are not sent.
			if (PlayerPrefs.GetInt ("HighScoreNew") < temp) {
				PlayerPrefs.SetInt ("HighScoreNew", temp);
				globalHighScoreDataScript.PostGlobalScore(temp);
			}	
			// Started by name, so GetAllData must keep this name; the board is fetched even when
			// no score was posted.
			StartCoroutine("GetAllData");
			
		}
	
	}
	
	
	public void TestBtnClick()
	{
	}
	
}

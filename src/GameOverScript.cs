/*
 * On start, saves the final score from the score manager as the stored high score when it beats
 * the saved value. The sign-in and sign-out handlers start polling every 0.1 seconds.
 */
using UnityEngine;

public class GameOverScript : MonoBehaviour
{
	public ScoreManager scoreHandler;
	public GameObject signout_button;
	public GameObject signin_button;
	public static AndroidJavaClass mShareContext1 = null;
	public static AndroidJavaObject mCurrentActivity = null;

	void Start ()
	{
		int temp = scoreHandler.GetFinalScores ();
		// A missing key reads as 0, so any positive first score is saved.
		if (PlayerPrefs.GetInt ("HighScoreNew") < temp) {
			PlayerPrefs.SetInt ("HighScoreNew", temp);
		}
	}

	void SignIn_Button ()
	{
		NGUIDebug.Log ("logi from here");
		
		InvokeRepeating ("checksignin", 0.1f, 0.1f);

	}

	void SignOut_Button ()
	{
		InvokeRepeating ("checksignout", 0.1f, 0.1f);
	}

	void LeaderBoard_Button ()
	{
	}

	void Achievements_Button ()
	{
	}
	
	void checksignin ()
	{
	}
	
	void checksignout ()
	{

	}
}

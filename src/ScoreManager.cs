/*
 * Tracks a run's score, coins and a chain of missions, and raises the score multiplier as missions
 * complete. Awake restores the multiplier and mission index from the saved MissionNum, and
 * StartScoreCalculation starts a timed loop that adds score until the game is over. SaveCoins,
 * AddDashedObstacles and AddJumpObstacles feed counters and check the current mission. On success
 * the index advances at once, and two seconds later the multiplier rises, 500 coins are awarded,
 * the counters clear and the mission panel plays.
 */
using System.Collections;
using UnityEngine;
public class ScoreManager : MonoBehaviour
{
	public ClickManager clickManager;		
	
	public UILabel scoreLabel;
	public UILabel coinLabel;
	public UILabel multilplierLabel;
	public UILabel missionCompleteLabel;
	public UITweener missionTokenUItweener;
	
	GameObject missionTokenGo;
	int coinsCollected;
	int noOfObstacleDashed;
	int missionCoins;
	int missionDistance;
	int missionJump;
	
	MainScript mainScript;		
	int currentScore;		
	int currentMission;		
	public float timeCounter;
	public int coinMultiplier;
	public int scoreMultiplier;
	
	void Awake()
	{
		missionTokenGo = missionTokenUItweener.gameObject;
		coinMultiplier = 1;
		timeCounter = 0.0f;
		// A saved mission index of 3 gives a 4X multiplier, the same value DelayMissionValues(4)
		// sets when mission 3 is reached.
		scoreMultiplier = PlayerPrefs.GetInt("MissionNum") + 1;
		multilplierLabel.text = scoreMultiplier.ToString() + "X";
		mainScript = gameObject.GetComponent<MainScript>();
		currentMission = PlayerPrefs.GetInt("MissionNum");
	}
	#region Save scores and coins
	public void SaveCoins(int amount)
	{
		// The coin total is scaled by coinMultiplier, but missionCoins counts pickups, so amount 5
		// at 2X adds 10 coins yet only one toward the mission.
		coinsCollected += amount * coinMultiplier;
		coinLabel.text = coinsCollected.ToString();
		missionCoins++;
		CheckMission(currentMission);		
	}				
	
	public int GetFinalScores()
	{
		return currentScore ;
	}
	
	public int GetFinalCoins()
	{
		return coinsCollected ;
	}
	
	public int GetFinalMissionNum()
	{
		return currentMission ;
	}
	#endregion 
	
	#region Calculate Score
	public void StartScoreCalculation()
	{
		StartCoroutine(CalculateScore());
	}
	
	/// <summary>
	/// Ticks about every 0.05 seconds. Only GameRunning ticks add scoreMultiplier to the score;
	/// other states that are not GameOver just wait and refresh the label. The loop ends once
	/// gameState is GameOver.
	/// </summary>
	IEnumerator CalculateScore()
	{
		while(mainScript.gameState != GameState.GameOver)
		{
			if(mainScript.gameState == GameState.GameRunning)
			{
				currentScore += 1*scoreMultiplier;
				
				timeCounter+=0.2f;
				if(currentMission == 5)
				{
					missionDistance ++;
					// The check runs only in the last ticks before the goal. 5000 ticks at 0.05
					// seconds needs at least 250 seconds of running.
					if(missionDistance > 4950)
					{
						CheckMission(currentMission);
					}
				}				
			}			
			yield return new WaitForSeconds(0.05f);
			scoreLabel.text = currentScore.ToString();
		}
	}	
	#endregion 
	
	#region Mission
	public void AddDashedObstacles()
	{
		noOfObstacleDashed++;
		CheckMission(currentMission);
	}
	
	public void AddJumpObstacles()
	{
		missionJump++;
		CheckMission(currentMission);
	}

	/// <summary>
	/// Each branch tests one counter against that mission's threshold. Indices of 10 and above
	/// match no branch, so no mission completes after index 9.
	/// </summary>
	void CheckMission(int missionNum)
	{
		if(missionNum == 0)	// double points for 100 coins
		{
			if(missionCoins >= 100)
			{
				currentMission = 1;
				StartCoroutine(DelayMissionValues(2));
			}
		}
		else if(missionNum == 1)		// triple for 250		
		{
			if(missionCoins >= 250)
			{
				currentMission = 2;
				StartCoroutine(DelayMissionValues(3));
			}		
		}
		else if(missionNum == 2)		// quadruple for dashing 10 obstacles
		{
			if(noOfObstacleDashed >= 10)
			{
				currentMission = 3;
				StartCoroutine(DelayMissionValues(4));
				NGUIDebug.Log("check bhi");
				NGUIDebug.Log("check bhi ho gya");
			}		
		}
		else if(missionNum == 3)			
		{			
			if(noOfObstacleDashed >= 15)
			{
				currentMission = 4;
				StartCoroutine(DelayMissionValues(5));
			}		
		}
		else if(missionNum == 4)			// 6X for 500 more coins
		{
			if(missionCoins >= 500)
			{
				currentMission = 5;
				StartCoroutine(DelayMissionValues(6));
			}		
		}
		else if(missionNum == 5)			// 7X for 5000 distance
		{
			if(missionDistance >= 5000)
			{
				currentMission = 6;		
				StartCoroutine(DelayMissionValues(7));
			}		
		}
		else if(missionNum == 6)			// 8X for 5 jump obstacles
		{
			if(missionJump >= 5)
			{
				currentMission = 7;		
				StartCoroutine(DelayMissionValues(8));
			}		
		}
		else if(missionNum == 7)		// 9X for 25 more obstacles
		{		
			if(noOfObstacleDashed >= 25)
			{
				currentMission = 8;				
				StartCoroutine(DelayMissionValues(9));
			}		
		}
		else if(missionNum == 8)		// 10X for 10 more jumps
		{
			if(missionJump >= 10)
			{
				currentMission = 9;		
				StartCoroutine(DelayMissionValues(10));
			}	
		}
		else if(missionNum == 9)		// 11X for 5000 more coins
		{
			if(missionCoins >= 5000)
			{
				currentMission = 10;						
				StartCoroutine(DelayMissionValues(11));
			}		
		}		
	}
	
	IEnumerator DelayMissionValues(int value)
	{
		yield return new WaitForSeconds(2);
		ResetMissionValues(value);
	}
	
	/// <summary>
	/// Runs after the index has already advanced, so finishing mission 0 shows "Mission 1
	/// Completed". The counters clear here, not at the moment the mission is met.
	/// </summary>
	void ResetMissionValues(int scoreMultiplierVal)
	{
		scoreMultiplier = scoreMultiplierVal;
		multilplierLabel.text = scoreMultiplier.ToString() + "X";				
		coinsCollected += 500;
		coinLabel.text = coinsCollected.ToString();
		noOfObstacleDashed = 0;
		missionCoins = 0;
		missionDistance = 0;
		missionJump = 0;
		missionTokenGo.SetActiveRecursively(true);
		missionCompleteLabel.text = "Mission "+ currentMission + " Completed";
		missionTokenUItweener.Play(true);
		clickManager.StartCoroutine("RevertMissionTokenPanel");
	}
	#endregion
}

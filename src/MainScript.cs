using UnityEngine;

/// <summary>
/// Holds the run's game and player state on the GameManager object, starts the run and the
/// score, counts the laid track pieces and serves the tutorial and the broken track.
/// </summary>
public class MainScript : MonoBehaviour
{
	public ClickManager clickManager;
	public GameState gameState = GameState.GameReady;
	public PlayerState playerState = PlayerState.Ordinary;
	public bool generateNextPowerUp = true;
	public bool tutEnabled;
	public int noOfPlatformsCreated;

	public void StartGame()
	{
		gameState = GameState.GameRunning;
		GetComponent<ScoreManager>().StartScoreCalculation();
	}

	public void AddPlatforms()
	{
		noOfPlatformsCreated++;
	}

	/// <summary>
	/// Brings the tutorial panel in; ClickManager plays it back 1.5 seconds later.
	/// </summary>
	public void ShowTutText()
	{
		clickManager.TutBottomPanel.Play(true);
		clickManager.StartCoroutine("PingPongFinished");
	}

	/// <summary>
	/// Turns the side colliders back on for every broken-track piece that is out.
	/// </summary>
	public void ActivateBrokkentrackCollider()
	{
		foreach (WaypointsScript waypoints in FindObjectsOfType(typeof(WaypointsScript)))
		{
			if (waypoints.platformId == 2)
			{
				waypoints.ActivateSideCollider();
			}
		}
	}
}

/*
 * Sets up one track segment and fills it with content as the run reaches it. Awake caches the
 * pooling, score and main scripts from the GameManager object. Start numbers id-1 segments through
 * MainScript, randomly hides their waterfalls and, in tutorial mode, places scripted colliders and
 * obstacles by that number. The first time the segment becomes visible, it spawns obstacles, a
 * power-up and coins on a fixed spacing of segment numbers.
 */
using System;
using UnityEngine;
public class WaypointsScript : MonoBehaviour
{    
    public GameObject sideColliderBrokenTrack;
    public GameObject waterFall1;
    public GameObject waterFall2;
    public int platformId;
    public int platformCount;
    public Transform spawnPoint;		

    PoolingScript poolingScript;
    MainScript mainScript;
    ScoreManager scoreManager;
    PlatfomPoolingScript platfomPoolingScript;
    GameObject gameManager;
    int count;
    Vector3 coinDistance;

    void Awake()
    {
        gameManager = GameObject.Find("GameManager");
        poolingScript = gameManager.GetComponent<PoolingScript>();
        platfomPoolingScript = gameManager.GetComponent<PlatfomPoolingScript>();
        mainScript = gameManager.GetComponent<MainScript>();
        scoreManager = gameManager.GetComponent<ScoreManager>();
    }

    void Start()
    {
        // Only id-1 segments take a count from MainScript; other ids keep platformCount's existing
        // value.
        if (platformId == 1)
        {
            mainScript.AddPlatforms();
            platformCount = mainScript.noOfPlatformsCreated;
            // Each waterfall is hidden independently with probability 0.8, so both stay visible
            // only 4% of the time.
            if (UnityEngine.Random.value < 0.8)
            {
                waterFall1.SetActiveRecursively(false);
            }
            if (UnityEngine.Random.value < 0.8)
            {
                waterFall2.SetActiveRecursively(false);
            }
        }
        else if (platformId == 2 && mainScript.playerState != PlayerState.Boost)
        {
            // Id-2 segments drop their side collider unless the player is boosting;
            // ActivateSideCollider turns it back on.
            sideColliderBrokenTrack.SetActiveRecursively(false);            
        }

        // Tutorial segments are matched on exact counts. Most of these place a tutorial collider
        // at a z offset from spawnPoint and move a pooled obstacle 45 units ahead of it. Counts
        // 17, 28, 32 and 37 instead set platformIdx and an offset on the platform pooling script.
        if (mainScript.tutEnabled)
        {
            if (platformCount == 4)
            {
                platfomPoolingScript.InstantiateTutCollider(spawnPoint.position + new Vector3(0, 0, -65));
                poolingScript.obstaclePool[9].transform.position = spawnPoint.position + new Vector3(0, 0, 45);
                poolingScript.obstaclePool[9].SetActiveRecursively(true);
            }
            else if (platformCount == 7)
            {
                platfomPoolingScript.InstantiateTutCollider(spawnPoint.position + new Vector3(0, 0, -45));                
                poolingScript.obstaclePool[2].transform.position = spawnPoint.position + new Vector3(0, 0, 45);
                poolingScript.obstaclePool[2].SetActiveRecursively(true);
            }
            else if (platformCount == 10)
            {
                platfomPoolingScript.InstantiateTutCollider(spawnPoint.position + new Vector3(0, 0, -45));
                poolingScript.obstaclePool[3].transform.position = spawnPoint.position + new Vector3(0, 0, 45);
                poolingScript.obstaclePool[3].SetActiveRecursively(true);
            }
            else if (platformCount == 13)
            {
                platfomPoolingScript.InstantiateTutCollider(spawnPoint.position + new Vector3(0, 0, -45));
                poolingScript.obstaclePool[4].transform.position = spawnPoint.position + new Vector3(0, 0, 45);
                poolingScript.obstaclePool[4].SetActiveRecursively(true);
            }
            else if (platformCount == 17)
            {
                platfomPoolingScript.InstantiateTutCollider(spawnPoint.position + new Vector3(0, 0, -35));
                platfomPoolingScript.InstantiateTutCollider(spawnPoint.position + new Vector3(0, 0, 105));
                platfomPoolingScript.platformIdx = 2;
                platfomPoolingScript.SetOffset(new Vector3(0, 0, 60));
            }
            else if (platformCount == 20)
            {
                platfomPoolingScript.InstantiateTutCollider(spawnPoint.position + new Vector3(0, 0, -65));
                poolingScript.obstaclePool[0].transform.position = spawnPoint.position + new Vector3(0, 0, 45);
                poolingScript.obstaclePool[0].SetActiveRecursively(true);
            }
            else if (platformCount == 24)
            {
                platfomPoolingScript.InstantiateTutCollider(spawnPoint.position + new Vector3(0, 0, -65));
                poolingScript.obstaclePool[1].transform.position = spawnPoint.position + new Vector3(0, 0, 45);
                poolingScript.obstaclePool[1].SetActiveRecursively(true);
            }
            else if (platformCount == 28)
            {
                platfomPoolingScript.InstantiateTutCollider(spawnPoint.position + new Vector3(0, 0, -35));
                platfomPoolingScript.platformIdx = 5;
                platfomPoolingScript.SetOffset(new Vector3(0, 0, 0));
            }
            else if (platformCount == 32)
            {
                platfomPoolingScript.InstantiateTutCollider(spawnPoint.position + new Vector3(0, 0, 0));
                platfomPoolingScript.platformIdx = 8;
                platfomPoolingScript.SetOffset(new Vector3(0, 0, 0));
            }
            else if (platformCount == 37)
            {
                platfomPoolingScript.InstantiateTutCollider(spawnPoint.position + new Vector3(0, 0, -30));
                platfomPoolingScript.platformIdx = 4;
                platfomPoolingScript.SetOffset(new Vector3(0, 0, 0));
            }
            // Every segment built in tutorial mode hides its renderer, whatever its count.
            renderer.enabled = false;
        }
    }

    void OnBecameVisible()
    {
        // count is never reset here, so the spawning below runs only the first time the segment
        // becomes visible.
        if (count < 1)
        {            
            count++;
            if (platformId == 1)
            {
                // Obstacles go on every fourth segment except those also divisible by 18, so
                // segments 8 and 12 get them but 36 and 72 do not.
                if (platformCount % 4 == 0 && platformCount % 18 != 0)
                {
                    poolingScript.PlaceObstacles(1, 4.0f, spawnPoint);
                }
                // A power-up needs both a multiple of 8 and MainScript's flag. Clearing the flag
                // blocks further power-ups until the flag is set again.
                if (platformCount % 8 == 0 && mainScript.generateNextPowerUp)
                {
                    poolingScript.PlacePowerup(spawnPoint);
                    mainScript.generateNextPowerUp = false;
                }
                if (platformCount % 4 == 0)
                {
                    // Half the time, a row of 8 coins is laid 10 units apart, starting 15 units
                    // behind spawnPoint; otherwise a pooled pattern is placed at spawnPoint.
                    if (UnityEngine.Random.value < 0.5)
                    {
                        coinDistance = new Vector3(0, 0, 10);
                        poolingScript.PlaceCoins(8, coinDistance, spawnPoint.position + new Vector3(0, 0, -15));
                    }
                    else
                    {
                        poolingScript.ActivatePattern(spawnPoint.position);
                    }
                }
            }
            else if (platformId == 2)
            {
            }
        }
    }
    
	
	/// <summary>
	/// Random.Range with int bounds excludes the upper bound, so every index is valid; an empty
	/// argument list makes arr[0] throw.
	/// </summary>
	int GetRandomNumber(params int[] arr)
	{
		int index = UnityEngine.Random.Range(0, arr.Length);
		
		return arr[index];
	}

    /// <summary>
    /// Maps -42 to 14, -29 to 0 and every other value to 25.
    /// </summary>
    int getYpos(int xPos)
    {
        if(xPos == -42)
        {
            return 14;
        }
        else if(xPos == -29)
        {
            return 0;
        }
        else
        {
            return 25;
        }        
    }

    public void ActivateSideCollider()
    {
        sideColliderBrokenTrack.SetActiveRecursively(true);
    }
}

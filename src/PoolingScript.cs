/*
 * Keeps pools of ready-made obstacles, coins, power-ups, two coin patterns and one gong, and
 * activates entries at the positions callers ask for. Obstacles and power-ups are picked at random
 * among inactive entries, coins in array order. Nothing here deactivates entries, so an entry
 * returns to its pool only when other code switches it off. Lane x positions come from pathLane.
 */
using UnityEngine;


public class PoolingScript : MonoBehaviour
{
	public GameObject [] obstaclePool;	
	public GameObject [] CoinsPool;	
	public GameObject [] powerUpsPool;
	public GameObject [] pattern;	
	
	private Vector3 coinsOffset;
	
	/// <summary>
	/// Lane x offsets; at least three entries are needed since indices 0 to 2 are drawn.
	/// </summary>
	public float [] pathLane;	
	private int lastObstacleIdx;
	
	public GameObject Gong;
	
	void Start () 
	{
	}
	
	
	GameObject GetInActivatedObject(GameObject[] poolArray)
	{
		// Redraws at random until an inactive entry turns up.
		int index = Random.Range(0, poolArray.Length);
		for(;poolArray[index].active;)
		{
			index = Random.Range(0, poolArray.Length);
		}
		return poolArray[index];	
	}
	GameObject GetInActivatedObjectForBroken(GameObject[] poolArray)
	{
		int index = Random.Range(0, poolArray.Length);
		// Accepts only inactive entries named "Crystal".
		for(;poolArray[index].active ||poolArray[index].name!= "Crystal" ;)
		{
			index = Random.Range(0, poolArray.Length);
		}
		return poolArray[index];	
	}
	
	public void PlaceObstacles(int quantity,float length,Transform spawnPoint)
	{	
		// Spreads obstacles evenly over 45 units per length, half a step in from spawnPoint:
		// quantity 3 and length 2 give dist 30, so z offsets 15, 45 and 75.
		float dist = (45.0f * length)/quantity;
		Vector3 tmpPos = spawnPoint.transform.position + new Vector3(0,0,dist/2);
		
		for(int i = 0; i < quantity ;i ++)
		{
			GameObject tmp = GetInActivatedObject(obstaclePool);
			// Crystals get a random lane; other obstacles keep the spawn point's x.
			if(tmp.name == "Crystal")
			{
				tmp.transform.position = tmpPos + new Vector3(pathLane[Random.Range(0,3)],0,dist * i);
			}
			else
			{
				tmp.transform.position = tmpPos + new Vector3(0,0,dist * i);
			}		
			tmp.transform.rotation = spawnPoint.rotation;
			tmp.SetActiveRecursively(true);
		}
	}
	
	public void PlaceObstacleOnBrokenPath(Vector3 positon)
	{
		GameObject obs = GetInActivatedObjectForBroken(obstaclePool);
		obs.transform.position = positon ;
		obs.SetActiveRecursively(true);
	}
	
	public void PlacePowerup(Transform spawnPoint)
	{
		GameObject tmp = GetInActivatedObject(powerUpsPool);
		tmp.transform.position = 	spawnPoint.position;
		tmp.SetActiveRecursively(true);
			
	}
	
	public void PlaceCoins(int quantity, Vector3 distance, Vector3 spawnPoint)
	{	
		Vector3 coinsoffset = new Vector3(0,3,0);
		// One lane serves the whole line; tmpPos advances before each coin, so the first coin sits
		// one step past spawnPoint.
		Vector3 tmpPos = spawnPoint + new Vector3(pathLane[Random.Range(0,3)],0,0);
		
		for(int i = 0; i < quantity ;i ++)
		{
			tmpPos += distance;
			ActivateCoins(tmpPos);
		}
		
	}
	void ActivateCoins(Vector3 position)
	{
		foreach(GameObject obj in CoinsPool)
		{
			// Takes the first inactive coin; if all are active, this coin is not placed.
			if(obj.active == false)
			{
				obj.SetActiveRecursively(true);
				obj.transform.position = position;
				
				break;
			}
		}
	}
	
	public void ActivatePattern(Vector3 position)
	{
		int count = 0;
		Quaternion rot = Quaternion.identity;
		coinsOffset = Vector3.zero;
		// 60% of the time pattern 1 is used, raised 2 units, otherwise pattern 0; an already
		// active pattern is left alone.
		if(Random.value < 0.6f)
		{
			count = 1;
			coinsOffset = new Vector3(0,2,0);
		}
		if(!pattern[count].active )
		{
			pattern[count].transform.position = position+coinsOffset;
			pattern[count].transform.rotation = rot ;
			pattern[count].SetActiveRecursively(true);
		}
	}
		
	public void ActivatePatternGong(Vector3 position)
	{
		int count = 1;
		Quaternion rot = Quaternion.identity;
		coinsOffset = new Vector3(0,0,0);
		if(Random.value < 0.5f)
		{
			rot = Quaternion.Euler(0,0,180);
		}
		// Unlike ActivatePattern, this moves pattern 1 even if it is active, flipping it 180
		// degrees about z half the time.
		pattern[count].transform.position = position+coinsOffset;
		pattern[count].transform.rotation = rot ;
		pattern[count].SetActiveRecursively(true);
	}
	
	public bool ActivateGong(Vector3 position)
	{
		// Returns true only when the gong was inactive and has now been placed; it keeps normal
		// scale 40% of the time and is mirrored on x otherwise.
		if(!Gong.active )
		{
			if(Random.value < 0.4f)
			{
				Gong.transform.localScale = new Vector3(1,1,1);
			}
			else
			{
				Gong.transform.localScale = new Vector3(-1,1,1);
			}
			Gong.transform.position = position;
			Gong.SetActiveRecursively(true);
			return true;
		}
		return false;
	}
}

/*
 * Lays out an endless track from pooled platform pieces, placing each new piece at the previous
 * piece's "EndPoint" child with y forced to 0, plus a pending gap in offset. Start gathers the
 * nine inspector arrays into Track1, finds the PoolingScript on the same object and lays nine
 * pieces. Later pieces come one per outside call to CreatePltforms. lastPlatform, platformIdx and
 * offset carry over between calls: the group just placed decides which group and which gap the
 * next call uses, so calls must run in order.
 */
using UnityEngine;

public class PlatfomPoolingScript : MonoBehaviour 
{
	public GameObject[] environment1; 
	public GameObject[] environment2; 
	public GameObject[] environment3; 
	public GameObject[] environment4; 
	public GameObject[] environment5; 
	public GameObject[] environment6; 
	public GameObject[] environment7; 
	public GameObject[] environment8; 
	public GameObject[] environment9; 
	/// <summary>
	/// Indexed by group number 0 to 8, which is the range platformIdx takes; it is filled in Start
	/// before any piece is laid.
	/// </summary>
	public GameObject[][] Track1;	
	public GameObject tutCollider;
	
	private GameObject lastPlatform;
	private Vector3	intantiationPosition;	
	private Vector3	offset;
	public int platformNo;
	/// <summary>
	/// The group the next CreatePltforms call draws from, not the one last placed.
	/// </summary>
	public int platformIdx;
	
	private bool increaseOffset;
	PoolingScript poolingScript;
	private Vector3 brokenTrackScale ;
	
	void Start () 
	{
		brokenTrackScale = new Vector3 (1,1,1);
		Track1 = new GameObject [9] [] ;
		Track1[0] = environment1;
		Track1[1] = environment2;
		Track1[2] = environment3;
		Track1[3] = environment4;
		Track1[4] = environment5;
		Track1[5] = environment6;
		Track1[6] = environment7;
		Track1[7] = environment8;
		Track1[8] = environment9;
		
		poolingScript = GetComponent<PoolingScript>();
		for(int i = 0 ; i < 9 ; i ++)
		{
			CreatePltforms();	
		}
	}
	
	public void CreatePltforms()
	{
		if(lastPlatform==null)
		{
			// The very first piece goes to (0,0,-5) with no offset applied.
			lastPlatform = GetInActivatedObject(Track1[platformIdx]);
			lastPlatform.transform.position = new Vector3(0,0,-5);
			
			lastPlatform.SetActiveRecursively(true);
			
			platformNo++;
		}
		else
		{
			intantiationPosition = lastPlatform.transform.FindChild("EndPoint").position;
			intantiationPosition.y = 0;
			
			// platformIdx already names the upcoming group, so when that group is 0, 4, 6 or 7 the
			// piece just laid loses its BoostJumpCollider; that piece must have such a child.
			if(platformIdx == 0 || platformIdx == 4 || platformIdx == 7 || platformIdx == 6)
			{			
				lastPlatform.transform.FindChild("BoostJumpCollider").gameObject.SetActiveRecursively(false);	
			}
			
			lastPlatform = GetInActivatedObject(Track1[platformIdx]);
			
			lastPlatform.transform.position = intantiationPosition + offset;
			lastPlatform.SetActiveRecursively(true);
			
			platformNo++;
			
			// Transition rules run after placement, based on the group just used: groups 3, 5, 6
			// and 8 clear the gap, 6 leads to 7 or 0 at even odds, and the rest lead back to 0.
			if(platformIdx == 3 || platformIdx == 5 || platformIdx == 6 || platformIdx == 8)
			{
				offset = new Vector3(0,0,0);
				if(platformIdx == 6)
				{
					if(Random.value < 0.5)
					{
						platformIdx = 7;
					}
					else
					{
						platformIdx = 0;
					}
				}
				else
				{
					platformIdx = 0;	
				}
			}
			else if(platformIdx == 7)
			{
				platformIdx = 0;	
				offset = new Vector3(0,0,0);
			}
			else if(platformIdx == 2 || platformIdx == 1)
			{
				// Groups 1 and 2 are always followed by group 3, 80 units further along z.
				platformIdx = 3;
                offset = new Vector3(0, 0, 80);
			}
			else if(platformIdx == 4)
			{
				// Group 4 repeats: each piece takes the stored mirroring, and each has a 0.2
				// chance to end the run, so runs average five pieces; the mirroring for the next
				// run is chosen then.
				lastPlatform.transform.localScale = brokenTrackScale;
				
				if(Random.value < 0.2)
				{
					if(Random.value<0.5)
					{
						brokenTrackScale = new Vector3 (-1,1,1);
					}
					else
					{
						brokenTrackScale = new Vector3 (1,1,1);
					}
					platformIdx = 0;
				}
			}
			else if(platformNo%18==0)
			{
				// Each of the seven listed groups has a 1 in 7 chance.
				platformIdx = GetRandomPlatform(0,2,4,1,5,6,8);
				if(platformIdx == 0 || platformIdx == 4 || platformIdx == 5 || platformIdx == 6 || platformIdx == 8)
				{
					offset = new Vector3(0,0,0);
				}
				else
				{
					if(Random.value<0f)
					{
						increaseOffset = poolingScript.ActivateGong(lastPlatform.transform.position);
						NGUIDebug.Log(increaseOffset+string.Empty);
					}
					// When a gong has been placed the gap grows to 560 and group 3 replaces the
					// drawn group; the flag is cleared so this happens once.
					if(increaseOffset == true)
					{
						offset = new Vector3 (0,0,560);
						platformIdx = 3;
						increaseOffset = false;
					}
					else
					{
						offset = new Vector3 (0,0,60);
					}
				}
			}		
		}		
	}
	
	
	/// <summary>
	/// Sets the gap left before the next piece is laid.
	/// </summary>
	public void SetOffset(Vector3 gap)
	{
		// The next CreatePltforms call uses this gap, but its own transition rules may then
		// replace it.
		offset = gap;
	}

	/// <summary>
	/// Puts a tutorial trigger at the given place.
	/// </summary>
	public void InstantiateTutCollider(Vector3 position)
	{
		Instantiate(tutCollider, position, Quaternion.identity);
	}

	private int GetRandomPlatform(params int [] arr)
	{
		// Random.Range with ints excludes the upper bound, giving 0 to Length-1; arr must not be
		// empty.
		int length = 	Random.Range(0, arr.Length);
		return arr[length];
	}

	GameObject GetInActivatedObject(GameObject[] poolArray)
	{
		int index = 0;
		// Scans in order for the first inactive piece; if every piece is active, index stays 0 and
		// the first piece is reused and moved.
		for(int i = 0 ; i < poolArray.Length; i++)
		{
			if(!poolArray[i].active)
			{
				index = i;
				break;
			}
		}
		return poolArray[index];	
	}
}

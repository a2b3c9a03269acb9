/*
 * Acts on colliders leaving this object's trigger, only while MainScript reports GameRunning. An
 * EnvDestroyPoint leaving makes PlatfomPoolingScript lay one more piece, and its parent is
 * destroyed half a second later. Other tagged objects are deactivated so their pools can reuse
 * them: the parent for most tags, the object itself for Coins. Start needs a GameManager object
 * carrying both scripts.
 */
using UnityEngine;
using System.Collections;

public class PowerRangeScript : MonoBehaviour 
{
	private MainScript mainScript;
	GameObject gameManager;
	private	PlatfomPoolingScript platfomPoolingScript; 
	
	void Start ()
	{
		gameManager = GameObject.Find("GameManager");
		platfomPoolingScript = gameManager.GetComponent<PlatfomPoolingScript>();
		mainScript = gameManager.GetComponent<MainScript>();	
	}
	
	
	void OnTriggerExit (Collider col)
	{
		if(mainScript.gameState == GameState.GameRunning)
		{
			if(col.tag =="EnvDestroyPoint")
			{
				platfomPoolingScript.CreatePltforms();
				// The parent is destroyed after a 0.5 second wait in a coroutine, not at once.
				StartCoroutine(DestroyObjects(col.transform.parent.gameObject));
			}
			if(col.tag =="TutCollider")
			{
				Destroy(col.gameObject);
			}
			if(col.tag == "obstacle")
			{
				col.transform.parent.gameObject.SetActiveRecursively(false);
				
			}
			if(col.tag == "Blade" || col.tag == "Fire")
			{
				col.transform.parent.gameObject.SetActiveRecursively(false);
			}
			if(col.tag == "Boost" || col.tag == "Shield" || col.tag == "Magnet" || col.tag == "Multiplier")
			{
				mainScript.generateNextPowerUp = true;
				col.transform.parent.gameObject.SetActiveRecursively(false);
			}
			if(col.tag == "Coins")
			{    
				// Coins are switched off themselves, unlike the other tags, whose parent is
				// switched off.
				col.gameObject.SetActiveRecursively(false);
			}
			if(col.tag == "CoinsPat")
			{
				col.transform.parent.gameObject.SetActiveRecursively(false);
			}
		}
	}
	
	IEnumerator DestroyObjects(GameObject obj)
	{
		yield return new WaitForSeconds(0.5f);
		Destroy(obj);	
	}
}

/*
 * Gameplay HUD that destroys the object named "housead" on wake and on each enable. It hides the
 * power-up panel while the player is Ordinary and sends Escape to the pause click handler.
 */
using UnityEngine;

public class GameplayHudScript : MonoBehaviour {
	public GameObject powerupPanel;
	public GameObject gamePauseHud;
	private MainScript mainScript;
	public ClickManager clickManager;
	// Use this for initialization
	void Awake () {
		Destroy(GameObject.Find("housead"));

		// Cached in Awake, which runs before OnEnable, so OnEnable can read the player state.
		mainScript = GameObject.Find("GameManager").GetComponent<MainScript>();
	}
	
	void OnEnable(){
		Destroy(GameObject.Find("housead"));
		if(mainScript.playerState == PlayerState.Ordinary){
			powerupPanel.SetActiveRecursively(false);
		}	
	}
	
	// Update is called once per frame
	void Update () {
	
		if(Input.GetKeyDown(KeyCode.Escape)){
			clickManager.pauseBtnGameplayClick();
		}
	
	}
	
	
	
}

/*
 * On the first run, grants 1000 coins. Each Escape press while the rate panel is hidden is
 * counted. Every third count shows the rate-app panel until the player taps rate; all other
 * presses quit.
 */
using UnityEngine;

public class MainMenuScript : MonoBehaviour
{
	public GameObject rateThisAppHud;
	public GameObject StartAppGameObject;
	public ClickManager clickManager;
	
	void Start ()
	{
		//Check if it is first time or not 
		if (PlayerPrefs.GetInt ("FirstTimeCoins") == 0) {
			PlayerPrefs.SetInt ("Coins", 1000);
			PlayerPrefs.SetInt ("FirstTimeCoins", 1);
		}
	}
	void OnEnable(){
		
	}
	
	void OnDisable() {
	}
	
	void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Escape) && !rateThisAppHud.active) {
			PlayerPrefs.SetInt("RateAppDialog", PlayerPrefs.GetInt("RateAppDialog")+1);
			// With RateButtonClick still 0, counts 3, 6 and 9 show the panel, while count 4 quits.
			if(PlayerPrefs.GetInt("RateAppDialog") % 3 == 0 && PlayerPrefs.GetInt("RateButtonClick") == 0){
				
				rateThisAppHud.SetActiveRecursively(true);
			}
			
			else
			{
				Application.Quit();
			}	
			
		}
	}
	
	void RateThisAppButtonClick(){
		
		rateThisAppHud.SetActiveRecursively(false);
		PlayerPrefs.SetInt("RateButtonClick", 1);
		
	}
	
	void LaterButtonClick(){
		
		// Counts the Later tap as a press too before quitting, which shifts the next third-press
		// prompt.
		int rateAppDialog = PlayerPrefs.GetInt("RateAppDialog")+1;
		PlayerPrefs.SetInt("RateAppDialog", rateAppDialog);
		Application.Quit();
		
	}
	
}

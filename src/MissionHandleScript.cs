/*
 * Shows the current mission's number and goal text each time the panel is enabled, reading the
 * mission index from saved preferences; Escape closes this panel and brings the main menu back.
 */
using UnityEngine;

public class MissionHandleScript : MonoBehaviour {

	public GameObject mainmenuHud;
	public UILabel missionLabel;
	public UILabel missionNo;


	void OnEnable(){
		// GetInt returns 0 when the key was never saved, so a fresh player sees mission 1.
		CheckMission(PlayerPrefs.GetInt("MissionNum"));
	}

	private void CheckMission(int missionNum){
		// The shown number is the index plus one, e.g. index 4 shows 5; indexes outside 0 to 9
		// match no case and leave the labels as they were.
		switch(missionNum){
			case 0:
				
				missionNo.text  =  "1";
				missionLabel.text =  "collect 100 coins in one run";
				break;
			case 1:
				missionNo.text  =  "2";
				missionLabel.text =  "collect 250 coins in one run";
				break;
			case 2:
				missionNo.text  =  "3";
				missionLabel.text =  "Dash 10 Obstacles in one run";
				break;
			case 3:
				missionNo.text  =  "4";
				missionLabel.text =  "Dash 15 Obstacles in one run";
				break;
			case 4:
				missionNo.text  =  "5";
				missionLabel.text =  "collect 500 coins in one run";
				break;
			case 5:
				missionNo.text  =  "6";
				missionLabel.text =  "cover 5000 meters in one run";
				break;
			case 6:
				missionNo.text  =  "7";
				missionLabel.text =  "Jump over 5 obstacles in one run";
				break;
			case 7:
				missionNo.text  =  "8";
				missionLabel.text =  "Dash 25 obstacle in one run";
				break;
			case 8:
				missionNo.text  =  "9";
				missionLabel.text =  "Jump over 10 obstacles in one run";
				break;
			case 9:
				missionNo.text  =  "10";
				missionLabel.text =  "collect 5000 coins in one run";
				break;
		}
	}

	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			mainmenuHud.SetActiveRecursively(true);
			gameObject.SetActiveRecursively(false);
		}
	}
}

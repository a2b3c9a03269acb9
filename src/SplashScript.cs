/*
 * Resets two saved counters at launch, then waits two seconds and loads the game scene;
 * BringDashLabel shows a label and loads that same scene after two seconds.
 */
using UnityEngine;
using System.Collections;

public class SplashScript : MonoBehaviour {

	public GameObject unicornLabelGo;
	public GameObject dashLabelGo;

	
	// Use this for initialization
	void Start () {
		PlayerPrefs.SetInt("HomeBtmClickCount",0);
		PlayerPrefs.SetInt("IsRestart",0);
		StartCoroutine(ChangeTex());
	}


	IEnumerator ChangeTex(){

		yield return new WaitForSeconds(2);

		Application.LoadLevel ("UnicornGame");

	}

	void BringDashLabel(){
		dashLabelGo.SetActiveRecursively(true);

		Invoke("LoadMainScene",2.0f);

	}


	void LoadMainScene(){

		Application.LoadLevel("UnicornGame");

	}
}

using UnityEngine;

public class InAppPurchaseScript : MonoBehaviour {
	public GameObject mainmenuHud;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Back closes this screen and brings back the main menu.
		if(Input.GetKeyDown(KeyCode.Escape)){
			mainmenuHud.SetActiveRecursively(true);
			gameObject.SetActiveRecursively(false);
		}
	}
}

/*
 * Drives the power-up upgrade screen for magnet, shield, boost and multiplier: on enable it reads
 * each saved level, shows the coin price of the next upgrade and a progress bar, and shows the
 * player's coin total. Upgrade clicks ask the store to buy, and only a successful purchase
 * refreshes that power-up's elements and the total. Escape reloads the game scene, or first closes
 * the get-coins panel if it is open.
 */
using UnityEngine;

public class PowerUpsManagementScr : MonoBehaviour {
	
	public UIButton powerupButton;
	public GameObject getCoinsHud;
	public GameObject mainMenuHud;
	
	private VirtualStore virtualStore;

	private GameObject gameManager;

	public UILabel magnetCoinsLabel;
	public UILabel shiledCoinsLabel;
	public UILabel boostCoinsLabel;
	public UILabel multiplierCoinsLabel;	
	public UILabel totalCoinsLabel;


	public UISlider magnetProgressbar;
	public UISlider shiledProgressbar;
	public UISlider boostProgressbar;
	public UISlider multiplierProgressbar;

	int magnetLevel;
	int shielLevel;
	int boostLevel;
	int multiplierLevel;

	public GameObject magnetCoinSprite;
	public GameObject shieldCoinSprite;
	public GameObject boostCoinSprite;
	public GameObject multiplierCoinSprite;

	bool isPurchaseSucessfull;

	/// <summary>
	/// Awake runs before OnEnable on the same object, so the store reference is ready when OnEnable
	/// first fills the labels; the scene needs an object named GameManager carrying the store.
	/// </summary>
	void Awake(){

		gameManager = GameObject.Find("GameManager");
		virtualStore = gameManager.GetComponent<VirtualStore>();
	}

	void OnEnable () {
		SetMagnetElements();
		SetShieldElements();
		SetBoostElements();
		SetMultiplierElements();			
		totalCoinsLabel.text = PlayerPrefs.GetInt("Coins").ToString();	
	}

	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if (!getCoinsHud.active) {
				Application.LoadLevel ("UnicornGame");
												
			} else {
				getCoinsHud.SetActiveRecursively(false);
			}
		}
	}

	/// <summary>
	/// Maps levels 0 to 6 onto the bar in steps of 0.16, reaching 1.0 at level 6; e.g. level 3
	/// gives 0.48, and any other value, negative included, also fills the bar.
	/// </summary>
	float progressBarValue(int level){
		switch(level){
				
			case 0: return 0.0f;
			
			case 1:	return 0.16f;
			
			case 2: return 0.32f;
			
			case 3: return 0.48f;
			
			case 4:	return 0.64f;
			
			case 5: return 0.80f;
				
			case 6: return 1.0f;

			default: return 1.0f;

		}
	}

	void MagnetUpgradebtnClick(){
		isPurchaseSucessfull = virtualStore.PurchaseMagnet();
		// On failure nothing on screen changes.
		if(isPurchaseSucessfull){
			SetMagnetElements();	
			totalCoinsLabel.text = PlayerPrefs.GetInt("Coins").ToString();	
		}else{
			

		}	
	}

	void ShiledUpgradebtnClick(){

		isPurchaseSucessfull = virtualStore.PurchaseSheild();

		if(isPurchaseSucessfull){
			SetShieldElements();
			totalCoinsLabel.text = PlayerPrefs.GetInt("Coins").ToString();	
		}else{
			
		}
	}

	void BoostUpgradebtnClick(){
		isPurchaseSucessfull = virtualStore.PurchaseBoost();
		if(isPurchaseSucessfull){
			SetBoostElements();
			totalCoinsLabel.text = PlayerPrefs.GetInt("Coins").ToString();
		}else{

		}
	}

	void MultiplierUpgradebtnClick(){
		isPurchaseSucessfull = virtualStore.PurchaseMultiplier();
		if(isPurchaseSucessfull){
			SetMultiplierElements();
			totalCoinsLabel.text = PlayerPrefs.GetInt("Coins").ToString();
		}else{

		}
	}

	void SetMagnetElements(){
		magnetLevel = PlayerPrefs.GetInt("MagnetLevel");
		// Level 6 is the top level here: the price is blanked and the coin icon hidden instead of
		// asking the store for a price.
		if(magnetLevel == 6){
			magnetCoinsLabel.text = string.Empty ;
			magnetCoinSprite.SetActiveRecursively(false);
		}else{
			// The price comes from the store for the current saved level, so it moves on after
			// each successful purchase.
			magnetCoinsLabel.text = virtualStore.GetRequiredCoins(magnetLevel).ToString();
		}
		magnetProgressbar.sliderValue = progressBarValue(magnetLevel);

	}
	
	void SetShieldElements(){
		shielLevel = PlayerPrefs.GetInt("ShieldLevel");
		if(shielLevel == 6){
			shiledCoinsLabel.text = string.Empty;
			shieldCoinSprite.SetActiveRecursively(false);
		}else{
			shiledCoinsLabel.text = virtualStore.GetRequiredCoins(shielLevel).ToString();
		}
		
		shiledProgressbar.sliderValue = progressBarValue(shielLevel);
	}

	void SetBoostElements(){
		boostLevel = PlayerPrefs.GetInt("BoostLevel");
		if(boostLevel == 6){
			boostCoinsLabel.text = string.Empty;
			boostCoinSprite.SetActiveRecursively(false);
		}else{
			boostCoinsLabel.text = virtualStore.GetRequiredCoins(boostLevel).ToString();
		}
		
		boostProgressbar.sliderValue = progressBarValue(boostLevel);
	}

	void SetMultiplierElements(){
		multiplierLevel = PlayerPrefs.GetInt("MultiplierLevel");
		if(multiplierLevel == 6){
			multiplierCoinsLabel.text = string.Empty;
			multiplierCoinSprite.SetActiveRecursively(false);
		}else{
			multiplierCoinsLabel.text = virtualStore.GetRequiredCoins(multiplierLevel).ToString();
		}
		
		multiplierProgressbar.sliderValue = progressBarValue(multiplierLevel);
	}
}

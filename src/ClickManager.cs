using UnityEngine;
using System.Collections;

public class ClickManager : MonoBehaviour {
	
	public UITweener TutBottomPanel;
	public UITweener missionTokenPanel;
	public GameObject tapPanel;
	public GameObject tiltPanel;
	public AudioSource audioSource;
	public GameObject mainMenuHid;
	public GameObject titleHud;
	public GameObject gamePlayHud;
	public GameObject gamePauseHud;
	public GameObject missionHud;
	public GameObject inAppPurchaseHud;
	public GameObject powerUpsHud;
	public GameObject highscoreHud;
	public GameObject gameOverHud;	
	public GameObject getCoinsHud;
	public GameObject googleGameServicesHUD;
	public UISprite powerUpImage;
	public UILabel multiplierLabel;
	public GameObject progressBar;
	public GameObject powerupPanel;
	private int homeBtmClickCount = 0;
	public UISprite soundSpriteMainMenu;
	public UISprite soundSpriteGamePause;
	public static AndroidJavaObject mCurrentActivity = null;
	public static AndroidJavaClass mShareContext = null;
	public static AndroidJavaClass mShareContext1 = null;
	public UILabel coinsGameoverLabel, scoreGameoverLabel;
	
	// gameManager calsses object
	private GameObject gameManager = null;
	private MainScript mainScript = null;
	private ScoreManager scoreManager = null;
	private VirtualStore virtualStore = null;
	
	private string shareCommon = "Play Unicorn Dash: https://play.google.com/store/apps/details?id=com.example.game";
	
	void Awake(){
		// Needs an object named "GameManager" that carries MainScript, ScoreManager and
		// VirtualStore. They are cached in Awake so Start can already call mainScript.
		gameManager = GameObject.Find("GameManager");		
		mainScript = (MainScript)gameManager.GetComponent(typeof(MainScript));
		scoreManager = (ScoreManager)gameManager.GetComponent(typeof(ScoreManager));
		virtualStore = (VirtualStore)gameManager.GetComponent(typeof(VirtualStore));
		mShareContext = new AndroidJavaClass("com.example.game.Share");
	}
	
	void OnApplicationPause(bool pauseStatus){ 		
		// Unity calls this both when the app is suspended and when it resumes. It only pauses
		// while the gameplay HUD is showing, so other screens are left as they are.
		if(gamePlayHud.active == true){			
			pauseBtnGameplayClick();
		}
	}

	void Start () {
		
		// IsRestart is 1 only when the scene was reloaded by Restart. In that case the menu is
		// skipped and play starts at once. An unset key reads as 0, so a first launch shows the
		// main menu.
		if(PlayerPrefs.GetInt("IsRestart") == 0){
			mainMenuHid.SetActiveRecursively(true);
			titleHud.SetActiveRecursively(true);
		}
		else{
			mainMenuHid.SetActiveRecursively(false);
			titleHud.SetActiveRecursively(false);
			gamePlayHud.SetActiveRecursively(true);
			mainScript.StartGame();	
		}
		
		// called when not set sound
		if(PlayerPrefs.GetInt("Sound") == 0){ 
			StartSound();
			soundSpriteMainMenu.spriteName = "SOUND";
			soundSpriteGamePause.spriteName = "SOUND_PAUSE";
		}
		else{ 
			StopSound();
			soundSpriteMainMenu.spriteName = "MUTE";
			soundSpriteGamePause.spriteName = "MUTE_PAUSE";
		}
	}
	
	
	//**************************************************************************
	// play button of main menu clicked

	void PlayBtnMainMenuClick(){
		
		Destroy(GameObject.Find("housead")); 
		mainMenuHid.SetActiveRecursively(false);
		titleHud.SetActiveRecursively(false);
		gamePlayHud.SetActiveRecursively(true);
		mainScript.StartGame();
	}	  
	//***********************************************************************
	//**************************************************************************
	//called when player click the shop button in main menu of the game
	void ShopBtnMainMenuClick(){
		
		mainMenuHid.SetActiveRecursively(false);
		titleHud.SetActiveRecursively(false);
		powerUpsHud.SetActiveRecursively(true);
	}//end of shop btn clicked
	
	//called when player click the shop button in game over screen
	void ShopBtnGameOverClick (){
		// Leaving through the shop means the next scene load should show the main menu.
		PlayerPrefs.SetInt("IsRestart", 0);
		gameOverHud.SetActive(false);
		powerUpsHud.SetActive(true);
	}
	
	//called when player click the Googleplus button in main menu of the game
		
	void GPGSBtnMainMenuClick(){
		mainMenuHid.SetActiveRecursively(false);
		titleHud.SetActiveRecursively(false);
		titleHud.SetActiveRecursively(false);
		googleGameServicesHUD.SetActiveRecursively(true);
	}
		
		
	//called when player click the mission button in main menu of the game
	
	void MissionBtnMainMenuClick() {
		mainMenuHid.SetActiveRecursively(false);
		titleHud.SetActiveRecursively(false);
		missionHud.SetActiveRecursively(true);
	}//end of mission btn clicked 
		
	//***********************************************************************
	//called when player click the Highscore button in main menu of the game
	
	void HighscoreBtnMainMenuClick(){
		mainMenuHid.SetActiveRecursively(false);
		highscoreHud.SetActiveRecursively(true);
	}
		
	void SoundBtnClick(){
		if(PlayerPrefs.GetInt("Sound") == 0){
			PlayerPrefs.SetInt("Sound",1);
			StopSound();
			soundSpriteMainMenu.spriteName = "MUTE";
			soundSpriteGamePause.spriteName = "MUTE_PAUSE";
		}
		else{
			PlayerPrefs.SetInt("Sound",0);
			StartSound();
			soundSpriteMainMenu.spriteName = "SOUND";
			soundSpriteGamePause.spriteName = "SOUND_PAUSE";
		}
	}
		
	//*********************************************************************** 
	//called when player click the Rate us button in main menu of the game
	
	void RateThisBtnMainMenuClick()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game&hl=en");
	}
		
	//*********************************************************************** 
	//called when player click the More Games button in main menu of the game
	
	void MoreGamesBtnMainMenuClick()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
	}
		
	// called when sound is mute
	void StopSound(){
		audioSource.mute = true;
	}
	
	// called when sound is started
	void StartSound(){
		audioSource.mute = false;
	}
			
	//*********************************************************************** 

	//called to show the powerup bar for the time duration of the active power up
	
	public void ShowPowerupBar(float powerupTime)
	{		
		powerupPanel.SetActiveRecursively(true);				
		// If the state is none of the four power-ups, the sprite from the previous power-up is
		// left as it was.
		if(mainScript.playerState == PlayerState.Boost)
			powerUpImage.spriteName = "BOOST";				
		else if(mainScript.playerState == PlayerState.Magnet)
			powerUpImage.spriteName = "MAGNET";				
		else if(mainScript.playerState == PlayerState.Multiplier)
			powerUpImage.spriteName = "MULTIPLIER";				
		else if(mainScript.playerState == PlayerState.Shield)			
		powerUpImage.spriteName = "SHIELD";
			
		StartCoroutine(StartTime(powerupTime,progressBar));		
	}//end of Showpowerup bar function
	
	//--------------Call by coroutine for powerup power
	IEnumerator StartTime(float time, GameObject ProgressBar)
	{
		ProgressBar.GetComponent<UISlider>().sliderValue = 1f;
		int i = 0;

		//Time of each tick
		float t = 1.0f / (10.0f * time);
		// Each tick removes an equal share so the bar empties over the whole duration. For 5
		// seconds: 50 ticks of 0.1 s, each subtracting 0.02, taking the slider from 1 to 0. The
		// tick count is truncated, so 2.35 s gives 23 ticks.
		while ( i != (int) (10.0f * time) )
		{			
			//substract to decrease
			ProgressBar.GetComponent<UISlider>().sliderValue -= t;
			// WaitForSeconds follows Time.timeScale, so the bar freezes while the game is paused
			// at timeScale 0.
			yield return new WaitForSeconds(0.1f);

			i++;			
		}//end of while loop
		powerupPanel.SetActiveRecursively(false);
	}
	
	public void SetMultiplierLabel(int multiplierValue)
	{
		// For example, 3 becomes "3X".
		multiplierLabel.text = multiplierValue.ToString()+"X";
	}
	
	//called when player click the pause button in the gameplay hud 
	// to pause the game play from the game
	public void pauseBtnGameplayClick(){		
		// A finished run is not switched to the pause screen.
		if(mainScript.gameState != GameState.GameOver){
			mainScript.gameState = GameState.GamePause;// setting the gameplay for the pause 
			// Stops physics, scaled coroutines and Invoke timers until Resume sets the scale back
			// to 1.
			Time.timeScale = 0.0f;
			gamePlayHud.SetActiveRecursively(false);
			gamePauseHud.SetActiveRecursively(true);
		}
	}//end of pause btn clicked
	
	//called when player resumes the paused gameplay
	void ResumeBtnGamePauseClick(){
		Time.timeScale = 1.0f;
		gamePauseHud.SetActiveRecursively(false);
		gamePlayHud.SetActiveRecursively(true);
		mainScript.gameState = GameState.GameRunning;// resuming the gameplay 
	}		
	      	    		
	//called when game is over 
	public void GameOver(float time){
		// The game-over screen appears after a delay of the given number of seconds.
		Invoke("ShowGameoverHud", time);
	}
	
	//called to show the game over hud in the gameplay
	void ShowGameoverHud(){
		
		if(tiltPanel.active == true)		
			tiltPanel.SetActiveRecursively(false);

		gamePlayHud.SetActiveRecursively(false);
		gameOverHud.SetActiveRecursively(true);
		
		// The earned coins and mission number are passed to the store when the game-over screen
		// opens.
		int coins = scoreManager.GetFinalCoins();	
		int missionNum = scoreManager.GetFinalMissionNum();
		               							
		coinsGameoverLabel.text = coins.ToString();
		scoreGameoverLabel.text = scoreManager.GetFinalScores().ToString();
		
		virtualStore.AddCoinsAndMission(coins,missionNum);
	}
	
	// for sending the result to the flurry 
	void sendScoreToFlurry(int score){
		if(score > 0 && score <= 1000){
			
		}
		else if(score > 1000 && score <= 5000){
			
		}
		else if(score > 5000 && score <= 10000){
			
		}
		else if(score > 10000 && score <= 50000){
			
		}
		else if(score > 50000 && score <= 100000){
			
		}
		else if(score > 100000){
			
		}
		
	}//end of function sendScoreToFlurry
		  	
	//*********************
	//to open the getcoins button of the game
	public void getcoinsClick()	{
		powerUpsHud.SetActiveRecursively(false);
		getCoinsHud.SetActiveRecursively(false);
		inAppPurchaseHud.SetActiveRecursively(true);
	}//end of get coins btn clicked
	
	// to close the get coins hud
	public void CancelGetCoinsClick(){
		getCoinsHud.SetActiveRecursively(false);
	}
	
	//*********************
	//call when store button of power ups hud is clicked
	void StoreBtnClick(){
		inAppPurchaseHud.SetActiveRecursively(true);
		powerUpsHud.SetActiveRecursively(false);
	}
	
	//call when powerups button of store hud is clicked
	void PowerupsBtnClick(){
		powerUpsHud.SetActiveRecursively(true);
		inAppPurchaseHud.SetActiveRecursively(false);
	}
	
	//called when player restart the game
	void RestartBtnClick(){
		Destroy(GameObject.Find("housead"));
		// timeScale carries over a scene load, so it is reset here in case play was paused.
		Time.timeScale = 1.0f;
		// Set before the reload so the new scene's Start goes straight into gameplay.
		PlayerPrefs.SetInt("IsRestart",1);
		
		int coins = scoreManager.GetFinalCoins();	
		int missionNum = scoreManager.GetFinalMissionNum();
				
		// The game-over screen has already credited a finished run.
		if(mainScript.gameState != GameState.GameOver)
			virtualStore.AddCoinsAndMission(coins,missionNum);
		
		Application.LoadLevel("UnicornGame");
	}//end of restart btn clicked
	
	
	//called when player click the share button in the game hud
	public void shareButtonWhatsApp()
	{
		mShareContext.CallStatic("whatAppSharing", shareCommon);	
	}//end of share btn clicked
	
	//called when player click the share button in the game hud
	public void shareButtonCommon()
	{
		mShareContext.CallStatic("commomnSharing", shareCommon);	
	}//end of share btn clicked
	
	// called when the home button clicked in the shop 
	void HomeBtnClickShop(){
		Application.LoadLevel("UnicornGame");
	}
	
	//*********************
	void HomeBtnClick()		{
		// Reset before reloading, as in Restart. IsRestart 0 makes the reloaded scene open on the
		// main menu.
		Time.timeScale = 1.0f;
		PlayerPrefs.SetInt("IsRestart",0);
		
		int coins = scoreManager.GetFinalCoins();			
		int missionNum = scoreManager.GetFinalMissionNum();
				
		// The game-over screen has already credited a finished run.
		if(mainScript.gameState != GameState.GameOver)
			virtualStore.AddCoinsAndMission(coins,missionNum);
		
		// Counting home clicks after game over
		if(mainScript.gameState == GameState.GameOver)
		{			
			homeBtmClickCount = PlayerPrefs.GetInt("HomeBtmClickCount") + 1 ;	
			PlayerPrefs.SetInt("HomeBtmClickCount",homeBtmClickCount);					
		}				
		Application.LoadLevel("UnicornGame");
	}//end of home btn clicked	  	 	
	//*********************	 
	
	 #region IEnumerator
	 IEnumerator PingPongFinished()
	 {
	    yield return new WaitForSeconds(1.5f);
		TutBottomPanel.Play(false);
	 }
	 
	 IEnumerator RevertMissionTokenPanel()
	 {
	    // Waits for the panel's tween, plays it in reverse, then hides the panel once the reverse
	    // has had a second to run.
	    yield return new WaitForSeconds(1f);
		missionTokenPanel.Play(false);
		yield return new WaitForSeconds(1f);
		missionTokenPanel.gameObject.SetActiveRecursively(false);
	 }
	 #endregion IEnumerator
	 
	 
	 void OnApplicationQuit()
	 {
		// Cleared on quit so the next launch opens on the main menu rather than going straight
		// into play.
		PlayerPrefs.SetInt("IsRestart",0);
	 }
}

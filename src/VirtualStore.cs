/*
 * Keeps the player's saved coin balance, mission index and four power-up levels in PlayerPrefs and
 * runs the upgrade shop on top of them. End-of-run results are added through AddCoinsAndMission.
 * Each Purchase method prices the next level with GetRequiredCoins, takes the coins and raises the
 * level through its Set method, and checkLevel turns a level into a power-up value. Missing keys
 * read as 0, so a new player starts with no coins at level 0.
 */
using UnityEngine;
public class VirtualStore : MonoBehaviour
{
	ScoreManager scoremanager;
	MainScript mainscript;
	// Use this for initialization
	void Start () 
	{
		scoremanager = gameObject.GetComponent<ScoreManager>();        
		mainscript = GameObject.Find("GameManager").GetComponent<MainScript>();
	}
	
	/// <summary>
	/// Adds to the stored balance but overwrites MissionNum, which ScoreManager reads as its
	/// starting mission and multiplier.
	/// </summary>
	public void AddCoinsAndMission(int CoinsStorage, int missionNum)	// called at the end of the game
	{
		CoinsStorage = PlayerPrefs.GetInt("Coins") + CoinsStorage;	// adding to Playerpref the no of coins collected at the end game
		PlayerPrefs.SetInt("Coins", CoinsStorage);
		PlayerPrefs.SetInt("MissionNum", missionNum);
	}
	
	public int Getcoins
	{
		get
		{
			return PlayerPrefs.GetInt("Coins");
		}
	}
	
	/// <summary>
	/// Subtracts without checking the balance and does not clamp the result, so callers must check
	/// first or the stored value can fall below zero.
	/// </summary>
	public void DeductCoinsFromPlayerPref(int coins)
	{
		int temp = PlayerPrefs.GetInt("Coins") - coins;
		PlayerPrefs.SetInt("Coins", temp);
	}
	
	#region Functions to check which level are they at
	
	public void SetMagnetLevel()
	{
		// Levels stop at 6, the last level that checkLevel prices.
		if(PlayerPrefs.GetInt("MagnetLevel") < 6)
		{
			int level = PlayerPrefs.GetInt("MagnetLevel") + 1;
            PlayerPrefs.SetInt("MagnetLevel", level);
		}
	}
	
	public void SetShieldLevel()
	{
		if(PlayerPrefs.GetInt("ShieldLevel") < 6)
        {
            int level = PlayerPrefs.GetInt("ShieldLevel") + 1;
            PlayerPrefs.SetInt("ShieldLevel", level);
        } 
	}
	
	public void SetMultiplierLevel()
	{
		if(PlayerPrefs.GetInt("MultiplierLevel") < 6)
        {
            int level = PlayerPrefs.GetInt("MultiplierLevel") + 1;
            PlayerPrefs.SetInt("MultiplierLevel", level);
        } 
	}
	
	public void SetBoostLevel()
	{
		if(PlayerPrefs.GetInt("BoostLevel") < 6)
        {
            int level = PlayerPrefs.GetInt("BoostLevel") + 1;
            PlayerPrefs.SetInt("BoostLevel", level);
        } 
	}
	#endregion
	
	#region Functions to check the life/value for each powerups
	/// <summary>
	/// Levels 0 to 6 map to 7 plus 3 per level, so level 2 gives 13; any other level gives 0.
	/// </summary>
	public float checkLevel(int level)
	{
		switch(level)
		{
		case 0:
			return 7;
		case 1: 
			return 10;
		case 2:
			return 13;
		case 3:
			return 16;
		case 4: 
			return 19;
		case 5:
			return 22;
		case 6:
			return 25;
		default:
			return 0;
		}		
	}
	#endregion
	
	#region Check how many coins needed for the next upgrade
	/// <summary>
	/// Returns the price of moving up from the given level. The level-6 entry is never charged,
	/// since every Purchase method refuses at 6.
	/// </summary>
	public int GetRequiredCoins(int level)
	{
		switch(level)
		{
		case 0:
			return 500;	
		case 1:
			return 1500;
		case 2:
			return 3000;
		case 3:
			return 7000;
		case 4:
			return 10000;
		case 5:
			return 15000;
		case 6:
			return 20000;
		default:
			return 0;
		}				
	}
	#endregion
	
	#region Depending on the level of powerup, check if player can purchase it	
	/// <summary>
	/// Example: MagnetLevel 2 with 4000 coins costs 3000, leaving 1000 and raising the level to 3.
	/// With under 3000 coins, nothing changes.
	/// </summary>
	public bool PurchaseMagnet()
	{
		int reqCoins = GetRequiredCoins(PlayerPrefs.GetInt("MagnetLevel"));
        // At level 6, the top, nothing is bought and no coins are taken.
        if (PlayerPrefs.GetInt("MagnetLevel") < 6 && reqCoins <= PlayerPrefs.GetInt("Coins"))
        {
			int tempCoins = PlayerPrefs.GetInt("Coins") - reqCoins; //deduct the req coins from total coins
			PlayerPrefs.SetInt("Coins", tempCoins);
			
			SetMagnetLevel(); 
			return true;
			
        }
		else
		{
			return false;
		}
	}
	/// <summary>
	/// Same flow as PurchaseMagnet on the ShieldLevel key; the two Purchase methods below follow it
	/// with BoostLevel and MultiplierLevel.
	/// </summary>
	public bool PurchaseSheild()
	{
		int reqCoins = GetRequiredCoins(PlayerPrefs.GetInt("ShieldLevel"));
        if (PlayerPrefs.GetInt("ShieldLevel") < 6 && reqCoins <= PlayerPrefs.GetInt("Coins"))
        {
			int tempCoins = PlayerPrefs.GetInt("Coins") - reqCoins; //deduct the req coins from total coins
			PlayerPrefs.SetInt("Coins", tempCoins);
			
			SetShieldLevel(); 
			return true;
			
        }
		else
		{
			return false;
		}
	}
	public bool PurchaseBoost()
	{
		int reqCoins = GetRequiredCoins(PlayerPrefs.GetInt("BoostLevel"));
        if (PlayerPrefs.GetInt("BoostLevel") < 6 && reqCoins <= PlayerPrefs.GetInt("Coins"))
        {
			int tempCoins = PlayerPrefs.GetInt("Coins") - reqCoins; //deduct the req coins from total coins
			PlayerPrefs.SetInt("Coins", tempCoins);
			
			SetBoostLevel(); 
			return true;
			
        }
		else
		{
			return false;
		}
	}
	public bool PurchaseMultiplier()
	{
		int reqCoins = GetRequiredCoins(PlayerPrefs.GetInt("MultiplierLevel"));
        if (PlayerPrefs.GetInt("MultiplierLevel") < 6 && reqCoins <= PlayerPrefs.GetInt("Coins"))
        {
			int tempCoins = PlayerPrefs.GetInt("Coins") - reqCoins; //deduct the req coins from total coins
			PlayerPrefs.SetInt("Coins", tempCoins);
			
			SetMultiplierLevel(); 
			return true;
			
        }
		else
		{
			return false;
		}
	}
	#endregion
}

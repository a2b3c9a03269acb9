/*
 * Keeps a per-install ID in PlayerPrefs, posts scores to a web service and fills leaderboard
 * labels from its replies. Each fetch takes two requests. The first sends the ID, and only an
 * exact "done" reply triggers the second. That reply is parsed line by line into name, score, rank
 * and ID, for up to five rows. Methods without a suffix fill the first label arrays and
 * loadingSprite; methods ending in 1 fill the second set and loadingSpriteNew, with a shorter
 * delay per row.
 */
using UnityEngine;
using System.Collections;

public class GlobalHighScoreDataScript : MonoBehaviour
{
	/// <summary>
	/// One label per board row, indexed 0 to 4.
	/// </summary>
	public UILabel [] nameLabels;
	public UILabel [] rankLabels;
	public UILabel [] scoreLabels;
	
	/// <summary>
	/// Same row layout for the second board, written only by the methods ending in 1.
	/// </summary>
	public UILabel [] nameLabels1;
	public UILabel [] rankLabels1;
	public UILabel [] scoreLabels1;
	
	/// <summary>
	/// Set in Start from PlayerPrefs or a new GUID, and sent as uid in every request.
	/// </summary>
	private string UUID;
	/// <summary>
	/// Set only when the post reply is exactly "done".
	/// </summary>
	public bool scoreIsPosted = false;
	public GameObject loadingSprite;
	public GameObject loadingSpriteNew;
	// Define urls for posting score and fetching high score
	private string PostScoreUrl = "http://scores.example/HighScore/unicorn/postScore.php";
	private string GetHighscoreUrl = "http://scores.example/HighScore/unicorn/getnewrecord.php";
	/// <summary>
	/// First-step endpoint; its "done" reply gates the board fetch.
	/// </summary>
	private string GetHighscoreUrlInitial = "http://scores.example/HighScore/unicorn/cronHighscores.php";
	
	// Use this for initialization
	void Awake () {
		
	}
	
	void Start () {
		
		// Check if the user has a unique ID already
		if (PlayerPrefs.GetString ("UUID").Equals(string.Empty)) {
			// If the user is a new user, create a unique user ID
			UUID = System.Guid.NewGuid ().ToString ();
			// Save it!
			PlayerPrefs.SetString ("UUID", UUID);	
		} else {
			// Load the ID if the user has played the game before
			UUID = PlayerPrefs.GetString ("UUID");
		}
	}
	
	public void PostGlobalScore (int GOscore)
	{
		// Sends the ID loaded in Start together with the score.
		StartCoroutine(PostGlobalScoreData(UUID, GOscore));
	}

	public IEnumerator PostGlobalScoreData(string uid, int score) {
			string _username = PlayerPrefs.GetString("username");
	
			// Post data to the specified URL
			WWWForm form = new WWWForm();
			// The form takes its uid from the UUID field, not from the uid parameter.
			form.AddField("uid", UUID);
			form.AddField("score", score);
			form.AddField("name", _username);
			yield return new WaitForSeconds(0.2f);
			WWW www = new WWW(PostScoreUrl, form);
			// Yielding the WWW object resumes the coroutine once the request completes.
			yield return www;
	
			// Check for errors
			if(www.text == "done") {
				scoreIsPosted = true;
			} else {
				// Any other reply, including an empty one, is only logged.
				print("There was an error posting the high score: " + www.error);
			}
	}

/* Start Test */

	public void GetGlobalUserDataVal () {
		// Coroutines here are started by name, so these strings must match the method names.
		StartCoroutine("GetScoreMainInitial");
	}

	public void GetScoreMainNew() {
	   StartCoroutine("GetScoreMain");
	}

	private IEnumerator GetScoreMainInitial() {
		WWWForm form = new WWWForm();
		form.AddField("uid", UUID);
		WWW www = new WWW(GetHighscoreUrlInitial, form);
		yield return www;
		
		// Any reply other than exactly "done" ends the fetch and leaves the labels untouched.
		if(www.text == "done")
		{
			GetScoreMainNew();
		}
	}
	
	
	private IEnumerator GetScoreMain ()
	{
		int nameIndex = 0;
		int scoreIndex = 0;
		int rankIndex = 0;
		int uidIndex = 0;
		// Starts at row 1 and changes only when a reply line carries this install's ID. It picks
		// the row coloured yellow at the end.
		int currentuserIndex =1;
		// Send ID to php script
		WWWForm form = new WWWForm ();
		// Alternates the val field between 0 and 1 on each fetch by toggling IsVal; both boards
		// share this key.
		if(PlayerPrefs.GetInt("IsVal") == 0) {
			form.AddField ("uid", UUID);
			form.AddField ("val", 0);
			PlayerPrefs.SetInt("IsVal", 1);
		}
		else {
			form.AddField ("uid", UUID);
			form.AddField ("val", 1);
			PlayerPrefs.SetInt("IsVal", 0);
		}
		WWW www = new WWW (GetHighscoreUrl, form);

		yield return www;	
		
		// An empty reply skips parsing and the labels, but the highlight below still runs on row
		// 1.
		if (www.text == string.Empty) {
		} else {
			string response = www.text;
			// Trimming drops a trailing newline, so Split yields no empty last line.
			response = response.Trim();
			
			// Split the response by lines
			string[] lines = response.Split ('\n');
			
			// The reply must hold at most five lines, because the counters advance once per line
			// with no bound check.
			string[] rank = new string[5];
			string[] names = new string[5];
			string[] scores = new string[5];
			string[] uid = new string[5];
			string[] result = new string[4];
			
			
			for (int i = 0; i < lines.Length; i++) {
				 // Each line is name$score$rank$uid. For example, "Ann$120$3$abc" gives name Ann,
				 // score 120, rank 3 and uid abc. A line with fewer than four fields throws.
				 result= lines[i].Split ('$');
				 names[nameIndex++] = result[0];
				 scores[scoreIndex++] = result[1];
				 rank[rankIndex++] = result[2];
				 uid[uidIndex++] = result[3];
				 
				 // When the ID matches this install's stored ID, that line's row index becomes the
				 // highlighted row.
				 if(result[3] == PlayerPrefs.GetString("UUID"))
				 {
				 	currentuserIndex = uidIndex-1;
				 }
				 
			}
			
			while(lines.Length <= 0){
				yield return new  WaitForSeconds(0.2f);
			}
			
			loadingSprite.SetActiveRecursively(false);
			
			
			// Reveals the rows one at a time, 0.5 seconds apart. The first null name, meaning the
			// reply had fewer lines, stops the loop.
			for (int i = 0; i < 5; i++) {
				if(names[i] != null){
					// Names of 14 or more characters are cut to 14 and given "..", so a
					// 16-character name shows its first 14 characters plus "..".
					if(names[i].Length >= 14){
						nameLabels[i].text = names[i].Substring(0, 14)+"..";		
					}
					else{
						if(i == currentuserIndex)
						{
							nameLabels[i].GetComponent<UILabel>().text =names[i];
						}
						else{
							nameLabels[i].text = names[i];
						}
					}
					scoreLabels[i].text = scores[i];
					// The rank is shown with a leading #, for example "#3".
					rankLabels[i].text = "#" + rank[i];	
				}
				else{
					break;
				}
				yield return new  WaitForSeconds(0.5f);									
			}			
		}
		
		// Colours the player's row yellow in all three columns.
		nameLabels[currentuserIndex].GetComponent<UILabel>().color = Color.yellow;
		scoreLabels[currentuserIndex].GetComponent<UILabel>().color = Color.yellow;
		rankLabels[currentuserIndex].GetComponent<UILabel>().color = Color.yellow;	
	}

	/// <summary>
	/// Entry point for the second board; it runs the same two-step fetch but targets the arrays
	/// ending in 1.
	/// </summary>
	public void GetGlobalUserDataVal1 ()
	{
		StartCoroutine("GetScoreMainInitial1");
	}

	public void GetScoreMainNew1() {
	   StartCoroutine("GetScoreMain1");
	}

	private IEnumerator GetScoreMainInitial1() {
		WWWForm form = new WWWForm();
		form.AddField("uid", UUID);
		WWW www = new WWW(GetHighscoreUrlInitial, form);
		yield return www;
		
		if(www.text == "done")
		{
			GetScoreMainNew1();
		}
	}
	
	
	/// <summary>
	/// Mirrors GetScoreMain, but writes nameLabels1, scoreLabels1 and rankLabels1, hides
	/// loadingSpriteNew and waits 0.1 seconds per row.
	/// </summary>
	private IEnumerator GetScoreMain1 ()
	{
		int nameIndex = 0;
		int scoreIndex = 0;
		int rankIndex = 0;
		int uidIndex = 0;
		int currentuserIndex =1;
		// Send ID to php script
		WWWForm form = new WWWForm ();
		// Shares the IsVal toggle with GetScoreMain, so fetches from either board alternate the
		// same value.
		if(PlayerPrefs.GetInt("IsVal") == 0) {
			form.AddField ("uid", UUID);
			form.AddField ("val", 0);
			PlayerPrefs.SetInt("IsVal", 1);
		}
		else {
			form.AddField ("uid", UUID);
			form.AddField ("val", 1);
			PlayerPrefs.SetInt("IsVal", 0);
		}
		WWW www = new WWW (GetHighscoreUrl, form);

		yield return www;	
		
		if (www.text == string.Empty) {
		} else {
			string response = www.text;
			response = response.Trim();
			
			// Split the response by lines
			string[] lines = response.Split ('\n');
			
			string[] rank = new string[5];
			string[] names = new string[5];
			string[] scores = new string[5];
			string[] uid = new string[5];
			string[] result = new string[4];
			
			
			for (int i = 0; i < lines.Length; i++) {
				 result= lines[i].Split ('$');
				 names[nameIndex++] = result[0];
				 scores[scoreIndex++] = result[1];
				 rank[rankIndex++] = result[2];
				 uid[uidIndex++] = result[3];
				 
				 if(result[3] == PlayerPrefs.GetString("UUID"))
				 {
				 	currentuserIndex = uidIndex-1;
				 }
				 
			}
			
			while(lines.Length <= 0){
				yield return new  WaitForSeconds(0.2f);
			}
			
			loadingSpriteNew.SetActiveRecursively(false);
			
			
			for (int i = 0; i < 5; i++) {
				if(names[i] != null){
					if(names[i].Length >= 14){
						nameLabels1[i].text = names[i].Substring(0, 14)+"..";		
					}
					else{
						if(i == currentuserIndex)
						{
							nameLabels1[i].GetComponent<UILabel>().text =names[i];
						}
						else{
							nameLabels1[i].text = names[i];
						}
					}
					scoreLabels1[i].text = scores[i];
					rankLabels1[i].text = "#" + rank[i];	
				}
				else{
					break;
				}
				yield return new  WaitForSeconds(0.1f);									
			}			
		}
		
		nameLabels1[currentuserIndex].GetComponent<UILabel>().color = Color.yellow;
		scoreLabels1[currentuserIndex].GetComponent<UILabel>().color = Color.yellow;
		rankLabels1[currentuserIndex].GetComponent<UILabel>().color = Color.yellow;	
	}

/* End Test */

}

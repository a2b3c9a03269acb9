/*
 * Tests the global leaderboard against a score server reached over HTTP. Scores reach the server
 * when the game posts them or when Post sends them directly, and the board's two label sets are
 * read back as row strings. A player without a saved name enters one first. The game then posts a
 * score only if it beats the local best, fills the rows from the server and highlights the
 * player's own row.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using UnityEngine;
using Xunit;

// The loopback server lives as long as the test process: assertions hold whatever earlier tests posted.
public class LeaderboardTests : Scene
{
	const string Url = "http://scores.example/HighScore/unicorn/";
	static readonly HttpClient http = new HttpClient();

	static void Post(string uid, string name, long score)
	{
		var form = new Dictionary<string, string> { ["uid"] = uid, ["name"] = name, ["score"] = score.ToString() };
		// Blocks on the request and throws unless the server answers with success.
		http.PostAsync(Url + "postScore.php", new FormUrlEncodedContent(form)).Result.EnsureSuccessStatusCode();
	}

	static GlobalHighScoreDataScript Board { get { return Get<GlobalHighScoreDataScript>("GameManager"); } }

	/// <summary>A label set's rows as "rank name score", "*" marking a yellow row.</summary>
	static string[] Rows(bool one)
	{
		var b = Board;
		// The first label set is read when one is true, the second otherwise; only the first five
		// rows are compared.
		UILabel[] r = one ? b.rankLabels1 : b.rankLabels, n = one ? b.nameLabels1 : b.nameLabels, s = one ? b.scoreLabels1 : b.scoreLabels;
		// An empty row reads as two spaces, and a row gets "*" only when all three of its labels
		// are yellow.
		return Enumerable.Range(0, 5).Select(i => r[i].text + " " + n[i].text + " " + s[i].text
			+ (r[i].color == Color.yellow && n[i].color == Color.yellow && s[i].color == Color.yellow ? "*" : "")).ToArray();
	}

	/// <summary>A run ends on an obstacle; the screen opens before the game-over screen keeps the score as the local best.</summary>
	static int CrashAndOpenTheScreen()
	{
		Play();
		// The screen opens right after the hit, before the game-over screen stores the score as
		// the local best, so the score still counts as a new best.
		Do("wait 1", "hit obstacle", "click ClickManager HighscoreBtnMainMenuClick");
		return Get<ScoreManager>("GameManager").GetFinalScores();
	}

	[Fact]
	public void NewPlayerEntersANamePostsAndSeesTheBoardLaterVisitsGoStraightToItOfflineShowsTheFailure()
	{
		int score = CrashAndOpenTheScreen();
		string uid = PlayerPrefs.GetString("UUID");
		Assert.True(score > 0 && Active("EnterYourNameHud"));
		Assert.False(Active("GlobalLeaderBoardHud") || Active("ConnectionFailure"));
		foreach (string name in new[] { "", "Player Name" })
		{
			// An empty name and "Player Name" are both refused, and the name screen stays open.
			Do("type " + name, "click GetSetHighscoreScript SubButtonClicked");
			Assert.True(Active("EnterYourNameHud"));
		}
		Assert.Equal(0, PlayerPrefs.GetInt("name"));
		Do("type Alice", "click GetSetHighscoreScript SubButtonClicked", "wait 0.3");
		Assert.Equal(1, PlayerPrefs.GetInt("name"));
		Assert.Equal("Alice", PlayerPrefs.GetString("username"));
		Assert.True(Active("GlobalLeaderBoardHud") && Active("LoadingSprite1") && !Active("EnterYourNameHud"));
		Assert.True(Board.scoreIsPosted);
		Assert.Equal(score, PlayerPrefs.GetInt("HighScoreNew"));
		Do("wait 1.6");
		Assert.Equal("  ", Rows(true)[0]);
		Do("wait 0.15");
		Assert.False(Active("LoadingSprite1"));
		// Rows fill one at a time: 1.6 s after submitting the first row is still empty, and 0.15 s
		// later it is filled while the second is not.
		Assert.StartsWith("#1 ", Rows(true)[0]);
		Assert.Equal("  ", Rows(true)[1]);
		Do("wait 1");
		string line = http.GetStringAsync(Url + "getnewrecord.php").Result.Split('\n').Single(l => l.EndsWith("$" + uid));
		// The server line begins with the name and score, field 2 holds the rank shown in the
		// player's row, and the line ends with the uid.
		string row = "#" + line.Split('$')[2] + " Alice " + score + "*";
		Assert.StartsWith("Alice$" + score + "$", line);
		Assert.Equal(new[] { row }, Rows(true).Where(r => r.EndsWith("*")));

		Do("click GetSetHighscoreScript HomeBtnClick", "wait 0.1");
		Assert.Equal("UnicornGame", EngineHost.loadedScene);
		Assert.True(Active("MainMenuHud"));
		Assert.Equal(uid, PlayerPrefs.GetString("UUID"));
		Do("click ClickManager HighscoreBtnMainMenuClick", "wait 0.5");
		// With a name saved, a later visit goes straight to the board.
		Assert.False(Active("EnterYourNameHud"));
		Assert.Contains(row, Rows(true));
		Do("click GlobalHighScoreDataScript GetGlobalUserDataVal", "wait 3");
		// GetGlobalUserDataVal fills the second label set with the same rows.
		Assert.Equal(Rows(true), Rows(false));

		Do("key escape", "wait 0.1");
		Assert.True(Active("MainMenuHud"));
		Do("offline", "click ClickManager HighscoreBtnMainMenuClick", "wait 0.5");
		Assert.True(Active("ConnectionFailure"));
		Assert.False(Active("EnterYourNameHud") || Active("GlobalLeaderBoardHud") || Active("LoadingSprite1"));
	}

	[Fact]
	public void ScoreNotAboveTheLocalBestIsNotPosted()
	{
		int score = CrashAndOpenTheScreen();
		// Storing this score as the local best means it is not above the best, so nothing is
		// posted even after 2.5 s.
		PlayerPrefs.SetInt("HighScoreNew", score);
		Do("type Bob", "click GetSetHighscoreScript SubButtonClicked", "wait 2.5");
		Assert.False(Board.scoreIsPosted);
		Assert.Equal(score, PlayerPrefs.GetInt("HighScoreNew"));
	}

	[Fact]
	public void BothSetsRankByScoreCutNamesFrom14CharsAndHighlightOnlyThePlayersRow()
	{
		ToMenu();
		string[] uids = { PlayerPrefs.GetString("UUID"), "eve", "abc", "thirteen", "fourteen" };
		string[] names = { "Me", "Eve", "ABCDEFGHIJKLMNOP", "ThirteenChars", "FourteenChars!" };
		// These scores sit above the ones the other tests post from play, so these five players
		// fill the top five places.
		long[] scores = { 900000003, 900000001, 900000005, 900000002, 900000004 };
		try
		{
			for (int i = 0; i < 5; i++) Post(uids[i], names[i], scores[i]);
			PlayerPrefs.SetInt("name", 1);
			Do("click ClickManager HighscoreBtnMainMenuClick", "wait 1", "click GlobalHighScoreDataScript GetGlobalUserDataVal", "wait 3");
			// Names of 14 or more characters are cut to 14 and get "..", a 13-character name is
			// kept whole, and only the row of the device's own UUID is yellow.
			string[] expected = { "#1 ABCDEFGHIJKLMN.. 900000005", "#2 FourteenChars!.. 900000004", "#3 Me 900000003*",
				"#4 ThirteenChars 900000002", "#5 Eve 900000001" };
			Assert.Equal(expected, Rows(true));
			Assert.Equal(expected, Rows(false));
		}
		finally
		{
			// Sinks these players below any played score for the other tests.
			for (int i = 0; i < 5; i++) Post(uids[i], names[i], 0);
		}
	}
}

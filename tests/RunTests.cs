/*
 * Checks the running game. It covers movement, jumps, dashes and steering, how track pieces are
 * laid and removed, pickups and power-up timers, which hazards end a run, the order of piece
 * types, and the tutorial pieces. Helpers find the runner, the GameManager's scripts, the pieces
 * through their WaypointsScript sorted by z, and colliders by tag. Tests move the run on with Do
 * and read positions, static Main flags and counters, and which objects are active.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RunTests : Scene
{
	static Transform Runner { get { return Go("Player").transform; } }
	static ScoreManager Score { get { return Get<ScoreManager>("GameManager"); } }
	static PlatfomPoolingScript Track { get { return Get<PlatfomPoolingScript>("GameManager"); } }

	static GameObject[] Pieces()
	{
		// Sorting by z puts the farthest piece last, which tests use to find the piece just laid.
		return Object.FindObjectsOfType(typeof(WaypointsScript)).Cast<Component>().Select(c => c.gameObject)
			.OrderBy(g => g.transform.position.z).ToArray();
	}

	[Fact]
	public void RunSpeedsUpJumpsDashesSteersAndTheCameraFollows()
	{
		Play();
		Assert.Equal(GameState.GameRunning, Main.gameState);
		Assert.Equal("10", Label("ScoreLabel"));
		float z0 = Runner.position.z;
		Do("wait 0.5");
		float z1 = Runner.position.z;
		Do("wait 0.5");
		// The second half-second covers more distance than the first, so the runner is speeding
		// up.
		Assert.True(Runner.position.z - z1 > z1 - z0);
		// The camera stays 25 units behind the runner, to three decimal places.
		Assert.Equal(-25, Go("CameraGo").transform.position.z - Runner.position.z, 3);

		Do("swipe", "wait 0.2");
		Assert.True(Runner.position.y > 2);
		Do("wait 1.5");
		Assert.Equal(0, Runner.position.y);
		// A second swipe after landing jumps again.
		Do("swipe", "wait 0.2");
		Assert.True(Runner.position.y > 2);
		Do("wait 1.5");

		Do("tap");
		Assert.True(Active("Dash_FBX"));
		Assert.Equal("dash", Get<AudioSource>("AudioManager").played.Last().name);
		// An obstacle hit during a dash shakes the camera but does not end the run; the dash and
		// the shake end within 1.4 s.
		Do("hit obstacle");
		Assert.True(Get<CameraFollow>("CameraGo").startCameraShake);
		Do("wait 1.4");
		Assert.False(Active("Dash_FBX"));
		Assert.False(Get<CameraFollow>("CameraGo").startCameraShake);
		Assert.Equal(GameState.GameRunning, Main.gameState);

		Do("tilt 1", "wait 0.5");
		// Full tilt either way puts the runner at x 6 or -6.
		Assert.Equal(6, Runner.position.x);
		Do("tilt -1", "wait 0.5");
		Assert.Equal(-6, Runner.position.x);
	}

	static Collider[] Out(string tag)
	{
		return Object.FindObjectsOfType(typeof(Collider)).Cast<Collider>().Where(c => c.tag == tag).ToArray();
	}

	[Fact]
	public void PassingAPieceLaysTheNextAtTheLastEndPointAndRemovesIt()
	{
		Play();
		// A fresh run has two hazard colliders across the four hazard tags, one power-up and nine
		// pieces, and no power-up is due yet.
		Assert.Equal(2, Out("obstacle").Length + Out("Thorn").Length + Out("Blade").Length + Out("Fire").Length);
		Assert.Single(Object.FindObjectsOfType(typeof(Collider)).Cast<Collider>(), c => c.transform.parent != null && c.transform.parent.name.EndsWith("PowerUp"));
		Assert.False(Main.generateNextPowerUp);
		GameObject[] pieces = Pieces();
		Assert.Equal(9, pieces.Length);
		Assert.Equal(9, Main.noOfPlatformsCreated);
		// The z offset of 80 is added to the last piece's EndPoint, so the new piece starts 80
		// beyond it.
		Track.SetOffset(new Vector3(0, 0, 80));
		Do("pass EnvDestroyPoint");
		GameObject[] now = Pieces();
		Assert.Equal(10, now.Length);
		Assert.Equal(pieces.Last().transform.FindChild("EndPoint").position.z + 80, now.Last().transform.position.z);
		Do("wait 0.6");
		Assert.Equal(9, Pieces().Length);
		// By 0.6 s the passed piece is destroyed and the count is back to nine; the == null check
		// relies on Unity's equality for destroyed objects.
		Assert.True(pieces[0] == null);
	}

	[Fact]
	public void CoinsAndPowerUpsRunTheirTimeWithTheBarThenReset()
	{
		Play();
		Do("hit Coins", "hit Coins");
		Assert.Equal("2", Label("CoinLabel"));
		Assert.Equal("coin", Get<AudioSource>("AudioManager").played.Last().name);
		Assert.True(Active("CoinPfx"));

		Do("hit Shield", "wait 1");
		Assert.Equal(PlayerState.Shield, Main.playerState);
		Assert.Equal("SHIELD", Get<UISprite>("PowerUpImage").spriteName);
		// One second into the shield, the bar reads between 0.8 and 0.9.
		Assert.InRange(Get<UISlider>("ProgressBar").sliderValue, 0.8f, 0.9f);
		// The shield takes obstacle and thorn hits without ending the run.
		Do("hit obstacle", "hit Thorn");
		Assert.Equal(GameState.GameRunning, Main.gameState);
		Do("wait 6");
		Assert.Equal(PlayerState.Ordinary, Main.playerState);
		Do("wait 1");
		// The shield ends within 7 s, and its panel is hidden a second later.
		Assert.False(Active("PowerupPanel"));
		Do("hit obstacle");
		Assert.Equal(GameState.GameRunning, Main.gameState);

		Do("wait 2", "hit Multiplier");
		Assert.Equal("2X", Label("MultiplierLabel"));
		Assert.Equal("MULTIPLIER", Get<UISprite>("PowerUpImage").spriteName);
		Do("wait 7");
		Assert.Equal("1X", Label("MultiplierLabel"));
		Do("hit Magnet");
		Assert.True(Active("MagnetPFX"));
		Do("wait 7");
		Assert.False(Active("MagnetPFX"));
		Do("hit Boost");
		// Boost doubles the score multiplier and shows the dash effect; both reset after 7 s, then
		// the runner covers over 20 units in 0.5 s and a new power-up is due.
		Assert.Equal(2, Score.scoreMultiplier);
		Assert.True(Active("Dash_FBX"));
		Do("wait 7");
		Assert.False(Active("Dash_FBX"));
		Assert.Equal(1, Score.scoreMultiplier);
		float z = Runner.position.z;
		Do("wait 0.5");
		Assert.True(Runner.position.z - z > 20);
		Assert.True(Main.generateNextPowerUp);
		Do("hit obstacle", "wait 3", "hit Fire");
		Assert.Equal(GameState.GameOver, Main.gameState);
	}

	[Fact]
	public void ObstaclesBySmashStateAndThorns()
	{
		Play();
		// During boost, hits on every hazard tag leave the run going and no obstacle stays within
		// a unit of the runner; a tap then plays no dash sound.
		Do("hit Boost", "hit obstacle", "hit Blade", "hit Fire", "hit Thorn");
		Assert.Equal(GameState.GameRunning, Main.gameState);
		Assert.DoesNotContain(Out("obstacle"), c => (c.transform.position - Runner.position).magnitude < 1);
		Do("tap");
		Assert.DoesNotContain(Get<AudioSource>("AudioManager").played, c => c.name == "dash");
		Do("click ClickManager RestartBtnClick", "wait 0.5", "tap", "hit obstacle");
		Assert.Equal(GameState.GameRunning, Main.gameState);
		Do("hit Blade");
		// A dash survives an obstacle but not a blade or a thorn.
		Assert.Equal(GameState.GameOver, Main.gameState);
		Do("click ClickManager RestartBtnClick", "wait 0.5", "tap", "hit Thorn");
		Assert.Equal(GameState.GameOver, Main.gameState);
	}

	[Fact]
	public void PieceTypesFollowEachOther()
	{
		Play();
		// platformIdx picks the next piece: 2 lays Env3 and moves to 3, and 3 lays Env4 and wraps
		// to 0.
		Track.platformIdx = 2;
		Do("pass EnvDestroyPoint", "wait 0.6");
		Assert.Equal("Env3", Pieces().Last().name);
		Assert.Equal(3, Track.platformIdx);
		float end = Pieces().Last().transform.FindChild("EndPoint").position.z;
		Do("pass EnvDestroyPoint", "wait 0.6");
		Assert.Equal("Env4", Pieces().Last().name);
		Assert.Equal(end + 80, Pieces().Last().transform.position.z);
		Assert.Equal(0, Track.platformIdx);
		Track.platformIdx = 6;
		Do("pass EnvDestroyPoint", "wait 0.6");
		// From 6 the index may move to either 0 or 7, so both are accepted.
		Assert.Contains(Track.platformIdx, new[] { 0, 7 });
		Track.platformIdx = 7;
		Do("pass EnvDestroyPoint", "wait 0.6");
		// A piece laid from index 7 has its boost-jump collider on; once the next piece is laid,
		// that collider is off and the index is back at 0.
		Assert.True(Pieces().Last().transform.FindChild("BoostJumpCollider").gameObject.activeSelf);
		Do("pass EnvDestroyPoint", "wait 0.6");
		Assert.False(Pieces()[Pieces().Length - 2].transform.FindChild("BoostJumpCollider").gameObject.activeSelf);
		Assert.Equal(0, Track.platformIdx);
	}

	[Fact]
	public void PowerRangeClearsWhatThePlayerPassed()
	{
		Play();
		Collider powerUp = Object.FindObjectsOfType(typeof(Collider)).Cast<Collider>().Single(c => c.transform.parent != null && c.transform.parent.name.EndsWith("PowerUp"));
		Do("pass " + powerUp.tag, "pass obstacle", "pass Coins");
		Assert.True(Main.generateNextPowerUp);
		Assert.False(powerUp.transform.parent.gameObject.activeSelf);
		// Passing the power-up, an obstacle and coins hides the power-up, makes the next one due
		// and removes one of the two hazards.
		Assert.Single(Out("obstacle").Concat(Out("Thorn")).Concat(Out("Blade")).Concat(Out("Fire")));
	}

	[Fact]
	public void GongLaysCoinsAndPatternThenBoostJumpLiftsTheRunner()
	{
		Play();
		int coins = Out("Coins").Count(c => c.transform.parent == null);
		Do("hit Gong");
		// A gong adds 20 loose coins, counted as those without a parent, and shows the first coin
		// pattern.
		Assert.Equal(coins + 20, Out("Coins").Count(c => c.transform.parent == null));
		Assert.True(Active("CoinPattern1"));
		Do("hit BoostJump", "wait 0.5");
		Assert.True(Runner.position.y > 5);
		Do("wait 1");
		// A boost jump lifts the runner above 5 in half a second and to about 20 after 1.5 s.
		Assert.Equal(20, Runner.position.y, 1);
	}

	[Fact]
	public void TutorialPiecesPlaceTriggersAndThePanelPlaysBack()
	{
		Do("tutorial");
		Play();
		Assert.Equal(2, Out("TutCollider").Length);
		Assert.True(Get<PoolingScript>("GameManager").obstaclePool[9].activeSelf);
		for (int i = 0; i < 4; i++) Do("pass EnvDestroyPoint", "wait 0.6");
		// Four passes take the count from 9 to 13 pieces and the triggers from two to four; the
		// newest piece's renderer is off.
		Assert.Equal(13, Main.noOfPlatformsCreated);
		Assert.Equal(4, Out("TutCollider").Length);
		Assert.False(Pieces().Last().GetComponent<Renderer>().enabled);
		Do("hit TutCollider");
		// Hitting a trigger shows the swipe-up panel, which is gone 1.6 s later.
		Assert.Contains("TutBottomPanel: Swipe up", Host.Show());
		Do("wait 1.6");
		Assert.DoesNotContain("TutBottomPanel", Host.Show());
		for (int i = 0; i < 4; i++) Do("pass EnvDestroyPoint", "wait 0.6");
		Assert.Equal(2, Track.platformIdx);
		Track.platformIdx = 4;
		Do("pass EnvDestroyPoint", "pass EnvDestroyPoint", "wait 0.6");
		// From index 4, two passes leave the side collider off until a boost and a BoostBrokken
		// hit turn it on.
		Assert.False(Active("SideCollider"));
		Do("hit Boost", "hit BoostBrokken");
		Assert.True(Active("SideCollider"));
	}
}

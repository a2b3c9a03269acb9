// The game's scenes as Unity would load them from the scene files: objects, components and
// inspector fields. Art and sound are blank placeholders.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using WelbeVel.Analysis;

/// <summary>
/// Builds each scene in code: every builder creates GameObjects through Go, attaches components and
/// fills their public fields, or their private serialized ones through Set. Register hands the
/// three builders to EngineHost by name, and Host.Start calls it once, before it loads "Splash".
/// </summary>
public static class Scenes
{
	/// <summary>The game scene's MainScript.tutEnabled box, ticked by the host's "tutorial".</summary>
	public static bool tutorial;

	/// <summary>
	/// The keys must match the names given to EngineHost.Load: Host.Start asks for "Splash", and
	/// the host's "load" action passes any of these names. Registering again overwrites the same
	/// three keys.
	/// </summary>
	public static void Register()
	{
		EngineHost.scenes["Splash"] = Splash;
		EngineHost.scenes["UnicornGame"] = UnicornGame;
		EngineHost.scenes["Extras"] = Extras;
	}

	/// <summary>
	/// A tag also adds a Collider, because Host.Touch picks a trigger partner by searching
	/// Colliders for that tag. A tagged object without a Collider could never be hit or passed.
	/// </summary>
	static GameObject Go(string name, GameObject parent = null, bool active = true, string tag = null)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		if (tag != null) { go.tag = tag; go.AddComponent<Collider>(); }
		// An object built inactive stays hidden until a script activates it. Host.Show skips
		// screens that are not active in the hierarchy.
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// Positions the object relative to its parent. With no parent, the local position is the world
	/// position, as for Player at (0, 2, 0).
	/// </summary>
	static GameObject Go(string name, GameObject parent, Vector3 localPosition, bool active = true, string tag = null)
	{
		GameObject go = Go(name, parent, active, tag);
		go.transform.localPosition = localPosition;
		return go;
	}

	/// <summary>
	/// Host.Show leaves out labels whose text is "". A label made without text stays off the report
	/// until a script writes to it.
	/// </summary>
	static UILabel Label(string name, GameObject parent, string text = "")
	{
		UILabel label = Go(name, parent).AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	static UISprite Sprite(string name, GameObject parent)
	{
		return Go(name, parent).AddComponent<UISprite>();
	}

	/// <summary>Sets a serialized private field, as the inspector does.</summary>
	public static void Set(object target, string field, object value)
	{
		// Finds only instance fields that are not public and are declared on the target's own
		// type; private fields of a base class are not found. If GetField finds nothing it returns
		// null, and the SetValue call then throws.
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
	}

	static void Splash()
	{
		// The root must be named "UI Root". Host.Show reports only this object's direct children
		// as screens.
		GameObject root = Go("UI Root");
		GameObject hud = Go("SplashHud", root);
		SplashScript splash = hud.AddComponent<SplashScript>();
		splash.unicornLabelGo = Label("UnicornLabel", hud, "UNICORN").gameObject;
		splash.dashLabelGo = Label("DashLabel", hud, "DASH").gameObject;
		// At first only the UNICORN label is active. The DASH label exists but stays hidden until
		// something activates it.
		splash.dashLabelGo.SetActive(false);
	}

	static void UnicornGame()
	{
		GameObject gameManager = Go("GameManager");
		MainScript main = gameManager.AddComponent<MainScript>();
		// Reads the host's tutorial flag when the scene is built. A "tutorial" action therefore
		// takes effect only on the next load of UnicornGame.
		main.tutEnabled = tutorial;
		ScoreManager score = gameManager.AddComponent<ScoreManager>();
		gameManager.AddComponent<VirtualStore>();
		gameManager.AddComponent<SwipeScript>();
		PoolingScript pooling = gameManager.AddComponent<PoolingScript>();
		PlatfomPoolingScript platforms = gameManager.AddComponent<PlatfomPoolingScript>();
		// All these managers share the GameManager object, so one can reach another with
		// GetComponent, as MainScript.StartGame does for ScoreManager.
		GlobalHighScoreDataScript global = gameManager.AddComponent<GlobalHighScoreDataScript>();

		// The house banner, nested four deep: its script names the top object "housead".
		GameObject ui = Go("UI Root");
		// The innermost Go runs first. Creation order is therefore HouseAd, Anchor, Panel, Frame,
		// and then Banner, which sits four levels below HouseAd.
		GameObject frame = Go("Frame", Go("Panel", Go("Anchor", Go("HouseAd", ui))));
		Go("Banner", frame).AddComponent<UITexture>().gameObject.AddComponent<houseadnew>();

		// The screens.
		ClickManager click = Go("ClickManager", ui).AddComponent<ClickManager>();
		// MainScript and ScoreManager hold the same ClickManager.
		main.clickManager = score.clickManager = click;
		// Every screen starts inactive, so nothing but the ClickManager object is live under UI
		// Root after the load.
		click.mainMenuHid = Go("MainMenuHud", ui, false);
		click.soundSpriteMainMenu = Sprite("SoundSprite", click.mainMenuHid);
		Label("Buttons", click.mainMenuHid, "PLAY  SHOP  MISSIONS  HIGHSCORE  SOUND");
		click.titleHud = Go("TitleHud", ui, false);
		Label("Title", click.titleHud, "UNICORN DASH");
		GameObject rate = Go("RateThisAppHud", ui, false);
		Label("RateText", rate, "Rate this game?");
		MainMenuScript menu = click.mainMenuHid.AddComponent<MainMenuScript>();
		menu.rateThisAppHud = rate;
		menu.clickManager = click;

		GameObject play = click.gamePlayHud = Go("GamePlayHud", ui, false);
		score.scoreLabel = Label("ScoreLabel", play, "0");
		score.coinLabel = Label("CoinLabel", play, "0");
		// ScoreManager and ClickManager hold this one label, so both write the same multiplier
		// text.
		score.multilplierLabel = click.multiplierLabel = Label("MultiplierLabel", play, "1X");
		click.powerupPanel = Go("PowerupPanel", play, false);
		click.powerUpImage = Sprite("PowerUpImage", click.powerupPanel);
		click.progressBar = Go("ProgressBar", click.powerupPanel);
		click.progressBar.AddComponent<UISlider>();
		click.tapPanel = Go("TapPanel", play, false);
		click.tiltPanel = Go("TiltPanel", play, false);
		// MainScript.ShowTutText plays this tween forward. Host.Show lists a label that carries a
		// UITweener only while the tween's direction is Forward.
		click.TutBottomPanel = Label("TutBottomPanel", play, "Swipe up to jump, tap to dash").gameObject.AddComponent<UITweener>();
		GameObject token = Go("MissionToken", play, false);
		score.missionCompleteLabel = Label("MissionCompleteLabel", token);
		// ScoreManager and ClickManager drive the same tween on the mission token.
		score.missionTokenUItweener = click.missionTokenPanel = token.AddComponent<UITweener>();
		GameplayHudScript playScript = play.AddComponent<GameplayHudScript>();
		playScript.powerupPanel = click.powerupPanel;
		playScript.clickManager = click;

		click.gamePauseHud = playScript.gamePauseHud = Go("GamePauseHud", ui, false);
		click.soundSpriteGamePause = Sprite("SoundSpritePause", click.gamePauseHud);
		click.gamePauseHud.AddComponent<GamePauseHandleScript>();
		Label("Paused", click.gamePauseHud, "PAUSED");

		click.missionHud = Go("MissionHud", ui, false);
		MissionHandleScript missions = click.missionHud.AddComponent<MissionHandleScript>();
		missions.mainmenuHud = click.mainMenuHid;
		missions.missionNo = Label("MissionNo", click.missionHud);
		missions.missionLabel = Label("MissionLabel", click.missionHud);

		click.inAppPurchaseHud = Go("InAppPurchaseHud", ui, false);
		Label("StoreText", click.inAppPurchaseHud, "Coin packs");
		click.inAppPurchaseHud.AddComponent<InAppPurchaseScript>().mainmenuHud = click.mainMenuHid;
		click.getCoinsHud = Go("GetCoinsHud", ui, false);
		Label("GetCoinsText", click.getCoinsHud, "Get more coins");
		click.powerUpsHud = Go("PowerUpsHud", ui, false);
		PowerUpsManagementScr shop = click.powerUpsHud.AddComponent<PowerUpsManagementScr>();
		shop.getCoinsHud = click.getCoinsHud;
		shop.mainMenuHud = click.mainMenuHid;
		shop.totalCoinsLabel = Label("TotalCoins", click.powerUpsHud);
		// Builds four shop rows in the order Magnet, Shield, Boost, Multiplier. The field
		// assignments below rely on index i matching names[i].
		GameObject[] rows = new GameObject[4];
		string[] names = { "Magnet", "Shield", "Boost", "Multiplier" };
		UILabel[] prices = new UILabel[4];
		UISlider[] bars = new UISlider[4];
		GameObject[] coinSprites = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			rows[i] = Go(names[i] + "Row", click.powerUpsHud);
			prices[i] = Label(names[i] + "Price", rows[i]);
			bars[i] = Go(names[i] + "Level", rows[i]).AddComponent<UISlider>();
			coinSprites[i] = Sprite(names[i] + "Coin", rows[i]).gameObject;
		}
		// For example, prices[1] is the ShieldRow label, so it goes to the shield field.
		shop.magnetCoinsLabel = prices[0]; shop.shiledCoinsLabel = prices[1]; shop.boostCoinsLabel = prices[2]; shop.multiplierCoinsLabel = prices[3];
		shop.magnetProgressbar = bars[0]; shop.shiledProgressbar = bars[1]; shop.boostProgressbar = bars[2]; shop.multiplierProgressbar = bars[3];
		shop.magnetCoinSprite = coinSprites[0]; shop.shieldCoinSprite = coinSprites[1]; shop.boostCoinSprite = coinSprites[2]; shop.multiplierCoinSprite = coinSprites[3];

		GameObject high = click.highscoreHud = Go("HighscoreHud", ui, false);
		GetSetHighscoreScript highScript = high.AddComponent<GetSetHighscoreScript>();
		highScript.globalHighScoreDataScript = global;
		highScript.scoreHandler = score;
		highScript.clickManager = click;
		highScript.EnterYourNameHUD = Go("EnterYourNameHud", high, false);
		// The host's "type" action finds this label by its name. Host.Target finds objects by name
		// only while they are active, so EnterYourNameHud and HighscoreHud must both be on.
		highScript.playerName = Label("PlayerName", highScript.EnterYourNameHUD, "Player Name");
		highScript.GlobalLeaderBoardHUD = Go("GlobalLeaderBoardHud", high, false);
		// GetSetHighscoreScript and GlobalHighScoreDataScript share this loading sprite.
		highScript.loadingSpriteNew = global.loadingSpriteNew = Go("LoadingSprite1", high, false);
		// This is a direct child of UI Root rather than of HighscoreHud, so Host.Show reports it
		// as its own screen when active.
		highScript.connectionFailure = Go("ConnectionFailure", ui, false);
		Label("FailureText", highScript.connectionFailure, "No connection");
		GameObject topFive = Go("TopFive", high);
		global.loadingSprite = Go("LoadingSprite", topFive, false);
		// Builds two leaderboards of five rows each. The arrays ending in 1 fill
		// GlobalLeaderBoardHud, and the others fill TopFive. The loopback server returns at most
		// five entries, one per row.
		global.nameLabels = new UILabel[5]; global.rankLabels = new UILabel[5]; global.scoreLabels = new UILabel[5];
		global.nameLabels1 = new UILabel[5]; global.rankLabels1 = new UILabel[5]; global.scoreLabels1 = new UILabel[5];
		for (int i = 0; i < 5; i++)
		{
			// Row and label names repeat under both parents. Scripts reach the rows through the
			// arrays, because a search by name cannot tell the two sets apart.
			GameObject row1 = Go("Row" + (i + 1), highScript.GlobalLeaderBoardHUD);
			global.rankLabels1[i] = Label("Rank1", row1);
			global.nameLabels1[i] = Label("Name1", row1);
			global.scoreLabels1[i] = Label("Score1", row1);
			GameObject row = Go("Row" + (i + 1), topFive);
			global.rankLabels[i] = Label("Rank", row);
			global.nameLabels[i] = Label("Name", row);
			global.scoreLabels[i] = Label("Score", row);
		}

		click.gameOverHud = Go("GameOverHud", ui, false);
		click.coinsGameoverLabel = Label("CoinsLabel", click.gameOverHud);
		click.scoreGameoverLabel = Label("ScoreLabel", click.gameOverHud);
		GameOverScript gameOver = click.gameOverHud.AddComponent<GameOverScript>();
		gameOver.scoreHandler = score;
		gameOver.signin_button = Go("SignIn", click.gameOverHud);
		gameOver.signout_button = Go("SignOut", click.gameOverHud, false);
		click.gameOverHud.AddComponent<ShowAd>();
		click.googleGameServicesHUD = Go("GoogleGameServicesHud", ui, false);
		Label("ServicesText", click.googleGameServicesHUD, "Google Play Games");

		// Ads and analytics.
		GameObject ads = Go("Ads");
		ads.AddComponent<AdsHandler>();
		ads.AddComponent<VideoAdHandler>();
		Go("AnalyticsManager").AddComponent<AnalyticsManager>();
		AnalyticsBehaviour started = Go("GameStartEvent").AddComponent<AnalyticsBehaviour>();
		// These fields are private, so Set writes them the way the inspector would. This event is
		// marked to fire on start.
		Set(started, "_onStart", true);
		Set(started, "_category", CategoryType.Game);
		Set(started, "_actionType", ActionType.Start);
		GameObject adButton = Go("HouseAdButton", ui);
		adButton.AddComponent<Image>();
		Button button = adButton.AddComponent<Button>();
		adButton.AddComponent<HouseAdEnabler>();
		AnalyticsBehaviour adEvent = adButton.AddComponent<AnalyticsBehaviour>();
		// Ties the ad analytics event to this Button. The host's "press HouseAdButton" calls Press
		// on the Button component found here.
		Set(adEvent, "_button", button);
		Set(adEvent, "_category", CategoryType.AD);
		Set(adEvent, "_actionType", ActionType.Start);
		Set(adEvent, "_adType", AdType.User);

		// The camera, its sounds, and the runner with its effects and power range.
		GameObject player = Go("Player", null, new Vector3(0, 2, 0));
		CameraFollow follow = Go("CameraGo", null, new Vector3(0, 12, -25)).AddComponent<CameraFollow>();
		follow.target = player.transform;
		AudioManager audio = Go("AudioManager", follow.gameObject).AddComponent<AudioManager>();
		// The AudioSource sits on AudioManager's own object, because AudioManager.Awake looks it
		// up there. ClickManager also holds it.
		click.audioSource = audio.gameObject.AddComponent<AudioSource>();
		audio.dashSound = new AudioClip { name = "dash" };
		audio.powerUpSound = new AudioClip { name = "powerup" };
		audio.coinGrabSound = new AudioClip { name = "coin" };
		// Host.Touch skips CharacterController colliders when it chooses a partner, so the
		// runner's own collider is never offered to itself.
		player.AddComponent<CharacterController>();
		MovementScript move = player.AddComponent<MovementScript>();
		move._pegAnimation = player.AddComponent<Animator>();
		move.clickManager = click;
		move.maxSpeed = 60;
		move.gravity = 65;
		move.jumpSpeed = 30;
		Go("Dash_FBX", player, false);
		move.shadow = Go("Shadow", player);
		move.runningPuff = Go("RunningPuff", player);
		move.coinPfxArr = new[] { Go("CoinPfx", player, false), Go("CoinPfx", player, false), Go("CoinPfx", player, false) };
		move.ObstaclePFX = Go("ObstaclePFX", player, false);
		move.powerUpPFX = Go("PowerUpPFX", player, false);
		move.magnetPFX = Go("MagnetPFX", player, false);
		move.shiledPFX = Go("ShieldPFX", player, false);
		// The host's "pass" action finds this object by the name PowerRange and sends it
		// OnTriggerExit.
		Go("PowerRange", player).AddComponent<PowerRangeScript>();

		// The track pieces: nine pools, type 4 being the broken track.
		GameObject[][] pools = new GameObject[9][];
		for (int type = 0; type < 9; type++)
		{
			// Type 0 gets 40 pieces and each of the other eight types gets 6, so 88 pieces in all.
			// The objects are named Env1 to Env9 after type + 1.
			pools[type] = new GameObject[type == 0 ? 40 : 6];
			for (int i = 0; i < pools[type].Length; i++)
			{
				GameObject piece = Go("Env" + (type + 1), null, false);
				piece.AddComponent<Renderer>();
				WaypointsScript waypoints = piece.AddComponent<WaypointsScript>();
				// Id 2 marks the broken track, type 4, named Env5.
				// MainScript.ActivateBrokkentrackCollider acts only on pieces with this id.
				waypoints.platformId = type == 4 ? 2 : 1;
				// All positions here are local. The spawn point sits at z 45, the boost jump at
				// 80, and the end and destroy points at 90.
				waypoints.spawnPoint = Go("SpawnPoint", piece, new Vector3(0, 0, 45)).transform;
				waypoints.waterFall1 = Go("WaterFall1", piece);
				waypoints.waterFall2 = Go("WaterFall2", piece);
				if (type == 4) waypoints.sideColliderBrokenTrack = Go("SideCollider", piece);
				Go("EndPoint", piece, new Vector3(0, 0, 90));
				Go("BoostJumpCollider", piece, new Vector3(0, 0, 80), true, "BoostJump");
				Go("EnvDestroyPoint", piece, new Vector3(0, 0, 90), true, "EnvDestroyPoint");
				pools[type][i] = piece;
			}
		}
		platforms.environment1 = pools[0]; platforms.environment2 = pools[1]; platforms.environment3 = pools[2];
		platforms.environment4 = pools[3]; platforms.environment5 = pools[4]; platforms.environment6 = pools[5];
		platforms.environment7 = pools[6]; platforms.environment8 = pools[7]; platforms.environment9 = pools[8];
		platforms.tutCollider = Go("TutCollider", null, true, "TutCollider");
		EngineHost.MakePrefab(platforms.tutCollider);

		// Obstacles, coins, power-ups, coin patterns and the gong.
		string[] obstacleTags = { "obstacle", "obstacle", "obstacle", "obstacle", "obstacle", "obstacle", "Thorn", "Blade", "Fire", "obstacle", "obstacle", "obstacle" };
		pooling.obstaclePool = new GameObject[obstacleTags.Length];
		for (int i = 0; i < obstacleTags.Length; i++)
		{
			GameObject obstacle = Go(obstacleTags[i] == "obstacle" ? "Crystal" : obstacleTags[i], null, false);
			// The tag sits on the child Collider, not on the pooled object. The JumpCol child sits
			// 6 units above the obstacle.
			Go("Collider", obstacle, true, obstacleTags[i]);
			Go("JumpCol", obstacle, new Vector3(0, 6, 0), true, "JumpCol");
			pooling.obstaclePool[i] = obstacle;
		}
		pooling.CoinsPool = new GameObject[60];
		// Each of the 60 pooled coins is tagged Coins and carries a Collider, so "hit Coins" can
		// find the nearest active one.
		for (int i = 0; i < 60; i++) pooling.CoinsPool[i] = Go("Coin", null, false, "Coins");
		string[] powerUps = { "Shield", "Boost", "Magnet", "Multiplier" };
		pooling.powerUpsPool = new GameObject[4];
		// The assignment inside the call stores the power-up in the pool. A child Collider is then
		// tagged with the power-up's name, which "hit Shield" would match.
		for (int i = 0; i < 4; i++) Go("Collider", pooling.powerUpsPool[i] = Go(powerUps[i] + "PowerUp", null, false), true, powerUps[i]);
		pooling.pattern = new GameObject[2];
		for (int i = 0; i < 2; i++)
		{
			pooling.pattern[i] = Go("CoinPattern" + i, null, false);
			// Places five coins at height 3 and z 0, 8, 16, 24 and 32. The PatternEnd marker,
			// tagged CoinsPat, sits at z 40.
			for (int c = 0; c < 5; c++) Go("Coin", pooling.pattern[i], new Vector3(0, 3, c * 8), true, "Coins");
			Go("PatternEnd", pooling.pattern[i], new Vector3(0, 0, 40), true, "CoinsPat");
		}
		// Sets three lanes at x -4, 0 and 4.
		pooling.pathLane = new float[] { -4, 0, 4 };
		pooling.Gong = Go("Gong", null, false);
		Go("GongTrigger", pooling.Gong, true, "Gong");
	}

	/// <summary>NGUI's inventory example, the tap hint, a sprite sheet and particles, each on its own object.</summary>
	static void Extras()
	{
		GameObject ui = Go("UI Root");
		InvDatabase database = Go("ItemDatabase").AddComponent<InvDatabase>();
		string[] items = { "Sword", "Shield", "Axe" };
		for (int i = 0; i < 3; i++)
		{
			GameObject model = Go(items[i] + "Model");
			EngineHost.MakePrefab(model);
			// The ids come out as 10, 20 and 30. Only Shield takes the Shield slot; the other two
			// are weapons, and every item has levels 5 to 10.
			database.items.Add(new InvBaseItem { id16 = 10 * (i + 1), name = items[i], slot = i == 1 ? InvBaseItem.Slot.Shield : InvBaseItem.Slot.Weapon, minItemLevel = 5, maxItemLevel = 10, attachment = model });
		}
		GameObject hero = Go("Character");
		InvEquipment equipment = hero.AddComponent<InvEquipment>();
		// Id 99 matches no item, so InvDatabase.FindByID returns null for it through
		// FirstOrDefault.
		hero.AddComponent<EquipItems>().itemIDs = new[] { 10, 20, 99 };
		Go("RightHand", hero).AddComponent<InvAttachmentPoint>().slot = InvBaseItem.Slot.Weapon;
		// InvEquipment.Replace attaches to every child point whose slot matches. An equipped
		// weapon therefore goes to both RightHand and Back.
		Go("Back", hero).AddComponent<InvAttachmentPoint>().slot = InvBaseItem.Slot.Weapon;
		Go("LeftHand", hero).AddComponent<InvAttachmentPoint>().slot = InvBaseItem.Slot.Shield;
		Go("RandomItemButton", ui).AddComponent<EquipRandomItem>().equipment = equipment;
		GameObject bag = Go("Inventory", ui);
		UIEquipmentSlot worn = Go("WeaponSlot", bag).AddComponent<UIEquipmentSlot>();
		worn.equipment = equipment;
		worn.slot = InvBaseItem.Slot.Weapon;
		// UIItemSlot.Update writes the worn item's name here, or "" when the slot is empty, in
		// which case Host.Show omits the label.
		worn.label = Label("WeaponLabel", worn.gameObject);
		UIStorageSlot stored = Go("StorageSlot", bag).AddComponent<UIStorageSlot>();
		// The storage lives on the Inventory object, and this slot holds a reference to it.
		stored.storage = bag.AddComponent<UIItemStorage>();
		stored.label = Label("StorageLabel", stored.gameObject);

		TapAnim tap = Go("TapHint", ui).AddComponent<TapAnim>();
		tap.isTap = true;
		tap.tapAnimGo = Sprite("TapSprite", tap.gameObject).gameObject;
		tap.tapSpriteAnim = tap.tapAnimGo.AddComponent<UISpriteAnimation>();
		Go("SpriteSheet").AddComponent<Renderer>().gameObject.AddComponent<SpriteSheetTest>();
		GetSetParticle particles = Go("Particles").AddComponent<GetSetParticle>();
		// The emitter is added to the same object as GetSetParticle, which holds a reference to
		// it.
		particles.particleEmitter = particles.gameObject.AddComponent<ParticleEmitter>();
		// The collider object is tagged Coins, so it also gets a Collider from Go.
		EngineHost.MakePrefab(particles.colllideGo = Go("CoinCollider", null, true, "Coins"));
	}
}

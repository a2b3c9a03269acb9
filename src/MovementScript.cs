/*
 * Drives a runner character each frame. While the game is running, it ramps forward speed toward
 * maxSpeed, moves a CharacterController under gravity, jumps and dashes from SwipeScript input,
 * and steers sideways from the accelerometer within x of -6 to 6. Trigger contacts decide death,
 * obstacle smashing, coin pickup and power-up pickup. Power-ups set MainScript.playerState and
 * schedule ResetPlayerState through Invoke, after a duration read from VirtualStore in Start.
 * Death is a two-step handshake: collision code writes GameOverHit or a fall writes GameOverFall,
 * and the next Update turns either into GameOver once. Dash, boost and their timed resets share
 * speed, gravity, jumpSpeed and speedBeforeBoost, so the order in which those calls run matters.
 */
using UnityEngine;
using System.Collections;

public class MovementScript : MonoBehaviour
{
	public ClickManager clickManager;
	public GameObject shadow;
	public GameObject runningPuff;
	GameObject dashFbx;
	VirtualStore virtualStore;

	/// <summary>
	/// Seconds each power-up lasts, set once in Start from the stored upgrade levels. Each value is
	/// passed both to Invoke and to the power-up bar.
	/// </summary>
	float magnetTime, boostTime, shielsTime, multiplierTime;

	/// <summary>
	/// zeroAc is the resting tilt sampled in Start; curAc is the smoothed offset from it that
	/// NormalizeAccelerometer uses.
	/// </summary>
	Vector3 zeroAc;
	Vector3 curAc;

	Vector3 startVec;

	/// <summary>
	/// While false, the obstacle, Thorn, Blade and Fire checks in OnTriggerEnter are skipped
	/// entirely; ResetPlayerState clears it for 3 seconds after Boost or Shield ends.
	/// </summary>
	bool canHitObstacles;
	public GameObject[] coinPfxArr;
	public GameObject ObstaclePFX;
	public GameObject powerUpPFX;
	public GameObject magnetPFX;
	public GameObject shiledPFX;
	AudioManager audioManager;
	GameObject cameraGo;
	Transform obstaclePFXTransform, powerUpPFXTransform;

	CharacterController controller;
	public float maxSpeed;
	float speed;
	public float gravity;
	public float jumpSpeed;
	Vector3 moveDirection = Vector3.zero;
	MainScript mainScript;
	SwipeScript swipeScript;
	ScoreManager scoreManager;
	PoolingScript poolingScript;
	CameraFollow cameraFollow;
	GameObject gameManager;
	public PlayerAnimations playerAnimation;

	/// <summary>
	/// Holds this frame's sideways input; during gong flight Update reads its sign to pick the left
	/// or right animation.
	/// </summary>
	Vector3 dir;
	float tiltangle = 0;
	bool isJumping;
	bool isGameover;
	/// <summary>
	/// gongState is set by a Gong trigger and arms the next BoostJump; isGong is true while that
	/// flight lasts. Both clear when the player lands on a Platform.
	/// </summary>
	public bool isGong;
	public bool gongState;

	public AnimationClip[] animationClip;

	float accelerometerSpeed;

	/// <summary>
	/// Score time at which speed next steps up; after each step it moves 20 seconds past the
	/// current timeCounter.
	/// </summary>
	float timeIntervalToIncreaseSpeed;

	/// <summary>
	/// Speed restored when a dash or boost ends.
	/// </summary>
	float speedBeforeBoost;

	Transform _transform;

	[Space]
	public Animator _pegAnimation;
	
	void Awake()
	{
		canHitObstacles = true;
		isJumping = true;//Set it to true to start the game with free fall.
		speed = 0f;
		// With int arguments Random.Range excludes the upper bound, so the first speed-up comes at
		// 90 to 119 seconds of score time.
		timeIntervalToIncreaseSpeed = Random.Range(90, 120);
		_transform = transform;

		obstaclePFXTransform = ObstaclePFX.transform;
		powerUpPFXTransform = powerUpPFX.transform;

		cameraGo = GameObject.Find("CameraGo");
		cameraFollow = cameraGo.GetComponent<CameraFollow>();

		// These lookups need objects named CameraGo, its child AudioManager and this object's
		// child Dash_FBX; if any is absent, the chained call fails with a null reference.
		audioManager = cameraGo.transform.FindChild("AudioManager").GetComponent<AudioManager>();
		dashFbx = _transform.FindChild("Dash_FBX").gameObject;
	}

	void Start()
	{
		// The tilt at start becomes the neutral reference for NormalizeAccelerometer.
		zeroAc = Input.acceleration;
		curAc = Vector3.zero;

		accelerometerSpeed = 70f;

		controller = GetComponent<CharacterController>();
		gameManager = GameObject.Find("GameManager");
		mainScript = gameManager.GetComponent<MainScript>();
		swipeScript = gameManager.GetComponent<SwipeScript>();
		scoreManager = gameManager.GetComponent<ScoreManager>();
		poolingScript = gameManager.GetComponent<PoolingScript>();
		virtualStore = gameManager.GetComponent<VirtualStore>();

		// PlayerPrefs.GetInt returns 0 for a key never saved, so a never-upgraded power-up passes
		// level 0 to checkLevel.
		magnetTime = virtualStore.checkLevel(PlayerPrefs.GetInt("MagnetLevel"));
		shielsTime = virtualStore.checkLevel(PlayerPrefs.GetInt("ShieldLevel"));
		boostTime = virtualStore.checkLevel(PlayerPrefs.GetInt("BoostLevel"));
		multiplierTime = virtualStore.checkLevel(PlayerPrefs.GetInt("MultiplierLevel"));

		// Starts the run on the centre line x = 0, keeping height and depth.
		_transform.position = new Vector3(0,_transform.position.y,_transform.position.z);
		playerAnimation = PlayerAnimations.None;
		InitializeAnimationProperties();
	}

	void Update()
	{
		//Initial speed acceleration until max speed is not achieved
		if (mainScript.gameState == GameState.GameRunning)
		{
			// Speed rises 0.5 per running frame, not per second; from 0 it reaches a maxSpeed of
			// 60 after 120 frames.
			if (speed < maxSpeed)
			{
				speed += 0.5f;
			}

			_pegAnimation.SetFloat("Speed", speed);

			// The controller move runs before the sideways translate, so the x clamp applies to
			// the final position of the frame.
			UseCharacterController();
			UseAccelerometer();

			// Speed gains 2 per step until it reaches 100, and gravity gains 2 until it reaches
			// 90. For example, at speed 60 and timeCounter 100 past the threshold, speed becomes
			// 62 and the next step waits until 120.
			if (scoreManager.timeCounter > timeIntervalToIncreaseSpeed && speed < 100f)
			{
				speed += 2f;
				if (gravity < 90f)
				{
					gravity += 2f;
				}
				timeIntervalToIncreaseSpeed = scoreManager.timeCounter + 20f;//20 seconds;
			}

			// During gong flight, height is pulled toward y = 20 at 60 units per second when
			// boosted and 20 otherwise, while BoostJump has set gravity to 0.
			if (isGong)
			{
				if (mainScript.playerState == PlayerState.Boost)
				{
					_transform.position = Vector3.MoveTowards(_transform.position,
					                                          new Vector3(
						_transform.position.x,
						20f,
						_transform.position.z),
					                                          Time.deltaTime * 60f);
				}
				else
				{
					_transform.position = Vector3.MoveTowards(_transform.position,
					                                          new Vector3(
						_transform.position.x,
						20f,
						_transform.position.z),
					                                          Time.deltaTime * 20f);
				}


				if (dir.x > 0)
				{
					PlayMoveRightAnimation();
				}
				else
				{
					PlayMoveLeftAnimation();
				}
			}

			// Falling below y = -50 ends the run; the speed and gravity set here feed the single
			// final move in the fall branch.
			if (_transform.position.y < -50)
			{
				speed = 30;
				gravity = 100;
				mainScript.gameState = GameState.GameOverFall;
			}
		}

		// isGameover lets each branch run only once, and switching to GameOver stops the running
		// branch above. A fall calls GameOver with no delay; a hit waits 1.5 so the death
		// animation can play.
		if (mainScript.gameState == GameState.GameOverFall && !isGameover)
		{
			isGameover = true;
			mainScript.gameState = GameState.GameOver;
			dashFbx.SetActiveRecursively(false);
			runningPuff.SetActiveRecursively(false);

			clickManager.GameOver(0);
			
			// One last move with horizontal motion cleared; it runs only on this frame, because
			// the state is already GameOver.
			moveDirection.x = 0;
			moveDirection.z = 0;
			moveDirection.y -= gravity * Time.deltaTime;
			controller.Move(moveDirection * Time.deltaTime);
		}
		if (mainScript.gameState == GameState.GameOverHit && !isGameover)
		{
			isGameover = true;
			mainScript.gameState = GameState.GameOver;
			dashFbx.SetActiveRecursively(false);
			runningPuff.SetActiveRecursively(false);
			PlayDeathAnimation();
			shadow.SetActiveRecursively(false);
			clickManager.GameOver(1.5f);
		}
	}
	
	/// <summary>
	/// True from a tap until ResetPlayerAnimation ends the dash 1.4 seconds later. It blocks a
	/// second dash and lets obstacles be smashed; a Boost pickup clears it.
	/// </summary>
	bool _dash;
	/// <summary>
	/// moveDirection is rebuilt from forward × speed only while grounded, so in the air the takeoff
	/// velocity persists and gravity keeps adding to y. A jump needs an UP swipe while not already
	/// jumping, and it consumes the swipe.
	/// </summary>
	void UseCharacterController()
	{
		if (controller.isGrounded)
		{
			moveDirection = (_transform.forward) * speed;
			
			if ((swipeScript.swipeDirection == SwipeDirection.UP) && (!isJumping))
			{
				isJumping = true;
				swipeScript.swipeDirection = SwipeDirection.NO_SWIPE;
				moveDirection.y = jumpSpeed;
				shadow.SetActiveRecursively(false);
				runningPuff.SetActiveRecursively(false);
				PlayJumpAnimation();
			}
		}

		// The tap is consumed even when boost or a running dash makes it do nothing. In the air,
		// the dash also replaces moveDirection, so it takes effect at once and discards the
		// vertical speed built up so far.
		if (swipeScript.isTap)
		{
			swipeScript.isTap = false;
			if (mainScript.playerState != PlayerState.Boost && !_dash)
			{
				audioManager.PlayDashSound();
				if (isJumping)
				{
					//Moving forward
					if (mainScript.playerState != PlayerState.Boost)
					{	
						speedBeforeBoost = speed;
						speed = 110;
						moveDirection = (_transform.forward) * speed;
						dashFbx.SetActiveRecursively(true);
						_dash = true;
						StartCoroutine(ResetPlayerAnimation(1.4f, true));
					}
				}
				else
				{
					if (mainScript.playerState != PlayerState.Boost)
					{
						speedBeforeBoost = speed;
						speed = 110;
						dashFbx.SetActiveRecursively(true);
						_dash = true;
						StartCoroutine(ResetPlayerAnimation(1.4f, true));
					}
				}
			}
		}

		// Gravity accumulates in y every frame, and the whole vector is scaled by deltaTime into a
		// displacement.
		moveDirection.y -= gravity * Time.deltaTime;
		
		controller.Move(moveDirection * Time.deltaTime);
	}
	
	/// <summary>
	/// Only the x tilt is used, limited to magnitude 1 and then scaled by deltaTime × 70. A full
	/// tilt at 60 fps moves about 70 / 60 ≈ 1.17 units per frame in local space before the clamp.
	/// </summary>
	void UseAccelerometer()
	{
		dir = Vector3.zero;
		
		// we assume that device is held parallel to the ground
		// and Home button is in the right hand
		
		dir.x = Input.acceleration.x;
	
		// clamp acceleration vector to unit sphere
		if (dir.sqrMagnitude > 1)
			dir.Normalize();
		
		// Make it move per second instead of per frame...
		dir *= Time.deltaTime;
	
		_transform.Translate(dir.x * accelerometerSpeed, 0, 0);
		//Clamp x so that the player does not goes out of bounds horizontally
		_transform.position = new Vector3(Mathf.Clamp(_transform.position.x,-6,6),
		                                  _transform.position.y,
		                                  _transform.position.z);
	}

	/// <summary>
	/// Steers from the smoothed offset between current and start tilt, using the y axis × 10. The
	/// lerped value is negated on each call before being stored back.
	/// </summary>
	void NormalizeAccelerometer()
	{
		curAc = -Vector3.Lerp(curAc, Input.acceleration - zeroAc, Time.deltaTime * 5f);
		_transform.Translate(curAc.y * 10f, 0, 0);
		//Clamp x so that the player does not goes out of bounds horizontally
		_transform.position = new Vector3(Mathf.Clamp(_transform.position.x,-6,6),
		                                  _transform.position.y,
		                                  _transform.position.z);
	}
	
	void PlayRunAnimation()
	{
	}
	
	/// <summary>
	/// The Jump and Death bools drive the Animator; Jump is cleared when the player lands on a
	/// Platform.
	/// </summary>
	void PlayJumpAnimation()
	{
		_pegAnimation.SetBool("Jump", true);
	}
	
	void PlayDeathAnimation()
	{
		_pegAnimation.SetBool("Death", true);
	}

	void PlayDashAnimation()
	{
	}
	
	void PlayFlyAnimation()
	{
	}
	
	void PlayMoveLeftAnimation()
	{
	}
	
	void PlayMoveRightAnimation()
	{
	}
	
	void InitializeAnimationProperties()
	{
	}
	

	/// <summary>
	/// Landing counts only on colliders tagged Platform while jumping, and not after GameOver, so a
	/// dead player's shadow and puff stay hidden.
	/// </summary>
	void OnControllerColliderHit(ControllerColliderHit hit)
	{
		if (isJumping && hit.collider.tag == "Platform" && mainScript.gameState != GameState.GameOver)
		{
			isJumping = false;
			shadow.SetActiveRecursively(true);
			runningPuff.SetActiveRecursively(true);
			_pegAnimation.SetBool("Jump", false);
			if (isGong)
			{
				isGong = false;
				gongState = false;
			}
		}
	}

	/// <summary>
	/// Every tag test runs on its own with no early return. canHitObstacles gates only the hazards,
	/// so pickups still work during the grace period.
	/// </summary>
	void OnTriggerEnter (Collider collider)
	{
		if(collider.tag == "TutCollider")
		{
			mainScript.ShowTutText();
		}


		if (canHitObstacles)
		{
			//Player smashes the block when shielded, boosted, in gong state or dashing
			if (collider.tag == "obstacle")
			{
				// A protected hit disables the parent of the collider, so each obstacle collider
				// must sit under its root object. The single ObstaclePFX is reused and hidden
				// again after 1 second.
				if ((mainScript.playerState == PlayerState.Shield)
				    ||(mainScript.playerState == PlayerState.Boost)
				    ||(mainScript.playerState == PlayerState.Gong) 
				    ||(_dash))
				{
					collider.transform.parent.gameObject.SetActiveRecursively(false);
					
					ObstaclePFX.SetActiveRecursively(true);
					Invoke("DeactivateObstaclePfx", 1f);
					scoreManager.AddDashedObstacles();
					cameraFollow.startCameraShake = true;
				}
				else
				{
					mainScript.gameState = GameState.GameOverHit;
					PlayDeathAnimation();
				}
			}
			
			// Thorns kill unless the player has Shield or Boost; dash and Gong give no protection
			// here, and a thorn is never removed.
			if ((collider.tag == "Thorn")
			    && !((mainScript.playerState == PlayerState.Shield)
			    ||(mainScript.playerState == PlayerState.Boost)))
			{
				mainScript.gameState = GameState.GameOverHit;
				PlayDeathAnimation();
			}
			
			// Blade and Fire are removed under Shield or Boost and otherwise kill. The death
			// animation for these then comes from the GameOverHit branch in Update.
			if ((collider.tag == "Blade") 
			    && ((mainScript.playerState == PlayerState.Shield)
			    ||(mainScript.playerState == PlayerState.Boost)))
			{

				collider.transform.parent.gameObject.SetActiveRecursively(false);

			}
			else if (collider.tag == "Blade")
			{
				mainScript.gameState = GameState.GameOverHit;
			}
			
			if ((collider.tag == "Fire") 
			    && ((mainScript.playerState == PlayerState.Shield)
			    ||(mainScript.playerState == PlayerState.Boost)))
			{

				collider.transform.parent.gameObject.SetActiveRecursively(false);

			}
			else if (collider.tag == "Fire")
			{
				mainScript.gameState = GameState.GameOverHit;
			}
		}


		//Forcefully remove the boost brokken track after some  hit
		if (collider.tag == "BoostBrokken" && mainScript.playerState == PlayerState.Boost)
		{
			mainScript.ActivateBrokkentrackCollider();
		}

		//Increase the score if the player jumps the block
		if (collider.tag == "JumpCol")
		{
			scoreManager.AddJumpObstacles();
		}

		// Shield, Magnet and Multiplier are taken only in the Ordinary state; otherwise the pickup
		// stays in place. generateNextPowerUp stays false until ResetPlayerState sets it back.
		if (collider.tag == "Shield" && mainScript.playerState == PlayerState.Ordinary)
		{
			powerUpPFX.SetActiveRecursively(true);
			Invoke("DeactivatePowerUpPfx", 1f);
			shiledPFX.SetActiveRecursively(true);
			mainScript.generateNextPowerUp = false;
			mainScript.playerState = PlayerState.Shield;
			Invoke("ResetPlayerState", shielsTime);
			collider.transform.parent.gameObject.SetActiveRecursively(false);
			clickManager.ShowPowerupBar(shielsTime);
			audioManager.PlayPowerUpSound();
		}
		if (collider.tag == "Boost")
		{
			_dash = false;
			if (mainScript.playerState == PlayerState.Ordinary)
			{
				powerUpPFX.SetActiveRecursively(true);
				Invoke("DeactivatePowerUpPfx", 1f);
				mainScript.playerState = PlayerState.Boost;
				mainScript.generateNextPowerUp = false;
				//Double the score multiplier
				scoreManager.scoreMultiplier *= 2;
				gravity = 100;
				Invoke("ResetPlayerState", boostTime);
				//Move the player to a boost state; a running dash has already saved the speed
				if (!dashFbx.active)
					speedBeforeBoost = speed;
				speed = 110;
				jumpSpeed = 40;
				collider.transform.parent.gameObject.SetActiveRecursively(false);
				clickManager.ShowPowerupBar(boostTime);
				audioManager.PlayPowerUpSound();
				dashFbx.SetActiveRecursively(true);
			}
		}
		
		if (collider.tag == "Magnet" && mainScript.playerState == PlayerState.Ordinary)
		{
			powerUpPFX.SetActiveRecursively(true);
			Invoke("DeactivatePowerUpPfx", 1f);
			magnetPFX.SetActiveRecursively(true);
			mainScript.playerState = PlayerState.Magnet;
			mainScript.generateNextPowerUp = false;
			Invoke("ResetPlayerState", magnetTime);
			//Deactivate the power up
			collider.transform.parent.gameObject.SetActiveRecursively(false);
			clickManager.ShowPowerupBar(magnetTime);
			audioManager.PlayPowerUpSound();
		}

		if (collider.tag == "Multiplier" && mainScript.playerState == PlayerState.Ordinary)
		{
			powerUpPFX.SetActiveRecursively(true);
			Invoke("DeactivatePowerUpPfx", 1f);
			mainScript.playerState = PlayerState.Multiplier;
			mainScript.generateNextPowerUp = false;
			// Adds 1 here and ResetPlayerState subtracts 1; the label is refreshed both times.
			scoreManager.scoreMultiplier ++;
			Invoke("ResetPlayerState", multiplierTime);
			//Deactivate the power up
			collider.transform.parent.gameObject.SetActiveRecursively(false);
			clickManager.ShowPowerupBar(multiplierTime);
			clickManager.SetMultiplierLabel(scoreManager.scoreMultiplier);
			audioManager.PlayPowerUpSound();
		}
		
		
		// In gong state, gravity goes to 0, and ResetGong sets it to 70 after 8 seconds. Without
		// gong state, only a boosted player is launched with jumpSpeed, even in mid-air; anyone
		// else passes through.
		if (collider.tag == "BoostJump")
		{
			//In case of gong
			if (gongState)
			{
				gravity = 0;
				isGong = true;
				Invoke("ResetGong", 8f);
				
				PlayJumpAnimation();
				isJumping = true;
				PlayFlyAnimation();
			}
			else if (mainScript.playerState == PlayerState.Boost)
			{
				moveDirection.y = jumpSpeed;
				PlayJumpAnimation();
				isJumping = true;
			}
		}
		
		//Collecting coins
		if (collider.tag == "Coins")
		{
			//player collides with the coin
			//reuse the particle
			foreach( GameObject coinPfx  in coinPfxArr)
			{
				// Takes the first inactive coin effect from the pool and hides it after 1 second;
				// if all are busy, none is shown, but the coin still counts.
				if(!coinPfx.active)
				{
					coinPfx.SetActiveRecursively(true);
					StartCoroutine(DeactivateCoinPfx(coinPfx));

					break;
				}
			}
			scoreManager.SaveCoins(1);
			
			//Deactivate the coins
			collider.gameObject.SetActiveRecursively(false);
			audioManager.PlayCoinGrabSound();
		}

		//to start gong section
		if (collider.tag == "Gong")
		{
			// Layout is relative to the player with x forced to 0. From player z = 1000, the first
			// coin row starts at z = 1150 and 15 units higher, the gong pattern is at 1300, and
			// the second coin row is at 1350.
			gongState = true;
			Vector3 generateTempPos = transform.position + new Vector3(0, 15, 150);
			generateTempPos.x = 0;
			poolingScript.PlaceCoins(10, new Vector3(0, 0, 8), generateTempPos);
			//place gongs after the coins
			generateTempPos += new Vector3(0,0,150);
			poolingScript.ActivatePatternGong(generateTempPos);

			generateTempPos += new Vector3(0,0,50);
			poolingScript.PlaceCoins(10, new Vector3(0, 0, 8), generateTempPos);
		}
	}

	//Reset the player state from power up state to normal state
	void ResetPlayerState()
	{
		// Runs through Invoke and branches on the state at that moment. Ending a boost sets
		// jumpSpeed to 30 and gravity to 65 whatever they were before, then gives 3 seconds
		// without hazard checks.
		if (mainScript.playerState == PlayerState.Boost)
		{
			// speedBeforeBoost holds the speed from before the pickup, or from before a dash that
			// was running then.
			speed = speedBeforeBoost;
			scoreManager.scoreMultiplier /= 2;
			dashFbx.SetActiveRecursively(false);
			jumpSpeed = 30;
			gravity = 65;
			canHitObstacles = false;
			Invoke("AlowPlayerHitObstacles", 3f);
		}
		else if (mainScript.playerState == PlayerState.Shield)
		{
			shiledPFX.SetActiveRecursively(false);
			canHitObstacles = false;
			Invoke("AlowPlayerHitObstacles", 3f);
		}
		else if (mainScript.playerState == PlayerState.Magnet)
		{
			magnetPFX.SetActiveRecursively(false);
		}
		else if (mainScript.playerState == PlayerState.Gong)
		{
		}
		else if (mainScript.playerState == PlayerState.Multiplier)
		{
			scoreManager.scoreMultiplier--;
			clickManager.SetMultiplierLabel(scoreManager.scoreMultiplier);
		}
		mainScript.generateNextPowerUp = true;
		mainScript.playerState = PlayerState.Ordinary;
	}
	
	void AlowPlayerHitObstacles()
	{
		canHitObstacles = true;
	}

	/// <summary>
	/// Ends a dash after the delay unless the game is over or a boost is active; when boosted,
	/// ResetPlayerState restores the speed instead.
	/// </summary>
	IEnumerator ResetPlayerAnimation(float time, bool IsDash = false)
	{
		yield return new WaitForSeconds(time);
		if (mainScript.gameState != GameState.GameOver)
		{
			if (IsDash)
			{
				if (mainScript.playerState != PlayerState.Boost)
				{
					speed = speedBeforeBoost;
					dashFbx.SetActiveRecursively(false);
					_dash = false;
				}
			}
		}
	}

	/// <summary>
	/// Only gravity changes here; isGong stays true until the player lands on a Platform.
	/// </summary>
	void ResetGong()
	{
		gravity = 70;
	}
	void DeactivateObstaclePfx()
	{
		ObstaclePFX.SetActiveRecursively(false);
	}

	/// <summary>
	/// Each coin effect gets its own coroutine, so several can be shown and hidden independently.
	/// </summary>
	IEnumerator DeactivateCoinPfx(GameObject coinPfx)
	{
		yield return new WaitForSeconds(1f);
		coinPfx.SetActiveRecursively(false);
	}

	/// <summary>
	/// powerUpPFX is a single shared effect, so a second pickup within 1 second is hidden by the
	/// first pickup's pending call.
	/// </summary>
	void DeactivatePowerUpPfx()
	{
		powerUpPFX.SetActiveRecursively(false);
	}
}

/*
 * Lists the phases a game passes through, including two distinct game-over causes.
 */
using UnityEngine;
public enum GameState{

		GameReady,
		GameRunning,
		GamePause,
		GameOverFall,
		GameOverHit,
		GameOver
}

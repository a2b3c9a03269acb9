/*
 * Enumerates the player's animations, including flying variants and a final None.
 */
using UnityEngine;
public enum PlayerAnimations
{
	Run,
	Jump,
	Dead1,
	Dash,
	fly,
	MoveLeftFly,
	MoveRightFly,
	None
}

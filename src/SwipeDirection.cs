/*
 * Enumerates the four swipe directions plus NO_SWIPE for input without a swipe.
 */
using UnityEngine;
public enum SwipeDirection
{
	RIGHT,
	LEFT,
	UP,	
	DOWN,
	NO_SWIPE
}

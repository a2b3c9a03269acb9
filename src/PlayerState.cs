/*
 * Enumerates the player's seven states, Shield through Multiplier, ending with Ordinary.
 */
using UnityEngine;

public enum PlayerState 
{
	Shield,
	Boost,
	Gong,
	Magnet,
	CoinDoubler,
	Multiplier,
	Ordinary
}

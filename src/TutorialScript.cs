/*
 * Keeps a MainScript field that is never assigned; Awake is empty.
 */
using UnityEngine;

public class TutorialScript : MonoBehaviour {
	
	private MainScript mainScript;

	void Awake () 
	{
		
	}
}

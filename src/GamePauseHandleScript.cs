/*
 * Component whose Unity lifecycle handlers are all empty.
 */
using UnityEngine;

public class GamePauseHandleScript : MonoBehaviour {
	
	void Start () {
	
	}
	
	void Update () {
	
	}
	
	void OnEnable(){
	}
	
	void OnDisable(){
	}
}

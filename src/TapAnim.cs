/*
 * Plays a tap sprite animation on request and hides this object when the end event fires; when
 * isTap is set, the tap animation object is also hidden on enable and at the end.
 */
using UnityEngine;

public class TapAnim : MonoBehaviour {


	public GameObject tapAnimGo;

	public GameObject jumpInitialArrow;

	public UISpriteAnimation tapSpriteAnim;

	public bool isTap;
	public bool isJump;


	void Start () {
			
	}

	void OnEnable(){
		if (isTap) {
			tapAnimGo.SetActiveRecursively(false) ;
		}
	}

	void PlayTapAnim(){
		tapAnimGo.SetActiveRecursively(true) ;
		tapSpriteAnim.Reset ();
	}

	void EndAnimationEvent(){

		if (isTap) {
			tapAnimGo.SetActiveRecursively(false) ;
			gameObject.SetActiveRecursively(false);
		}else{
			gameObject.SetActiveRecursively(false);
		}

	}
}

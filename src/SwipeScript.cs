/*
 * Reads touch input each frame while the GameManager object's MainScript reports GameRunning, and
 * publishes the result in swipeDirection and isTap. SwipeMobile tracks the peak upward movement of
 * the first touch and decides on release between an UP swipe and a tap. SwipeObject and
 * SwipeByTouch classify a mouse or touch drag into four directions by its angle from screen up.
 */
using UnityEngine;

public class SwipeScript : MonoBehaviour {
	
	private Vector3 mousePos;
	private bool startSwipe = false;
	private bool touchMoved = false;
	private	Vector3 startPos, EndPos;
	private float _angleSwipe;
	private float xSign, ySign;
	private Vector2 fingerStartPos = Vector2.zero;
	
	public SwipeDirection swipeDirection;
	
	private float minSwipeDist = 50.0f;
	private float maxSwipeTime = 0.5f;
	private float fingerStartTime;
	private bool isSwipe;
	public bool isTap = false;
	public bool checkMouseUp = false;
	private float timeInterval;
	private float swipeForce;
	private GameObject gameMngr;
	/// <summary>
	/// Update depends on gameMngr, so this lookup by name must find the GameManager object.
	/// </summary>
	void Start () {
		gameMngr = GameObject.Find ("GameManager");
		swipeDirection = SwipeDirection.NO_SWIPE;
	}

	void Update () {
		if (gameMngr.GetComponent<MainScript>().gameState == GameState.GameRunning) {
			SwipeMobile();
		}
	}
	void SwipeMobile () {
			if (Input.touchCount > 0) {
				// swipeForce holds the largest upward per-frame movement of the first touch, in
				// pixels.
				if (Input.GetTouch(0).deltaPosition.y > swipeForce) {
					swipeForce = Input.GetTouch(0).deltaPosition.y;
				}
				if (Input.GetTouch(0).phase == TouchPhase.Ended) {
					// Example: a peak of 5 pixels in one frame gives UP, while a peak of 1.5 sets
					// isTap.
					if (swipeForce > 2.0f) {
						swipeDirection = SwipeDirection.UP;		
					}
					else {
						isTap = true;
					}
					// Cleared on release so the next touch measures its own peak.
					swipeForce = 0.0f;
				}
			}	
	}
	void SwipeObject () {
		
		// The start position is stored on press, and the drag is measured 0.1 seconds later.
		if (Input.GetMouseButton (0) && Input.GetMouseButtonDown(0)) {
			
			mousePos	=	Input.mousePosition;
			timeInterval = Time.time + 0.1f;
			checkMouseUp = true;
		}
		
		if (checkMouseUp && Time.time > timeInterval) {
			
			checkMouseUp = false;
			mousePos	=	Input.mousePosition - mousePos;
			_angleSwipe	=	Vector3.Angle(mousePos,Vector3.up);
			
			xSign		= 	Mathf.Sign(mousePos.x);
			ySign		=	Mathf.Sign(mousePos.y);

			// A squared length of 250 is about 15.8 pixels; shorter drags count as taps.
			if(mousePos.sqrMagnitude > 250.0f){
				// The angle from up selects the direction. Example: a drag of (20, 5) is about 76
				// degrees with positive x, giving RIGHT.
				if(ySign == 1 && _angleSwipe <= 45){
		       		swipeDirection = SwipeDirection.UP;
				}
				if(_angleSwipe > 45 && _angleSwipe <= 135){
					if(xSign == 1){
			       		swipeDirection = SwipeDirection.RIGHT;
					}else {
			       		swipeDirection = SwipeDirection.LEFT;
					}
				}
				if(ySign == -1 && _angleSwipe > 135){
		       		swipeDirection = SwipeDirection.DOWN;
				}
			}else {
				isTap = true;
			}
		}		
	}
	void SwipeByTouch()
	{
		if (Input.touchCount > 0)
        {
			Touch touch = Input.touches[0];
        	if (touch.phase == TouchPhase.Began)
        	{
            	startPos = touch.position;
				if (touch.phase != TouchPhase.Stationary) {
					SidDebug.Log("tap");
					isTap = true;
				}
        	}

        	if (touch.phase == TouchPhase.Moved && !startSwipe)
        	{
				SidDebug.Log("Swipe");
            	EndPos = touch.position;
				mousePos = EndPos - startPos;
				
				// The drag is scaled by screen size, so the threshold is about 0.7 percent of the
				// screen.
				startSwipe = new Vector2(mousePos.x / Screen.width, mousePos.y / Screen.height).sqrMagnitude > 0.00005f;
				if (startSwipe) {
					_angleSwipe = Vector3.Angle(mousePos, Vector3.up);
					xSign		= 	Mathf.Sign(mousePos.x);
					ySign		=	Mathf.Sign(mousePos.y);
				
					if(ySign == 1 && _angleSwipe <= 45){
			       		swipeDirection = SwipeDirection.UP;
					}
					if(_angleSwipe > 45 && _angleSwipe <= 135){
						if(xSign == 1)
				       		swipeDirection = SwipeDirection.RIGHT;
						else
				       		swipeDirection = SwipeDirection.LEFT;
						
					}
					if(ySign == -1 && _angleSwipe > 135){
			       		swipeDirection = SwipeDirection.DOWN;
					}
				}
        	}
			if (touch.phase == TouchPhase.Ended)
        	{
				// Clearing startSwipe lets the next touch be classified once.
				startSwipe = false;
        	}
		} // touch count	
	}
	void DetectTap () {
		
	}
	void ResetSwipe () {
		swipeDirection = SwipeDirection.NO_SWIPE;
	}
}

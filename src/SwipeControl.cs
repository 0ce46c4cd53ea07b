/*
 * Turns a press and release of the primary mouse button into swipes for PlayerScript. A press in
 * the Start state first starts the game. During play, the release position is compared with the
 * press position and sorted into left, right, up or down.
 */
using UnityEngine;

public class SwipeControl : MonoBehaviour {

    float touchStartingTime;
    float touchEndingTime;

    Vector2 touchStartingPos;
    Vector2 touchEndingPos;

    public float maxTimeToConsiderSwipe = 1;
    public float minDistanceToConsiderSwipe = .5f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        if(Input.GetMouseButtonDown(0)) {
            OnMouseDown1();
        }else if(Input.GetMouseButtonUp(0)) {
            OnMouseUp1();
        }
    }

    void OnMouseDown1() {
        if (Game.gameState == Game.GameState.Start) {
            // The starting tap then carries on and records the swipe start, since the state is now
            // Playing.
            GameManager.instance.StartGame();
        }

        if (Game.gameState != Game.GameState.Playing) {
            return;
        }

        touchStartingTime = Time.time;

        touchStartingPos = Input.mousePosition;
    }

    void OnMouseUp1()
    {
        if (Game.gameState != Game.GameState.Playing)
        {
            return;
        }
        touchEndingPos = Input.mousePosition;
        touchEndingTime = Time.time;

        float dist = Vector2.Distance(touchStartingPos, touchEndingPos);

        // A release less than 20 pixels from the press counts as a tap and is ignored.
        if ( dist < 20) {
            return;
        }

        Vector2 direction = (touchEndingPos - touchStartingPos);

        // The angle is measured against the leftward vector and runs from 0 to 180 whatever the
        // vertical sign, so the y comparison decides between up and down.
        float angle = Vector2.Angle(direction, -Vector2.right);

        if (touchEndingPos.y > touchStartingPos.y)
        {

            // Example: a drag of (-50, 10) gives about 11 degrees, which is Left; a drag of (5,
            // 60) gives about 95 degrees, which is Up.
            if (angle >= 0 && angle < 45)
            {
                Swiped(SwipeDirection.Left);
            }
            else if (angle >= 45 && angle < 135)
            {
                Swiped(SwipeDirection.Up);
            }
            else if (angle >= 135 && angle <= 180)
            {
                Swiped(SwipeDirection.Right);
            }
            else
            {
                Debug.LogError(angle);
            }

        }
        else
        {


            if (angle >= 0 && angle < 45)
            {
                Swiped(SwipeDirection.Left);
            }
            else if (angle >= 45 && angle < 135)
            {
                // Downward drags use the same bands, with the middle band meaning Down.
                Swiped(SwipeDirection.Down);
            }
            else if (angle >= 135 && angle <= 180)
            {
                Swiped(SwipeDirection.Right);
            }
            else
            {
                Debug.LogError(angle);
            }

        }
       




    }

    void Swiped(SwipeDirection swipedDirection) {
        if(swipedDirection == SwipeDirection.Up) {
            PlayerScript.instance.UpSwiped();
        }else if(swipedDirection == SwipeDirection.Right) {
            PlayerScript.instance.RightSwiped();
        }else if(swipedDirection == SwipeDirection.Left) {
            PlayerScript.instance.LeftSwiped();
        }else if(swipedDirection == SwipeDirection.Down) {
            PlayerScript.instance.DownSwiped();
        }
    }


}

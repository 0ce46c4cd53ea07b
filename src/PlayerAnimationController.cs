/*
 * Picks the player's legacy Animation clip. When a run resumes it plays run or magnet-run, and
 * when the magnet ends it plays plain run unless the flying clip is playing.
 */
using UnityEngine;

public class PlayerAnimationController : MonoBehaviour {


    public static PlayerAnimationController instance;

    void Awake()
    {
        instance = this;
    }

	// Use this for initialization
	void Start ()
    {

	}

    public void PlayRunAnimation() {
        // Rolling is cleared before the state check, so it is reset even when the game is not
        // playing.
        PlayerScript.instance.isRolling = false;
        if(Game.gameState != Game.GameState.Playing) {

            return;
        }

       
        
        if (PlayerPowerManager.instance.isMagnetEnabled) {
            GetComponent<Animation>().Play("RunMagnet");
        }else {
            GetComponent<Animation>().Play("Run");
        }

    }

    internal void OnMagnetDisable() {

        if(Game.gameState != Game.GameState.Playing) {
            return;
        }

        if (GetComponent<Animation>().IsPlaying("Flying")) {
            return;
        }

        GetComponent<Animation>().Play("Run");

    }
}

/*
 * Turns the magnet and jetpack powers on and off for the player. Each enable sets its flag and
 * schedules its own disable after powerDuration seconds, cancelling any disable already pending so
 * that a second pickup restarts the timer. Each disable clears the on-screen power flag so that
 * PowerUpGenerator can spawn another power.
 */
using UnityEngine;

public class PlayerPowerManager : MonoBehaviour {

    public static PlayerPowerManager instance;

    public Animator anim;


    internal bool isMagnetEnabled;

    internal bool isJetpackEnabled;

    internal bool isJetPackJustTurnedOff;

    void Awake()
    {
        instance = this;
    }

	// Use this for initialization
	void Start () {
	
	}

    void resetRunAnim() {
    }

    internal void EnableJetPack() {
        anim.SetBool("Flying", true);
        // Marks the player as airborne, so PlayerScript restores normal gravity at the next
        // landing.
        PlayerScript.instance.hasJumpedFromGround = true;

        PlayerScript.instance.speedBoostDueToJetPack = GameManager.instance.speedBoostDueToJetPack;
        PlayerScript.instance.jetPackObject.SetActive(true);
        // PlayerScript multiplies this 1 or 0 into its upward speed, so there is lift only while
        // the jetpack runs.
        PlayerScript.instance.isJetPackActive = 1;

        // Enable Jetpack
        isJetpackEnabled = true;
        CancelInvoke("DisableJetPack");
        Invoke("DisableJetPack", GameManager.instance.powerDuration);

        StartCoroutine(UpperCoinsScript.instance.CreateJetpackCoins());

    }

    internal void DisableJetPack() {
        anim.SetBool("Flying", false);
        PlayerScript.instance.speedBoostDueToJetPack = 1;





        PowerUpGenerator.instance.isPowerOnScreen = false;
        // Blocks down-swipes until the player lands with normal gravity.
        isJetPackJustTurnedOff = true;
        // Disable Jetpack
        isJetpackEnabled = false;
        PlayerScript.instance.isJetPackActive = 0;

        PlayerScript.instance.jetPackObject.SetActive(false);
    }

    internal void EnableMagnet() {
        PlayerScript.instance.magnetObject.SetActive(true);

        // Enable Magnet
        isMagnetEnabled = true;
        CancelInvoke("DisableMagnet");
        Invoke("DisableMagnet", GameManager.instance.powerDuration);

    }

    void DisableMagnet() {

        PowerUpGenerator.instance.isPowerOnScreen = false;
      PlayerScript.instance.magnetObject.SetActive(false);
        // Disable Magnet
        isMagnetEnabled = false;
        PlayerAnimationController.instance.OnMagnetDisable();
    }
}

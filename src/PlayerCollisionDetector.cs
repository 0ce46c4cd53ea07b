/*
 * Routes the player's trigger contacts by tag. Side colliders send the player back to the previous
 * lane, and obstacles end the game unless the jetpack is on. Power pickups are turned on and
 * destroyed, and coins are counted and deactivated.
 */
using UnityEngine;


public class PlayerCollisionDetector : MonoBehaviour {

    public ParticleEmitter coinPfx;
    public Animator anim;

    void OnTriggerEnter(Collider other) {

       

        switch(other.tag) {

            case "Side Collider":
                // Hitting a side wall after a lane change reverts the target lane, so the player
                // heads back.
                PlayerScript.instance.currentLane = PlayerScript.instance.previousLane;

                break;

            case "SmallBarigade":
                if (!PlayerPowerManager.instance.isJetpackEnabled)
                {
                    GameManager.instance.GameIsOver();
                    anim.SetTrigger("Dead");
                }

                break;

            case "LargeBarigade":
                // A large barigade can also be passed by rolling; small ones and trains can only
                // be passed with the jetpack.
                if (!PlayerPowerManager.instance.isJetpackEnabled && !PlayerScript.instance.isRolling)
                {
                    GameManager.instance.GameIsOver();
                    anim.SetTrigger("Dead");
                }
                break;

            case "Train":
                if (!PlayerPowerManager.instance.isJetpackEnabled)
                {
                    GameManager.instance.GameIsOver();
                    anim.SetTrigger("Dead");
                }
                break;

            case "MagnetPower":
                PlayerPowerManager.instance.EnableMagnet();
                Destroy(other.gameObject);


                break;


            case "JatPackPower":
                PlayerPowerManager.instance.EnableJetPack();
                Destroy(other.gameObject);
                break;

            case "Coin":
                GamePlayGUI.instance.OnCoinCollected();
                SoundFxManager.instance.coinCollectSound.Play();

                coinPfx.emit = true;
                // Emission is switched off almost at once, which gives a brief burst of coin
                // particles.
                Invoke("StopCoinPfxEmition", 0.005f);
                // Deactivating the coin lets the coin pool hand it out again.
                other.gameObject.SetActive(false);
                break;

        }
    }

    void StopCoinPfxEmition() {
        coinPfx.emit = false;
    }
}

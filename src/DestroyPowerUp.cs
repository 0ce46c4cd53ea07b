/*
 * Each second, checks whether the power-up has fallen behind the main camera. If it has, clears
 * the on-screen flag so another can spawn, then destroys the parent.
 */
using UnityEngine;

public class DestroyPowerUp : MonoBehaviour {

	// Use this for initialization
	void Start () {
        InvokeRepeating("CheckForCameraPosition", 1, 1);


    }

    void CheckForCameraPosition() {
        if (transform.position.z < Camera.main.transform.position.z) {
            PowerUpGenerator.instance.isPowerOnScreen = false;
            Destroy(transform.parent.gameObject);
        }

    }
}

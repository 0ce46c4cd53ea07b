/*
 * Spins each coin about its vertical axis every frame. Once a collector trigger touches it while
 * the magnet power is on, it also drags the coin toward the player until the coin is disabled.
 */
using UnityEngine;

public class CoinScript : MonoBehaviour {

    public GameObject coinRenderer;


    bool moveCoinTowardsPlayer;

    public float speed = 2.0f;


    void Start() {

        moveCoinTowardsPlayer = false;

    }

	// Update is called once per frame
	void Update () {
        

        // Rotate the coin
        transform.Rotate(Vector3.up * Time.deltaTime * 120);
        
        // The pull needs both the latched flag and the coin's renderer being visible to some
        // camera.
        if (moveCoinTowardsPlayer && coinRenderer.GetComponent<Renderer>().isVisible) {
            transform.position = Vector3.MoveTowards(transform.position, PlayerScript.instance.transform.position, speed * Time.deltaTime);
            


        }

	}

    void OnTriggerEnter(Collider other) {

        if (other.CompareTag("CoinCollector")) {
            if (PlayerPowerManager.instance.isMagnetEnabled) {
                moveCoinTowardsPlayer = true;

            }
        }

        

    }


    void OnDisable() {
        // Clearing the latch here means a pooled coin that is reused does not start out already
        // pulled.
        moveCoinTowardsPlayer = false;
    }
}

/*
 * Spawns at most one power-up at a time, choosing a random prefab and a random lane.
 * isPowerOnScreen blocks further spawns until a power ends or the pickup passes the camera.
 */
using UnityEngine;

public class PowerUpGenerator : MonoBehaviour {

    public static PowerUpGenerator instance;

    public GameObject[] powerUps;

    internal bool isPowerOnScreen;
	// Use this for initialization
	void Awake ()
    {
        instance = this;	
	}

    // Use this for initialization
    void Start () {


    }

    internal void GenerateRandomPower(Vector3 pos) {
        if (isPowerOnScreen) {
            return;
        }
        isPowerOnScreen = true;
        pos.x = GameManager.instance.lanePositions[Random.Range(0, 3)];
        Instantiate(powerUps[Random.Range(0, powerUps.Length)], pos, Quaternion.identity);

    }
}

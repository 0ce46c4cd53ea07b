/*
 * Builds the endless track. At start it spawns minNoOfPlatform copies of the first platform
 * prefab, one every 0.1 seconds, each placed at the previous one's "Spwan Point" child. After
 * that, platforms that fall behind the camera are moved to the current spawn point, which then
 * moves forward again.
 */
using UnityEngine;
using System.Collections;

public class PlatformManager : MonoBehaviour {
    public static PlatformManager instance;
    public Vector3 startPos;

    public GameObject[] platform;

    internal Vector3 spawnPoint;

    public ArrayList platformArrayList;
    int Count;

    public int minNoOfPlatform = 4;
 
    void Awake() {
        instance = this;
    }
	// Use this for initialization
	void Start () {
        platformArrayList = new ArrayList();

        spawnPoint = startPos;

        StartCoroutine(GenerateInitialPlatforms());


    }

    

    IEnumerator GenerateInitialPlatforms() {
        for (int i = 0; i < minNoOfPlatform; i++)
        {


            Count++;


            GameObject temp = (GameObject)Instantiate(platform[0], spawnPoint, Quaternion.identity);
            // spawnPoint holds the far end of the last platform placed, so the next platform
            // starts where this one ends.
            spawnPoint = temp.transform.FindChild("Spwan Point").position;


            platformArrayList.Add(temp);

            BlockManager.instance.GenerateBlock(temp.transform.position);
            yield return new WaitForSeconds(.1f);
        }

    }

    internal void RePosition(Transform temp) {
        temp.position = spawnPoint;  
        spawnPoint = temp.FindChild("Spwan Point").position;
      
        BlockManager.instance.GenerateBlock(temp.transform.position);
        PowerUpGenerator.instance.GenerateRandomPower(spawnPoint);
    }


}

/*
 * When the jetpack starts, lays a trail of pooled coins at jetpack height. The trail begins 100
 * units ahead of the player in the current lane, places one coin per short wait, and shifts lanes
 * at every tenth coin.
 */
using UnityEngine;
using System.Collections;

public class UpperCoinsScript : MonoBehaviour {

    public static UpperCoinsScript instance;

	// Use this for initialization
	void Awake ()
    {
        instance = this;

	}

    // Use this for initialization
    void Start () {
	
	}

    public IEnumerator CreateJetpackCoins() {
        int count = 0;
        float xPos = GameManager.instance.lanePositions[PlayerScript.instance.currentLane];
        float zPos = PlayerScript.instance.transform.position.z + 100;

 

        while (count < GameManager.instance.numberOfUpperCoins) {

            count++;

            if(count % 10 == 0) {
                xPos = getCoinXPos(xPos);
               
            }

            float yPos = GameManager.instance.jetPackHeight;

            // Each coin sits gapBetweenCoins further along z; with a gap of 6, the first coin is
            // 106 ahead of the player.
            zPos += GameManager.instance.gapBetweenCoins;

            Vector3 pos = new Vector3(xPos, yPos, zPos);


            GameObject temp = ObjectPoolingManager.instance.coinPool.GetObject();

            temp.transform.position = pos;
            temp.SetActive(true);

            yield return new WaitForSeconds(0.01f);
        }

    }


    float getCoinXPos(float pos) {

        // A negative or positive x returns lane 1's position. An x of exactly 0 picks lane 0 or
        // lane 2 with equal odds, because an integer Random.Range leaves out its upper bound.
        if (pos < 0) {
            return (GameManager.instance.lanePositions[1]);

        } else if (pos > 0) {
            return (GameManager.instance.lanePositions[1]);

        }

        if(Random.Range(0,2) == 0) {
            return (GameManager.instance.lanePositions[0]);
        }


        return (GameManager.instance.lanePositions[2]);
    }
}

/*
 * Fills a newly started block with coin rows. For each position slot, each lane holding nothing or
 * a barigade has an even chance of getting a row of three pooled coins spaced along z.
 */
using UnityEngine;

public class GenerateCoinsInBlock : MonoBehaviour {

    BlockScript myBlockScript;
    ItemType[] leftLaneItem;
    ItemType[] centerLaneItem;
    ItemType[] rightLaneItem;
    int noOfCoinInOneRow = 3;

    
	// Use this for initialization
	void Start () {
        myBlockScript = GetComponent<BlockScript>();

        leftLaneItem = myBlockScript.leftLaneItem;
        centerLaneItem = myBlockScript.centerLaneItem;
        rightLaneItem = myBlockScript.rightLaneItem;



        GenerateCoins();

	}
	


    void GenerateCoins() {
        // The left lane's length sets the loop, so the center and right arrays must be at least
        // that long.
        for(int i =0; i < myBlockScript.leftLaneItem.Length; i++) {

            if (leftLaneItem [i] == ItemType.None || leftLaneItem[i] == ItemType.Barigade) { GenerateCoins(0, i); }
            if (centerLaneItem[i] == ItemType.None || centerLaneItem[i] == ItemType.Barigade) { GenerateCoins(1, i); }
            if (rightLaneItem[i] == ItemType.None || rightLaneItem[i] == ItemType.Barigade) { GenerateCoins(2, i); }


        }
    }




    void GenerateCoins(int laneIndex, int positionIndex) {

        if(Random.value < 0.5f) {
            return;
        }
        float xPos = GameManager.instance.lanePositions[laneIndex];
        float yPos = 0;
        float zPos = 0;
        for(int i =0;i < noOfCoinInOneRow; i++) {



            // Example: a block at z 100, slot 2, trainLength 30 and initialTrainGap 10 gives 100 +
            // 60 + 10 + 3 = 173 for the first coin. With gapBetweenCoins 6, the other two coins
            // sit at 179 and 185.
            zPos = transform.position.z + (positionIndex * myBlockScript.trainLength) + myBlockScript.initialTrainGap + 3;
            zPos += i * GameManager.instance.gapBetweenCoins;


            GameObject temp = ObjectPoolingManager.instance.coinPool.GetObject();


          

            temp.transform.position = new Vector3(xPos, yPos, zPos);
            temp.SetActive(true);
        }


    }
}

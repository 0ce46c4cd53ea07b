/*
 * Spawns level blocks at positions callers pass in, and puts each block under one container
 * created in Awake. When testBlocks has entries they are spawned in order and the list repeats.
 * Otherwise firstBlock is spawned on the first call and each later call picks a random prefab from
 * blockPrefabs.
 */
using UnityEngine;

public class BlockManager : MonoBehaviour {

	public static BlockManager instance;
	
	private bool isFirstBlock = true;
	public GameObject firstBlock;
	public GameObject[] blockPrefabs;
	private GameObject blockContainer;
	private GameObject tempBlock;

	public GameObject[] testBlocks;
	private int count;
	
	void Awake () {
		
		instance = this;
		
		blockContainer = new GameObject ("All Blocks");
		
	}

	internal void GenerateBlock (Vector3 pos) {

		if (testBlocks.Length > 0){
			tempBlock = Instantiate (testBlocks [count], pos, Quaternion.identity) as GameObject;
			tempBlock.transform.parent = blockContainer.transform;
			
			count++;
			// Wraps the index, so a three-entry list spawns 0, 1, 2, 0, 1 and so on.
			if(count >= testBlocks.Length){
				count = 0;
			}
			
		}else{

			if (isFirstBlock) {
			
				tempBlock = Instantiate (firstBlock, pos, Quaternion.identity) as GameObject;
				tempBlock.transform.parent = blockContainer.transform;
			
				isFirstBlock = false;

			} else {
			
				int i = Random.Range (0, blockPrefabs.Length);
			
				tempBlock = Instantiate (blockPrefabs [i], pos, Quaternion.identity) as GameObject;
				tempBlock.transform.parent = blockContainer.transform;
			
			}

		}
	}
}

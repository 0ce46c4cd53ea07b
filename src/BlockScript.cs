/*
 * Fills one block with obstacles from three per-lane item lists, taking each obstacle from an
 * object pool and placing it along the block's length. On Start it first swaps the left and right
 * lists with even odds, then walks each lane's list in order. An entry's index sets its depth, and
 * the lane number picks the x offset from GameManager's lane positions. Consecutive Train entries
 * in one lane share a color, which is tracked in currentTrainType.
 */
using UnityEngine;

public class BlockScript : MonoBehaviour {
	
	public static BlockScript instance;
	
	public ItemType[] leftLaneItem;
	public ItemType[] centerLaneItem;
	public ItemType[] rightLaneItem;
	
	/// <summary>
	/// Item i sits at depth initialTrainGap + i * trainLength from the block, so entry 0 is 20
	/// units in and entry 2 is 60 units in.
	/// </summary>
	internal float initialTrainGap = 20;
	internal float trainLength = 20;
	
	private string currentTrainType = string.Empty;
	
	void Awake () {
		
		instance = this;
		
	}
	
	void Start () {

		SwapLanes ();
		PopulateBlocks ();

	}

	void SwapLanes () {
	
		if(Random.value < 0.5f){

			ItemType[] temp;
			
			temp = leftLaneItem;
			leftLaneItem = rightLaneItem;
			rightLaneItem = temp;
		
		}
	}
	
	internal void PopulateBlocks () {

		PopulateAColumn (leftLaneItem, 0);
		PopulateAColumn (centerLaneItem, 1);
		PopulateAColumn (rightLaneItem, 2);
		
	}
	
	void PopulateAColumn (ItemType[] data, int lanePos) {

		// Reset for each lane so a train run never carries its color into the next column.
		currentTrainType = string.Empty;
		
		for (int i = 0; i < data.Length; i++) {
			
			// Any entry that is not Train, including None and SlantTrain, ends the current run, so
			// the next Train picks a fresh color.
			if(data[i] != ItemType.Train){
				
				currentTrainType = string.Empty;
				
			}
				
			if(data[i] == ItemType.None){
				
				continue;
				
			}else if(data[i] == ItemType.Train){
				
				CreateTrain (i, lanePos);

			}else if(data[i] == ItemType.SlantTrain){
				
				CreateSlantTrain (i, lanePos);

			}else if(data[i] == ItemType.Barigade){
			
				CreateBarigade (i, lanePos);
			
			}
		}
	}
	
	void CreateTrain (int i, int lanePos) {
		
		//find x position here..
		float x = GameManager.instance.lanePositions [lanePos];
		//height position..
		float y = 0;
		//find z position
		float z = initialTrainGap + i * trainLength;
		
		//find target position..
		Vector3 pos = new Vector3 (x, y, z) + transform.position;
		
		GameObject obj;
		
		// The first train of a run picks red or green with even odds, because the int Range
		// excludes 2; later trains in the run reuse that color.
		if(currentTrainType == string.Empty){
			
			int j = Random.Range (0, 2);
			
			if(j == 0){
				
				obj = ObjectPoolingManager.instance.redTrainPool.GetObject ();
				currentTrainType = "Red";
				
			}else{
				
				obj = ObjectPoolingManager.instance.greenTrainPool.GetObject ();
				currentTrainType = "Green";
				
			}
			
		}else if(currentTrainType == "Red"){
			
			obj = ObjectPoolingManager.instance.redTrainPool.GetObject ();

		}else if(currentTrainType == "Green"){
			
			obj = ObjectPoolingManager.instance.greenTrainPool.GetObject ();
			
		}
		else{
			
			obj = ObjectPoolingManager.instance.greenTrainPool.GetObject ();
			
		}
		
		obj.transform.position = pos;
		obj.SetActive (true);
		
	}
	
	void CreateSlantTrain (int i, int lanePos) {
		
		//find x position here..
		float x = GameManager.instance.lanePositions [lanePos];
		//height position..
		float y = 0;
		//find z position
		float z = initialTrainGap + i * trainLength;
		//find target position..
		Vector3 pos = new Vector3 (x, y, z) + transform.position;
		
		GameObject obj;
		
		obj = ObjectPoolingManager.instance.slantTrainPool.GetObject ();
		
		obj.transform.position = pos;
		obj.SetActive (true);
		
	}
	
	void CreateBarigade (int i, int lanePos) {
		
		//find x position here..
		float x = GameManager.instance.lanePositions [lanePos];
		//height position..
		float y = 0;
		//find z position
		float z = initialTrainGap + i * trainLength;
		
		//find target position..
		Vector3 pos = new Vector3 (x, y, z) + transform.position;
		
		GameObject obj;
		
		// Each Barigade entry picks a small or large barricade with even odds.
		if(Random.value < 0.5f ){
			
			obj = ObjectPoolingManager.instance.smallBarigadePool.GetObject ();
			
		}else{
			
			obj = ObjectPoolingManager.instance.largeBarigadePool.GetObject ();
			
		}
		
		obj.transform.position = pos;
		obj.SetActive (true);

	}
}

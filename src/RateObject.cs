using UnityEngine;

public class RateObject : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// This is checked every frame, so the object goes as soon as a rating is recorded.
		if (PlayerPrefs.GetInt ("HasRated") == 1) {

			Destroy(gameObject);
			
		}
	}
}

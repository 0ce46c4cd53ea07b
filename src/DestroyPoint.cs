/*
 * Each second, once this marker is behind the main camera in z, asks PlatformManager to move its
 * parent platform to the front.
 */
using UnityEngine;

public class DestroyPoint : MonoBehaviour {

	// Use this for initialization
	void Start () {
        InvokeRepeating("CheckForCameraPosition", 1, 1);
    }

    void CheckForCameraPosition() {
        if (transform.position.z < Camera.main.transform.position.z) {
            PlatformManager.instance.RePosition(transform.parent);
        }  
         
    }
    
}

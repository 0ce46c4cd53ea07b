/*
 * Once a second while enabled, checks whether this object is behind the main camera in z and, if
 * so, deactivates its parent object.
 */
using UnityEngine;

public class DesroyObstacle : MonoBehaviour {

    void OnEnable() {
        InvokeRepeating("CheckForCameraPosition", 1, 1);

    }

    void OnDisable() {
        CancelInvoke("CheckForCameraPosition");
    }

    void CheckForCameraPosition() {
        if (transform.position.z < Camera.main.transform.position.z) {
            transform.parent.gameObject.SetActive(false);
        }

    }
}

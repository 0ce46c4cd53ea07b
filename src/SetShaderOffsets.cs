/*
 * At start, copies GameManager's curve amount into this renderer's shared material as _QOffset.
 */
using UnityEngine;

public class SetShaderOffsets : MonoBehaviour {

	// Use this for initialization
	void Start () {
        GetComponent<Renderer>().sharedMaterial.SetVector("_QOffset", GameManager.instance.platformCurveAmount);

	}
}

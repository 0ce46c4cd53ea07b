/*
 * Keeps the camera at the height and depth offset it had from the target in Awake. Each frame it
 * eases its x toward the target and moves its vertical base toward a chosen height.
 */
using UnityEngine;

public class CameraFollowScript : MonoBehaviour {

	public Transform target;
	private float distance;
	private float height;
	private float currentHeight;
	[AddComponentMenu("Camera-Control/Smooth Follow")]
	public float horizontalSpeed = 2.0f;

	private float currentXPos;
	
	private float currentBaseHeight;
	public float baseHeight;

	void Awake ()
	{
		height = transform.position.y;
		distance = transform.position.z - target.position.z;
		currentHeight = height;
	}
	
	void LateUpdate ()
	{
		if (!target)
			return;
		
		currentXPos = Mathf.Lerp (currentXPos, target.position.x, horizontalSpeed * Time.deltaTime);
		
		baseHeight = PlayerScript.instance.baseHeight;
		// The base follows the target only while the player is grounded, jetpacking, or has just
		// turned the jetpack off. Otherwise it holds the player's stored baseHeight, so the camera
		// stays level during jumps.
		if(PlayerScript.instance.controller.isGrounded || PlayerPowerManager.instance.isJetpackEnabled){
			baseHeight = target.position.y;
		}
		
		if(PlayerPowerManager.instance.isJetPackJustTurnedOff){
			baseHeight = target.position.y;
		}
		
		currentBaseHeight = Mathf.MoveTowards (currentBaseHeight, baseHeight, 50 * Time.deltaTime);
		
		transform.position = new Vector3 (currentXPos, currentHeight + currentBaseHeight, target.position.z + distance);
		
	}
}

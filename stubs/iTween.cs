// Stand-in for the iTween animation library, not its code: MoveTo slides an object to a world
// position over a time, eased by Defaults.easeType.
using UnityEngine;

public class iTween : MonoBehaviour {

	public enum EaseType {
		easeOutBack,
		easeInBack
	}

	public static class Defaults {
		public static EaseType easeType = EaseType.easeOutBack;
	}

	Vector3 from;
	Vector3 to;
	float duration;
	float elapsed;
	EaseType easeType;

	public static void MoveTo (GameObject target, Vector3 position, float time) {
		iTween tween = target.AddComponent<iTween> ();
		tween.from = target.transform.position;
		tween.to = position;
		tween.duration = time;
		tween.easeType = Defaults.easeType;
	}

	void Update () {
		elapsed += Time.deltaTime;
		float t = Mathf.Clamp (elapsed / duration, 0, 1);
		// Back easing overshoots the ends a little (by the usual 1.70158 factor).
		const float s = 1.70158f;
		float eased = easeType == EaseType.easeInBack ? t * t * ((s + 1) * t - s) : (t - 1) * (t - 1) * ((s + 1) * (t - 1) + s) + 1;
		transform.position = from + (to - from) * eased;
		if (t >= 1) {
			Destroy (this);
		}
	}
}

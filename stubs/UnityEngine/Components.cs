// Stand-in for the Unity engine's built-in components (UnityEngine, UnityEngine.UI), not Unity's
// code: colliders as boxes, a character controller on a flat ground at height 0, and plain
// records of what would be rendered, animated or played.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public Vector3 center;
		public Vector3 size = new Vector3 (1, 1, 1);

		internal bool Overlaps (Collider other)
		{
			Vector3 d = transform.position + center - other.transform.position - other.center;
			Vector3 reach = (size + other.size) * 0.5f;
			return System.Math.Abs (d.x) < reach.x && System.Math.Abs (d.y) < reach.y && System.Math.Abs (d.z) < reach.z;
		}
	}

	public class BoxCollider : Collider
	{
	}

	public class CharacterController : Collider
	{
		public bool isGrounded { get; private set; }

		/// <summary>Moves the transform; the ground at height 0 holds it and makes it grounded.</summary>
		public void Move (Vector3 motion)
		{
			Vector3 p = transform.position + motion;
			isGrounded = p.y <= 0;
			if (isGrounded)
				p.y = 0;
			transform.position = p;
		}
	}

	public class Camera : Component
	{
		public static Camera main => Engine.MainCamera ();
	}

	public class Material
	{
		readonly Dictionary<string, Vector4> vectors = new Dictionary<string, Vector4> ();

		public void SetVector (string propertyName, Vector4 vector) => vectors [propertyName] = vector;

		public Vector4 GetVector (string propertyName) => vectors [propertyName];
	}

	public class Renderer : Component
	{
		public Material sharedMaterial;

		public bool isVisible => gameObject.activeInHierarchy;
	}

	public class Animator : Component
	{
		public readonly List<string> triggers = new List<string> ();
		public readonly Dictionary<string, bool> bools = new Dictionary<string, bool> ();
		/// <summary>Per trigger, the method that its clip's animation event sends to the object, and after how long.</summary>
		public readonly Dictionary<string, (string method, float delay)> endEvents = new Dictionary<string, (string, float)> ();

		public void SetTrigger (string name)
		{
			triggers.Add (name);
			if (endEvents.TryGetValue (name, out var end))
				Engine.Schedule (this, end.delay, 0, () => gameObject.SendMessage (end.method));
		}

		public void SetBool (string name, bool value) => bools [name] = value;
	}

	public class Animation : Component
	{
		string playing;

		public void Play (string animation) => playing = animation;

		public bool IsPlaying (string name) => playing == name;
	}

	public class AudioSource : Component
	{
		public bool playOnAwake;

		public bool isPlaying { get; private set; }

		void Awake ()
		{
			if (playOnAwake)
				Play ();
		}

		public void Play () => isPlaying = true;

		public void Stop () => isPlaying = false;
	}

	public class ParticleEmitter : Component
	{
		public bool emit;
	}

	public class TextMesh : Component
	{
		public string text;
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}
}

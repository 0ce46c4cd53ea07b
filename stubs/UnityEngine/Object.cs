// Stand-in for the Unity engine (UnityEngine), not Unity's code: the objects, components and
// transforms that the game's scripts use, driven by Engine's frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Mimics Unity's object model on top of Engine's lists. Unlike Unity, only the bool conversion
	/// is overloaded, so == null stays false for a destroyed object.
	/// </summary>
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		public static implicit operator bool (Object obj) => obj != null && !obj.destroyed;

		public override string ToString () => name;

		/// <summary>
		/// Rotation is ignored, and only a GameObject can be passed, whereas Unity also applies the
		/// rotation and clones components.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) => Engine.Clone ((GameObject)original, position);

		public static void Destroy (Object obj, float t = 0) => Engine.Schedule (null, t, 0, () => Engine.DestroyNow (obj));

		public static void DontDestroyOnLoad (Object target) => ((GameObject)target).transform.root.gameObject.kept = true;
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool active = true, kept, inWorld = true;
		internal readonly List<Component> components = new List<Component> ();

		public Transform transform { get; }

		public GameObject gameObject => this;

		public GameObject (string name)
		{
			this.name = name;
			transform = (Transform)Add (typeof(Transform));
			Engine.objects.Add (this);
		}

		public bool activeSelf => active;

		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive (bool value)
		{
			if (active == value)
				return;
			active = value;
			if (inWorld && !Engine.loading && (transform.parent == null || transform.parent.gameObject.activeInHierarchy))
				Engine.Activate (this, value);
		}

		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();

		public T AddComponent<T> () where T : Component
		{
			Component c = Add (typeof(T));
			if (inWorld && !Engine.loading && activeInHierarchy)
				Engine.Awaken (c);
			return (T)c;
		}

		internal Component Add (Type type)
		{
			var c = (Component)Activator.CreateInstance (type, true);
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public bool CompareTag (string t) => tag == t;

		/// <summary>Calls the named method, of any visibility, on each of the object's components.</summary>
		public void SendMessage (string methodName)
		{
			// No error is logged when no component receives the message, unlike Unity's default
			// RequireReceiver.
			foreach (Component c in components.ToList ())
				Engine.Send (c, methodName);
		}
	}

	public class Component : Object
	{
		internal bool awakened, started;

		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public string tag => gameObject.tag;

		public T GetComponent<T> () => gameObject.GetComponent<T> ();

		public bool CompareTag (string t) => gameObject.CompareTag (t);
	}

	public class MonoBehaviour : Component
	{
		public void Invoke (string methodName, float time) => InvokeRepeating (methodName, time, 0);

		public void InvokeRepeating (string methodName, float time, float repeatRate)
		{
			Engine.Schedule (this, time, repeatRate, () => {
				if (!Engine.Send (this, methodName))
					Debug.LogError ("Trying to Invoke method: " + GetType ().Name + "." + methodName + " couldn't be called.");
			}, methodName);
		}

		public void CancelInvoke (string methodName) => Engine.timers.RemoveAll (t => t.owner == this && t.method == methodName);

		public void StartCoroutine (IEnumerator routine) => Engine.Step (new Engine.Routine { owner = this, body = routine });

		public static void print (object message) => Debug.Log (message);
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		internal Vector3 eulerAngles;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();

		public Vector3 position {
			// Parent rotation and scale are ignored here; Unity applies both to the world
			// position.
			get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
			set => localPosition = parentTransform == null ? value : value - parentTransform.position;
		}

		/// <summary>Setting the parent keeps the world position, as Unity does.</summary>
		public Transform parent {
			get => parentTransform;
			set {
				Vector3 p = position;
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
				position = p;
			}
		}

		internal Transform root => parentTransform == null ? this : parentTransform.root;

		public Transform FindChild (string childName) => children.Find (c => c.name == childName);

		public Transform GetChild (int index) => children [index];

		public void Rotate (Vector3 eulers) => eulerAngles = eulerAngles + eulers;

		public Vector3 TransformDirection (Vector3 direction)
		{
			const float rad = (float)(Math.PI / 180);
			var q = System.Numerics.Quaternion.CreateFromYawPitchRoll (eulerAngles.y * rad, eulerAngles.x * rad, eulerAngles.z * rad);
			var v = System.Numerics.Vector3.Transform (new System.Numerics.Vector3 (direction.x, direction.y, direction.z), q);
			return new Vector3 (v.X, v.Y, v.Z);
		}
	}
}

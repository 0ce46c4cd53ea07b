// Stand-in for the Unity engine's player loop, not Unity's code: scenes, frames, the scripts'
// messages, Invoke timers, coroutines and trigger contacts, for the example host and the tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Keeps every live object in one list and drives them through Frame with a fixed time step.
	/// Unlike Unity, it never calls FixedUpdate, and Load rebuilds a scene at once rather than
	/// later in the frame.
	/// </summary>
	internal static class Engine
	{
		internal class Timer
		{
			internal Component owner;
			internal string method;
			internal float due, repeat;
			internal Action action;
		}

		internal class Routine
		{
			internal MonoBehaviour owner;
			internal IEnumerator body;
			internal float due;
			internal int frame;
		}

		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Timer> timers = new List<Timer> ();
		static readonly List<Routine> routines = new List<Routine> ();
		static readonly List<(string name, Action setUp)> scenes = new List<(string, Action)> ();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo> ();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)> ();
		internal static bool loading, quit;
		internal static int loadedLevel, frame;
		internal static object pendingLevel;

		internal static void AddScene (string name, Action setUp) => scenes.Add ((name, setUp));

		/// <summary>Replaces the scene now: objects kept by DontDestroyOnLoad stay; the new ones wake once all are set up.</summary>
		internal static void Load (object level)
		{
			pendingLevel = null;
			int index = level is int i ? i : scenes.FindIndex (s => s.name == (string)level);
			if (index < 0 || index >= scenes.Count) {
				Debug.LogError ("Level '" + level + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			foreach (GameObject go in objects.Where (o => o.transform.parent == null && !o.kept).ToList ())
				DestroyNow (go);
			loadedLevel = index;
			int before = objects.Count;
			loading = true;
			scenes [index].setUp ();
			loading = false;
			foreach (GameObject go in objects.Skip (before).Where (o => o.transform.parent == null && o.active).ToList ())
				Activate (go, true);
		}

		/// <summary>Takes a template out of the scene, as a prefab is: it never wakes or runs.</summary>
		internal static GameObject MakePrefab (GameObject go)
		{
			go.inWorld = false;
			objects.Remove (go);
			foreach (Transform child in go.transform.children)
				MakePrefab (child.gameObject);
			return go;
		}

		internal static GameObject Find (string name) => objects.Where (o => o.name == name).OrderBy (o => o.activeInHierarchy ? 0 : 1).FirstOrDefault ();

		/// <summary>One frame: Start, Update, due timers and coroutines, LateUpdate, triggers, then a pending level load.</summary>
		internal static void Frame ()
		{
			frame++;
			Time.time += Time.deltaTime;
			List<Component> live = objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components).ToList ();
			foreach (Component c in live.Where (c => c.awakened && !c.started && c.gameObject.activeInHierarchy)) {
				c.started = true;
				Send (c, "Start");
			}
			foreach (Component c in live.Where (c => c.started && !c.destroyed && c.gameObject.activeInHierarchy))
				Send (c, "Update");
			foreach (Timer t in timers.Where (t => t.due <= Time.time + 1e-4f).OrderBy (t => t.due).ToList ()) {
				if (!timers.Contains (t))
					continue;
				if (t.repeat > 0 && !(t.owner != null && t.owner.destroyed))
					t.due += t.repeat;
				else
					timers.Remove (t);
				if (t.owner == null || !t.owner.destroyed)
					t.action ();
			}
			foreach (Routine r in routines.ToList ()) {
				if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy)
					routines.Remove (r);
				else if (r.frame < frame && r.due <= Time.time + 1e-4f) {
					routines.Remove (r);
					Step (r);
				}
			}
			foreach (Component c in live.Where (c => c.started && !c.destroyed && c.gameObject.activeInHierarchy))
				Send (c, "LateUpdate");
			Triggers ();
			Input.down = Input.up = false;
			if (pendingLevel != null)
				Load (pendingLevel);
		}

		internal static void Schedule (Component owner, float delay, float repeat, Action action, string method = null)
		{
			timers.Add (new Timer { owner = owner, method = method, due = Time.time + delay, repeat = repeat, action = action });
		}

		internal static void Step (Routine r)
		{
			if (!r.body.MoveNext ())
				return;
			// Any yield other than WaitForSeconds resumes one frame later, so a yielded nested
			// coroutine is not waited for as Unity waits for it.
			r.due = Time.time + (r.body.Current is WaitForSeconds w ? w.seconds : 0);
			r.frame = frame;
			routines.Add (r);
		}

		/// <summary>Calls a method of any visibility by name; false when the component has none.</summary>
		internal static bool Send (Component c, string name, params object[] args)
		{
			var key = (c.GetType (), name, args.Length);
			if (!methods.TryGetValue (key, out MethodInfo m)) {
				for (Type t = c.GetType (); t != null && m == null; t = t.BaseType)
					m = t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault (x => x.Name == name && x.GetParameters ().Length == args.Length);
				methods [key] = m;
			}
			if (m == null)
				return false;
			try {
				m.Invoke (c, args);
			} catch (TargetInvocationException e) {
				Debug.LogError (e.InnerException);
			}
			return true;
		}

		internal static void Awaken (Component c)
		{
			if (!c.awakened) {
				c.awakened = true;
				Send (c, "Awake");
			}
			Send (c, "OnEnable");
		}

		/// <summary>Wakes or enables (or disables) an object and its active children.</summary>
		internal static void Activate (GameObject go, bool on)
		{
			foreach (Component c in go.components.ToList ()) {
				if (on)
					Awaken (c);
				else if (c.awakened)
					Send (c, "OnDisable");
			}
			foreach (Transform child in go.transform.children.ToList ())
				if (child.gameObject.active)
					Activate (child.gameObject, on);
		}

		internal static void DestroyNow (Object obj)
		{
			if (obj == null || obj.destroyed)
				return;
			if (obj is Component c) {
				if (c.awakened && c.gameObject.activeInHierarchy)
					Send (c, "OnDisable");
				if (c.awakened)
					Send (c, "OnDestroy");
				c.gameObject.components.Remove (c);
				c.destroyed = true;
				return;
			}
			var go = (GameObject)obj;
			if (go.inWorld && go.activeInHierarchy)
				Activate (go, false);
			go.transform.parent?.children.Remove (go.transform);
			MarkDestroyed (go);
		}

		static void MarkDestroyed (GameObject go)
		{
			go.destroyed = true;
			objects.Remove (go);
			foreach (Component c in go.components) {
				if (c.awakened)
					Send (c, "OnDestroy");
				c.destroyed = true;
			}
			foreach (Transform child in go.transform.children)
				MarkDestroyed (child.gameObject);
		}

		/// <summary>Copies a hierarchy with its components' public fields; references into the original point at the copy's own parts.</summary>
		internal static GameObject Clone (GameObject original, Vector3 position)
		{
			var map = new Dictionary<Object, Object> ();
			GameObject copy = CopyTree (original, null, map);
			// Only public fields are copied; Unity's Instantiate also copies private fields marked
			// SerializeField.
			foreach (KeyValuePair<Object, Object> pair in map.Where (p => p.Key is Component))
				foreach (FieldInfo f in pair.Key.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance))
					f.SetValue (pair.Value, Remap (f.GetValue (pair.Key), map));
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			if (!loading && copy.active)
				Activate (copy, true);
			return copy;
		}

		static GameObject CopyTree (GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var go = new GameObject (source.name) { tag = source.tag, active = source.active };
			go.transform.parent = parent;
			map [source] = go;
			map [source.transform] = go.transform;
			foreach (Component c in source.components.Where (c => !(c is Transform)))
				map [c] = go.Add (c.GetType ());
			foreach (Transform child in source.transform.children)
				CopyTree (child.gameObject, go.transform, map);
			return go;
		}

		static object Remap (object value, Dictionary<Object, Object> map)
		{
			if (value is Object o && map.TryGetValue (o, out Object mapped))
				return mapped;
			if (value is Array a) {
				var copy = (Array)a.Clone ();
				for (int i = 0; i < a.Length; i++)
					copy.SetValue (Remap (a.GetValue (i), map), i);
				return copy;
			}
			return value;
		}

		/// <summary>Sends OnTriggerEnter to both sides of each pair of active colliders that starts to overlap.</summary>
		static void Triggers ()
		{
			// Unlike Unity, pairing needs no Rigidbody or isTrigger, and colliders on the same
			// object pair up too. OnTriggerStay and OnTriggerExit are never sent.
			List<Collider> colliders = objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components.OfType<Collider> ()).ToList ();
			var now = new HashSet<(Collider, Collider)> ();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders [i], b = colliders [j];
					if (!a.Overlaps (b))
						continue;
					now.Add ((a, b));
					if (touching.Contains ((a, b)) || touching.Contains ((b, a)))
						continue;
					foreach (Component c in a.gameObject.components.ToList ())
						Send (c, "OnTriggerEnter", b);
					foreach (Component c in b.gameObject.components.ToList ())
						Send (c, "OnTriggerEnter", a);
				}
			touching = now;
		}

		internal static Camera MainCamera () => objects.Where (o => o.activeInHierarchy && o.CompareTag ("MainCamera"))
			.Select (o => o.GetComponent<Camera> ()).FirstOrDefault (c => c != null);
	}
}

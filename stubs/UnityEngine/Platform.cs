// Stand-in for the Unity engine's services to the game (UnityEngine, UnityEngine.Analytics), not
// Unity's code: saved ints in a plain file, mouse input fed by the host, level loading, and the
// device, store and analytics calls printed as lines.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> values = new Dictionary<string, int> ();
		static string file;

		/// <summary>Keeps the values in this file from now on, starting with what it holds.</summary>
		internal static void Load (string path)
		{
			file = path;
			values.Clear ();
			if (File.Exists (path))
				foreach (string line in File.ReadAllLines (path)) {
					int i = line.LastIndexOf ('=');
					values [line.Substring (0, i)] = int.Parse (line.Substring (i + 1));
				}
		}

		public static int GetInt (string key, int defaultValue = 0) => values.TryGetValue (key, out int v) ? v : defaultValue;

		public static void SetInt (string key, int value)
		{
			values [key] = value;
			Save ();
		}

		public static void DeleteAll ()
		{
			values.Clear ();
			Save ();
		}

		static void Save ()
		{
			if (file != null)
				File.WriteAllLines (file, values.Select (p => p.Key + "=" + p.Value));
		}
	}

	/// <summary>Mouse button 0, down or up for one frame, as the host sets it.</summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		internal static bool down, up;

		public static bool GetMouseButtonDown (int button) => button == 0 && down;

		public static bool GetMouseButtonUp (int button) => button == 0 && up;
	}

	public static class Application
	{
		public static int loadedLevel => Engine.loadedLevel;

		public static void LoadLevel (string name) => Engine.pendingLevel = name;

		public static void LoadLevel (int index) => Engine.pendingLevel = index;

		public static void Quit () => Engine.quit = true;

		public static void OpenURL (string url) => Console.WriteLine ("Open URL: " + url);
	}

	public enum AndroidActivityIndicatorStyle
	{
		Small
	}

	public static class Handheld
	{
		public static void SetActivityIndicatorStyle (AndroidActivityIndicatorStyle style) => Console.WriteLine ("Activity indicator style: " + style);

		public static void StartActivityIndicator () => Console.WriteLine ("Activity indicator started");
	}

	public static class Debug
	{
		public static void Log (object message) => Console.WriteLine (message);

		public static void LogError (object message) => Console.WriteLine ("Error: " + message);
	}

	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu (string menuName)
		{
		}
	}
}

namespace UnityEngine.Analytics
{
	public static class Analytics
	{
		public static void CustomEvent (string customEventName, IDictionary<string, object> eventData) =>
			Console.WriteLine ("Analytics event " + customEventName + ": " + string.Join (", ", eventData.Select (p => p.Key + " " + p.Value)));
	}
}

// The example host: it does Unity's part. It sets up the scenes, starts at "Main Menu" and reads
// commands from standard input until its end or a quit:
//   frames N        runs N frames
//   down X Y        presses mouse button 0 at that screen point in the next frame
//   up X Y          releases it there in the next frame
//   send OBJECT M   calls method M on the named object's components, as a button click does
//   show OBJECT     prints whether the object is active, its position, its components' public fields
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

static class Program {

	static void Main () {
		PlayerPrefs.Load ("playerprefs.txt");
		Scenes.Register ();
		Engine.Load (0);
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null) {
			Run (line);
		}
	}

	internal static void Run (string line) {
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) {
			return;
		}
		string rest = string.Join (" ", words.Skip (1));
		switch (words[0]) {
		case "frames":
			for (int i = int.Parse (words[1]); i > 0 && !Engine.quit; i--) {
				Engine.Frame ();
			}
			break;
		case "down":
		case "up":
			Input.mousePosition = new Vector3 (float.Parse (words[1]), float.Parse (words[2]), 0);
			Input.down = words[0] == "down";
			Input.up = words[0] == "up";
			break;
		case "send":
			Found (string.Join (" ", words.Skip (1).SkipLast (1)))?.SendMessage (words.Last ());
			break;
		case "show":
			Show (Found (rest));
			break;
		default:
			Console.WriteLine ("Commands: frames N, down X Y, up X Y, send OBJECT METHOD, show OBJECT");
			break;
		}
	}

	static GameObject Found (string name) {
		GameObject go = Engine.Find (name);
		if (go == null) {
			Console.WriteLine ("No object named " + name);
		}
		return go;
	}

	static void Show (GameObject go) {
		if (go == null) {
			return;
		}
		Console.WriteLine (go.name + ": " + (go.activeInHierarchy ? "active" : "inactive") + " at " + go.transform.position);
		foreach (Component c in go.components.Where (c => !(c is Transform))) {
			var fields = c.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance)
				.Select (f => f.Name + " = " + (f.GetValue (c) is Array a ? "[" + string.Join (", ", a.Cast<object> ()) + "]" : f.GetValue (c)));
			Console.WriteLine ("  " + c.GetType ().Name + ": " + string.Join ("; ", fields));
		}
	}
}

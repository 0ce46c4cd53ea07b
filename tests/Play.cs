using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Runs the example's scenes through the host's commands, with PlayerPrefs of its own and the printed lines caught.</summary>
public abstract class Play : IDisposable {

	static Play () {
		Scenes.Register ();
	}

	protected readonly string prefs = Path.GetTempFileName ();
	readonly TextWriter console = Console.Out;
	protected readonly StringWriter output = new StringWriter ();

	protected Play () {
		PlayerPrefs.Load (prefs);
		Console.SetOut (output);
		Engine.quit = false;
	}

	public void Dispose () {
		Console.SetOut (console);
		File.Delete (prefs);
	}

	protected static void Run (params string[] commands) {
		foreach (string command in commands) {
			Program.Run (command);
		}
	}

	protected static GameObject Find (string name) {
		return Engine.Find (name);
	}

	protected static string Text (string name) {
		return Find (name).GetComponent<UnityEngine.UI.Text> ().text;
	}

	protected static void Swipe (int dx, int dy) {
		Run ("down 200 200", "frames 1", "up " + (200 + dx) + " " + (200 + dy), "frames 1");
	}

	/// <summary>Loads Game Play with these test blocks and taps to start.</summary>
	protected static void StartRun (params string[] blocks) {
		Engine.Load ("Game Play");
		BlockManager manager = BlockManager.instance;
		manager.testBlocks = blocks.Select (b => manager.blockPrefabs.Append (manager.firstBlock).First (p => p.name == b)).ToArray ();
		Run ("frames 1", "down 1 1", "frames 1", "up 1 1", "frames 1");
	}

	/// <summary>Takes an object from the pool and puts it dz ahead of the runner.</summary>
	protected static GameObject Place (ObjectPooling pool, float x, float dz) {
		GameObject obj = pool.GetObject ();
		obj.transform.position = new Vector3 (x, 0, PlayerScript.instance.transform.position.z + dz);
		obj.SetActive (true);
		return obj;
	}
}

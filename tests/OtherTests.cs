/*
 * Checks behaviour that spans scenes or frames: the best score surviving a relaunch through the
 * prefs file, SmoothRandom changing slowly over frames, and which objects remain after a scene
 * load.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class OtherTests : Play {

	[Fact]
	public void BestScoreIsKeptAcrossLaunches () {
		Game.bestScore = 120;
		Game.SaveGameSettings ();
		// A new launch: the statics start over and the saved values come back from the file.
		Game.bestScore = 0;
		PlayerPrefs.Load (prefs);
		Engine.Load ("Game Play");
		Run ("frames 1");
		Assert.Equal (120, Game.bestScore);
		Assert.Equal (120, GameManager.instance.previousHighScore);
	}

	[Fact]
	public void SmoothRandomWandersSmoothly () {
		float first = SmoothRandom.Get (5000);
		Run ("frames 1");
		// Values one frame apart differ by at most 0.05, while 500 frames later the value has
		// changed.
		Assert.InRange (Math.Abs (SmoothRandom.Get (5000) - first), 0, 0.05f);
		Run ("frames 500");
		Assert.NotEqual (first, SmoothRandom.Get (5000));
		Vector3 v = SmoothRandom.GetVector3 (100);
		Assert.True (v.x != v.y && v.y != v.z && float.IsFinite (v.x + v.y + v.z));
	}

	[Fact]
	public void DoNotDistroyKeepsItsObjectAndDestroyOnStartRemovesIts () {
		Engine.Load ("Main Menu");
		Assert.NotNull (Find ("Editor Only"));
		Run ("frames 1");
		Assert.Null (Find ("Editor Only"));
		GameObject kept = Engine.objects.Last (o => o.name == "Persistent");
		GameObject rate = Find ("Rate");
		// After the Shop loads, the kept object still exists and the Rate button no longer does.
		Engine.Load ("Shop");
		Assert.True (kept);
		Assert.False (rate);
	}
}

/*
 * Drives the Game Play scene through the Play helpers and checks what a run shows: the first tap,
 * forward motion with the score and the camera following, swipes for lanes, jumps and rolls,
 * platforms and blocks laid ahead and recycled, coins, crashes and the game over screen, the
 * magnet and jetpack power-ups, and the pause and game over buttons. Each test loads the scene
 * again, usually through StartRun with chosen test blocks. It then advances whole frames with Run
 * and reads positions, texts and statics such as Game.gameState. Objects and pooled clones are
 * found by their scene names, so the checks depend on those names.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GamePlayTests : Play {

	/// <summary>
	/// World position of the object found by this name; a name missing from the scene makes Find
	/// return null and this line throw.
	/// </summary>
	static Vector3 Position (string name) {
		return Find (name).transform.position;
	}

	[Fact]
	public void FirstTapStartsTheRun () {
		// Loaded without StartRun, so no tap has come yet and the state must still be Start after
		// the opening frames.
		Engine.Load ("Game Play");
		Run ("frames 2");
		Assert.Equal (Game.GameState.Start, Game.gameState);
		Assert.True (SoundFxManager.instance.gameMusic.isPlaying);
		// A single press, with no release, is enough to move from Start to Playing within one
		// frame.
		Run ("down 5 5", "frames 1");
		Assert.Equal (Game.GameState.Playing, Game.gameState);
		Assert.True (Find ("Score").activeSelf);
		Assert.False (Find ("Tap To Start").activeSelf);
	}

	[Fact]
	public void RunnerRunsForwardScoresItsDistanceAndIsFollowed () {
		StartRun ("First Block");
		// After fifty frames the runner is between 30 and 50 ahead. The score text is z less 2,
		// cut to an int, so z = 40.7 reads "38". The camera keeps 8 behind, compared to 3 decimal
		// places.
		Run ("frames 50");
		float z = Position ("Player").z;
		Assert.InRange (z, 30, 50);
		Assert.Equal (((int)(z - 2)).ToString (), Text ("Score"));
		Assert.Equal (z - 8, Position ("Main Camera").z, 3);

		// A left swipe moves the runner one lane to x = -3, while the camera follows sideways only
		// part of the way, ending between -3 and -2.
		Swipe (-100, 0);
		Run ("frames 50");
		Assert.Equal (-3, Position ("Player").x);
		Assert.InRange (Position ("Main Camera").x, -3, -2);
	}

	[Fact]
	public void SwipesChangeLaneJumpAndRoll () {
		StartRun ("First Block");
		// The dy of 10 is small beside dx 100, so this still counts as a right swipe. The two left
		// swipes after it cross the centre to the left lane.
		Swipe (100, 10);
		Run ("frames 20");
		Assert.Equal (3, Position ("Player").x);
		Swipe (-100, 0);
		Swipe (-100, 0);
		Run ("frames 20");
		Assert.Equal (-3, Position ("Player").x);

		// An upward swipe jumps: after 5 frames the runner is above 0.5, and 40 more frames bring
		// it back to exactly 0.
		Swipe (0, 100);
		Run ("frames 5");
		Assert.True (Position ("Player").y > 0.5f);
		Run ("frames 40");
		Assert.Equal (0, Position ("Player").y);

		// A downward swipe starts the roll at once, before any further frame, and fires the Slide
		// trigger. After 40 frames the roll is over and the model plays Run again.
		Swipe (0, -100);
		Assert.True (PlayerScript.instance.isRolling);
		Assert.Contains ("Slide", PlayerScript.instance.anim.triggers);
		Run ("frames 40");
		Assert.False (PlayerScript.instance.isRolling);
		Assert.True (Find ("Model").GetComponent<Animation> ().IsPlaying ("Run"));

		// A sideways drag of 19 is too short to count, so the runner stays in the lane at -3.
		Swipe (19, 0);
		Run ("frames 20");
		Assert.Equal (-3, Position ("Player").x);
	}

	[Fact]
	public void PlatformsAreLaidAheadAndPassedOnesMoveToTheFront () {
		// Runs the scene with only the first block repeated and a platform curve of -3 on y, which
		// must reach each ground material as its _QOffset.
		Engine.Load ("Game Play");
		GameManager.instance.platformCurveAmount = new Vector4 (0, -3, 0, 0);
		BlockManager.instance.testBlocks = new[] { BlockManager.instance.firstBlock };
		Run ("frames 3");
		// Before the tap only one platform exists. After it the list holds four, spaced 80 apart
		// from 0 to 240, with four blocks under All Blocks.
		Assert.Single (PlatformManager.instance.platformArrayList);
		Run ("frames 20", "down 1 1", "frames 1");
		GameObject[] platforms = PlatformManager.instance.platformArrayList.Cast<GameObject> ().ToArray ();
		Assert.Equal (new float[] { 0, 80, 160, 240 }, platforms.Select (p => p.transform.position.z));
		Assert.Equal (4, Find ("All Blocks").transform.children.Count);
		Assert.Equal (-3, platforms[0].transform.FindChild ("Ground").GetComponent<Renderer> ().sharedMaterial.GetVector ("_QOffset").y);

		// After 150 more frames the first platform has been passed and moves to the front at 240 +
		// 80 = 320. A fifth block is laid and a power-up stands at z 400.
		Run ("frames 150");
		Assert.Equal (320, platforms[0].transform.position.z);
		Assert.Equal (5, Find ("All Blocks").transform.children.Count);
		Assert.True (PowerUpGenerator.instance.isPowerOnScreen);
		GameObject power = Engine.objects.Single (o => o.name.EndsWith ("Power(Clone)"));
		Assert.Equal (400, power.transform.position.z);
	}

	[Fact]
	public void BlocksPlaceTrainsBarigadesAndCoinsAndPassedOnesAreCleared () {
		Random.InitState (0);
		StartRun ("Block 2");
		// Block 2: left ___, centre T__, right B_T; seed 0 keeps the lanes in place.
		GameObject[] active = Engine.objects.Where (o => o.activeInHierarchy && o.name.EndsWith ("(Clone)")).ToArray ();
		Assert.Contains (active, o => o.name.EndsWith ("Train(Clone)") && o.transform.position.Equals (new Vector3 (0, 0, 20)));
		Assert.Contains (active, o => o.name.EndsWith ("Barigade(Clone)") && o.transform.position.Equals (new Vector3 (3, 0, 20)));
		Assert.Contains (active, o => o.name.EndsWith ("Train(Clone)") && o.transform.position.Equals (new Vector3 (3, 0, 60)));
		// Only coins before z 80 belong to this block. Each sits at 23 plus a multiple of 20 plus
		// 0, 6 or 12; for example z 49 gives (49 - 23) % 20 = 6.
		GameObject[] coins = active.Where (o => o.name == "Coin(Clone)" && o.transform.position.z < 80).ToArray ();
		Assert.NotEmpty (coins);
		Assert.All (coins, c => Assert.Contains ((c.transform.position.z - 23) % 20, new float[] { 0, 6, 12 }));

		// A red train placed 20 behind the runner in the left lane must be switched off within 55
		// frames, as passed objects are cleared.
		GameObject train = Place (ObjectPoolingManager.instance.redTrainPool, -3, -20);
		Run ("frames 55");
		Assert.False (train.activeSelf);
	}

	[Fact]
	public void TouchingACoinCountsItPlaysTheSoundAndHidesIt () {
		StartRun ("First Block");
		Run ("frames 20");
		// A coin 2 ahead in the centre lane, where the runner is, is reached within 3 frames. The
		// count text, the sound, the hidden coin and coinsCollected all record that one coin.
		GameObject coin = Place (ObjectPoolingManager.instance.coinPool, 0, 2);
		Run ("frames 3");
		Assert.Equal ("1", Text ("Coin Count"));
		Assert.True (SoundFxManager.instance.coinCollectSound.isPlaying);
		Assert.False (coin.activeSelf);
		Assert.Equal (1, GamePlayGUI.instance.coinsCollected);
	}

	[Fact]
	public void CrashEndsTheRunAndShowsTheGameOverScreen () {
		// Starts from 100 saved coins and a best score of 0. After the crash the best score equals
		// this run's score, and the coins grow by the one placed coin to 101.
		PlayerPrefs.SetInt ("HasCoins", 100);
		Game.bestScore = 0;
		// Block 2 has a train in the centre lane 20 ahead, so running straight crashes within 30
		// frames; the coin 3 ahead is collected before that.
		StartRun ("Block 2");
		Place (ObjectPoolingManager.instance.coinPool, 0, 3);
		Run ("frames 30");
		Assert.Equal (Game.GameState.GameOver, Game.gameState);
		Assert.False (SoundFxManager.instance.gameMusic.isPlaying);
		Assert.Contains ("Dead", PlayerScript.instance.anim.triggers);
		int score = GamePlayGUI.instance.score;
		Assert.Equal (score, PlayerPrefs.GetInt ("Best Score"));
		// The Game Over panel is not up at the moment of the crash and appears only later, here
		// within 50 more frames.
		Assert.False (Find ("Game Over").activeSelf);

		Run ("frames 50");
		Assert.True (Find ("Game Over").activeSelf);
		Assert.Equal ("1", Text ("Coins Dead"));
		Assert.Equal (score.ToString (), Text ("Score Dead"));
		Assert.Equal ("Score\n" + score, Find ("Game Over Score").GetComponent<TextMesh> ().text);
		Assert.Equal (101, PlayerPrefs.GetInt ("HasCoins"));
		Assert.Equal (1, PlayerPrefs.GetInt ("TimesDied"));
		Assert.Contains ("Analytics event gameOver: score " + score, output.ToString ());
	}

	/// <summary>Starts a run and puts a power-up 5 ahead of the runner; no random one comes meanwhile.</summary>
	static void PickUp (int power) {
		StartRun ("First Block");
		Run ("frames 20");
		PowerUpGenerator.instance.isPowerOnScreen = true;
		// Index 0 of powerUps acts as the magnet and index 1 as the jetpack in the tests below.
		Object.Instantiate (PowerUpGenerator.instance.powerUps[power], Position ("Player") + new Vector3 (0, 0, 5), Quaternion.identity);
	}

	[Fact]
	public void MagnetPullsCoinsUntilItEnds () {
		PickUp (0);
		// Ten frames are enough to reach the power-up placed 5 ahead, which switches the magnet
		// and its model on.
		Run ("frames 10");
		Assert.True (PlayerPowerManager.instance.isMagnetEnabled);
		Assert.True (Find ("Magnet").activeSelf);

		int collected = GamePlayGUI.instance.coinsCollected;
		// The runner is in the centre lane while this coin is in the left lane. It moves toward x
		// > -3 within 2 frames and is collected soon after, which shows the pull.
		GameObject coin = Place (ObjectPoolingManager.instance.coinPool, -3, 15);
		Run ("frames 2");
		Assert.True (coin.transform.position.x > -3);
		Run ("frames 10");
		Assert.False (coin.activeSelf);
		Assert.True (GamePlayGUI.instance.coinsCollected > collected);

		// After 340 more frames the magnet has run out: the power-up slot is free again and the
		// model is back on Run.
		Run ("frames 340");
		Assert.False (PlayerPowerManager.instance.isMagnetEnabled);
		Assert.False (Find ("Magnet").activeSelf);
		Assert.False (PowerUpGenerator.instance.isPowerOnScreen);
		Assert.True (Find ("Model").GetComponent<Animation> ().IsPlaying ("Run"));
	}

	[Fact]
	public void JetpackFliesOverObstaclesWithCoinsThenFallsBack () {
		PickUp (1);
		Run ("frames 8");
		Assert.True (PlayerPowerManager.instance.isJetpackEnabled);
		Assert.True (Find ("Jetpack").activeSelf);
		// During the jetpack, a train 3 ahead in the centre lane does not end the run. The runner
		// holds y 10 with the camera above it, and 30 coins at height 10 are spread over more than
		// one lane.
		Place (ObjectPoolingManager.instance.redTrainPool, 0, 3);
		Run ("frames 50");
		Assert.Equal (Game.GameState.Playing, Game.gameState);
		Assert.Equal (10, Position ("Player").y);
		Assert.True (Position ("Main Camera").y > 10);
		GameObject[] upper = Engine.objects.Where (o => o.name == "Coin(Clone)" && o.transform.position.y == 10).ToArray ();
		Assert.Equal (30, upper.Length);
		Assert.True (upper.Select (c => c.transform.position.x).Distinct ().Count () > 1);

		// Once the jetpack ends, the just-turned-off flag blocks a roll while the runner falls.
		// 100 frames later the runner is back on the ground and the flag is cleared.
		Run ("frames 310");
		Assert.False (PlayerPowerManager.instance.isJetpackEnabled);
		Assert.True (PlayerPowerManager.instance.isJetPackJustTurnedOff);
		Swipe (0, -100);
		Assert.False (PlayerScript.instance.isRolling);
		Run ("frames 100");
		Assert.Equal (0, Position ("Player").y);
		Assert.False (PlayerPowerManager.instance.isJetPackJustTurnedOff);
	}

	[Fact]
	public void GameOverButtonsReplayOrOpenTheMenu () {
		StartRun ("Block 2");
		// Eighty frames after the Block 2 crash the game over buttons are up. Eleven frames after
		// Replay, level 1 is loaded again in the Start state.
		Run ("frames 80", "send Replay OnMouseDown", "frames 11");
		Assert.Equal (1, Application.loadedLevel);
		Assert.Equal (Game.GameState.Start, Game.gameState);
		Assert.False (Find ("Game Over").activeSelf);

		StartRun ("Block 2");
		Run ("frames 80", "send Menu OnMouseDown", "frames 11");
		Assert.Equal (0, Application.loadedLevel);

		StartRun ("Block 2");
		// The HUD handlers take effect sooner than the buttons: 2 frames for replay and 1 for the
		// menu.
		Run ("frames 80", "send HUD OnReplayPressed", "frames 2");
		Assert.Equal (Game.GameState.Start, Game.gameState);
		Run ("send HUD OnMenuPressed", "frames 1");
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void PauseScreenPausesResumesRestartsAndLeaves () {
		StartRun ("First Block");
		// Within 11 frames the pause sets the Pause state and hides the runner and the score.
		// After 40 more frames the pause screen clone stands at (-20, 20, 2).
		Run ("send Pause OnMouseDown", "frames 11");
		Assert.Equal (Game.GameState.Pause, Game.gameState);
		Assert.False (Find ("Player").activeSelf);
		Assert.False (Find ("Score").activeSelf);
		Run ("frames 40");
		Assert.Equal (new Vector3 (-20, 20, 2), Position ("Pause Screen(Clone)"));

		// Resume sets Playing but keeps the runner hidden at first. By 25 frames the runner shows
		// again, by 50 the pause screen clone is gone, and the runner moves forward again.
		Run ("send Resume OnMouseDown", "frames 11");
		Assert.Equal (Game.GameState.Playing, Game.gameState);
		Assert.False (Find ("Player").activeSelf);
		Run ("frames 25");
		Assert.True (Find ("Player").activeSelf);
		Assert.True (Find ("Score").activeSelf);
		Run ("frames 25");
		Assert.Null (Find ("Pause Screen(Clone)"));
		float z = Position ("Player").z;
		Run ("frames 10");
		Assert.True (Position ("Player").z > z);

		// Restart from the pause screen brings back the Start state, and Main Menu loads level 0
		// by 60 frames.
		Run ("send Pause OnMouseDown", "frames 11", "send Restart OnMouseDown", "frames 12");
		Assert.Equal (Game.GameState.Start, Game.gameState);

		StartRun ("First Block");
		Run ("send Pause OnMouseDown", "frames 11", "send Main Menu OnMouseDown", "frames 60");
		Assert.Equal (0, Application.loadedLevel);
	}
}

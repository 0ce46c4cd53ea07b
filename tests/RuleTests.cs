/*
 * Checks the detailed rules of a run and of the shop through the Play helpers: how swipe angles
 * and lengths become moves, lane bounds and jump timing, side collisions, block order and lane
 * swapping, the shared train colour, pool reuse, buying without enough coins, how often the
 * interstitial comes, rolling under barigades and the one-power-up limit. NewBlock and TrainAt set
 * up a seeded block far ahead of the run and find the train it placed at an exact spot.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The rules of swipes, lanes, blocks, pools, the shop, ads, crashes and power-ups.</summary>
public class RuleTests : Play {

	/// <summary>
	/// Lanes run 0 to 2 from the left, with 1 as the centre, as the swipe checks below show.
	/// </summary>
	static int Lane => PlayerScript.instance.currentLane;

	[Fact]
	public void SwipeDirectionBandsAndShortDrags () {
		StartRun ("First Block");
		// A 100 by 30 drag still counts as sideways and a 30 by 100 drag as vertical, while a 15
		// by 12 drag is too short to do anything.
		Swipe (-100, 30);
		Assert.Equal (0, Lane);
		Swipe (100, -30);
		Assert.Equal (1, Lane);
		Swipe (15, 12);
		Assert.Equal (1, Lane);
		Swipe (30, 100);
		Run ("frames 3");
		Assert.True (PlayerScript.instance.transform.position.y > 0);
		Run ("frames 40");
		Swipe (-30, -100);
		Assert.True (PlayerScript.instance.isRolling);
	}

	[Fact]
	public void LanesStayWithinBoundsAndJumpsStartOnlyOnTheGround () {
		StartRun ("First Block");
		// Two left swipes from the centre stop at lane 0, and three right swipes stop at lane 2.
		Swipe (-100, 0);
		Swipe (-100, 0);
		Assert.Equal (0, Lane);
		Swipe (100, 0);
		Swipe (100, 0);
		Swipe (100, 0);
		Assert.Equal (2, Lane);

		Swipe (0, 100);
		Run ("frames 3");
		float rising = PlayerScript.instance.yPos;
		// A second up swipe while airborne starts no new jump, so yPos has gone on below the
		// earlier value.
		Swipe (0, 100);
		Assert.True (PlayerScript.instance.yPos < rising);
	}

	[Fact]
	public void SideColliderSendsTheRunnerBack () {
		StartRun ("First Block");
		Run ("frames 20");
		// A green train level with the runner in the left lane blocks the move. The runner goes
		// back to lane 1 at x 0 and the run goes on.
		Place (ObjectPoolingManager.instance.greenTrainPool, -3, 0);
		Swipe (-100, 0);
		Run ("frames 20");
		Assert.Equal (1, Lane);
		Assert.Equal (0, PlayerScript.instance.transform.position.x);
		Assert.Equal (Game.GameState.Playing, Game.gameState);
	}

	[Fact]
	public void TestBlocksCycleInOrderElseTheFirstBlockComesOnce () {
		Engine.Load ("Game Play");
		BlockManager manager = BlockManager.instance;
		// Test blocks are laid in the given order and repeat, so four blocks read 3, 1, 2, 3.
		// Without test blocks, the First Block comes first and never again.
		manager.testBlocks = new[] { manager.blockPrefabs[2], manager.blockPrefabs[0], manager.blockPrefabs[1] };
		Run ("frames 20");
		Assert.Equal (new[] { "Block 3(Clone)", "Block 1(Clone)", "Block 2(Clone)", "Block 3(Clone)" }, Find ("All Blocks").transform.children.Select (b => b.name));

		Engine.Load ("Game Play");
		Run ("frames 20");
		string[] names = Find ("All Blocks").transform.children.Select (b => b.name).ToArray ();
		Assert.Equal ("First Block(Clone)", names[0]);
		Assert.DoesNotContain ("First Block(Clone)", names.Skip (1));
	}

	static BlockScript NewBlock (int seed, int prefab, float z) {
		// Seeding just before the Instantiate fixes the lane swap draw, and one frame lets the
		// block place its items.
		Random.InitState (seed);
		var block = (GameObject)Object.Instantiate (BlockManager.instance.blockPrefabs[prefab], new Vector3 (0, 0, z), Quaternion.identity);
		Run ("frames 1");
		return block.GetComponent<BlockScript> ();
	}

	static GameObject TrainAt (float x, float z) {
		// Single fails if no active train, or more than one, stands at exactly this spot.
		return Engine.objects.Single (o => o.activeInHierarchy && o.name.EndsWith ("Train(Clone)") && o.transform.position.Equals (new Vector3 (x, 0, z)));
	}

	[Fact]
	public void LeftAndRightLanesSwapHalfTheTime () {
		Engine.Load ("Game Play");
		Run ("frames 20");
		// Block 2: left ___, centre T__, right B_T. Seed 1 draws a value under 0.5, seed 0 one over it.
		BlockScript swapped = NewBlock (1, 1, 1000);
		// The swapped block has the right lane's barigade first on the left and its train at 60
		// moved to x -3. The kept block leaves the left lane empty.
		Assert.Equal (ItemType.Barigade, swapped.leftLaneItem[0]);
		Assert.NotNull (TrainAt (-3, 1060));
		BlockScript kept = NewBlock (0, 1, 2000);
		Assert.Equal (ItemType.None, kept.leftLaneItem[0]);
		Assert.NotNull (TrainAt (3, 2060));
		Assert.NotNull (TrainAt (0, 2020));
	}

	[Fact]
	public void TrainsInOneRunShareAColour () {
		Engine.Load ("Game Play");
		Run ("frames 20");
		for (int seed = 0; seed < 8; seed++) {
			// Block 1's left lane starts with a run of two trains.
			float z = 1000 * (seed + 1);
			// The left lane's first item shows whether the lanes were swapped, which picks x -3 or
			// 3. The trains at z + 20 and z + 40 must share a prefab name.
			float x = NewBlock (seed, 0, z).leftLaneItem[0] == ItemType.Train ? -3 : 3;
			Assert.Equal (TrainAt (x, z + 20).name, TrainAt (x, z + 40).name);
		}
	}

	[Fact]
	public void PoolsReuseInactiveObjects () {
		Engine.Load ("Game Play");
		ObjectPooling pool = ObjectPoolingManager.instance.smallBarigadePool;
		// While the first object is active the pool hands out another one, and once the first is
		// inactive the pool gives it back.
		GameObject first = pool.GetObject ();
		Assert.NotSame (first, pool.GetObject ());
		first.SetActive (false);
		Assert.Same (first, pool.GetObject ());
	}

	[Fact]
	public void BuyingWithoutEnoughCoinsSaysSoAndPutsTheTextBack () {
		Engine.Load ("Shop");
		PlayerPrefs.SetInt ("HasCoins", 100);
		// With 100 coins the 2000 price is refused, so coins and unlock stay unchanged. The
		// message stays for 99 frames and the question is back by 101.
		Run ("frames 1", "send Character 3 OnButtonClicked", "send Buy Panel OnYesPressed");
		Text question = Find ("Question").GetComponent<Text> ();
		Assert.Equal ("NOT ENOUGH COINS :(", question.text);
		Assert.Equal (100, PlayerPrefs.GetInt ("HasCoins"));
		Assert.Equal (0, PlayerPrefs.GetInt ("3Unlocked"));
		Run ("frames 99");
		Assert.Equal ("NOT ENOUGH COINS :(", question.text);
		Run ("frames 2");
		Assert.Equal ("Are you sure?\n\nSPEND\n2000\nCOINS?", question.text);
	}

	[Fact]
	public void InterstitialComesOnEveryThirdDeathOnly () {
		// Starting at 1 death, the next crash makes 2 with no ad and the one after makes 3 with
		// the ad.
		PlayerPrefs.SetInt ("TimesDied", 1);
		StartRun ("Block 2");
		Run ("frames 80");
		Assert.DoesNotContain ("Interstitial ad shown", output.ToString ());
		StartRun ("Block 2");
		Run ("frames 80");
		Assert.Equal (3, PlayerPrefs.GetInt ("TimesDied"));
		Assert.Contains ("Interstitial ad shown", output.ToString ());
	}

	[Fact]
	public void RollingPassesUnderLargeBarigadesOnly () {
		StartRun ("First Block");
		Run ("frames 20");
		Swipe (0, -100);
		// A roll passes under a large barigade 4 ahead, but a later roll into a small barigade
		// ends the run.
		Place (ObjectPoolingManager.instance.largeBarigadePool, 0, 4);
		Run ("frames 10");
		Assert.Equal (Game.GameState.Playing, Game.gameState);
		Run ("frames 40");
		Swipe (0, -100);
		Place (ObjectPoolingManager.instance.smallBarigadePool, 0, 4);
		Run ("frames 10");
		Assert.Equal (Game.GameState.GameOver, Game.gameState);
	}

	[Fact]
	public void OnlyOnePowerUpIsOnScreenAtATime () {
		Engine.Load ("Game Play");
		Run ("frames 1");
		// Two calls in a row leave a single power-up, placed on one of the lane x positions. It is
		// gone after 55 frames with the flag cleared, so the next call makes exactly one again.
		PowerUpGenerator.instance.GenerateRandomPower (new Vector3 (0, 0, -50));
		PowerUpGenerator.instance.GenerateRandomPower (new Vector3 (0, 0, 100));
		GameObject power = Engine.objects.Single (o => o.name.EndsWith ("Power(Clone)"));
		Assert.Contains (power.transform.position.x, GameManager.instance.lanePositions);
		Run ("frames 55");
		Assert.False (power);
		Assert.False (PowerUpGenerator.instance.isPowerOnScreen);
		PowerUpGenerator.instance.GenerateRandomPower (new Vector3 (0, 0, 100));
		Assert.Single (Engine.objects, o => o.name.EndsWith ("Power(Clone)"));
	}
}

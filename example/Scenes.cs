// The example host's scenes: what the Unity editor's "Main Menu", "Game Play" and "Shop" scenes
// hold, set up in code from the project's classes. Art is left out.
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Register adds three set-up actions to Engine. While Engine.Load runs one of them, no component
/// it adds wakes until the action returns, so fields assigned after AddComponent are in place
/// before Awake and OnEnable run. Helpers create objects, components, labels, buttons and
/// feet-aligned boxes, and the scene actions wire the scripts' public fields to them. Templates for
/// the pause screen, platform, blocks, power-ups and pooled objects are built in the scene and then
/// taken out with Engine.MakePrefab, so they never wake or update.
/// </summary>
static class Scenes {

	/// <summary>
	/// The order fixes the scene indices: Main Menu is 0, Game Play 1 and Shop 2. That is why
	/// Engine.Load (0) in Main starts at the menu, and a load by int picks by this order.
	/// </summary>
	internal static void Register () {
		Engine.AddScene ("Main Menu", MainMenu);
		Engine.AddScene ("Game Play", GamePlay);
		Engine.AddScene ("Shop", Shop);
	}

	static void MainMenu () {
		Make<UIManager> ("UIManager");
		AudioSource click = Make<AudioSource> ("Click Sound");
		MainMenuScreen screen = Make<MainMenuScreen> ("Main Menu Screen");
		Button ("Play", screen.gameObject, screen, "PlayButtonClicked", click);
		Button ("Show Ad", screen.gameObject, screen, "ShowAdButtonClicked", click);
		Make<RateObject> ("Rate");
		Make<DoNotDistroy> ("Persistent");
		Make<DestroyOnStart> ("Editor Only");
	}

	static void Shop () {
		UI_Shop shop = Make<UI_Shop> ("UI_Shop");
		shop.HasCoinsText = Label ("Coins", shop.gameObject);
		shop.btnPrev = Make ("Prev", shop.gameObject);
		shop.btnNext = Make ("Next", shop.gameObject);
		shop.page = new GameObject[] { Make ("Page 1", shop.gameObject), Make ("Page 2", shop.gameObject) };
		// Page 2 starts inactive, so Load's wake-up skips it and the buttons under it.
		shop.page[1].SetActive (false);
		Panel_Shop panel = Make<Panel_Shop> ("Buy Panel");
		Label ("Title", panel.gameObject, "BUY");
		panel.panelText = Label ("Question", panel.gameObject);
		// The buy panel is a root left inactive, so Load does not wake it; each character button
		// reaches it through BuyPanel.
		panel.gameObject.SetActive (false);
		// Each character button sits under a parent named by its id, with its Text as child 0.
		for (int id = 1; id <= 4; id++) {
			// The page index is (id - 1) / 3 in integer division: ids 1 to 3 land on Page 1, and
			// id 4 gives 3 / 3 = 1, which is Page 2.
			btn_Shop button = Make<btn_Shop> ("Character " + id, Make (id.ToString (), shop.page[(id - 1) / 3]));
			Label ("Character " + id + " Text", button.gameObject);
			button.BuyPanel = panel.gameObject;
		}
	}

	static void GamePlay () {
		GameManager manager = Make<GameManager> ("GameManager");
		manager.lanePositions = new float[] { -3, 0, 3 };
		manager.jumpHeight = 15;
		manager.gravity = 60;
		manager.numberOfUpperCoins = 30;
		manager.speedBoostDueToJetPack = 1.5f;

		SoundFxManager sounds = Make<SoundFxManager> ("SoundFxManager");
		sounds.gameMusic = Make<AudioSource> ("Game Music", sounds.gameObject);
		sounds.gameMusic.playOnAwake = true;
		sounds.coinCollectSound = Make<AudioSource> ("Coin Sound", sounds.gameObject);
		sounds.jumpSound = Make<AudioSource> ("Jump Sound", sounds.gameObject);
		AudioSource click = Make<AudioSource> ("Click Sound", sounds.gameObject);
		Make<SwipeControl> ("SwipeControl");
		Make<UpperCoinsScript> ("UpperCoins");

		PlayerScript player = Make<PlayerScript> ("Player");
		// A 1 by 2 by 1 box centred 1 above the player's origin, so its bottom sits at the origin.
		player.controller = Box<CharacterController> (player.gameObject, 1, 2, 1);
		// The power manager and collision detector sit on the player object itself, so trigger
		// contacts and messages sent to that object reach them too.
		PlayerPowerManager power = player.gameObject.AddComponent<PlayerPowerManager> ();
		PlayerCollisionDetector detector = player.gameObject.AddComponent<PlayerCollisionDetector> ();
		detector.coinPfx = Make<ParticleEmitter> ("Coin Particles", player.gameObject);
		// The magnet child carries the CoinCollector tag and gets a box 12 across, 4 high and 40
		// deep, centred 2 up.
		player.magnetObject = Make ("Magnet", player.gameObject, tag: "CoinCollector");
		Box<BoxCollider> (player.magnetObject, 12, 4, 40);
		player.jetPackObject = Make ("Jetpack", player.gameObject);
		player.playerFBX = Make<PlayerAnimationController> ("Model", player.gameObject).gameObject;
		player.playerFBX.AddComponent<Animation> ();
		Animator anim = player.playerFBX.AddComponent<Animator> ();
		// The slide clip's event at its end calls PlayRunAnimation.
		anim.endEvents["Slide"] = ("PlayRunAnimation", 0.8f);
		player.anim = power.anim = detector.anim = anim;

		GameObject mainCamera = Make ("Main Camera", null, 0, 5, -8, "MainCamera");
		mainCamera.AddComponent<Camera> ();
		mainCamera.AddComponent<CameraFollowScript> ().target = player.transform;

		GamePlayGUI gui = Make<GamePlayGUI> ("HUD");
		gui.scoreText = Label ("Score", gui.gameObject);
		gui.scoreText.gameObject.SetActive (false);
		gui.coinText = Label ("Coin Count", gui.gameObject);
		gui.tapToStart = Make ("Tap To Start", gui.gameObject);
		GameOverPopupScript gameOver = Make<GameOverPopupScript> ("Game Over", gui.gameObject);
		gui.gameOverScreen = gameOver.gameObject;
		gameOver.scoreText = Make<TextMesh> ("Game Over Score", gameOver.gameObject);
		gui.coinDead = Label ("Coins Dead", gameOver.gameObject);
		gui.scoreDead = Label ("Score Dead", gameOver.gameObject);
		Button ("Replay", gameOver.gameObject, gameOver, "RestartButtonClicked", click);
		Button ("Menu", gameOver.gameObject, gameOver, "MainMenuButtonClicked", click);
		Button ("Show Ad", gameOver.gameObject, gameOver, "ShowAdButtonClicked", click);
		// It is deactivated after its children are built, so the popup and its buttons stay asleep
		// when Load wakes the HUD.
		gameOver.gameObject.SetActive (false);

		Button ("Pause", null, manager, "PauseButtonClicked", click);
		manager.playingObjects = new GameObject[] { player.gameObject, gui.scoreText.gameObject, gui.coinText.gameObject };
		PauseScreenScript pause = Make<PauseScreenScript> ("Pause Screen");
		Button ("Resume", pause.gameObject, pause, "ResumeButtonClicked", click);
		Button ("Restart", pause.gameObject, pause, "RestartButtonClicked", click);
		Button ("Main Menu", pause.gameObject, pause, "MainMenuButtonClicked", click);
		// The pause screen is built with its buttons and then taken out of the scene whole, so the
		// manager holds an unwoken template rather than a live screen.
		manager.pauseScreen = Engine.MakePrefab (pause.gameObject);

		GameObject platform = Make ("Platform");
		// The Spwan Point and the DestroyPoint both sit 80 units along z from the platform's
		// origin.
		Make ("Spwan Point", platform, 0, 0, 80);
		Make<DestroyPoint> ("DestroyPoint", platform).transform.localPosition = new Vector3 (0, 0, 80);
		Renderer ground = Make<Renderer> ("Ground", platform);
		ground.sharedMaterial = new Material ();
		ground.gameObject.AddComponent<SetShaderOffsets> ();
		Make<PlatformManager> ("PlatformManager").platform = new GameObject[] { Engine.MakePrefab (platform) };

		BlockManager blocks = Make<BlockManager> ("BlockManager");
		blocks.testBlocks = new GameObject[0];
		blocks.firstBlock = Block ("First Block", "___", "___", "___");
		// Each string is one lane's three slots: Block 1's left lane holds two trains and then
		// nothing, and its right lane holds a slant train in the last slot.
		blocks.blockPrefabs = new GameObject[] {
			Block ("Block 1", "TT_", "_B_", "__S"),
			Block ("Block 2", "___", "T__", "B_T"),
			Block ("Block 3", "_B_", "__T", "TT_"),
		};

		Make<PowerUpGenerator> ("PowerUpGenerator").powerUps = new GameObject[] {
			PowerUp ("Magnet Power", "MagnetPower"),
			PowerUp ("Jetpack Power", "JatPackPower"),
		};

		ObjectPoolingManager pools = Make<ObjectPoolingManager> ("Pools");
		// The coin gets a tagged 1 by 1 by 1 box, a renderer child and a remover child, and Pool
		// then turns it into a template.
		GameObject coin = Make ("Coin", null, tag: "Coin");
		Box<BoxCollider> (coin, 1, 1, 1);
		CoinScript coinScript = coin.AddComponent<CoinScript> ();
		coinScript.coinRenderer = Make<Renderer> ("Coin Renderer", coin).gameObject;
		coinScript.speed = 80;
		Make<DesroyObstacle> ("Coin Remover", coin);
		pools.coinPool = Pool ("Coin Pool", pools, coin);
		// Trains are 2 wide, 3 high and 18 long with side colliders; barigades are 2 wide and 0.5
		// long, 1 or 3 high, with no sides.
		pools.redTrainPool = Pool ("Red Train Pool", pools, Obstacle ("Red Train", "Train", 2, 3, 18, true));
		pools.greenTrainPool = Pool ("Green Train Pool", pools, Obstacle ("Green Train", "Train", 2, 3, 18, true));
		pools.slantTrainPool = Pool ("Slant Train Pool", pools, Obstacle ("Slant Train", "Train", 2, 3, 18, true));
		pools.smallBarigadePool = Pool ("Small Barigade Pool", pools, Obstacle ("Small Barigade", "SmallBarigade", 2, 1, 0.5f, false));
		pools.largeBarigadePool = Pool ("Large Barigade Pool", pools, Obstacle ("Large Barigade", "LargeBarigade", 2, 3, 0.5f, false));
	}

	static GameObject Make (string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, string tag = "Untagged") {
		GameObject go = new GameObject (name) { tag = tag };
		go.transform.parent = parent == null ? null : parent.transform;
		// localPosition is set after the parent because assigning the parent keeps the world
		// position. Done in this order, x, y and z stay relative to the parent, or are world
		// coordinates when parent is null.
		go.transform.localPosition = new Vector3 (x, y, z);
		return go;
	}

	static T Make<T> (string name, GameObject parent = null) where T : Component {
		return Make (name, parent).AddComponent<T> ();
	}

	static Text Label (string name, GameObject parent, string text = "") {
		Text label = Make<Text> (name, parent);
		label.text = text;
		return label;
	}

	static void Button (string name, GameObject parent, MonoBehaviour script, string method, AudioSource sound) {
		MyButtonScript button = Make<MyButtonScript> (name, parent);
		button.scriptToCall = script;
		button.methodToInvoke = method;
		button.soundOnClick = sound;
	}

	/// <summary>A box collider standing on the object's feet.</summary>
	static T Box<T> (GameObject go, float width, float height, float length) where T : Collider {
		T box = go.AddComponent<T> ();
		box.size = new Vector3 (width, height, length);
		// The centre is at half the height: a height of 2 gives a centre at y 1, so the box spans
		// y 0 to 2 from the object's origin.
		box.center = new Vector3 (0, height / 2, 0);
		return box;
	}

	/// <summary>A block prefab; each letter is a slot of a lane: _ nothing, T train, S slant train, B barigade.</summary>
	static GameObject Block (string name, string left, string center, string right) {
		BlockScript block = Make<BlockScript> (name);
		block.leftLaneItem = Items (left);
		block.centerLaneItem = Items (center);
		block.rightLaneItem = Items (right);
		block.gameObject.AddComponent<GenerateCoinsInBlock> ();
		// The block becomes a template here, so blockPrefabs and firstBlock hold objects outside
		// the scene.
		return Engine.MakePrefab (block.gameObject);
	}

	static ItemType[] Items (string slots) {
		// Any letter other than T, S or B becomes None, and the array is as long as the string:
		// "TT_" gives Train, Train, None.
		return System.Array.ConvertAll (slots.ToCharArray (), c => c == 'T' ? ItemType.Train : c == 'S' ? ItemType.SlantTrain : c == 'B' ? ItemType.Barigade : ItemType.None);
	}

	/// <summary>The tagged collider and its remover sit on a child, so that the remover hides the pooled root.</summary>
	static GameObject Obstacle (string name, string tag, float width, float height, float length, bool sides) {
		GameObject root = Make (name);
		GameObject body = Make (name + " Body", root, tag: tag);
		Box<BoxCollider> (body, width, height, length);
		body.AddComponent<DesroyObstacle> ();
		if (sides) {
			// Two thin boxes 0.2 wide, tagged Side Collider, at x -1.5 and 1.5, beside the 2-wide
			// body that spans -1 to 1.
			Box<BoxCollider> (Make ("Side Collider", root, -1.5f, tag: "Side Collider"), 0.2f, height, length);
			Box<BoxCollider> (Make ("Side Collider", root, 1.5f, tag: "Side Collider"), 0.2f, height, length);
		}
		return root;
	}

	static GameObject PowerUp (string name, string tag) {
		// Unlike an obstacle, the power-up root itself carries the tag and the box; only the
		// remover is a child.
		GameObject power = Make (name, null, tag: tag);
		Box<BoxCollider> (power, 1, 1, 1);
		Make<DestroyPowerUp> (name + " Remover", power);
		return Engine.MakePrefab (power);
	}

	static ObjectPooling Pool (string name, ObjectPoolingManager pools, GameObject prefab) {
		// Each pool is a child of the Pools object, so it wakes along with it.
		ObjectPooling pool = Make<ObjectPooling> (name, pools.gameObject);
		pool.objectToPool = Engine.MakePrefab (prefab);
		return pool;
	}
}

// The host's part, standing in for the scene that the Unity editor would hold: builds level 1 in code
// from the real classes of src/ and stubs/, wired as the Inspector would wire them. No game behaviour
// lives here.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Level
{
	// The x of lane 1 (middle), lane 2 (left) and lane 3 (right), by lane number.
	public static readonly float[] lanes = { 0, 0, -20, 20 };
	// Holds the prefabs; hidden, so they don't run.
	public static GameObject store;
	/// <summary>
	/// The live player object, set by Build; Program reads its position to place spawned prefabs
	/// and to report the rider's lane.
	/// </summary>
	public static GameObject rider;

	/// <summary>
	/// The tag is set before the object is parented, and SetActive comes last, so whether the
	/// object is active in the hierarchy already reflects its parent. Anything made under the
	/// inactive store or horseObjects therefore stays asleep.
	/// </summary>
	static GameObject Make(string name, Transform parent, float x = 0, float y = 0, float z = 0, string tag = "Untagged", bool active = true)
	{
		var g = new GameObject (name) { tag = tag };
		g.transform.parent = parent;
		g.transform.localPosition = new Vector3 (x, y, z);
		// SetActive runs Awake only on scripts that are active in the hierarchy. A fresh object
		// has no scripts yet, so in practice Awake runs later, inside AddComponent.
		g.SetActive (active);
		return g;
	}

	/// <summary>
	/// The collider box is centred on the object, so each extent reaches half its size each way.
	/// For example, a hurdle 16 wide at x 0 covers x from -8 to 8, which sits inside one lane
	/// because lanes are 20 apart.
	/// </summary>
	static GameObject Box(string name, Transform parent, float x, float y, float z, float width, float height, float depth, string tag = "Untagged")
	{
		var g = Make (name, parent, x, y, z, tag);
		g.AddComponent<Collider> ().size = new Vector3 (width, height, depth);
		return g;
	}

	// An obstacle with its score gate across the whole path behind it.
	static GameObject Obstacle(GameObject obstacle, string gate, float z = 20)
	{
		// The gate is a child set z units behind the obstacle. It is 200 wide so it spans the
		// whole path, and its tag is the same string as its name.
		Box (gate, obstacle.transform, 0, 0, z, 200, 40, 2, gate);
		return obstacle;
	}

	static GameObject Animal(string name, string attackSound)
	{
		// The animal root carries the Animator and AnimalAttack but no collider. Because it sits
		// under the inactive store, neither runs until a copy is instantiated.
		var g = Make (name, store.transform, tag: "animator");
		g.AddComponent<Animator> ();
		g.AddComponent<AnimalAttack> ().attackSound = attackSound;
		// The child box tagged Animals is the animal's only collider, 12 wide, 8 high and 8 deep.
		Box ("Animals", g.transform, 0, 0, 0, 12, 8, 8, "Animals");
		return Obstacle (g, "Single");
	}

	/// <summary>
	/// Used twice: as a prefab in the store at z 0, and as a live follower under horseObjects at z
	/// -60.
	/// </summary>
	static GameObject Predator(Transform parent, float z)
	{
		var g = Make ("predator", parent, 0, 0, z, "animator");
		g.AddComponent<Animator> ();
		g.AddComponent<HorseFollow> ().numTemp = 10;
		return g;
	}

	/// <summary>The prefab of that name: the first object under the transform that has it, or null.</summary>
	public static GameObject Prefab(string name, Transform under)
	{
		// Names match ignoring case. The tree is searched depth-first, the object itself before
		// its children, so the store named prefabs matches "prefabs", and "single" finds the gate
		// under the first hurdle.
		if (under.name.ToLower () == name.ToLower ())
			return under.gameObject;
		// A leaf with no children yields an empty sequence here, so FirstOrDefault returns null
		// when nothing matches.
		return under.children.Select (t => Prefab (name, t)).FirstOrDefault (g => g != null);
	}

	public static void Build()
	{
		// Being the inactive root, store keeps every prefab out of Start, Update and the trigger
		// checks, which only look at objects that are active in the hierarchy. Instantiated copies
		// are parentless and active.
		store = Make ("prefabs", null, active: false);
		// The widths 16, 36 and 56 cover one, two and three lanes. For example, 56 spans x from
		// -28 to 28, which takes in the lanes at -20, 0 and 20.
		var hurdle = Obstacle (Box ("hurdle", store.transform, 0, 0, 0, 16, 4, 4, "hurdle"), "Single");
		var doubleHurdle = Obstacle (Box ("doublehurdle", store.transform, 0, 0, 0, 36, 4, 4, "hurdle"), "Double");
		var tripleHurdle = Obstacle (Box ("triplehurdle", store.transform, 0, 0, 0, 56, 4, 4, "hurdle"), "Tripple");
		// The deathjump gate sits at z 60, past the terrain box, whose centre is at z 30.
		var deathjump = Obstacle (Box ("deathjump", store.transform, 0, 0, 0, 60, 2, 4, "deathjump"), "Forth", 60);
		Box ("terrain", deathjump.transform, 0, 0, 30, 60, 4, 10, "terrainCollider");
		// The bridge is 200 deep, so it spans z from -100 to 100. Its gate at z 110 therefore lies
		// just beyond the far end.
		var bridge = Obstacle (Box ("bridge", store.transform, 0, 0, 0, 60, 2, 200, "Bridge"), "Forth", 110);
		Box ("bridgehurdles", bridge.transform, lanes [3], 0, 0, 16, 4, 4, "bridgehurdles");
		// The order of this array fixes which animal fills each of the obstacle slots 0 to 4
		// below.
		var animals = new[] { Animal ("bear", "BearAtk"), Animal ("elephant", "ElepAtk"), Animal ("lion", "LionAtk"), Animal ("rhino", "RhinoAtk"), Animal ("wolf", "WolfAtk") };
		var coin = Box ("coin", store.transform, 0, 8, 0, 6, 12, 6, "Coins");
		// The Rigidbody makes the coin a moving collider, which the trigger check needs. With
		// gravity off, its zero velocity leaves it hanging at y 8.
		coin.AddComponent<Rigidbody> ().useGravity = false;
		var grass = Box ("grass", store.transform, 0, 0, 0, 4, 2, 4, "Grass");
		Predator (store.transform, 0);
		// The end marker at z 300 is the far edge of a segment that is 600 long and centred on its
		// origin.
		var segment = Box ("segment", store.transform, 0, 0, 0, 60, 2, 600);
		segment.AddComponent<Segment> ().end = Make ("end", segment.transform, 0, 0, 300);
		Make ("mover", store.transform).AddComponent<CharacterController> ().gameObject.AddComponent<Mover> ();
		var jump = Box ("jump", store.transform, 0, 0, 0, 2, 2, 2);
		// This Rigidbody keeps the default gravity, so an active copy falls.
		jump.AddComponent<Rigidbody> ();
		jump.AddComponent<Jump> ();
		var lerp = Make ("lerp", store.transform).transform;
		var ball = Make ("ball", lerp).AddComponent<Lerp> ();
		ball.startMarker = Make ("start", lerp, -10).transform;
		ball.endMarker = Make ("end", lerp, 10).transform;
		Make ("line", store.transform).AddComponent<Line> ().pre = grass;

		// Adding GUIManager to this active object runs its Awake, if it has one, straight away,
		// before any of the fields below are assigned.
		var gui = Make ("GUI", null).AddComponent<GUIManager> ();
		// Panels are children of the GUI object, and only mainMenu starts shown. Program's show
		// command lists the panels whose own active flag is set.
		GameObject Panel(string name, bool shown = false) => Make (name, gui.transform, active: shown);
		gui.gameView = Panel ("gameView");
		gui.mainMenu = Panel ("mainMenu", true);
		gui.gamePanel = Panel ("gamePanel");
		gui.pauseMenu = Panel ("pauseMenu");
		gui.gameOver = Panel ("gameOver");
		gui.quit = Panel ("quit");
		gui.InstructionPanel = Panel ("InstructionPanel");
		gui.howtoPlay = Panel ("howtoPlay");
		gui.musicoffbutton = Panel ("musicoffbutton");
		gui.soundoffbutton = Panel ("soundoffbutton");
		// The slider and all four Text components live on the GUI object itself.
		gui.coinSlider = gui.gameObject.AddComponent<Slider> ();
		gui.coinSlider.maxValue = 5;
		gui.txt = gui.gameObject.AddComponent<Text> ();
		gui.scoreText = gui.gameObject.AddComponent<Text> ();
		gui.BestScoreText = gui.gameObject.AddComponent<Text> ();
		gui.coinText = gui.gameObject.AddComponent<Text> ();

		// The audio manager starts inactive, so AudioManagerScript's Awake does not run here and
		// AudioInstence stays null until the object is activated.
		gui.audioManager = Make ("audioManager", null, active: false);
		var audio = gui.audioManager.AddComponent<AudioManagerScript> ();
		// Four sources give one run, jump, death and coin set, which is horse 0 in
		// AudioManagerScript's indexing of 4n to 4n+3.
		audio.audioSources = Enumerable.Range (0, 4).Select (i => gui.audioManager.AddComponent<AudioSource> ()).ToArray ();
		audio.backGroundMusic = gui.audioManager.AddComponent<AudioSource> ();
		var sounds = Make ("soundmenger", null).AddComponent<soundmenger> ();
		sounds.player = Enumerable.Range (0, 8).Select (i => sounds.gameObject.AddComponent<AudioSource> ()).ToArray ();
		Make ("StartApp", null).AddComponent<StartAppBackPlugin> ();

		// This inactive parent keeps the rider and the live predator from running until it is
		// shown.
		gui.horseObjects = Make ("horseObjects", null, active: false);
		rider = Make ("rider", gui.horseObjects.transform, tag: "Player");
		var controller = rider.AddComponent<CharacterController> ();
		// The controller's box is therefore 6 by 6 by 6.
		controller.radius = 3;
		controller.height = 6;
		var player = rider.AddComponent<Player> ();
		// The lane transforms are parentless and stay put. The coin generator uses the same three.
		player.position1 = Make ("position1", null, lanes [1]).transform;
		player.position2 = Make ("position2", null, lanes [2]).transform;
		player.position3 = Make ("position3", null, lanes [3]).transform;
		player.horseRun = Make ("horseRun", rider.transform, tag: "animator");
		player.anim = player.horseRun.AddComponent<Animator> ();
		player.archer = Make ("archer", rider.transform, tag: "animator").AddComponent<Animator> ();
		player.horsesaddleregdoll = Make ("horsesaddleregdoll", rider.transform, active: false);
		player.pauseCamera = Make ("pauseCamera", rider.transform);
		player.particaleSystem = Make ("particaleSystem", rider.transform);
		player.jumpspeed = player.deathjumpspeed = 25;
		player.gravity = 30;
		Predator (gui.horseObjects.transform, -60);

		// The camera starts at the offset SmoothFollow would keep, 35 above and 30 behind the
		// rider at the origin. Enabling follow later therefore does not make it jump.
		player.cam = Make ("Main Camera", null, 0, 35, -30, "MainCamera");
		var follow = player.cam.AddComponent<SmoothFollow> ();
		follow.enabled = false;
		follow.target = rider.transform;
		follow.distance = 30;
		follow.height = 35;
		gui.camFollow = Make ("camFollow", player.cam.transform);
		// Lane markers ride along with the camera, level with the rider.
		Transform[] Markers(params float[] xs) => xs.Select (x => Make ("marker", player.cam.transform, x, -35, 30).transform).ToArray ();

		// The generator is a child of the camera at the markers' offset, so it travels with the
		// camera level with the rider. Its Rigidbody without gravity makes it a moving collider
		// for triggers.
		gui.obstaclesGeneration = Make ("obstaclesGeneration", player.cam.transform, 0, -35, 30, active: false);
		gui.obstaclesGeneration.AddComponent<Collider> ().size = new Vector3 (60, 2, 2);
		gui.obstaclesGeneration.AddComponent<Rigidbody> ().useGravity = false;
		var obstacles = gui.obstaclesGeneration.AddComponent<ObstaclesGenerator> ();
		obstacles.singleLaneObstaclePos = Markers (lanes [1], lanes [2], lanes [3]);
		obstacles.doubleLaneObstaclePos = Markers (-10, 10);
		obstacles.triLaneObstaclePos = obstacles.fullPathObstaclePos = Markers (0);
		obstacles.timeStep = 4;
		// Slots 0 to 4 hold the five animals and slots 5 to 9 the single hurdle; the other kinds
		// are placed at the indices set below.
		obstacles.randomallobstacles = new GameObject[22];
		for (int i = 0; i < 5; i++)
			obstacles.randomallobstacles [i] = animals [i];
		for (int i = 5; i < 10; i++)
			obstacles.randomallobstacles [i] = hurdle;
		obstacles.randomallobstacles [11] = obstacles.randomallobstacles [12] = doubleHurdle;
		obstacles.randomallobstacles [19] = obstacles.randomallobstacles [20] = obstacles.randomallobstacles [21] = doubleHurdle;
		obstacles.randomallobstacles [14] = tripleHurdle;
		obstacles.randomallobstacles [16] = deathjump;
		obstacles.randomallobstacles [17] = bridge;

		gui.coinGenerator = Make ("coinGenerator", null, active: false);
		var coins = gui.coinGenerator.AddComponent<GrassGeneratorScript> ();
		// Coins are placed at the rider's three lane transforms.
		coins.coinPosition = new[] { player.position1, player.position2, player.position3 };
		coins.coin = new[] { coin, coin };
		coins.player = rider;
		coins.timeStep = 1;

		var segments = Make ("segmentGenerator", null).AddComponent<SegmentGeneratorScript> ();
		segments.segmentArray = new[] { segment };
		// The copy is parentless and active, and sits at z 300. Instantiate points the copy's
		// Segment.end at the copy's own end marker, so that marker is at z 600.
		segments.leafGameObject = Object.Instantiate (segment, new Vector3 (0, 0, 300), Quaternion.identity);
	}
}

/*
 * Drives level 1 of the game through the Program harness and checks what the player would see and
 * hear. Each test wipes the saved prefs, sets its own, restarts the level through Load, then feeds
 * text commands such as run, click, swipe, key and spawn through Run. Assertions read the current
 * GUI, player and audio singletons through the static properties. Play starts a round after the
 * 1.2 seconds that the audio tests show the menu needs, and the rider then runs 60 units a second,
 * which the timings below build on.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time, each on a freshly loaded level.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameTests
{
	/// <summary>
	/// Each property looks up the current instance on every use, so after a level reload it returns
	/// the new object, as the restart test relies on.
	/// </summary>
	static GUIManager gui { get { return GUIManager.GuiInstance; } }
	static Player player { get { return Player.PlayerInstance; } }
	static AudioManagerScript audio { get { return AudioManagerScript.AudioInstence; } }
	static Vector3 rider { get { return player.transform.position; } }
	static AudioSource[] animalCalls { get { return soundmenger.instance.player; } }

	// Level 1 loaded as the program loads it, with these saved prefs.
	static void Load(params (string key, int value)[] prefs)
	{
		// Prefs are wiped first so that a best score or sound state saved by an earlier test
		// cannot leak into this one.
		PlayerPrefs.DeleteAll ();
		foreach (var p in prefs)
			PlayerPrefs.SetInt (p.key, p.value);
		// The quitting flag is reset here because the quit tests set it and nothing else clears it
		// before the next test.
		Application.quitting = false;
		Program.Start ();
	}

	static void Run(params string[] lines)
	{
		foreach (var line in lines)
			Program.Run (line);
	}

	static void Play()
	{
		Run ("run 1.2", "click playGame");
	}

	static string Printed(params string[] lines)
	{
		// Console output is captured only for these steps; the finally block restores the real
		// writer even when a command throws, so later tests still print normally.
		var output = new StringWriter ();
		var console = Console.Out;
		Console.SetOut (output);
		try {
			Run (lines);
		} finally {
			Console.SetOut (console);
		}
		return output.ToString ();
	}

	/// <summary>
	/// dz is the distance ahead of the rider along z and lane is an index into Level.lanes; the
	/// newly spawned object is taken to be the last root object in the scene list.
	/// </summary>
	static GameObject Spawn(string prefab, int lane, float dz)
	{
		Run ("spawn " + prefab + " " + lane + " " + dz);
		return GameObject.scene.Last (g => g.transform.parent == null);
	}

	static bool Grounded()
	{
		return player.GetComponent<CharacterController> ().isGrounded;
	}

	[Fact]
	public void StartShowsTheMenuAndTheAudioAfterOneSecondWithTheSavedMusicState()
	{
		Load (("musicstate", 1));
		// The music starts between 0.9 and 1.1 seconds; with musicstate saved as 1 it plays muted.
		Run ("run 0.9");
		Assert.True (gui.mainMenu.activeSelf);
		Assert.False (gui.gameOver.activeSelf || gui.audioManager.activeSelf);
		Run ("run 0.2");
		Assert.True (audio.backGroundMusic.isPlaying && audio.backGroundMusic.mute);
	}

	[Fact]
	public void PlayShowsTheGameAndTheHintForThreeSecondsWithTheSavedSoundState()
	{
		Load (("soundstate", 0));
		Run ("run 4");
		// One effect is muted by hand first, so the later check shows that pressing play with
		// soundstate 0 unmutes every effect.
		audio.audioSources [1].mute = true;
		Run ("click playGame");
		Assert.True (gui.gamePanel.activeSelf && gui.horseObjects.activeSelf && gui.obstaclesGeneration.activeSelf && gui.coinGenerator.activeSelf);
		Assert.False (gui.mainMenu.activeSelf);
		Assert.True (GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollow> ().enabled);
		Assert.True (audio.audioSources [0].isPlaying);
		Assert.DoesNotContain (audio.audioSources, s => s.mute);
		// The hint is still shown 2.9 seconds after play and gone by 3.1, bounding its
		// three-second display.
		Run ("run 2.9");
		Assert.True (gui.howtoPlay.activeSelf);
		Run ("run 0.2");
		Assert.False (gui.howtoPlay.activeSelf);
	}

	[Fact]
	public void TheRiderRunsSixtyUnitsASecondOnTheGround()
	{
		Load ();
		Play ();
		float z = rider.z;
		Run ("run 1");
		Assert.Equal (z + 60, rider.z, 0.1);
		Assert.True (Grounded ());
	}

	[Fact]
	public void SwipesAndTouchesChangeLanesThroughTheMiddle()
	{
		Load ();
		Play ();
		// lanes[1] is the middle starting lane; going from lanes[2] to lanes[3] takes two swipes,
		// the first bringing the rider back through the middle. Each 0.6-second wait lets one move
		// finish.
		Run ("swipe -40 0", "run 0.6");
		Assert.Equal (Level.lanes [2], rider.x);
		Run ("swipe 40 0", "run 0.6", "swipe 40 0", "run 0.6");
		Assert.Equal (Level.lanes [3], rider.x);
		Run ("touch -40 0", "run 0.6");
		Assert.Equal (Level.lanes [1], rider.x);
	}

	[Fact]
	public void AnUpwardSwipeOrTheJumpButtonJumpsWithItsSound()
	{
		Load ();
		Play ();
		// The jump waits 1.3 seconds after play so that the jump cooldown has passed; 0.3 seconds
		// after the swipe the rider must be above 3 and airborne.
		Run ("run 1.3", "swipe 0 50", "run 0.3");
		Assert.True (rider.y > 3 && !Grounded ());
		Assert.True (audio.audioSources [1].isPlaying);
		Run ("run 2");
		Assert.True (rider.y == 0 && Grounded ());
		Run ("click JumpButton", "run 0.3");
		Assert.True (rider.y > 3);
	}

	[Fact]
	public void ObstaclesSpawnFiveHundredAheadOfTheirMarkersAndComeFaster()
	{
		Load ();
		Play ();
		var generator = gui.obstaclesGeneration.GetComponent<ObstaclesGenerator> ();
		var markers = generator.singleLaneObstaclePos.Concat (generator.doubleLaneObstaclePos).Select (m => m.position.x);
		GameObject[] spawned;
		// Frames are stepped one at a time until some root object is a clone of one of the
		// obstacle prefabs, so the check sees the first spawn.
		while ((spawned = GameObject.scene.Where (g => g.transform.parent == null && generator.randomallobstacles.Any (o => o != null && g.name == o.name + "(Clone)")).ToArray ()).Length == 0)
			Application.Frame ();
		foreach (var obstacle in spawned) {
			Assert.Contains (obstacle.transform.position.x, markers);
			// Every spawned obstacle must sit between 498 and 501 units ahead of the first
			// single-lane marker, and its x must match one of the markers' x.
			Assert.InRange (obstacle.transform.position.z - generator.singleLaneObstaclePos [0].position.z, 498, 501);
		}
		// By the first spawn the generator's timeStep must already be below 4.
		Assert.True (generator.timeStep < 4);
	}

	[Fact]
	public void CoinsSpawnInALaneFiveHundredAheadOfTheRider()
	{
		Load ();
		Play ();
		GameObject coin;
		while ((coin = GameObject.scene.FirstOrDefault (g => g.name == "coin(Clone)")) == null)
			Application.Frame ();
		Assert.Contains (coin.transform.position.x, Level.lanes);
		Assert.Equal (new Vector3 (coin.transform.position.x, 8, rider.z + 500), coin.transform.position);
	}

	[Fact]
	public void EnteringASegmentLaysTheNextOneAtTheLeafsEndOnce()
	{
		Load ();
		Play ();
		int Segments() => GameObject.scene.Count (g => g.GetComponent<Segment> () != null && g.activeInHierarchy);
		// Waiting 1.3 seconds and jumping puts the rider 198 units in, where two segments are
		// active and the leaf is at z 600; two seconds later a third segment is active and the
		// leaf is at 900, one segment of 300 further on.
		Run ("run 1.3", "swipe 0 50", "run 2");
		Assert.Equal (2, Segments ());
		Assert.Equal (600, SegmentGeneratorScript.Instance.leafGameObject.transform.position.z);
		Run ("run 2");
		Assert.Equal (3, Segments ());
		Assert.Equal (900, SegmentGeneratorScript.Instance.leafGameObject.transform.position.z);
	}

	[Fact]
	public void ScoreGatesAddTheirPointsTimesTheCoinMultiplier()
	{
		Load ();
		Play ();
		// With a multiplier of 3, the gates add 45, 75, 120 and 150 in turn, 390 in all, which is
		// what both score texts must show.
		gui.coin = 3;
		foreach (var (gate, points) in new[] { ("single", 15), ("double", 25), ("tripple", 40), ("forth", 50) }) {
			float score = gui.score;
			Spawn (gate, 1, 10);
			Run ("run 0.3");
			Assert.Equal (score + points * 3, gui.score);
		}
		Assert.Equal ("390", gui.scoreText.text);
		Assert.Equal ("390", gui.txt.text);
		Assert.Equal ("3 x", gui.coinText.text);
	}

	[Fact]
	public void CoinsFillTheBarAndAFullBarRaisesTheMultiplier()
	{
		Load ();
		Play ();
		// Starting the bar at 3 means one coin takes it to 4 and the next one fills it, which
		// resets it to 0 and leaves the multiplier at 2.
		gui.coinSlider.value = 3;
		var coin = Spawn ("coin", 1, 10);
		Run ("run 0.3");
		Assert.Equal (4, gui.coinSlider.value);
		Assert.True (audio.audioSources [3].isPlaying);
		Assert.True (coin.transform.position.y > 8);
		Spawn ("coin", 1, 10);
		Run ("run 0.3");
		Assert.Equal (0, gui.coinSlider.value);
		Assert.Equal (2, gui.coin);
		Run ("run 0.7");
		// The first coin, which rose above 8 when collected, is removed from the scene within 1.3
		// seconds of the pickup.
		Assert.DoesNotContain (coin, GameObject.scene);
	}

	[Fact]
	public void ACrashEndsTheGameTwoSecondsLater()
	{
		// Each obstacle kind reloads the level, so one crash cannot carry state into the next.
		foreach (var obstacle in new[] { "hurdle", "bear", "terrain", "bridgehurdles" }) {
			Load ();
			Play ();
			gui.score = 30;
			// At 20 units ahead and 60 units a second the rider hits the obstacle after about 0.33
			// seconds, so game over, two seconds later, should fall between the checks at 2.1 and
			// 2.4 seconds.
			var crashed = Spawn (obstacle, 1, 20);
			Run ("run 0.5");
			Assert.True (player.horsesaddleregdoll.activeSelf && !player.horseRun.activeSelf && !gui.gamePanel.activeSelf);
			Assert.True (audio.audioSources [2].isPlaying && !audio.audioSources [0].isPlaying);
			if (obstacle == "bear") {
				Assert.Equal (3, crashed.GetComponent<Animator> ().GetInteger ("InFrontAnimal"));
				Assert.False (crashed.GetComponent<AnimalAttack> ().enabled);
				Assert.True (animalCalls [0].isPlaying);
			}
			Run ("run 1.6");
			Assert.False (gui.gameOver.activeSelf);
			Run ("run 0.3");
			Assert.True (gui.gameOver.activeSelf);
			Assert.False (gui.obstaclesGeneration.activeSelf || gui.coinGenerator.activeSelf);
			Assert.False (audio.audioSources [2].isPlaying || animalCalls [0].isPlaying);
			// The score of 30 set before the crash must become the saved best score, since the
			// prefs started empty.
			Assert.Equal (30, PlayerPrefs.GetInt ("BestScore"));
			Assert.Equal ("30", gui.BestScoreText.text);
		}
	}

	[Fact]
	public void ADeathJumpMakesTheRiderJump()
	{
		Load ();
		Play ();
		Run ("run 1.3");
		Spawn ("deathjump", 1, 10);
		Run ("run 0.5");
		Assert.True (rider.y > 3);
		Run ("run 2");
		Assert.True (player.horseRun.activeSelf);
		// After the death jump and two seconds of running, the horse is back in its running form
		// and the controller radius must be 3.
		Assert.Equal (3, player.GetComponent<CharacterController> ().radius);
	}

	[Fact]
	public void OnABridgeTheCameraRisesAndMovesToTheLeftLaneAreCancelled()
	{
		Load ();
		Play ();
		var camera = GameObject.FindGameObjectWithTag ("MainCamera").transform;
		Spawn ("bridge", 1, 10);
		Run ("run 0.3", "swipe -40 0", "run 0.6");
		// On the bridge the camera sits 50 above the rider and the left swipe must not carry the
		// rider past x = -10; two seconds after the bridge the offset is back to 35.
		Assert.Equal (rider.y + 50, camera.position.y);
		Assert.True (rider.x > -10);
		Run ("run 2");
		Assert.Equal (rider.y + 35, camera.position.y);
	}

	[Fact]
	public void PauseWithOrWithoutAnAdAndResumeByButtonOrEscape()
	{
		Load ();
		Play ();
		// The first pause button prints an ad line; the second, PauseInPlayingMode1, must pause
		// without one.
		Assert.Contains ("Ad:", Printed ("click PauseInPlayingMode"));
		float z = rider.z;
		Run ("run 1");
		Assert.True (gui.pauseMenu.activeSelf && !gui.gamePanel.activeSelf && !player.enabled);
		Assert.Equal (0, Time.timeScale);
		// With timeScale at 0 a whole second of frames leaves the rider's z unchanged.
		Assert.Equal (z, rider.z);
		Assert.True (audio.backGroundMusic.mute && !audio.audioSources [0].isPlaying);
		Run ("click ResumeInPauseMode");
		Assert.True (gui.gamePanel.activeSelf && player.enabled && audio.audioSources [0].isPlaying && !audio.backGroundMusic.mute);
		Assert.Equal (1, Time.timeScale);
		Assert.DoesNotContain ("Ad:", Printed ("click PauseInPlayingMode1"));
		Assert.True (gui.pauseMenu.activeSelf);
		Run ("key Escape");
		Assert.False (gui.pauseMenu.activeSelf);
		Assert.True (player.enabled);
	}

	static void CrashAndGameOver()
	{
		// The hurdle 20 units ahead crashes after about 0.33 seconds, and 2.5 seconds covers that
		// plus the two-second delay before game over.
		Spawn ("hurdle", 1, 20);
		Run ("run 2.5");
		Assert.True (gui.gameOver.activeSelf);
	}

	[Fact]
	public void RestartAfterGameOverPlaysAtOnceInTheReloadedLevel()
	{
		Load ();
		Play ();
		CrashAndGameOver ();
		var old = gui;
		Run ("click restart", "run 0.1");
		// A restart reloads the level, so the GUI singleton must be a new object, and play starts
		// without the menu.
		Assert.NotSame (old, gui);
		Assert.True (gui.gamePanel.activeSelf && gui.horseObjects.activeSelf && audio.audioSources [0].isPlaying);
		Assert.False (gui.mainMenu.activeSelf || gui.gameOver.activeSelf);
		Assert.Equal (0, PlayerPrefs.GetInt ("restart"));
	}

	[Fact]
	public void MainMenuFromPauseOrGameOverReloadsToTheMenu()
	{
		Load ();
		Play ();
		Run ("click PauseInPlayingMode", "click MainMenu", "run 0.1");
		Assert.True (gui.mainMenu.activeSelf && !gui.horseObjects.activeSelf && !gui.pauseMenu.activeSelf);
		// Leaving through the main menu from pause must restore timeScale to 1, or the next Play
		// would not advance.
		Assert.Equal (1, Time.timeScale);
		Play ();
		CrashAndGameOver ();
		Run ("click MainMenuGameOver", "run 0.1");
		Assert.True (gui.mainMenu.activeSelf && !gui.gameOver.activeSelf && !gui.horseObjects.activeSelf);
	}

	[Fact]
	public void TheMusicButtonTogglesAndSavesTheMusic()
	{
		Load ();
		Run ("run 1.2", "click musicBtnTap");
		Assert.True (audio.backGroundMusic.mute && gui.musicoffbutton.activeSelf);
		// A saved musicstate of 1 stands for muted music, matching the Load in the first test.
		Assert.Equal (1, PlayerPrefs.GetInt ("musicstate"));
		Run ("click musicBtnTap");
		Assert.False (audio.backGroundMusic.mute || gui.musicoffbutton.activeSelf);
		Assert.Equal (0, PlayerPrefs.GetInt ("musicstate"));
	}

	[Fact]
	public void TheSoundButtonSavesItsStateAndTheNextPlayMutesTheEffects()
	{
		Load ();
		Run ("run 1.2", "click SoundBtnTap");
		Assert.True (gui.soundoffbutton.activeSelf);
		Assert.Equal (1, PlayerPrefs.GetInt ("soundstate"));
		// Turning sound off on the menu only saves the state; the effects stay unmuted until the
		// next play reads it.
		Assert.DoesNotContain (audio.audioSources, s => s.mute);
		Run ("click playGame");
		Assert.All (audio.audioSources, s => Assert.True (s.mute));
		Run ("click SoundBtnTap");
		Assert.False (gui.soundoffbutton.activeSelf);
		Assert.Equal (0, PlayerPrefs.GetInt ("soundstate"));
	}

	[Fact]
	public void EscapeOnTheMenuAsksToQuitWithAnAd()
	{
		Load ();
		// Escape at time zero, before any frame has run, opens the quit panel and prints an ad
		// line; the No button must not set the quitting flag.
		Assert.Contains ("Ad:", Printed ("key Escape"));
		Assert.True (gui.quit.activeSelf && !gui.mainMenu.activeSelf);
		Run ("click NoQuit");
		Assert.True (gui.mainMenu.activeSelf && !gui.quit.activeSelf);
		Assert.False (Application.quitting);
		Run ("click YesQuit");
		Assert.True (Application.quitting);
	}

	[Fact]
	public void InstructionsOpenAndCloseByButtonOrEscape()
	{
		Load ();
		Run ("click instructionsPanel");
		Assert.True (gui.InstructionPanel.activeSelf && !gui.mainMenu.activeSelf);
		Run ("click instructionsPanelBack");
		Assert.True (gui.mainMenu.activeSelf && !gui.InstructionPanel.activeSelf);
		Run ("click instructionsPanel", "key Escape");
		Assert.True (gui.mainMenu.activeSelf && !gui.InstructionPanel.activeSelf && !gui.quit.activeSelf);
	}

	[Fact]
	public void ShareAndMoreAppsHandOnTheirAddresses()
	{
		Load ();
		// The share and more-apps buttons are checked only by the text they print.
		Assert.Contains ("Share: Jungle Horse Run https://play.google.com/store/apps/details?id=com.examplestudio.jungle.horse.run", Printed ("click share"));
		Assert.Contains ("OpenURL: https://play.google.com/store/apps/developer?id=ExampleStudio", Printed ("click moreapps"));
	}

	[Fact]
	public void TheCameraButtonCyclesThreeAngles()
	{
		Load ();
		var camFollow = gui.camFollow.transform;
		// Each click moves to the next of three angles, yaw and local x pairs, and the 2.1-second
		// wait lets the camera reach it; the third click returns to 0 and 0.
		foreach (var (yaw, x) in new[] { (20f, -15f), (-20f, 15f), (0f, 0f) }) {
			Run ("click InGameCamChange", "run 2.1");
			Assert.Equal (yaw, camFollow.localEulerAngles.y);
			Assert.Equal (x, camFollow.localPosition.x, 0.1);
		}
	}

	[Fact]
	public void ThePredatorActsByItsDistanceToTheRider()
	{
		Load ();
		Play ();
		var predator = GameObject.scene.First (g => g.GetComponent<HorseFollow> () != null && g.activeInHierarchy);
		var anim = predator.GetComponent<Animator> ();
		// The predator is placed straight behind the rider at each distance and one frame is run,
		// so the animator state shows the band that distance falls in: 5 gives 2, 100 gives 1, 144
		// gives 4, 200 gives 0.
		foreach (var (distance, state) in new[] { (5f, 2), (100f, 1), (144f, 4), (200f, 0) }) {
			predator.transform.position = rider - new Vector3 (0, 0, distance);
			Application.Frame ();
			Assert.Equal (state, anim.GetInteger ("AnimalState"));
		}
		predator.transform.position = rider - new Vector3 (0, 0, 100);
		float z = predator.transform.position.z;
		Application.Frame ();
		// At 100 units behind, a single frame must move the predator forward along z.
		Assert.True (predator.transform.position.z > z);
		predator.SendMessage ("AnimDeath");
		Assert.Equal (3, anim.GetInteger ("AnimalState"));
	}

	[Fact]
	public void AnAnimalAheadAttacksWithItsCallAndTheCallsMuteAndPause()
	{
		Load ();
		Play ();
		// The wolf starts 200 ahead in lane 2; it stays at 0 after 0.1 seconds and switches to 1
		// after 1.1 seconds, when the rider has closed about 66 units.
		var wolf = Spawn ("wolf", 2, 200).GetComponent<Animator> ();
		Run ("run 0.1");
		Assert.Equal (0, wolf.GetInteger ("InFrontAnimal"));
		Run ("run 1");
		Assert.Equal (1, wolf.GetInteger ("InFrontAnimal"));
		Assert.True (animalCalls [4].isPlaying);
		Run ("click BearAtk", "click StopAllSounds");
		// StopAllSounds mutes every animal call; SoundBtnOn then unmutes them, and pauseSounds
		// stops them playing.
		Assert.All (animalCalls, s => Assert.True (s.mute));
		Run ("click SoundBtnOn", "click pauseSounds");
		Assert.DoesNotContain (animalCalls, s => s.mute || s.isPlaying);
		Run ("click ResumeSounds");
		Assert.True (animalCalls [0].isPlaying && animalCalls [4].isPlaying);
		Run ("click stopAnimAtk");
		Assert.True (animalCalls [0].isPlaying && !animalCalls [4].isPlaying);
	}

	[Fact]
	public void BackShowsTheExitAdFirstThenQuits()
	{
		Load ();
		// After 0.1 seconds the first Escape shows the exit ad instead of quitting, and only the
		// second one quits.
		Run ("run 0.1");
		Assert.Contains ("StartApp: exit ad shown", Printed ("key Escape"));
		Assert.False (Application.quitting);
		Run ("key Escape");
		Assert.True (Application.quitting);
	}

	[Fact]
	public void TheSampleScriptsMoveByTheirInput()
	{
		Load ();
		Play ();
		var mover = Spawn ("mover", 1, 0).transform;
		Run ("axis Horizontal 1", "axis Vertical 1", "run 1", "axis Horizontal 0", "axis Vertical 0");
		// A full Horizontal axis for one second must turn the mover about 60 degrees.
		Assert.Equal (60, mover.localEulerAngles.y, 0.1);
		Assert.True (mover.position.x > 0);
		Run ("button Jump");
		Assert.True (mover.position.y > 0);

		var body = Spawn ("jump", 1, 0).GetComponent<Rigidbody> ();
		Run ("run 0.1");
		float fall = body.velocity.y;
		Run ("button Jump");
		// The expected velocity is the earlier fall plus 4, less 9.81 acting for 2/60 of a second.
		Assert.Equal (fall + 4 - 9.81f * 2 / 60, body.velocity.y, 0.01);

		var ball = Spawn ("lerp", 1, 0).GetComponent<Transform> ().children.First (t => t.name == "ball");
		float x = ball.position.x;
		Run ("key LeftArrow");
		Assert.True (ball.position.x < x);
		// One left key moves the ball left of its start, so two right keys are needed to end right
		// of it.
		Run ("key RightArrow", "key RightArrow");
		Assert.True (ball.position.x > x);

		Spawn ("line", 1, -100);
		// A line spawned 100 units behind must produce two grass clones within 1.7 seconds.
		Run ("run 1.7");
		Assert.Equal (2, GameObject.scene.Count (g => g.name == "grass(Clone)"));

		var grass = Spawn ("grass", 1, 0);
		Run ("run 0.1");
		// A grass object on its own is removed within 0.1 seconds.
		Assert.DoesNotContain (grass, GameObject.scene);
	}

	[Fact]
	public void SwipesNeedThirtyPixelsAndUpBeatsSidewaysOnlyWhenAsLong()
	{
		Load ();
		Play ();
		// Moves of 29 pixels are under the 30-pixel threshold, so the rider neither changes lane
		// nor jumps.
		Run ("run 1.3", "swipe -29 0", "swipe 0 29", "run 0.6");
		Assert.Equal (Level.lanes [1], rider.x);
		Assert.True (Grounded ());
		// Sideways 40 is longer than up 35, so the swipe changes lane; at -35 and 35 the lengths
		// are equal and the swipe jumps instead.
		Run ("swipe 40 35", "run 0.6");
		Assert.Equal (Level.lanes [3], rider.x);
		Assert.True (Grounded ());
		Run ("swipe -35 35", "run 0.3");
		Assert.Equal (Level.lanes [3], rider.x);
		Assert.False (Grounded ());
	}

	[Fact]
	public void NoLaneChangeWhileAirborneOrMidMove()
	{
		Load ();
		Play ();
		// The left swipe made 0.2 seconds into the jump is ignored because the rider is airborne.
		Run ("run 1.3", "swipe 0 50", "run 0.2", "swipe -40 0", "run 0.6");
		Assert.Equal (Level.lanes [1], rider.x);
		// Of the two swipes sent together, only the first counts, because the second arrives while
		// the lane move is still under way.
		Run ("run 2", "swipe -40 0", "swipe 40 0", "run 0.6");
		Assert.Equal (Level.lanes [2], rider.x);
	}

	[Fact]
	public void AJumpWaitsForItsCooldown()
	{
		Load ();
		Play ();
		// A jump 1.0 second after play is still refused by the cooldown, while one at 1.3 seconds
		// goes through.
		Run ("run 1", "swipe 0 50", "run 0.2");
		Assert.True (Grounded ());
		Run ("run 0.1", "swipe 0 50", "run 0.2");
		Assert.False (Grounded ());
	}

	[Fact]
	public void TheBestScoreIsTheFirstOrTheHighestWholeScore()
	{
		Load ();
		// The best score stores the whole part of the score, so 70.6 saves 70, and a lower later
		// score such as 50 leaves it at 70.
		foreach (var (score, best) in new[] { (40f, "40"), (70.6f, "70"), (50f, "70") }) {
			gui.score = score;
			gui.scorecheck ();
			Assert.Equal (best, gui.BestScoreText.text);
			Assert.Equal (int.Parse (best), PlayerPrefs.GetInt ("BestScore"));
		}
	}
}

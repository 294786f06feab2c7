// The host's part, standing in for the Unity player: registers and loads level 1, then turns typed
// lines into the engine's input and frames. No game behaviour lives here.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
	const string Usage = "commands: click METHOD | key NAME | swipe DX DY | touch DX DY | button NAME | axis NAME VALUE | spawn PREFAB LANE DZ | run SECONDS | show | where NAME | exit";

	public static void Main()
	{
		Start ();
		string line;
		// The loop stops when the game quits, when input ends, or on a line that trims to exit.
		while (!Application.quitting && (line = Console.ReadLine ()) != null && line.Trim () != "exit")
			Run (line);
	}

	public static void Start()
	{
		// LoadLevel only records the index. Build runs at the end of this first Frame, after its
		// Update pass, so the level's Start and Update calls begin with the next frame.
		Application.levels [1] = Level.Build;
		Application.LoadLevel (1);
		Application.Frame ();
	}

	/// <summary>Runs one typed command.</summary>
	public static void Run(string line)
	{
		// An empty line leaves w empty. Reading w[0] then throws IndexOutOfRangeException, and the
		// catch below answers with the usage text.
		var w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		try {
			switch (w [0]) {
			case "click":
				// The active objects are snapshotted first because a handler that creates an
				// object adds it to the scene list during the loop.
				foreach (var g in GameObject.scene.Where (g => g.activeInHierarchy).ToList ())
					g.SendMessage (w [1]);
				Application.Frame ();
				break;
			case "key":
				// Enum.Parse is case-sensitive here. An unknown name throws ArgumentException,
				// which is caught below.
				var key = Enum.Parse<KeyCode> (w [1]);
				Press (() => Input.keysDown.Add (key), () => Input.keysUp.Add (key));
				break;
			case "swipe":
			case "touch":
				var start = new Vector2 (200, 200);
				// The offsets are added to a fixed start of (200, 200). For example, "swipe 100 0"
				// ends at (300, 200).
				var end = new Vector2 (start.x + float.Parse (w [1]), start.y + float.Parse (w [2]));
				if (w [0] == "swipe")
					Press (() => {
						Input.mousePosition = new Vector3 (start.x, start.y, 0);
						Input.buttonsDown.Add ("Fire1");
					}, () => {
						Input.mousePosition = new Vector3 (end.x, end.y, 0);
						Input.buttonsUp.Add ("Fire1");
					});
				else
					Press (() => Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = start } },
						() => Input.touches = new[] { new Touch { phase = TouchPhase.Ended, position = end } });
				break;
			case "button":
				Press (() => Input.buttonsDown.Add (w [1]), () => Input.buttonsUp.Add (w [1]));
				break;
			case "axis":
				// An axis value stays set across frames until it is changed, because Input.Clear
				// does not touch axes.
				Input.axes [w [1]] = float.Parse (w [2]);
				break;
			case "spawn":
				// An unknown prefab name gives null, so reading its transform throws
				// NullReferenceException and the usage text is printed.
				var prefab = Level.Prefab (w [1], Level.store.transform);
				var z = Level.rider.transform.position.z + float.Parse (w [3]);
				// The lane argument indexes Level.lanes, so 0 and 1 both give x 0, and 4 or more
				// throws. The height comes from the prefab, for example 8 for the coin.
				UnityEngine.Object.Instantiate (prefab, new Vector3 (Level.lanes [int.Parse (w [2])], prefab.transform.localPosition.y, z), prefab.transform.rotation);
				break;
			case "run":
				// At 60 frames a second, "run 0.5" runs 30 frames. The loop stops early if the
				// game quits.
				for (int i = (int)(float.Parse (w [1]) * 60); i > 0 && !Application.quitting; i--)
					Application.Frame ();
				break;
			case "show":
				Show ();
				break;
			case "where":
				// This matches name prefixes ignoring case, and prints each match's world
				// position, its activity and every Animator parameter it holds.
				foreach (var g in GameObject.scene.Where (g => g.name.StartsWith (w [1], StringComparison.OrdinalIgnoreCase)))
					Console.WriteLine (g.name + " " + g.transform.position + (g.activeInHierarchy ? " active" : " inactive")
						+ string.Concat (g.components.OfType<Animator> ().SelectMany (a => a.values).Select (v => " " + v.Key + "=" + v.Value)));
				break;
			default:
				Console.WriteLine (Usage);
				break;
			}
		} catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException || e is NullReferenceException) {
			Console.WriteLine (Usage);
		}
	}

	// The input of a press for one frame, then that of its release for the next.
	static void Press(Action down, Action up)
	{
		// Frame ends with Input.Clear, so the down input lasts exactly one frame and the up input
		// the next.
		down ();
		Application.Frame ();
		up ();
		Application.Frame ();
	}

	static void Show()
	{
		var gui = GUIManager.GuiInstance;
		var audio = AudioManagerScript.AudioInstence;
		// The lane is read from x: within plus or minus 10 is lane 1, below -10 lane 2, above 10
		// lane 3. For example, x = -20 gives lane 2.
		var x = Level.rider.transform.position.x;
		Console.WriteLine ("panels: " + string.Join (" ", gui.transform.children.Where (t => t.gameObject.activeSelf).Select (t => t.name)));
		Console.WriteLine ("score " + gui.scoreText.text + " (" + gui.txt.text + "), best " + gui.BestScoreText.text + ", " + gui.coinText.text
			+ " coins, bar " + gui.coinSlider.value + "/" + gui.coinSlider.maxValue + ", time scale " + Time.timeScale);
		Console.WriteLine ("rider " + Level.rider.transform.position + " lane " + (x < -10 ? 2 : x > 10 ? 3 : 1) + (Level.rider.activeInHierarchy ? "" : " (hidden)")
			+ ", camera " + GameObject.FindGameObjectWithTag ("MainCamera").transform.position);
		// AudioInstence is null until the audio manager has been activated and its Awake has run.
		if (audio != null && audio.gameObject.activeInHierarchy)
			Console.WriteLine ("music " + Sound (audio.backGroundMusic) + "; run, jump, death, coin: " + string.Join (", ", audio.audioSources.Select (Sound)));
		// Only keys that have been saved are listed.
		Console.WriteLine ("saved: " + string.Join (", ", new[] { "BestScore", "musicstate", "soundstate", "restart" }.Where (PlayerPrefs.HasKey).Select (k => k + "=" + PlayerPrefs.GetInt (k))));
	}

	static string Sound(AudioSource s)
	{
		return (s.mute ? "muted " : "") + (s.isPlaying ? "playing" : "stopped");
	}
}

/*
 * Runs the game's menu, pause, instruction and game-over screens and redraws the score and coin
 * labels every frame. Awake stores the instance in a static field so other scripts can reach it
 * through GuiInstance. Before reloading scene 1, restart() writes a "restart" flag to PlayerPrefs;
 * the next Start clears that flag and calls playGame, so a replay skips the main menu. Update sets
 * Time.timeScale to 0 whenever the pause menu is active, so the pause menu's visibility is what
 * keeps time stopped. The flags ins, mainMenu1 and ispaused decide what the Escape key does.
 */
using UnityEngine;
using UnityEngine.UI;

public class GUIManager : MonoBehaviour
{
 
	public GameObject gameView;
	public GameObject mainMenu;
	public GameObject gamePanel;
	public GameObject horseObjects;
	public GameObject obstaclesGeneration;
	public GameObject coinGenerator;
	public GameObject pauseMenu;
	public int a;
	public GameObject gameOver;
	public GameObject musicoffbutton;
	public GameObject soundoffbutton;
	public GameObject audioManager;
	public bool mainMenu1;
	public bool ispaused;
	public GameObject quit;
	public GameObject InstructionPanel;
	public GameObject howtoPlay;
	public GameObject camFollow;
	public bool camPosition;
	/// <summary>
	/// Backing field for GuiInstance; each Awake overwrites it with the latest instance.
	/// </summary>
	static GUIManager guiInstance;
	public Slider coinSlider;
	public float score;
	public int BestScore;
	public Text txt;
	public Text scoreText;
	public Text BestScoreText;
	/// <summary>
	/// Blend factor for the camera move in Update; it grows by half of deltaTime per frame, so a
	/// move lasts about 2 seconds of scaled time and freezes while paused.
	/// </summary>
	float timeCount = 0.0f;
	/// <summary>
	/// Once this passes 1 second, Update activates the audio manager every frame.
	/// </summary>
	float audioTimer = 0;
	public int coin = 1;
	public Text coinText;
	float htpTimer;
	int camIndex = 0;
	bool moveCam;
	Vector3 targetPos;

	public static GUIManager GuiInstance{
		get{ return guiInstance;} 
	}

	void Awake(){
		guiInstance = this;
		
	}
	// Use this for initialization
	void Start () {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		mainMenu1 = true;
		// The flag is cleared first so that a later plain scene load shows the main menu again;
		// audioTimer is set to 2 so the first Update turns audio on at once.
		if(PlayerPrefs.GetInt ("restart") == 1){
		
			PlayerPrefs.SetInt ("restart",0);
			audioTimer = 2;
			audioManager.SetActive (true);
			playGame();
		}
		gameOver.SetActive (false);
	}
	public bool ins = false;

	// Update is called once per frame
	void Update () {
		htpTimer += Time.deltaTime;
		// The how-to-play hint hides 3 seconds after playGame shows it.
		if(htpTimer > 3){
			howtoPlay.SetActive (false);
		}
		audioTimer +=Time.deltaTime;
		if(audioTimer>1){
			audioManager.SetActive (true);
		}
		if(moveCam){
			timeCount = timeCount + Time.deltaTime * 0.5f;
			// Each frame lerps from the current position by the growing factor, covering a growing
			// share of the remaining distance (at 60 fps the factor starts near 0.008 and reaches
			// 1 after about 120 frames).
			if(timeCount <=1){
				camFollow.transform.localPosition = Vector3.Lerp(camFollow.transform.localPosition, targetPos, timeCount);
			}else{
				moveCam = false;
				timeCount = 0;

			}
		}
		// Runs every frame, so this overrides any timeScale another method sets while the pause
		// menu is up.
		if(pauseMenu.activeSelf){
			Time.timeScale = 0;
		}
		else{
			Time.timeScale = 1;
		}
		coinText.text = coin.ToString() + " x";
		scoreText.text = score.ToString ("F0");
		// Shows the first N digits of the rounded score, with N set by the thresholds below, e.g.
		// 1234.6 formats as "1235" and takes 4 characters; from 100000 up it is capped at 6
		// characters, so 1234567 shows "123456".
		txt.text = score.ToString ("F0").Substring (0, 1);
		if (score >= 10) {
			txt.text = score.ToString ("F0").Substring (0, 2);
		}
		if (score >= 100) {
			txt.text = score.ToString ("F0").Substring (0, 3);
		}
		if (score >= 1000) {
			txt.text = score.ToString ("F0").Substring (0, 4);
		}
		if (score >= 10000) {
			txt.text = score.ToString ("F0").Substring (0, 5);
		}
		if (score >= 100000) {
			txt.text = score.ToString ("F0").Substring (0, 6);
		}

		//keyboard input handling for menu buttons

		if(ins)
			{
				if (Input.GetKeyDown (KeyCode.Escape)) {
					instructionsPanelBack ();
				}
			}
			else{
		if(mainMenu1){

			if (Input.GetKeyDown (KeyCode.Escape)) {
				quit.SetActive (true);
				mainMenu.SetActive (false);
				gamePanel.SetActive (false);
				AdsManager.Instance.ShowUnityAdmobHeyzap ();



			}
		}
			}
		// During play Escape only resumes from pause; it never pauses.
		if(!mainMenu1)
		{
			if(Input.GetKeyDown (KeyCode.Escape))
			{
				if(ispaused == true)
				{
					ResumeInPauseMode ();
				}
			}
			}
		
	}
	public void InGameCamChange(){
		
		// camIndex cycles 0, 1, 2, 0; moveCam is set before ChangeRandomCam so the new position is
		// reached by the lerp in Update rather than a jump.
		camIndex ++;
		Debug.Log("Follow Camera");
		camIndex = camIndex % 3;
		moveCam = true;
		ChangeRandomCam(camIndex);
	}

	/// <summary>
	/// Rotation changes at once; position snaps only when no move is running, e.g. num 1 gives yaw
	/// 20 and target (-15, -5, 0), and any other num keeps the previous target.
	/// </summary>
	public void ChangeRandomCam(int num){
	
		if(num == 0){
			camFollow.transform.localEulerAngles = new Vector3(0, 0, 0);
			targetPos = Vector3.zero;
		}
		else if(num == 1){
			camFollow.transform.localEulerAngles = new Vector3(0, 20, 0);
			targetPos = new Vector3(-15, -5, 0);
		}
		else if(num == 2){
			camFollow.transform.localEulerAngles = new Vector3(0, -20, 0);
			targetPos = new Vector3(15, 5, 0);
		}
		if(moveCam == false){
			camFollow.transform.localPosition = targetPos;
		}
	
	}

	public void particaledelay(){
	}

	//restart game after gameover
	public void restart()
	{
		howtoPlay.SetActive (false);
		// The flag is read by Start after scene 1 reloads, which is what sends a restart straight
		// into play.
		PlayerPrefs.SetInt ("restart",1);
		Application.LoadLevel(1);
		pauseMenu.SetActive(false);
		gamePanel.SetActive(true);
		Time.timeScale = 1;
		Invoke("particaledelay", 1f);
	}
    
    // main menu button function
	public void MainMenuGameOver()
	{
		// No restart flag is written here, so after the reload Start leaves mainMenu1 true and
		// does not call playGame.
		mainMenu1 = true; 
		Time.timeScale = 1;
			Application.LoadLevel (1);
		
		
		pauseMenu.SetActive(false);
		gamePanel.SetActive(false);

	}
    
    // main menu button function

	public void MainMenu()
	{
		mainMenu1 = true; 
		Time.timeScale = 1;
		Application.LoadLevel (1);
		
		
		pauseMenu.SetActive(false);
		gamePanel.SetActive(false);
	}

	//semi main menu function that starts the game
	public void playGame()
	{
		// Mute state comes from soundstate, which SoundBtnTap writes: 0 unmutes every listed audio
		// source, any other value mutes them, and a missing key leaves them as they are.
		if (PlayerPrefs.HasKey ("soundstate")) {
			if (PlayerPrefs.GetInt ("soundstate") == 0) {
				for (int i = 0; i < AudioManagerScript.AudioInstence.audioSources.Length; i++) {
					AudioManagerScript.AudioInstence.audioSources [i].mute = false;
				}
			} else {
				for (int j = 0; j < AudioManagerScript.AudioInstence.audioSources.Length; j++) {
					AudioManagerScript.AudioInstence.audioSources [j].mute = true;
				}
			}
		}
		// Resetting htpTimer makes Update hide this hint 3 seconds later.
		howtoPlay.SetActive (true);
		htpTimer = 0;
		ChangeRandomCam(0);
		AudioManagerScript.AudioInstence.RunSound (0);
		mainMenu1 = false;
		a = 1;
		gameOver.SetActive(false);
		gameView.SetActive(true); // game board
		mainMenu.SetActive(false); // mainMenu
		gamePanel.SetActive(true); // game score board

		horseObjects.SetActive(true);

		obstaclesGeneration.SetActive(true);

		coinGenerator.SetActive(true);

		GameObject.FindGameObjectWithTag("MainCamera").GetComponent<SmoothFollow>().enabled=true;
		// Resets the spawn interval, which ObstaclesGenerator then shrinks during play.
		obstaclesGeneration.GetComponent<ObstaclesGenerator>().timeStep=4;
	}

	//pause in playing mode reactivate after gameover main menu is valid
	public void PauseInPlayingMode()
	{
		// Stops play by disabling every Player script and every Animator on objects tagged
		// "animator"; Update keeps timeScale at 0 for as long as pauseMenu stays active.
		foreach(GameObject h in GameObject.FindGameObjectsWithTag("Player"))
		{
			h.GetComponent<Player>().enabled = false;
		}

		foreach(GameObject a in GameObject.FindGameObjectsWithTag("animator"))
		{
			a.GetComponent<Animator>().enabled = false;
		}
		howtoPlay.SetActive (false);
		mainMenu1 = false;
		pauseMenu.SetActive(true);
		gamePanel.SetActive(false);
		AudioManagerScript.AudioInstence.pauseSound ();
		AudioManagerScript.AudioInstence.backGroundMusic.mute = true;
		soundmenger.instance.pauseSounds ();
		Time.timeScale = 0;
		ispaused = true;

		AdsManager.Instance.ShowUnityAdmobHeyzap ();

		Debug.Log ("Game Paused");
	}

	/// <summary>
	/// Same as PauseInPlayingMode but without the AdsManager call.
	/// </summary>
	public void PauseInPlayingMode1()
	{
		foreach(GameObject h in GameObject.FindGameObjectsWithTag("Player"))
		{
			h.GetComponent<Player>().enabled = false;
		}
		
		foreach(GameObject a in GameObject.FindGameObjectsWithTag("animator"))
		{
			a.GetComponent<Animator>().enabled = false;
		}
		howtoPlay.SetActive (false);
		mainMenu1 = false;
		pauseMenu.SetActive(true);
		gamePanel.SetActive(false);
		AudioManagerScript.AudioInstence.pauseSound ();
		AudioManagerScript.AudioInstence.backGroundMusic.mute = true;
		soundmenger.instance.pauseSounds ();
		ispaused = true;
		Time.timeScale = 0;
		
		Debug.Log ("Game Paused on Escape");
	}	
	
	public void ResumeInPauseMode()
	{
		// Undoes both pause methods step by step; hiding pauseMenu is what lets Update hold
		// timeScale at 1 again.
		ispaused = false;
		foreach(GameObject h in GameObject.FindGameObjectsWithTag("Player"))
		{
			h.GetComponent<Player>().enabled = true;
		}
		
		foreach(GameObject a in GameObject.FindGameObjectsWithTag("animator"))
		{
			a.GetComponent<Animator>().enabled = true;
		}
		mainMenu1 = false;
		pauseMenu.SetActive(false);
		gamePanel.SetActive(true);
		
		AudioManagerScript.AudioInstence.ResumeSound ();
		AudioManagerScript.AudioInstence.backGroundMusic.mute = false;
		soundmenger.instance.ResumeSounds ();
		Time.timeScale = 1;
	}

	public void scorecheck()
	{
		mainMenu1 = false;
		if(PlayerPrefs.HasKey ("BestScore"))
		{
			BestScore = PlayerPrefs.GetInt ("BestScore");

			// Compares the truncated score, e.g. 57.8 counts as 57, so a stored best of 57 is not
			// replaced.
			if((int)score > BestScore)
			{
				BestScore = (int)score;
				PlayerPrefs.SetInt ("BestScore", BestScore);
				BestScoreText.text = BestScore.ToString ("F0");
			}
			else
			{
				BestScoreText.text = BestScore.ToString ("F0");
			}
		}
		else
		{
			// On the first game there is no stored best, so the truncated score is saved as the
			// best.
			PlayerPrefs.SetInt ("BestScore", (int) score);
			BestScoreText.text = score.ToString ("F0");
		}

	}
	//off the obstacles generation
	public void GrassObstaclesDestroy()
	{
		
		// Deactivating these objects stops their Update loops, so no new obstacles or coins spawn.
		obstaclesGeneration.SetActive(false);

		coinGenerator.SetActive(false);
	}

	//Toggle the music
	public void musicBtnTap()
	{
		// Uses the background music's current mute state as the toggle; musicstate is 0 for on and
		// 1 for off, and musicoffbutton is shown while muted.
		if (AudioManagerScript.AudioInstence.backGroundMusic.mute == true) {																   
			PlayerPrefs.SetInt("musicstate",0);
			AudioManagerScript.AudioInstence.backGroundMusic.mute = false;
			musicoffbutton.SetActive (false);
			} else {
			PlayerPrefs.SetInt("musicstate",1);
			musicoffbutton.SetActive (true);
			AudioManagerScript.AudioInstence.backGroundMusic.mute = true;
		}
	}
	
	//Toggle the sound
	public void SoundBtnTap()
	{
		// The off button's visibility is the toggle state; the stored soundstate is only applied
		// to audio sources by the next playGame.
		if (soundoffbutton.activeSelf == true) {
			PlayerPrefs.SetInt("soundstate",0);
			soundoffbutton.SetActive (false);
		} else {
			PlayerPrefs.SetInt("soundstate",1);
			soundoffbutton.SetActive (true);
		}
	}

	public void YesQuit()
	{
		Application.Quit ();
	}

	public void NoQuit()
	{
		quit.SetActive (false);
		mainMenu.SetActive (true);
	}

	public void share(){
		SocialNetworks.ShareURL ("Jungle Horse Run", "https://play.google.com/store/apps/details?id=com.examplestudio.jungle.horse.run");
	}

	public void moreapps()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=ExampleStudio");
	}

    //instructions for playing the game
    
	public void instructionsPanel()
	{
		// Routes Escape in Update to instructionsPanelBack until the panel is closed.
		ins = true;
		InstructionPanel.SetActive (true);
		mainMenu.SetActive (false);
	}
    
    //back button on instructions panel
	public void instructionsPanelBack()
	{
		ins = false;
		InstructionPanel.SetActive (false);
		mainMenu.SetActive (true);
	}
}

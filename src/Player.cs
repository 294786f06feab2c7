/*
 * Drives an endless-runner rider. Each frame it pushes the object forward along z, applies gravity
 * through a CharacterController, and turns mouse or first-touch swipes into jumps or lane changes.
 * Lane changes are four flag-driven lerps between three anchor transforms, with currentPos
 * tracking the lane. Jumps are gated by a shared cooldown timer and by being grounded. Trigger
 * contacts either end the run (ragdoll swap, time freeze, delayed game-over UI), add score scaled
 * by the GUIManager coin multiplier, or fill the coin slider. The GUIManager, AudioManagerScript
 * and soundmenger singletons must exist before Start and before any collision.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;


public class Player : MonoBehaviour
{
	public float speed = 10.0f;
	private int currentPos= 1;
	public float jumpspeed = 10.0f;
	public float deathjumpspeed = 10.0f;
	public float gravity = 20.0f;
	private Vector3 moveDirection = Vector3.zero;
	/// <summary>
	/// Jump cooldown in seconds. Update counts it down, and JumpButton/JumpButton1 fire only once
	/// it is at or below zero, then reset it to 1.25, so no jump is possible during the first 1.25
	/// s either.
	/// </summary>
	private float timerStep = 1.25f;

	private static Player playerinstance;

	public Transform position1;
	public Transform position2;
	public Transform position3;

	 /// <summary>
	 /// At most one of these is true at a time, because swipeLeft and swipeRight refuse to start a
	 /// move while any of them is set; Update clears the flag when its move finishes.
	 /// </summary>
	 bool moveFromPos1ToPos2;
	 bool moveFromPos2ToPos1;
	 bool moveFromPos1ToPos3;
	 bool moveFromPos3ToPos1;

	public static Player PlayerInstance {

		get{ return playerinstance;}
	}

	float timeMove;
	public GameObject horseRun;
	public GameObject horsesaddleregdoll;
	public GameObject pauseCamera;
	private CharacterController controller;
	public Animator anim;
	public Animator archer;
	public int horseNum;
	public GameObject cam;
	public GameObject particaleSystem;

	public Vector2 findDirection;
	/// <summary>
	/// Screen-space press and release points in pixels, filled by Update from the mouse or the
	/// first touch.
	/// </summary>
	public Vector2 startPoint;
	public Vector2 endPoint;

	void Awake()
	{
		playerinstance = this;
	}

	void Start()
	{
		controller = GetComponent<CharacterController>();
		transform.position = position1.position;
		currentPos = 1;
		anim.SetInteger("horse",0);
		archer.SetInteger ("archer", 0);

		GUIManager.GuiInstance.coinSlider.value = 0;
	}

	public void particaledelay()
	{
		particaleSystem.SetActive(true);
	}
		
	/// <summary>
	/// Classifies the drag from startPoint to endPoint, and vertical wins ties. Example: (100,100)
	/// to (110,160) gives (10,60), a jump; (100,100) to (160,120) gives (60,20), a right swipe; a
	/// downward drag of (10,-60) does nothing.
	/// </summary>
	public void swipeDirection()
	{
		findDirection.x = endPoint.x - startPoint.x;
		findDirection.y = endPoint.y  - startPoint.y;

		if(findDirection.y >= 30 && findDirection.y >= Mathf.Abs(findDirection.x))
		{
			JumpButton();
			Debug.Log ("JumpUp " + findDirection.y);
		}
		else if( findDirection.x >= 30)
		{
			swipeRight();
			Debug.Log ("Right "+ findDirection.x);

		}
		else if(findDirection.x <= -30)
		{
			swipeLeft();
			Debug.Log ("Left "+ findDirection.x);

		}
     }

	void Update()
	{
		// The mouse button and the first touch both write the same start and end points, so either
		// input path can trigger swipeDirection.
		if (Input.GetButtonDown ("Fire1")) {
			startPoint = new Vector2(Input.mousePosition.x , Input.mousePosition.y);
		}
		
		if(Input.GetButtonUp("Fire1")) {
			endPoint = new Vector2(Input.mousePosition.x , Input.mousePosition.y);
			swipeDirection();
		}


		if (Input.touchCount > 0)
		{
			Touch touch = Input.GetTouch(0);
			
			if (touch.phase == TouchPhase.Began)
			{
				startPoint = Input.touches[0].position;

				
			} 
			
		} 

		if ((Input.touchCount > 0))
		{
			if (Input.GetTouch(0).phase == (TouchPhase.Ended))
			{
				endPoint = Input.touches[0].position;
				swipeDirection();
			}
		}


		// The countdown keeps going below zero; only its sign matters to the jump checks.
		timerStep -= Time.deltaTime;

		// Forward motion is applied straight to the transform at 60 units per second, separately
		// from controller.Move below.
		gameObject.transform.position += new Vector3 (0, 0, Time.deltaTime * 60);

		// Dust particles come back 0.25 s after landing and are hidden as soon as the controller
		// leaves the ground.
		if (controller.isGrounded && !(particaleSystem.activeSelf))
			Invoke ("particaledelay", 0.25f);
		else if(!controller.isGrounded) 
			particaleSystem.SetActive(false);

		// The lerp factor is timeMove*4, so the slide reaches the target lane after 0.25 s. At 0.5
		// s the flag clears and the rotation straightens, and because the Lerp on that same frame
		// is clamped to 1, x still ends on position2.
		if (moveFromPos1ToPos2) {
			if (timeMove >=0.5f) {
				transform.position = new Vector3 (position1.position.x, transform.position.y, transform.position.z);
				transform.localEulerAngles = new Vector3 (0, 0, 0);
				moveFromPos1ToPos2 = false;
				currentPos = 2;
			}
			timeMove += Time.deltaTime;
			transform.position = Vector3.Lerp (new Vector3 (position1.position.x, transform.position.y, transform.position.z), new Vector3 (position2.position.x, transform.position.y, transform.position.z), timeMove*4);
		}

		// Same timing as above, ending on position1's x.
		if (moveFromPos2ToPos1) {
			if (timeMove >=0.5f) {
				transform.position = new Vector3 (position2.position.x, transform.position.y, transform.position.z);
				transform.localEulerAngles = new Vector3 (0, 0, 0);
				moveFromPos2ToPos1 = false;
				currentPos = 1;
			}
			timeMove += Time.deltaTime;
			transform.position = Vector3.Lerp (new Vector3 (position2.position.x, transform.position.y, transform.position.z), new Vector3 (position1.position.x, transform.position.y, transform.position.z), timeMove*4);
		}

		// Same timing, ending on position3's x.
		if (moveFromPos1ToPos3) {
			if (timeMove >=0.5f) {
				transform.position = new Vector3 (position1.position.x,transform.position.y, transform.position.z);
				transform. localEulerAngles = new Vector3 (0,0,0);
				moveFromPos1ToPos3 = false;
				currentPos = 3;
			}
			timeMove  += Time.deltaTime;
			transform.position = Vector3.Lerp (new Vector3(position1.position.x,transform.position.y, transform.position.z) , new Vector3 (position3.position.x,transform.position.y, transform.position.z), timeMove * 4);
		}

		// Same timing, ending back on position1's x.
		if (moveFromPos3ToPos1){
			if (timeMove >=0.5f) {
				transform.position = new Vector3(position3.position.x,transform.position.y, transform.position.z);
				transform.localEulerAngles = new Vector3 (0,0,0);
				moveFromPos3ToPos1 = false;
				currentPos = 1;
			}
			timeMove += Time.deltaTime;
			transform.position = Vector3.Lerp (new Vector3 (position3.position.x,transform.position.y, transform.position.z),new Vector3 (position1.position.x,transform.position.y, transform.position.z), timeMove*4);
		}

		// moveDirection.y gains gravity every frame and is set positive by a jump; the other
		// components stay zero, so controller.Move only drives vertical motion.
		moveDirection.y -= gravity * Time.deltaTime;
		controller.Move (moveDirection * Time.deltaTime);
	
	
	}

	/// <summary>
	/// Moves from lane 2 to lane 1, or from lane 1 to lane 3, but only when grounded and with no
	/// move in progress. It tilts the rider 10 degrees and restarts the lerp clock.
	/// </summary>
	public void swipeRight()
	{
		if(currentPos== 2 && controller.isGrounded && 
			!moveFromPos1ToPos2 && !moveFromPos2ToPos1 && !moveFromPos3ToPos1 && !moveFromPos1ToPos3) {
			moveFromPos2ToPos1 = true;
			transform.localEulerAngles = new Vector3 (0,10,0);
			timeMove = 0;
		}
		else if(currentPos == 1 && controller.isGrounded &&
			!moveFromPos1ToPos2 && !moveFromPos2ToPos1 && !moveFromPos3ToPos1 && !moveFromPos1ToPos3 ) {
			moveFromPos1ToPos3 = true;
			transform.localEulerAngles = new Vector3 (0,10,0);
			timeMove = 0;
		}					
	}

		
	/// <summary>
	/// Mirror of swipeRight: lane 1 goes to lane 2, and lane 3 goes back to lane 1.
	/// </summary>
	public void swipeLeft()
	{
		
		if(currentPos==1 && controller.isGrounded &&
			!moveFromPos1ToPos2 && !moveFromPos2ToPos1 && !moveFromPos3ToPos1 && !moveFromPos1ToPos3) {
			moveFromPos1ToPos2 = true;
			transform.localEulerAngles = new Vector3 (0,-10,0);
			timeMove = 0;
		}

		if(currentPos==3 && controller.isGrounded &&
			!moveFromPos1ToPos2 && !moveFromPos2ToPos1 && !moveFromPos3ToPos1 && !moveFromPos1ToPos3
		  ) {
			moveFromPos3ToPos1 = true;
			transform.localEulerAngles = new Vector3 (0,-10,0);
			timeMove = 0;
		}
	
	}
	/// <summary>
	/// Launched by JumpButton through Invoke. It halves the capsule radius until JumpTime doubles
	/// it back at 0.8 s, and returns the animator to the run state at 0.75 s.
	/// </summary>
	public void HorseJumpState()	
	{ 
		Debug.Log ("JUMP HORSE" + gameObject.name);
		moveDirection.y = jumpspeed;
		controller.radius *= 0.5f;
		Invoke ("JumpTime", 0.8f);
		Invoke ("HorseRunState", 0.75f);
		particaleSystem.SetActive(false);

	}

	/// <summary>
	/// Same as HorseJumpState but uses deathjumpspeed and restores the radius after 0.4 s; it is
	/// reached from a "deathjump" trigger through JumpButton1.
	/// </summary>
	public void HorseJumpState1()	
	{ 
		Debug.Log ("JUMP HORSE" + gameObject.name);
		moveDirection.y = deathjumpspeed;
		controller.radius *= 0.5f;
		Invoke ("JumpTime1", 0.4f);
		Invoke ("HorseRunState", 0.75f);
		particaleSystem.SetActive(false);

	}

	public void HorseRunState()
	{
		anim.SetInteger ("horse" , 0);
	}

	public void HorseIdleState()
	{
		anim.SetInteger ("horse", 5);
	}


	void JumpTime()
	{
		controller.radius *= 2.0f;
	}

	void JumpTime1()
	{
		controller.radius *= 2.0f;
	}

	/// <summary>
	/// Both jump buttons share timerStep, so a jump from either one starts the 1.25 s cooldown for
	/// both.
	/// </summary>
	public void JumpButton()
	{
		Debug.Log ("timer" + timerStep);
		if (timerStep <= 0 && controller.isGrounded) {
			timerStep = 1.25f;
			anim.SetInteger ("horse", 1);
			Invoke ("HorseJumpState", 0.00001f);
			AudioManagerScript.AudioInstence.jumpSound (horseNum);
		}
			
	}

	public void JumpButton1()
	{
		Debug.Log ("timer" + timerStep);
		if (timerStep <= 0 && controller.isGrounded) {
			timerStep = 1.25f;
			anim.SetInteger ("horse", 1);
			Invoke ("HorseJumpState1", 0.00002f); 
			AudioManagerScript.AudioInstence.jumpSound (horseNum);
		}

	}

	bool gameOver;
	bool crashed;
	/// <summary>
	/// The gameOver flag makes this run once: it shows an ad and the game-over panel, clears grass
	/// obstacles, freezes time, pauses both audio managers and checks the score.
	/// </summary>
	void GameOveronTriggerEnter()
	{
		if (!gameOver) {
			
			gameOver = true;

			AdsManager.Instance.ShowUnityAdmobHeyzap ();

			Debug.Log ("Game Over");

			particaleSystem.SetActive (false);

			GUIManager.GuiInstance.gameOver.SetActive (true);
			GUIManager.GuiInstance.GrassObstaclesDestroy ();
			Time.timeScale = 0;

			AudioManagerScript.AudioInstence.pauseSound ();
			soundmenger.instance.pauseSounds ();

			GUIManager.GuiInstance.scorecheck ();
		}
	
	}

	/// <summary>
	/// Disables the Player component on every object tagged "Player", not just this one.
	/// </summary>
	void DisableScript()
	{
		GameObject[] animalkeepers = GameObject.FindGameObjectsWithTag("Player");

		foreach (GameObject animalkeeper in animalkeepers) {
			animalkeeper.GetComponent<Player>().enabled = false;
		}


	}
	/// <summary>
	/// Crash branch: freezes time, swaps the running horse for the ragdoll, stops an attacking
	/// animal, disables this script and the pause camera, hides the game panel, and schedules
	/// DisableScript at 1.5 s and the game-over screen at 2 s.
	/// </summary>
	void OnTriggerEnter(Collider coll)
	{
		// && binds tighter than ||, so the crashed check applies only to the bridgehurdles
		// tag.
		if (coll.gameObject.tag =="Animals" || coll.gameObject.tag == "hurdle" ||
			coll.gameObject.tag == "terrainCollider" ||coll.gameObject.tag == "bridgehurdles" && !crashed)
		{
		Debug.Log ("death"+ coll.gameObject.tag);
			Time.timeScale = 0;
			crashed  = true;
			horseRun.SetActive (false);
		horsesaddleregdoll.SetActive (true);
			AudioManagerScript.AudioInstence.horseDie (horseNum);
			if (coll.gameObject.tag =="Animals") 
			{
				coll.gameObject.transform.parent.GetComponent<AnimalAttack> ().enabled = false;
			}
			gameObject.GetComponent<Player>().enabled = false;
			pauseCamera.SetActive(false);
			Invoke ("GameOveronTriggerEnter" , 2);
			Invoke ("DisableScript", 1.5f);
			GUIManager.GuiInstance.gamePanel.SetActive (false);
			if (coll.gameObject.tag =="Animals") {
				
				coll.gameObject.transform.parent.gameObject.GetComponent<Animator>().SetInteger("InFrontAnimal",3);
				coll.gameObject.transform.parent.gameObject.GetComponent<AnimalAttack> ().enabled = false;
			}
		

		}

		else if(coll.gameObject.tag =="Single")
		{
			
			// Score tags award 15, 25, 40 or 50 times the coin multiplier; for example, with coin
			// = 2 a "Tripple" gate adds 80.
			GUIManager.GuiInstance.score += 15 * (GUIManager.GuiInstance.coin);

		}
		
		else if(coll.gameObject.tag =="Double")
		{
			
			GUIManager.GuiInstance.score += 25 * (GUIManager.GuiInstance.coin);


		}
		else if(coll.gameObject.tag =="Tripple")
		{
			
			GUIManager.GuiInstance.score += 40 * (GUIManager.GuiInstance.coin);


		}
		else if(coll.gameObject.tag =="Forth")
		{
			
			GUIManager.GuiInstance.score += 50 * (GUIManager.GuiInstance.coin);


		}
		else if(coll.gameObject.tag == "Coins")
		{
			Debug.Log("Coins", coll.gameObject);
			// The slider counts coins toward the next multiplier step. With maxValue 10, the tenth
			// coin resets it to 0, raises coin by one and plays an extra collect sound.
			GUIManager.GuiInstance.coinSlider.value += 1;
			if (GUIManager.GuiInstance.coinSlider.value == GUIManager.GuiInstance.coinSlider.maxValue) {
				GUIManager.GuiInstance.coinSlider.value = 0;
				AudioManagerScript.AudioInstence.Collectable (horseNum);
				GUIManager.GuiInstance.coin ++;
			}
		
			// The coin is flung with an impulse that depends on the current lane, then destroyed
			// after 1 s.
			if(currentPos == 1)
			{
				coll.gameObject.GetComponent<Rigidbody> ().AddForce (-50,200,0, ForceMode.Impulse);
			}
			else if (currentPos == 2)
			{
				coll.gameObject.GetComponent<Rigidbody> ().AddForce (-70,300,0, ForceMode.Impulse);
			}
			else if(currentPos == 3)
			{
				coll.gameObject.GetComponent<Rigidbody> ().AddForce (-200,400,0, ForceMode.Impulse);
			}

			Destroy (coll.gameObject, 1);
			AudioManagerScript.AudioInstence.Collectable (horseNum);
		}
		else if (coll.gameObject.tag =="deathjump")
		{
			JumpButton1 ();
		}

	}

	bool dontMove;

	void OnTriggerStay(Collider colstay)
	{
		

			// While inside a bridge trigger, the lane 1–2 slide flags are cleared so such a slide
			// stops where it is, and the camera rises to height 50; OnTriggerExit restores it to
			// 35.
			if (colstay.gameObject.tag == "Bridge") {
			dontMove =true;

			Debug.Log("Trigger Stay");

			moveFromPos1ToPos2 = false;
			moveFromPos2ToPos1 = false;
			transform.localEulerAngles = new Vector3 (0, 0, 0);
			cam.GetComponent<SmoothFollow> ().height = 50;
		}
	}
	void OnTriggerExit(Collider colexit)
	{
			if (colexit.gameObject.tag == "Bridge") {
			dontMove = false;
			cam.GetComponent<SmoothFollow> ().height = 35;
		
		}
	}
}

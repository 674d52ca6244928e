/*
 * Turns touch-control flags that other scripts publish each frame into steering and throttle for
 * the inherited JCar motor, with optional automatic gear changes, and runs the level flow around
 * the car. The car stays kinematic until the first OnGUI pass releases it. After that, the pause
 * icon or back press can pause the game, named collisions and triggers fail or complete the level
 * or drop stones, and a truck blast scatters the car's child parts. Static fields carry state
 * across scripts and scenes, so Awake resets them and looks up the scene objects that Update,
 * OnGUI and LevelFail later rely on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// Update and OnGUI write rigidbody.drag and rigidbody.isKinematic, so a Rigidbody must be present.
/// </summary>
[RequireComponent (typeof (Rigidbody))]
public class JControlledCar : JCar {

	
	public bool automatic = true;
	/// <summary>
	/// Update compares MotorRPM against these two thresholds only while automatic is true.
	/// </summary>
	public float shiftDownRPM = 1500;
	public float shiftUpRPM = 2700;
	private int isTutorial;
	public GUIStyle PauseIcon;
	public static bool pauseWindowDraw;
	public int p;
	public int q;
	public int r;
	public int s;

	private bool isaccelarate, isbrake;
	private float steeringangle;
	private bool isreverse;
	public static bool levelfail;
	private bool levelcomplete;
	private string Gearvalue;
	/// <summary>
	/// Holds 1, 2 or 3; the camera button in OnGUI cycles it 1→2→3→1.
	/// </summary>
	public static int camview;
	private bool ispark;
	
	public GameObject driver;
	public static Vector3 drivepos;
	public static Quaternion driverrotation;
	public static float timeseconds;
	public static bool finshpointnogoods;
	public static int currentlevel;
	private string levelname;
	private GameObject pausebg;	
	public GUIStyle pauseStyle;
	public GUITexture pausesymbol, pausescreenbg;
	public Texture2D camsymbol, startBtn;
	public static bool gamepause;
	
	private Vector3 _boardpos = new Vector3(0.25f, 0.2f, 1f);
	private Vector3 _pauseposkk = new Vector3(0f,0f,1f);
	
	/// <summary>
	/// Cleared on the first OnGUI pass; until then Update keeps the body kinematic.
	/// </summary>
	private bool showStart = true;
	GameObject blastsound;
	GameObject standbyobj;
	public static GameObject CubeCamara, topviewcamera, BackViewcamera;
	float RandVals;
	bool canStopForce = false;
	public static bool landmite;
	GameObject blast;
	public GameObject MyCamera;
	float buttonwidth, buttonheight, pageres, minscreen;
	public Transform driverCam;
	GameObject light;
	GameObject FrontLight;
	private GUIStyle startBtnStyle;
	private GUITexture bombdetails;
	Texture2D startBtnTex;
	bool obsOnTruck = false;
	/// <summary>
	/// Once true, OnGUI draws the camera button; LevelFail sets it back to false.
	/// </summary>
	public static bool disableLoadDrag =false;
	bool isstarted;
	public static JControlledCar instance;
	GameObject fallingston,fallingston1,fallingston2;
	/// <summary>
	/// Once true, a tap on the pause icon counts in MovementControl.
	/// </summary>
	public static bool started;
	int tempCount = 0;
	bool cube1Hit = false,cube2Hit = false,cube3Hit = false;
	/// <summary>
	/// Lazily finds the first JControlledCar in the scene on first access and caches it. It is
	/// separate from the instance field assigned in Awake, which LevelFail uses.
	/// </summary>
	private static JControlledCar _instance = null;
    public static JControlledCar Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = GameObject.FindObjectOfType(typeof(JControlledCar)) as JControlledCar;
            }
            return JControlledCar._instance;
        }
    }

    public static bool ispaused = false;
    /// <summary>
    /// Rebuilds the inset at origin 0,0 through menu.scaledRect, keeping the texture's current
    /// width and height.
    /// </summary>
    private void SetToScaleController(GUITexture guiObject)
    {
        guiObject.pixelInset = menu.scaledRect(0, 0, guiObject.gameObject.guiTexture.pixelInset.width, guiObject.gameObject.guiTexture.pixelInset.height);
    }

	 /// <summary>
	 /// Static fields survive scene loads, so the flags and counters here are reset each time a
	 /// level starts.
	 /// </summary>
	 void Awake ()
	{
		if(gameConfigs.mee){
			gameConfigs.mee.runActions(gameConfigs.INGAME_page);
		}
		instance = this;
        PauseIcon.normal.background = Resources.Load("PauseIcon") as Texture2D;
        CubeCamara = GameObject.Find("CubeCamara");
        topviewcamera = GameObject.Find("topviewcamera");
        BackViewcamera = GameObject.Find("BackViewcamera");
		ispaused = false;
        standbyobj = GameObject.Find("standby");
        isstarted = false;
        camview = 1;
        // Shows the first camera hint only while the TutorialPlayed pref is not 1.
        if (PlayerPrefs.GetInt("TutorialPlayed") != 1 &&    multitouch.SharedInstance.Camera1Help.gameObject != null)
            {
                multitouch.SharedInstance.Camera1Help.gameObject.SetActive(true);
            }
          
       
        pausesymbol = GameObject.Find("pause").guiTexture;
        pausesymbol.pixelInset = menu.scaledRect(0, 0, pausesymbol.gameObject.guiTexture.pixelInset.width, pausesymbol.gameObject.guiTexture.pixelInset.height);
        pausesymbol.gameObject.SetActive(false);
		pausebg = GameObject.Find("pausescreen");	
        pausebg.gameObject.SetActive(false);		

        ispark = false;
        disableLoadDrag = false;
        levelname = Application.loadedLevelName;
        // Takes everything after the fifth character of the scene name, so a name like "level7"
        // gives 7. A non-numeric suffix makes Parse throw.
        string levelNumber = levelname.Substring(5);
        currentlevel = System.Int32.Parse(levelNumber);
        startBtnTex = Resources.Load("startBtn") as Texture2D;
        levelfail = false; 
        landmite = false;
        Drag2.truckblast = false;
        blast = GameObject.Find("Blast Prefab");
        blast.SetActive(false);
        fallingston = GameObject.Find("fallingston");
        fallingston1 = GameObject.Find("fallingston1");
        fallingston2 = GameObject.Find("fallingston2");
        // Stones stay hidden until OnTriggerEnter reaches their matching stonehitter; the null
        // check skips stones missing from the scene.
        foreach (GameObject stone in new GameObject[] {fallingston, fallingston1, fallingston2})
            if (stone) stone.SetActive(false);
    }
    void HelpCounter1()
    {
        GameControl.SharedInstance.helpCounter = 4;
        print("help Counter 4");
    }

	void Update ()
	{
		if (Input.GetKeyDown ("page up"))
			ShiftUp ();
		
		if (Input.GetKeyDown ("page down"))
			ShiftDown ();
		
		if (Input.GetKeyDown ("g"))
			automatic = !automatic;
		
		// Cycles the drive type Front→All→Back→Front.
		if (Input.GetKeyDown ("t")) {
			// change wheel drive type
			switch (wheelDrive) {
			case JWheelType.Front:
				wheelDrive = JWheelType.All;
				break;

			case JWheelType.Back:
				wheelDrive = JWheelType.Front;
				break;

			case JWheelType.All:
				wheelDrive = JWheelType.Back;
				break;
					
			}

			// reset motor and brake torqe when you change bc/ some weird physics stuff
			// can happen otherwise
			foreach (var data in wheels) {
				WheelCollider col = data.col;
					
				col.motorTorque = 0;
				col.brakeTorque = 0;
			}
		}
		// Looked up every frame, and the position is published in the static drivepos.
		driver = GameObject.Find("Driverposition");
		drivepos = driver.transform.position;
		driverrotation = this.transform.rotation;
		isaccelarate = multitouch.accelG;
		isbrake = multitouch.deAccelG;
		steeringangle = steering.angle;
		isreverse = swipe1.swipegear;
		ispark = swipe1.park;
		timeseconds =- newsmoothfollow.roundedRestSeconds;
			
		float steer = 0;
		float accel = 0;
			// Forward throttle is -4 and reverse is 2.8. Drag keeps its last value when neither
			// pedal is held.
			if (isaccelarate) {
				rigidbody.drag = 0.5f;
				if(isreverse){
					accel=2.8f;
				}
				else{
					accel=-4f;
				}
			} else if (isbrake && accel>=0) {
				rigidbody.drag = 1.5f;
				accel -= accel/4;
			} 
		
		// Clamps to ±100, scales by 1/150 and flips the sign, so steer stays within about ±0.667.
		// For example, an angle of 60 gives -0.4.
		steer = -(Mathf.Clamp (steeringangle, -100, 100) / 150);
		
		// automatic shifting
		if (automatic && CurrentGear == 1 && accel < 0) {
            print("in shift down 1");
			ShiftDown ();
		} else if (automatic && CurrentGear == 0 && accel > 0) {
            print("in shift up 1");
			ShiftUp ();
		} else if (automatic && MotorRPM > shiftUpRPM && accel > 0) {
            print("in shift up");
			ShiftUp ();
            
		} else if (automatic && MotorRPM < shiftDownRPM && CurrentGear > 1) {
            print("in shift down");
			ShiftDown ();
		}
			
		// automatic reversing
		// swap direction when at reverse gear and no acceleration given
		if (automatic && CurrentGear == 0) {
			accel = -accel;
		}
		HandleMotor (steer, accel);
        // A back press goes through the same pause path as a tap on the pause icon.
        if (GameControl.SharedInstance.ingame_back_pressed)
        {
            MovementControl(Input.mousePosition);
        }
		// testing
		if (Input.GetMouseButton (0)) {	
			MovementControl (Input.mousePosition);
		}
	 
		// Update runs before OnGUI in a frame, so this holds the car only until the first OnGUI
		// pass.
		if( showStart){
			rigidbody.isKinematic = true;
		}
		checkForBlast();
	}
	/// <summary>
	/// Runs every frame while Drag2.truckblast stays true. The flag is set by an "obstacle"
	/// collision or by other scripts.
	/// </summary>
	void checkForBlast()
	{
		if (Drag2.truckblast) {
			Vector3 explosionPos = transform.position;
			Collider[] colliders = Physics.OverlapSphere (explosionPos, 100);
			blast.gameObject.SetActive(true);
			standbyobj.gameObject.SetActive(false);
			multitouch.controls.SetActive (false);
			if (canStopForce) {
				return;
			}
			
			// Every child except "truck" is unparented, given its own Rigidbody and pushed.
			// Random.Range with ints yields -500 to 499, and the same value is used for x and z,
			// so each part flies diagonally with 1000 upward. Unparented parts are no longer
			// children, so each is pushed in only one frame.
			foreach (Transform g in transform) {
				if (g.name != "truck") {
					RandVals = Random.Range (-500, 500);
					g.parent = null;
					g.transform.gameObject.AddComponent<Rigidbody> ();
					g.rigidbody.AddForce (RandVals, 1000, RandVals);
				}

			}
		}
	}
	/// <summary>
	/// Outcomes depend only on the other object's name.
	/// </summary>
	void OnCollisionEnter (Collision col)
	{
		if (col.gameObject.name == "road_DeadPoint") {	
            print("Level fail landmite");
			LevelFail ();
		}
		if (col.gameObject.name == "Destination") {
			levelcomplete = true;
			// From level 10 upward, reaching the destination loads the final win scene instead of
			// the level-complete scene.
			if (currentlevel >= 10) {	
				Application.LoadLevel ("Gamewin");
			} else {
				Application.LoadLevel ("levelcomplete");
			}
		}
        if (col.gameObject.name == "mine")
        {				
            print("blast effect");
		}
		if (col.gameObject.name == "obstacle") {
			Drag2.truckblast = true;
		}
	}

	void ShowAd(){
		gameConfigs.mee.runActions(gameConfigs.LEVELFAIL_page);
	}
	/// <summary>
	/// Static, but it calls ShowAd through instance, so Awake must already have run in this scene.
	/// </summary>
	public static void LevelFail()
	{
		//  Call Ads here..
        instance.ShowAd();
        levelfail = true;
        print("levelFailed" + levelfail);
        Application.LoadLevel("levelfail");
        disableLoadDrag = false;
	}
	IEnumerator wait(float sec) {
	    yield return new WaitForSeconds(sec);   
	}
	/// <summary>
	/// Each stonehitter is destroyed when hit, so its stone is released only once.
	/// </summary>
	void OnTriggerEnter(Collider cold)
	{if(cold.gameObject.name == "road_DeadPoint"){
			LevelFail();
		}
		if(cold.gameObject.name=="stonehitter"){
			Destroy(cold.gameObject);
			fallingston.gameObject.SetActive(true);
			print("now truuuuu");
		}
		if(cold.gameObject.name=="stonehitter1"){
			Destroy(cold.gameObject);
			fallingston1.gameObject.SetActive(true);
			print("now truuuuu");
		}
		if(cold.gameObject.name=="stonehitter2"){
			Destroy(cold.gameObject);
			fallingston2.gameObject.SetActive(true);
			print("now truuuuu");
		}
        if (cold.gameObject.name == "Cube1")
        {
            cube1Hit = true;
            print("tempCount" + tempCount);
        }
        if (cold.gameObject.name == "Cube2")
        {
            cube2Hit = true;
            print("tempCount" + tempCount);
        }
        if (cold.gameObject.name == "Cube3")
        {
            cube3Hit = true;
            print("tempCount" + tempCount);
        }
	}
	/// <summary>
	/// Parsed as (icon tapped &amp;&amp; started) || back pressed. Pausing happens only after the
	/// tutorial has been played.
	/// </summary>
	void MovementControl(Vector2 position)
	{
	    if (pausesymbol.GetScreenRect().Contains(position) && started ||GameControl.SharedInstance.ingame_back_pressed)
	    {
	        if (PlayerPrefs.GetInt("TutorialPlayed") == 1)
	        {
                print("in pause symbol");
	            ispaused = true;
                pauseWindowDraw = true;
	            pausebg.gameObject.SetActive(true);
                // A timeScale of 0 freezes physics and scaled-time waits until something restores
                // it.
                Time.timeScale = 0;
	            if (AudioListener.volume != 0)
	            {
	                AudioListener.volume = 0;
	            }
	        }
	    }
	}
	void OnGUI ()
	{		
		var buttonStyle1 = new GUIStyle();
		buttonStyle1.padding = new RectOffset(0,0,0,0);
		// Integer division sizes the button from the screen. On 1280×720 it sits at 14,14 and is
		// 160×72. The button is neither drawn nor tested until disableLoadDrag is true.
		if (disableLoadDrag && GUI.Button(new Rect(Screen.width / 90,Screen.height / 50,Screen.width / 8,Screen.height /10), camsymbol,buttonStyle1)) {
            // A negative helpCounter blocks camera changes while the tutorial is unfinished.
            if (PlayerPrefs.GetInt("TutorialPlayed") == 1 || GameControl.SharedInstance.helpCounter >= 0)
		    {
		        // Each press during the tutorial moves the hint on by one step. Counter 0 shows
		        // the second camera hint, 1 the third, and 2 the accelerator hint, ending at 3.
		        if (PlayerPrefs.GetInt("TutorialPlayed") == 0 && GameControl.SharedInstance.helpCounter == 0)
		        {
		            GameControl.SharedInstance.helpCounter = 1;

		            multitouch.SharedInstance.Camera2Help.gameObject.SetActive(true);
		            multitouch.SharedInstance.Camera1Help.gameObject.SetActive(false);
		         
		        }
		        else if (PlayerPrefs.GetInt("TutorialPlayed") == 0 && GameControl.SharedInstance.helpCounter == 1)
		        {
		            GameControl.SharedInstance.helpCounter = 2;
                    multitouch.SharedInstance.Camera3Help.gameObject.SetActive(true);
                    multitouch.SharedInstance.Camera2Help.gameObject.SetActive(false);
		            
		        }
		        else if (PlayerPrefs.GetInt("TutorialPlayed") == 0 && GameControl.SharedInstance.helpCounter == 2)
		        {
                   
                    GameControl.SharedInstance.helpCounter = 3;
                    multitouch.SharedInstance.Camera3Help.gameObject.SetActive(false);
                    multitouch.SharedInstance.AcceleratorHelp.gameObject.SetActive(true);
		            
		        }
		        // Camera changes are ignored while paused.
		        if (!ispaused)
		        {
		            if (camview < 3)
		            {
		                {
		                    camview++;
		                }
		            }
		            else
		            {
		                {
		                    camview = 1;
		                }
		            }
		        }
		    }   
		}
		// Runs on the first OnGUI call without any click. It releases the car, shows the pause
		// icon and controls, enables the camera button and starts removing help overlays.
		if (showStart) {
			print ("start button clicked");
            
				pausesymbol.gameObject.SetActive(true);
            multitouch.controls.SetActive (true);
			rigidbody.isKinematic=false;
			disableLoadDrag=true;
			showStart=false;
		    started = true;
			StartCoroutine(newsmoothfollow.waitToRemoveALLHelp());
		}
	}
}

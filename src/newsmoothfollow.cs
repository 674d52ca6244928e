/*
 * Runs a chase camera around a spawned truck and draws a countdown timer. Start loads the prefab
 * named by selectedBikeData.selectedbike at the Playerpos marker, sizes the timer and driver
 * overlays, and resets the shared start time. Each Update reads JControlledCar.camview to pick the
 * view. View 2 parents the camera to the driver and shows the driver overlay; views 1 and 3 ease
 * it toward a back-view or top-view object while it looks at the object named "truck". Once
 * JControlledCar.started is set, OnGUI counts down from initTime, publishes the remainder in
 * kktotalTime and calls JControlledCar.LevelFail at zero.
 */
using UnityEngine;
using System.Collections;

public class newsmoothfollow : MonoBehaviour {
	public int p;
	public int q;
	public int r;
	public int s;
	public int t;
	
	public int u;
	public int v;
	public int w;
	public int x;
	
	public Transform Player1;
	public Transform CameraPlayer;
	public Vector3 relCameraPos;
	float relCameraPosMag;
	Vector3 newPos;
	
	public float heightDamping;
	public float rotationDamping;
	float PingPongValue;
	public static int totalLoadCount;
	
	int camviewvalue;
	public Vector3 camview1;
	private float distance = 21.0f;
	private float height = 16.0f;

	Vector3 driverposition;
	Quaternion driverot;
	GUITexture drivertex;
	public GameObject MyCamera;
	GameObject truck;
	public static string selectedtruck;
	GameObject playerpos;
	int totalTime;
	public static int kktotalTime;
	/// <summary>
	/// Seconds the countdown starts from; Start replaces this default with selectlevel.kkmaxtime.
	/// </summary>
	private float initTime = 120f;
	string timstring;
	
	int maxnumgoodss;
	int minnumgoodss;	
	public string[] loads;
	GUITexture timepatch;
	/// <summary>
	/// Stays true until the first OnGUI pass after play starts, which resets the start time so the
	/// countdown runs from the start of play rather than from scene load.
	/// </summary>
	bool gamestarted = true;
	public GUIStyle IngameDataBGLogo1;
	public GUIStyle IngameDataBGLogo2;
	int goTruck;
	newsmoothfollow script;
	void Start()
	{
		myStyle.fontStyle = FontStyle.Bold;
		MyCamera = GameObject.Find("Main Camera");
		initTime = selectlevel.kkmaxtime;
		
		timepatch = GameObject.Find("timerpatch").guiTexture;
		// The inset on the next line reads guiControl.ydashval and guiControl.zval after this
		// call, so the call must come first.
		guiControl.buttoncalculations(timepatch.gameObject.guiTexture.pixelInset.width, timepatch.gameObject.guiTexture.pixelInset.height,1280f,480f);
		timepatch.pixelInset=new Rect(0,0,Screen.width/guiControl.ydashval,Screen.width/guiControl.zval);
		timepatch.gameObject.SetActive(false);
			
		camviewvalue=1;
			// wait(2) holds smooth1 at 2 for two seconds and then sets it to 6; smooth1 is read
			// only by SmoothLookAt.
			StartCoroutine(wait(2));
		
		JControlledCar.started = false;
		ResetTimer();
		
		drivertex = GameObject.Find("driver").guiTexture;
		drivertex.pixelInset = new Rect(0,0,Screen.width,Screen.height);
		drivertex.gameObject.SetActive(false);
		
		playerpos = GameObject.Find("Playerpos");
		
		selectedtruck = selectedBikeData.selectedbike;
		// Only null falls back to "truck1"; any other name must match a prefab under a Resources
		// folder for Instantiate to get an object.
		if(selectedtruck==null)
		{
			selectedtruck = "truck1";
		}
		print("truck name"+selectedtruck);
		truck = Instantiate(Resources.Load(selectedtruck)) as GameObject;
		truck.transform.position = playerpos.transform.position;
		truck.transform.rotation = playerpos.transform.rotation;
		
		// Player1 is found by the name "truck" rather than taken from the instantiated object, so
		// the scene or the prefab must hold an object with that name.
		Player1 = GameObject.Find("truck").transform;
		CameraPlayer = GameObject.Find("CameraPlayer").transform;
		
		myFont = Resources.Load("ADOBEGOTHICSTD-BOLD") as Font;
		
	}
	public static bool isnotReset= true;
	void Update ()
	{
		// Once play starts the timer patch is shown; nothing here hides it again.
		if(JControlledCar.started)
		{
			timepatch.gameObject.SetActive(true);
		}
		
		camviewvalue = JControlledCar.camview;
		
		driverposition = JControlledCar.drivepos;
		driverot = JControlledCar.driverrotation;
		
		
		// After the first frame the camera is already a child of the driver, so zeroing
		// localEulerAngles lines it up with the driver transform.
		if(camviewvalue==2)
		{
			camera.farClipPlane=250;
			drivertex.gameObject.SetActive(true);
			
			camview1 = driverposition;
			transform.position = driverposition;
			transform.localEulerAngles = Vector3.zero;
			transform.parent = JControlledCar.Instance.driver.transform;
				camera.fieldOfView =70;
				
		
				angle =180;
		}
		else if(camviewvalue==1)
		{
			drivertex.gameObject.SetActive(false);
			// A factor of 3 * deltaTime at 60 fps is about 0.05, so each frame closes roughly 5%
			// of the gap. Clearing the parent stops cockpit parenting from carrying over.
			transform.position = Vector3.Lerp(transform.position,JControlledCar.BackViewcamera.transform.position,3 * Time.deltaTime);
			transform.LookAt(Player1.transform);
			transform.parent = null;
		}
		else if(camviewvalue ==3)
		{	
			drivertex.gameObject.SetActive(false);
			transform.parent = null;
			// At 60 fps the factor 10 * deltaTime is about 0.17, so the top view settles much
			// faster than the back view.
			transform.position = Vector3.Lerp(transform.position,JControlledCar.topviewcamera.transform.position,10 * Time.deltaTime);
			transform.LookAt(Player1.transform);
			
		}
			
			Vector3 minClosePos =  Player1.position + relCameraPos;
			Vector3 maxClosePos = Player1.position + Vector3.up * relCameraPosMag;
			Vector3[] checkPts = new Vector3[5];
		
			checkPts[0]=minClosePos;
			checkPts[1] = Vector3.Lerp(minClosePos,maxClosePos,0.25f);
			checkPts[2]= Vector3.Lerp(minClosePos,maxClosePos,0.5f);
			checkPts[3]=Vector3.Lerp(minClosePos,maxClosePos,0.75f);
			checkPts[4]=maxClosePos;
			
			for(int i=0;i<checkPts.Length;i++)
			{
				
				if(ViewingPosCheck (checkPts[i]))	break;
			}
	}
	
	IEnumerator wait(float sec)
	{
		smooth1=2;
		yield return new WaitForSeconds(sec);
		smooth1=6;
	}
	
	
	
	public static IEnumerator waitToRemoveALLHelp()
	{
		yield return new WaitForSeconds (7f);
		if (JControlledCar.currentlevel == 1) 
		{
		}
	}
		
	IEnumerator waitforslow(float sec)
	{
		Time.timeScale = 0.5f;	
		yield return new WaitForSeconds(sec);
		Time.timeScale = 1;
	}
	bool ViewingPosCheck(Vector3 checkPos)
	{
		newPos = checkPos;
		return true;
	}
	
	public float smooth1 = 6.0f;
	public float angle;
	void SmoothLookAt()
	{
		if(!Drag2.truckblast)
		{
		Vector3 targetpos = new Vector3(Player1.position.x,Player1.position.y,Player1.position.z+10);
		Vector3 relative = targetpos - transform.position;
		var _lookRot = Quaternion.LookRotation(relative,Vector3.up);
				
		transform.rotation = Quaternion.Lerp(transform.rotation, _lookRot, smooth1 * Time.deltaTime);
		}
		
	}
	public static float startTime;
	int displaySeconds, displayMinutes;
	int countDownSeconds;
	public static float restSeconds;
	public static int roundedRestSeconds;
	string text;
	Font myFont;
	
	
	private GUIStyle myStyle = new GUIStyle ();
	
	void OnGUI() {
		selectlevel.setGUIScale();
		if(JControlledCar.started)
		{
			if(gamestarted)
			{
				
			gamestarted =false; 
				ResetTimer();
			}
	
		
			myStyle.font =myFont;
			myStyle.normal.textColor = Color.white;
			myStyle.fontSize = 30;
			myStyle.fontStyle = FontStyle.Bold;
		
			// Example: initTime 120 and 45.4 seconds since startTime give round(74.6) = 75, shown
			// as "01:15".
			float guiTime = Time.time - startTime;
			
			totalTime = (int)Mathf.Round(initTime-guiTime);
			kktotalTime = totalTime;
			// The clamp and the LevelFail call repeat on every OnGUI pass while the time stays at
			// or below zero.
			if(totalTime<=0)
			{
				totalTime = 0;
				kktotalTime = 0;
				JControlledCar.LevelFail();
			}
			restSeconds = countDownSeconds -guiTime;
			roundedRestSeconds = Mathf.CeilToInt(restSeconds);
			text = timeconverting(roundedRestSeconds);
			timstring = timeconverting(totalTime);
			
			 // Both rects are fixed pixel numbers, drawn after selectlevel.setGUIScale at the top
			 // of each OnGUI call.
			 GUI.Label(new Rect(1132, 1, 133f, 62f),string.Empty,IngameDataBGLogo2);
    		 GUI.Label(new Rect(1132 +27, 1 +16, 100,100), timstring,myStyle);
		}
	

	}
	string timeconverting(int tottim)
	{
	     // The absolute values make negative input print like positive input. For -75, -75 % 60 is
	     // -15 and -75 / 60 is -1, so the result is "01:15". Minutes above 99 print three digits.
	     int seconds = Mathf.Abs(tottim %60);
	     int minutes = Mathf.Abs(tottim/60);
	  
    		return string.Format("{0:00}:{1:00}",minutes,seconds);
	}
	
	public static void ResetTimer()
	{
		// startTime is static, so every instance and every caller shares one countdown origin.
		startTime = Time.time;
	}
	
	
	void Cam ()
	{
		if (!Player1)
			return;
		float wantedRotationAngle = Player1.eulerAngles.y- 200;
		float wantedHeight = Player1.position.y + height;
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
		Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		
		transform.position = Player1.position;
		transform.position -= currentRotation * Vector3.forward * distance;
		
		transform.position = new Vector3(transform.position.x -0.09f,currentHeight-0.4f,transform.position.z+1f);
		transform.LookAt (Player1);
	}
}

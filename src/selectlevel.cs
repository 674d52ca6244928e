/*
 * Drives the level-selection page. While LevelsUnlocked in PlayerPrefs is not 10, Start counts
 * visits and offers an unlock-all purchase dialog on every third visit. It then scales and tweens
 * in its GUITextures and hides the lock of each unlocked level. A click is tested against the
 * GUITexture buttons and then raycast into the scene. A level object is accepted only when the
 * stored unlocked count reaches its number; loadGame then records the level and its time limit in
 * static fields and loads the Loading scene. OnGUI separately pages the Bikes object left and
 * right.
 */
using UnityEngine;

public class selectlevel : MonoBehaviour {
	/// <summary>
	/// Time limit per level, read in loadGame at index kkcurrentlevel - 1: level 4 gets 180.
	/// </summary>
	public static int[] kkmaxtimearr = {120,180,120,180,120,120,120,180,180,180,120,90,180,120,360};
	public static int kkmaxtime=120;
	public static int kkcurrentlevel=1;
	public int p, q, r, s;
	RaycastHit hit = new RaycastHit();
	Ray ray=new Ray();
	GUITexture dummymenu;
	Vector3 _inithomepos=new Vector3(0.37f, -0.5f, 1);
	Vector3 _homepos=new Vector3(0.4f, 0.04f, 1);
	Vector3 _inittitlepos=new Vector3(-1.5f, 0.8f, 0);
	Vector3 _titlepos=new Vector3(0.12f, 0.8f, 0);
	GUITexture home;
	GUITexture UnlockAllLevelsBTN;
	GUITexture title;
	public GameObject Bikes;
	public string selectedCar;
	private int clickCount;
	private int totalBikes = 4;
	public static string kklevelname;
	public static int goodscount;
	private float[] num = new float[5];
	private int increase = 27;
	int[] numbers={1000,2000,3000,4000,5000,6000,7000,8000,9000,10000,12000,15000,20000};
	public Color selectedOverColor;
	private static Vector3 Vec3;
	public GUIStyle prev;
	public GUIStyle next;
    /// <summary>
    /// Reference resolution the OnGUI layout is written for; setGUIScale maps it onto the real
    /// screen.
    /// </summary>
    private static float SCREEN_WIDTH = 1280;

    private static float SCREEN_HEIGHT = 800;
	// Use this for initialization
	void Start () 
	{
		// While LevelsUnlocked is not 10, the visit counter climbs to 3. Reaching 3 opens the
		// purchase dialog and resets the counter to 0, so the dialog appears on every third visit.
		if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)!=10 )
		{
			if(GameControl.SharedInstance.level_selection_counter<3)
				GameControl.SharedInstance.level_selection_counter++;
			
			if(GameControl.SharedInstance.level_selection_counter==3)
			{
				print("level selection visited thrice_____unlock all levels popup");
				MobileNativeDialog dialog = new MobileNativeDialog( "Unlock All Levels" , "Do you want to Unlock All Levels ?" );
				dialog.OnComplete += OnDialogClose1;
				
				GameControl.SharedInstance.level_selection_counter=0;
			}
		}
		if(gameConfigs.mee)
			gameConfigs.mee.runActions(gameConfigs.MENU_page);
		home=GameObject.Find("home").guiTexture;
		home.pixelInset=menu.scaledRect(0,0,home.gameObject.guiTexture.pixelInset.width,home.gameObject.guiTexture.pixelInset.height);
		iTween.MoveTo(home.gameObject,iTween.Hash("z",_homepos.z, "x",0.13,"y",0.09,"time",.5,"delay",1,"easetype",iTween.EaseType.easeOutQuint));

		UnlockAllLevelsBTN=GameObject.Find("UnlockAllLevelsBTN").guiTexture;
		UnlockAllLevelsBTN.pixelInset=menu.scaledRect(0,0,UnlockAllLevelsBTN.gameObject.guiTexture.pixelInset.width,UnlockAllLevelsBTN.gameObject.guiTexture.pixelInset.height);

	
		// When LevelsUnlocked is 10, the unlock button is not tweened and stays where the scene
		// placed it.
		if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)!=10 )
			iTween.MoveTo(UnlockAllLevelsBTN.gameObject,iTween.Hash("z",_homepos.z, "x",0.64,"y",0.09,"time",.5,"delay",1,"easetype",iTween.EaseType.easeOutQuint));

		title=GameObject.Find("title").guiTexture;
		title.pixelInset=menu.scaledRect(0,0,title.gameObject.guiTexture.pixelInset.width,title.gameObject.guiTexture.pixelInset.height);
		iTween.MoveTo(title.gameObject,iTween.Hash("z",_titlepos.z, "x",0.34,"y",0.72,"time",.5,"delay",.1f,"easetype",iTween.EaseType.easeOutQuint));
		checklocks();
	}

	/// <summary>
	/// YES starts the same purchase of allSkus[2] as the unlock button; NO only logs.
	/// </summary>
	void OnDialogClose1( MNDialogResult result )
	{
		switch( result )
		{
		case MNDialogResult.YES:
			
            GoogleIAB.purchaseProduct(OBMENOInApps.Instance.allSkus[2]);
			Debug.Log( "Yes button pressed" );
			break;
		case MNDialogResult.NO:
			
			Debug.Log( "No button pressed" );
			break;
		}
	}  
       
	/// <summary>
	/// Scales later GUI drawing from 1280 by 800 to the screen. On 1920 by 1200 both factors are
	/// 1.5, so a button at x 1134 draws at 1701.
	/// </summary>
	public static void setGUIScale()
	{
		Vec3 = new Vector3(Screen.width /  SCREEN_WIDTH, Screen.height / SCREEN_HEIGHT, 1);
		
		GUI.matrix = Matrix4x4.Scale(Vec3);
	}
	/// <summary>
	/// Each lock is hidden once the stored count reaches its level: a count of 4 hides lock2 to
	/// lock4. Level 1 has no lock, and MovementControl gates clicks with the same thresholds.
	/// </summary>
	void checklocks()
	{
		GameObject level2lock=GameObject.Find("lock2");
		GameObject level3lock=GameObject.Find("lock3");
		GameObject level4lock=GameObject.Find("lock4");
		GameObject level5lock=GameObject.Find("lock5");
		GameObject level6lock=GameObject.Find("lock6");
		GameObject level7lock=GameObject.Find("lock7");
		GameObject level8lock=GameObject.Find("lock8");
		GameObject level9lock=GameObject.Find("lock9");
		GameObject level10lock=GameObject.Find("lock10");

		if (PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>= 2)
		{	
			level2lock.gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>= 3)
		{	
			level3lock.gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>= 4)
		{	
			level4lock.gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>= 5)
		{	
			level5lock.gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>= 6)
		{	
			level6lock.gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>= 7)
		{	
			level7lock.gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>= 8)
		{	
			level8lock.gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>= 9)
		{	
			level9lock.gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>= 10)
		{	
			level10lock.gameObject.SetActive(false);
		}
				
	}

	
	 void Update () 
	{
		if(Input.GetMouseButtonDown(0))
		{
			MovementControl(Input.mousePosition);
		}
	}
	
	/// <summary>
	/// kkcurrentlevel must be set before the call because it picks the time limit; the next scene
	/// name goes through Loading.levelName.
	/// </summary>
	void loadGame(string levelName)
	{
		kklevelname=levelName;
		kkmaxtime=kkmaxtimearr[kkcurrentlevel-1];
		Loading.levelName = "TruckSelection";
		Application.LoadLevel("Loading");
	}
	
	/// <summary>
	/// Both GUITexture buttons are checked first, and the raycast runs whether or not one of them
	/// matched.
	/// </summary>
	void MovementControl(Vector2 position)
	{
		ray=Camera.main.ScreenPointToRay(Input.mousePosition);
		if (home.GetScreenRect().Contains(position))
		{	
			GameObject.Find("ButtonclickSound").audio.Play ();
			Application.LoadLevel("menu");
		}
		if(UnlockAllLevelsBTN.GetScreenRect().Contains(position))
		{
			GoogleIAB.purchaseProduct(OBMENOInApps.Instance.allSkus[2]);
			print("unlock all levels BTN");
		}		

		if (Physics.Raycast(ray,out hit))
		{
			// Level 1 is always playable; every other level also needs LevelsUnlocked to be at
			// least its number.
			if(hit.transform.name=="level1")
			{
				kkcurrentlevel=1;
				loadGame("LEVEL1");
			}	
			if(hit.transform.name=="level2" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>= 2)
			{
				kkcurrentlevel=2;
				loadGame("LEVEL2");
			}	
			if(hit.transform.name=="level3" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>= 3)
			{
				kkcurrentlevel=3;
				loadGame("LEVEL3");
			}
			if(hit.transform.name=="level4" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>= 4)
			{
				kkcurrentlevel=4;
				loadGame("LEVEL4");
			}
			if(hit.transform.name=="level5" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>= 5)
			{
				kkcurrentlevel=5;
				loadGame("LEVEL5");
			}
			if(hit.transform.name=="level6" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>= 6)
			{
				kkcurrentlevel=6;
				loadGame("LEVEL6");
			}
			if(hit.transform.name=="level7" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>= 7)
			{
				kkcurrentlevel=7;
				loadGame("LEVEL7");
			}
			if(hit.transform.name=="level8" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>= 8)
			{
				kkcurrentlevel=8;
				loadGame("LEVEL8");
			}
			if(hit.transform.name=="level9" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>= 9)
			{
				kkcurrentlevel=9;
				loadGame("LEVEL9");
			}
			if(hit.transform.name=="level10" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>= 10)
			{
				kkcurrentlevel=10;
				loadGame("LEVEL10");
			}
		
		}
	}
	void OnGUI()
	{
		setGUIScale();
		// Next is drawn only while clickCount is below 3, and prev only while it is above 0, which
		// bounds paging to four positions.
		if (clickCount < totalBikes - 1 && GUI.Button(new Rect(1134+p,388+q,103,93), string.Empty,next))
		{
			GameObject.Find ("ButtonclickSound").audio.Play ();
			clickCount++;

			// If Bikes is still at x 0, the count is forced to 1. The first press then targets x
			// -27, and each further press moves another 27 left: -54, then -81.
			if (Bikes.transform.position.x == 0) {

				clickCount = 1;
			}


			if(Bikes.transform.position.x!=-300)
			{
				iTween.MoveTo(Bikes,iTween.Hash("x", clickCount * -increase , "time",0.5f));
			}
		}
			
		if (clickCount > 0 && GUI.Button(new Rect(49+r,388+q,103,93),"\t",prev))
		{
			GameObject.Find ("ButtonclickSound").audio.Play ();
			if(Bikes.transform.position.x != 0)
			{

				clickCount--;

				// At count 0 the target is 0 * 27, which returns Bikes to x 0; otherwise the
				// target is -27 per remaining step.
				if(clickCount< 1) {
					
					iTween.MoveTo(Bikes,iTween.Hash("x", clickCount * increase , "time",0.5));
				}
				else
				{
					iTween.MoveTo(Bikes,iTween.Hash("x",clickCount * -increase,"time",0.5f));
				}
			}
		}	
	}
}

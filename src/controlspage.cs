/*
 * Animates a menu page of named 3D boxes, planes and a GUITexture into place, then turns left
 * clicks on them into scene changes. Start finds each object by name, places it at its start
 * position, and uses iTween to move it to its resting pose with staggered delays; the boxes are
 * also rotated. Update casts a ray from the main camera on each left click. A hit on a named box
 * tilts it and starts a coroutine that waits 0.6 s, stores a scene name in Loading.levelName and
 * loads the Loading scene.
 */
using System.Collections;
using UnityEngine;

public class controlspage : MonoBehaviour 
{
	RaycastHit hit = new RaycastHit();
	Ray ray=new Ray();
	/// <summary>
	/// Each object is placed at one of these positions before its move tween starts; the fields
	/// from _levelsPos on hold the tween targets.
	/// </summary>
	Vector3 _initLevelpos = new Vector3(17, 23.89737f, 6.509314f);	
	Vector3 _initShoppos = new Vector3(17, 23.89737f, 3.636749f);
	Vector3 _initsettingspos = new Vector3(15, 18.51173f, 5.69071f);
	Vector3 _initMGpos = new Vector3(17, 18.51173f, 3.958778f);
	Vector3 _initHome=new Vector3(17, 23.5f, 5);
	Vector3 _initgpos=new Vector3(-7, 0, 5);
	Vector3 _initfbpos=new Vector3(-7, 0, 5);
	Vector3 _initachivpos=new Vector3(1, 0, 5);
	Vector3 _initleadpos=new Vector3(1, 0, 5);
	Vector3 _levelsPos =new Vector3(-2.917886f, 23.50919f, 6.509314f);
	Vector3 _shopPos = new Vector3(1.787484f, 23.31993f, 3.732102f);
	Vector3 _settingsPos = new Vector3(-2.789938f, 18.62004f, 6.548606f);
	Vector3 _mgPos = new Vector3(1.978151f, 18.51173f, 3.995066f);
	Vector3 _homePos=new Vector3(8, 25.5f, 5);
	Vector3 _gpos=new Vector3(-6.8f, 23, 5);
	Vector3 _fbpos=new Vector3(-7, 21, 5);
	Vector3 _achivepos=new Vector3(-2, 14.4f, 5);
	Vector3 _leadpos=new Vector3(1, 14.4f, 5);
	Vector3 _mgscale = new Vector3(7.0f, 7.0f, 7.0f);
	GameObject BoxLevels;
	GameObject BoxShop;
	GameObject BoxSettings;
	GameObject BoxMG;
	GameObject BoxHome;	
	GameObject pfb;
	GameObject pgoogle;	
	GameObject pachive;
	GameObject plead;	
	Vector3 _levelrot = new Vector3(0.0f, 0.0f, 0.0f);
	Vector3 _shoprot = new Vector3(0.0f, 0.0f, 0.0f);
	Vector3 _settingsrot = new Vector3(0.0f, 0.0f, 0.0f);
	Vector3 _mgrot = new Vector3(0.0f, 0.0f, 0.0f);
	GUITexture signingoogle;	
	Vector3 _signinposkk=new Vector3(1.5f, 0.4f,5);
	public Texture2D GsignedIn;
	/// <summary>
	/// Results shared by the sizing chain in buttoncalculations, where each step reads a field
	/// written by the step before it.
	/// </summary>
	float zval;
	float xval;
	float xdashval;
	float ydashval;
	float buttonwidth;
	float buttonheight;
	float pageres;
	float minscreen;
	/// <summary>
	/// Aspect ratio of the button: for example, 200 by 100 gives 2.
	/// </summary>
	void xfun(float buttonwidth, float buttonheight)
	{
		xval = buttonwidth / buttonheight;
	}
	
	/// <summary>
	/// Button width rescaled from pageres to minscreen: 200 * 480 / 1280 = 75.
	/// </summary>
	void xdashfun(float buttonwidth, float pageres, float minscreen)
	{
		xdashval = (buttonwidth * minscreen) / pageres;
	}
	/// <summary>
	/// Works out to pageres / buttonwidth once minscreen cancels: 480 / 75 = 6.4, the same as 1280
	/// / 200.
	/// </summary>
	void ydashfun(float minscreen, float xdashval)
	{
		ydashval = minscreen / xdashval;
	}
	/// <summary>
	/// Reads xval and ydashval, so it must follow xfun and ydashfun; 2 * 6.4 = 12.8, which equals
	/// pageres / buttonheight.
	/// </summary>
	void zfun()
	{
		zval=xval*ydashval;
	}
	/// <summary>
	/// Order matters because ydashfun takes xdashval and zfun reads both earlier results. A zero
	/// button width or height gives infinite or NaN float results instead of an exception.
	/// </summary>
	void buttoncalculations(float buttonwidth, float buttonheight, float pageres, float minscreen)
	{
		xfun(buttonwidth, buttonheight);
		xdashfun(buttonwidth, pageres, minscreen);
		ydashfun(minscreen, xdashval);
        zfun();
	}
	void Start () 
	{
		BoxLevels=GameObject.Find("BoxLevels");
		BoxLevels.transform.position=_initLevelpos;
		// The move starts at 0.5 s and runs for 1 s, and the rotate starts at 1 s, so the box
		// turns while it is still travelling.
		iTween.MoveTo(BoxLevels.gameObject,iTween.Hash("x",_levelsPos.x, "y",_levelsPos.y,"z",_levelsPos.z,"time",1, "delay", 0.5));
		iTween.RotateTo(BoxLevels.gameObject,iTween.Hash("x",_levelrot.x, "y",transform.rotation.y+208, "z",_levelrot.z,"time",1,"delay",1,"easetype",iTween.EaseType.easeInBack));

		BoxShop = GameObject.Find("BoxShop");
		BoxShop.transform.position=_initShoppos;
		iTween.MoveTo(BoxShop.gameObject,iTween.Hash("x",_shopPos.x, "y",_shopPos.y,"z",_shopPos.z,"time",1, "delay", 0.9));
		iTween.RotateTo(BoxShop.gameObject,iTween.Hash("x",_shoprot.x, "y",transform.rotation.y+208, "z",_shoprot.z,"time",1,"delay",1.2,"easetype",iTween.EaseType.easeInBack));

		BoxSettings = GameObject.Find("BoxSettings");
		BoxSettings.transform.position=_initsettingspos;
		iTween.MoveTo(BoxSettings.gameObject,iTween.Hash("x",_settingsPos.x, "y",_settingsPos.y,"z",_settingsPos.z,"time",1, "delay", 0.7));
		iTween.RotateTo(BoxSettings.gameObject,iTween.Hash("x",_settingsrot.x, "y",transform.rotation.y+208, "z",_settingsrot.z,"time",1,"delay",1.1,"easetype",iTween.EaseType.easeInBack));

		BoxMG = GameObject.Find("BoxMG");
		BoxMG.transform.position=_initMGpos;
		print(_initMGpos);
		iTween.MoveTo(BoxMG.gameObject,iTween.Hash("x",_mgPos.x, "y",_mgPos.y,"z",_mgPos.z,"time",1, "delay", 0.8));
		iTween.RotateTo(BoxMG.gameObject,iTween.Hash("x",_mgrot.x, "y",transform.rotation.y+208, "z",_mgrot.z,"time",1,"delay",1.2,"easetype",iTween.EaseType.easeInBack));

		pgoogle=GameObject.Find("planegoogle");
		pgoogle.transform.position=_initgpos;
		iTween.MoveTo(pgoogle.gameObject,iTween.Hash("x",_gpos.x, "y",_gpos.y,"z",_gpos.z,"time",1, "delay",1));

		pfb=GameObject.Find("planefb");
		pfb.transform.position=_initfbpos;
		iTween.MoveTo(pfb.gameObject,iTween.Hash("x",_fbpos.x, "y",_fbpos.y,"z",_fbpos.z,"time",1.2, "delay",1));

		plead=GameObject.Find("planeleaderboard");
		plead.transform.position=_initleadpos;
		iTween.MoveTo(plead.gameObject,iTween.Hash("x",9.8f, "y",17.5f,"z",_leadpos.z,"time",1.3, "delay",1));

		pachive=GameObject.Find("planeachivements");
		pachive.transform.position=_initachivpos;
		iTween.MoveTo(pachive.gameObject,iTween.Hash("x",6.65f, "y",17.5f,"z",5,"time",1.3, "delay",1));

		BoxHome=GameObject.Find("BoxHome");
		BoxHome.transform.position=_initHome;
		iTween.MoveTo(BoxHome.gameObject,iTween.Hash("x",_homePos.x, "y",_homePos.y,"z",_homePos.z,"time",1.3, "delay",1));
		
		signingoogle=GameObject.Find("signingoogle").guiTexture;
		signingoogle.transform.position=_signinposkk;
		// Feeds in the texture's own inset size with a 1280 reference width; minscreen cancels out
		// of the chain.
		buttoncalculations(signingoogle.gameObject.guiTexture.pixelInset.width,signingoogle.gameObject.guiTexture.pixelInset.height,1280,480);
				// Width comes to Screen.width * width / 1280 and height to Screen.width * height /
				// 1280. The texture keeps its aspect ratio and scales with screen width: a 200 by
				// 100 inset becomes 300 by 150 on a 1920-wide screen.
				signingoogle.pixelInset=new Rect(0, 0, Screen.width/ydashval,Screen.width/zval);
		// GUITexture positions are in viewport units, so x 0.74 and y 0.4 are fractions of the
		// screen.
		iTween.MoveTo(signingoogle.gameObject,iTween.Hash("x",0.74f, "y",0.4f,"z",5,"time",1, "delay",1));
		
	}
		
	void OnDisable ()
	{
	
	}
	
	void checklogin()
	{

	}
	
	void authenticationSucceededEvent (string param) 
	{
		Debug.Log("authenticationSucceededEvent: " + param);

		checklogin();
	}
	
	IEnumerator gotolevels()
	{
		// The 0.6 s wait outlasts the 0.5 s tilt tween started in Update, so the flip finishes
		// before the scene changes.
		yield return new WaitForSeconds(0.6f);		
		Loading.levelName="levelselectionpage";
		Application.LoadLevel("Loading");
	}
	
	IEnumerator gotosettings()
	{
		yield return new WaitForSeconds(0.6f);
		Loading.levelName="settingsnew";
		Application.LoadLevel("Loading");
	}
		IEnumerator gotoshop()
	{
		yield return new WaitForSeconds(0.6f);
		Loading.levelName="Store";
		Application.LoadLevel("Loading");
	}
	
	
	void  Update()
	{
		checklogin();
		if(Input.GetMouseButtonDown(0))
		{
			MovementControl(Input.mousePosition);
			
			ray=Camera.main.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray,out hit, 100))
			{
				// These checks are not chained with else, but a hit carries only one name, so at
				// most one named branch runs per click.
				if (hit.transform.name=="BoxLevels")
				{				
					print(string.Empty+BoxLevels.transform.localPosition.z);
					print(string.Empty+BoxLevels.transform.localPosition.z);
					// Tilts the box to 180 degrees on x. The coroutine is started by its string
					// name, which must match the method name exactly.
					iTween.RotateTo(BoxLevels.gameObject,iTween.Hash("x",180,"time",0.5f,"delay",0,"easetype",iTween.EaseType.easeInBack));
					StartCoroutine("gotolevels");
				}
				if(hit.transform.name=="BoxShop")
				{ 	
						iTween.RotateTo(BoxShop.gameObject,iTween.Hash("x",180,"time",0.5f,"delay",0,"easetype",iTween.EaseType.easeInBack));
						StartCoroutine("gotoshop");
				}
				if(hit.transform.name=="BoxSettings")
				{ 	
						iTween.RotateTo(BoxSettings.gameObject,iTween.Hash("x",180,"time",0.5f,"delay",0,"easetype",iTween.EaseType.easeInBack));
						StartCoroutine("gotosettings");
				}
				if(hit.transform.name=="BoxHome")
				{ 
					Application.LoadLevel("menu");
				}
				if(hit.transform.name=="planeachivements")
				{ 
				}
				if(hit.transform.name=="planeleaderboard")
				{ 
				}
				if (hit.transform.name=="planefb")
				{
				}
				if(hit.transform.name=="planegoogle")
				{
				}
				if(signingoogle.HitTest(Input.mousePosition))
				{	
				}
				if(hit.transform.name=="BoxMG")
				{
					GameConfigs2015.moreGames();
				}
			}
		}
	}
	/// <summary>
	/// Called on every click before the raycast; tests the click against the GUITexture's screen
	/// rectangle.
	/// </summary>
	void MovementControl( Vector2 position)
    {
       if (signingoogle.GetScreenRect().Contains(position))
		{
		
		}
	}
}

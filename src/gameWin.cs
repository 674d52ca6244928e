/*
 * Runs the level-complete screen. On start it grades the finish time from JControlledCar into a
 * star tier and points, adds those points to the saved total score and raises the saved
 * unlocked-level count. It then sizes the screen's GUI textures and animates them into place. Each
 * frame, Update passes a new left-click position to MovementControl, which hit-tests the home,
 * retry, more-games, rate and sign-in textures. OnGUI draws the level score, time bonus and stored
 * total once a two-second delay has passed.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class gameWin : MonoBehaviour
{
	public  int p,  q,  r,  s,  t,  u,  v,  w;
	
	private GUITexture main_bg;
	private GUITexture background;
	private GUITexture rateUs;
	private GUITexture lboard;
	private GUITexture google;
	private GUITexture achiev;
	private GUITexture home;
	private GUITexture retry;
	private GUITexture title;
	private GUITexture mgames;
	private GUITexture fb;
	private GUITexture notSignedIn;
	public Texture2D GsignedIn;

	Vector3 _titlePos = new Vector3 ( .16f, .76f, 1);
	Vector3 _lvlconboxpos = new Vector3 ( .01f, .079f, 1);
	Vector3 _mgamespos = new Vector3 ( .65f, .07f, 1);
	Vector3 _homepos = new Vector3 ( .4f, .07f, 1);
	Vector3 _retrypos = new Vector3 ( .15f, .07f, 1);
	Vector3 _fbpos = new Vector3 ( .36f, .1f, 1);
	Vector3 _lvlcomtxtpos = new Vector3 ( .15f, .2f, 1);
	Vector3 _lvltxtpos = new Vector3 (.2f, .55f, 1);
	Vector3 _lboardpos = new Vector3 ( .15f, .15f, 1);
	Vector3 _googlepos = new Vector3( .05f, .25f, 1);
	Vector3 _achpos = new Vector3 ( .05f, .15f, 1);
	Vector3 _ratepos = new Vector3 ( .7f, .05f, 1);

	Vector3 _initwinpos = new Vector3 ( .15f, 3, 1);
	Vector3 _initratepos = new Vector3 ( .7f, -1, 1);
	Vector3 _initreplaypos = new Vector3 ( .47f, -1, 1);
	Vector3 _initgpos = new Vector3 ( .05f, -1, 2);
	Vector3 _initlboardpos = new Vector3 ( .07f, -1, 1);
	Vector3 _initachpos = new Vector3 ( .15f, -1, 1);
	Vector3 _inititlepos = new Vector3 ( -.2f, .55f, 1);

	Vector3 _lvlcomplBoardpos = new Vector3 ( .16f, .235f, 1);
	Vector3 _shareonfbPos = new Vector3 ( .215f, .045f, 1);
	Vector3 _fbSideLinePos = new Vector3 ( .193f, .14f, 1);

	private bool dispscore;

	int nextlevel;

	bool draw2Stars;
	bool draw3Stars;
	bool draw1Stars;
	float _totalSecs;

	private GUIStyle textStyle = new GUIStyle();
	
	public static int levelscore;
	int Score;
	public static bool levelcomplete;

	public static int unlocklevel;
	public static int maxunlocked;
	int goodsscore;

	int timebonus;

	bool scoreDelay;
	public Font scoreFont;
	bool rateUsclicked;
	bool mgamesclicked;

	/// <summary>
	/// Scheduled once from Start at 0.8 s. It runs the level-complete actions only when
	/// gameConfigs.mee exists, then cancels any still-pending foradd invokes.
	/// </summary>
	private void foradd()
	{	
		if(gameConfigs.mee)
		gameConfigs.mee.runActions(gameConfigs.LEVELCOMPLETE_page);
		CancelInvoke("foradd");
	}

	/// <summary>
	/// Sets dispscore after two seconds, and that flag is what lets OnGUI start drawing the score
	/// labels.
	/// </summary>
	IEnumerator delayforscoredisplay()
	{
		yield return new WaitForSeconds (2);
		dispscore = true;
	}


	private void Start ()
	{
		Invoke("foradd",.8f);
		levelcomplete = true;
		nextlevel = JControlledCar.currentlevel;

		// The level to unlock is the one after the level just played, so a currentlevel of 3 gives
		// an unlocklevel of 4.
		unlocklevel = nextlevel;
		unlocklevel++;
		// showRating has to run before the score is saved, because it sets the levelscore and
		// timebonus that are added below.
		showRating ();

		// A 45 s finish, for example, adds 200 + 200 = 400 to the stored total.
		PlayerPrefs.SetInt (gameEnum.Score, PlayerPrefs.GetInt (gameEnum.Score) + levelscore + timebonus);
		// The saved unlocked count only ever rises: with 6 stored and an unlocklevel of 4, nothing
		// changes.
		if (unlocklevel > PlayerPrefs.GetInt (gameEnum.LevelsUnlocked)) {
			PlayerPrefs.SetInt (gameEnum.LevelsUnlocked, unlocklevel);
		}
		
		main_bg = GameObject.Find ("MainBG").guiTexture;
		// The full-screen backdrop is sized in raw screen pixels rather than through
		// menu.scaledRect.
		main_bg.pixelInset = new Rect (0, 0, Screen.width, Screen.height);
		
		background = GameObject.Find ("BG").guiTexture;
		// Each texture keeps its authored inset width and height, passed through menu.scaledRect
		// with the origin reset to 0,0.
		background.pixelInset = menu.scaledRect(0,0,background.gameObject.guiTexture.pixelInset.width,background.gameObject.guiTexture.pixelInset.height);
		
		title = GameObject.Find ("title").guiTexture;
		title.pixelInset = menu.scaledRect(0,0,title.gameObject.guiTexture.pixelInset.width,title.gameObject.guiTexture.pixelInset.height);

		home = GameObject.Find ("home").guiTexture;
		home.pixelInset = menu.scaledRect(0,0,home.gameObject.guiTexture.pixelInset.width,home.gameObject.guiTexture.pixelInset.height);
		
		mgames = GameObject.Find ("mgames").guiTexture;
		mgames.pixelInset = menu.scaledRect(0,0,mgames.gameObject.guiTexture.pixelInset.width,mgames.gameObject.guiTexture.pixelInset.height);
		
		retry = GameObject.Find ("retry").guiTexture;
		retry.pixelInset = menu.scaledRect(0,0,retry.gameObject.guiTexture.pixelInset.width,retry.gameObject.guiTexture.pixelInset.height);
		rateUs = GameObject.Find ("rateUs").guiTexture;
		google = GameObject.Find ("google").guiTexture;
		
		// The tweens are staggered: the title starts fading in at 0.2 s, the backdrop and title
		// move at 0.5 s, and the three buttons slide in at 1 s.
		iTween.MoveTo (background.gameObject, iTween.Hash ("x",0.12,"y", 0.14, "time", 1, "delay", 0.5));
		iTween.FadeTo (title.gameObject, iTween.Hash ("alpha", 1,"time", .3, "delay", .2,"easetype", "easeincubic"));
		iTween.MoveTo (title.gameObject, iTween.Hash ("x",0.29,"y", 0.6, "z", _titlePos.z, "time", 1, "delay", 0.5));
		iTween.MoveTo (home.gameObject, iTween.Hash ("x",0.35,"y", 0.16, "z", _homepos.z, "time", .75, "delay", 1,"easetype", "easeOutQuint"));
		iTween.MoveTo (retry.gameObject, iTween.Hash ("x",0.47,"y", 0.16, "z", _retrypos.z, "time", .75, "delay", 1,"easetype", "easeOutQuint"));
		iTween.MoveTo (mgames.gameObject, iTween.Hash ("x",0.58,"y", 0.16, "z", _retrypos.z, "time", .75, "delay", 1, "easetype", "easeOutQuint"));

		Invoke("callingadd",1.8f);
		
	}

	void callingadd()
	{
	}
	
	private void checklogin()
	{
	}
	
	private void OnDisable ()
	{
		
	}
	
	private void Update ()
	{	
		checklogin(); 
		if (Input.GetMouseButtonDown (0))
		{
			MovementControl (Input.mousePosition);
		}

		float _countdown = 2;
		_countdown -= Time.time;
		if(_countdown <= 0)
		{
			scoreDelay = true;
			_countdown = 2;
		}

	}

	void showRating()
	{
		print ("On ShowRating Fun");
		// Taking the absolute value means a negative stored time is graded by its size.
		_totalSecs =  Math.Abs(JControlledCar.timeseconds);

		// A time of exactly 30 or 120 seconds earns 2 stars.
		if(_totalSecs >= 30 && _totalSecs <= 120)
		{ 
			draw2Stars = true;
			 levelscore = 200;
			timebonus = 200;
		} 

		else if(_totalSecs > 120)
		{
			draw1Stars = true;
			timebonus = 100;
			 levelscore = 100;
		}
		else if(_totalSecs<30)
		{
			// A finish under 30 s gets the top tier, 500 + 500.
			draw3Stars = true;
			 levelscore = 500;
			timebonus = 500;
		}
	}

	 void OnGUI()
	{
		StartCoroutine (	"delayforscoredisplay");
		selectlevel.setGUIScale();
		
		// The style is set again on every GUI pass, using the assigned scoreFont.
		textStyle.fontSize = 35;
		textStyle.normal.textColor = Color.white;
		textStyle.fontStyle =FontStyle.Bold;
		textStyle.font = scoreFont;

		if(dispscore)
		{
			GUI.Label (new Rect (455, 365, 200, 100),"Level Score", textStyle);
			GUI.Label (new Rect (455, 445, 200, 100),"Time Bonus", textStyle);
			GUI.Label (new Rect (455, 520, 200, 100),"Score", textStyle);

			GUI.Label (new Rect (690, 365, 200, 100),": "+ levelscore.ToString(), textStyle);
			GUI.Label (new Rect (690, 445, 200, 100),": "+ timebonus.ToString(), textStyle);
			// The total is read from PlayerPrefs, so it already includes the points Start added
			// for this level.
			GUI.Label (new Rect (690, 520, 200, 100),": "+ PlayerPrefs.GetInt(gameEnum.Score).ToString(), textStyle);
		}
	}
	
	
	void authenticationSucceededEvent(String param){
		Debug.Log("authenticationSucceededEvent: " + param);
		// Swaps the sign-in button's texture to GsignedIn.
		google.guiTexture.texture= GsignedIn;
		checklogin();
		
	}
	
	
	void MovementControl(Vector2 position)
	{
		// Each button is tested on its own rather than as an else-if chain, so a click inside two
		// overlapping rects triggers both.
		if(home.GetScreenRect().Contains(position))
		{
			GameObject.Find("ButtonclickSound").audio.Play();
			Application.LoadLevel("menu");
		}
		if(retry.GetScreenRect().Contains(position))
		{
			GameObject.Find ("ButtonclickSound").audio.Play();
			// For a currentlevel of 3 this stores "Level3" on Loading before switching to the
			// Loading scene.
			Loading.levelName = "Level"+JControlledCar.currentlevel;
			Application.LoadLevel ("Loading");
		}
		if(mgames.GetScreenRect().Contains(position))
		{
			GameConfigs2015.moreGames();	
			GameObject.Find ("ButtonclickSound").audio.Play();
		}
		if(rateUs.GetScreenRect().Contains(position))
		{
			// The flag stops repeated taps from opening the store page again while this scene
			// stays loaded.
			if(!rateUsclicked)
			{
				Application.OpenURL ("market://details?id=com.timuzsolutions.bombtransport3d");
				rateUsclicked = true;
			}
		}
		if(google.GetScreenRect().Contains(position))
		{
		}

	}


}

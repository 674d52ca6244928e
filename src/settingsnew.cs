/*
 * Lays out a settings screen built from GUITexture objects found by name. Start sets the
 * full-screen background and scales each other texture from its authored inset size. It then
 * slides the textures into place with iTween, using staggered delays. Update passes each
 * left-click press to MovementControl, which hit-tests the home and mgames textures.
 */
using UnityEngine;

public class settingsnew : MonoBehaviour 
{

	private GUITexture main_bg;
	private GUITexture background;
	private GUITexture home;
	private GUITexture facebook;
	private GUITexture timuzlogo;
	private GUITexture mute;
	private GUITexture title;
	private GUITexture mgames;
	private GUITexture gplus;

	public static bool mgamesclicked;
	
	private Vector3 _titlePos = new Vector3(0.4f,0.785f,1f);
	
	private Vector3 _inittitlepos = new Vector3(-0.4f,0.785f,0);
	
	/// <summary>
	/// Only the z values of these position fields are passed to iTween. Start uses the z of
	/// _homepos, _mgamespos, _mutepos and _logopos as move targets. GUITextures with a larger z
	/// draw in front.
	/// </summary>
	private Vector3 _homepos  = new Vector3(0.85f,0.82f,1f);
	
	private Vector3 _gpluspos  = new Vector3(0.06f,0.3f,1f);
	
	private Vector3 _mgamespos  = new Vector3(0.67f,0.1f,1f);
	
	private Vector3 _mutepos  = new Vector3(0.05f,0.03f,1f);
		
	private Vector3 _fbpos  = new Vector3(0.1f,0.45f,1f);
	
	private Vector3 _logopos  = new Vector3(0.07f,0.25f,2f);
	private float buttonwidth;
	private float buttonheight;
	private float pageres;
	private float minscreen;
	void Start () 
	{
		
		main_bg = GameObject.Find ("MainBG").guiTexture;
		// MainBG is stretched to the exact screen size instead of going through menu.scaledRect.
		main_bg.pixelInset = new Rect (0, 0, Screen.width, Screen.height);
		
		background = GameObject.Find ("BG").guiTexture;
		// Each inset is rebuilt from its own width and height as set in the scene. Those numbers
		// serve as the design size given to menu.scaledRect.
		background.pixelInset = menu.scaledRect(0,0,background.gameObject.guiTexture.pixelInset.width, background.gameObject.guiTexture.pixelInset.height);
		
		timuzlogo = GameObject.Find ("timuzlogo").guiTexture;
		timuzlogo.pixelInset = menu.scaledRect(0,0,timuzlogo.gameObject.guiTexture.pixelInset.width, timuzlogo.gameObject.guiTexture.pixelInset.height);

		title = GameObject.Find ("title").guiTexture;
		title.pixelInset = menu.scaledRect(0,0,title.gameObject.guiTexture.pixelInset.width, title.gameObject.guiTexture.pixelInset.height);
		
		
		mute = GameObject.Find ("mute").guiTexture;
		mute.pixelInset = menu.scaledRect(0,0,mute.gameObject.guiTexture.pixelInset.width, mute.gameObject.guiTexture.pixelInset.height);
		
		home = GameObject.Find ("home").guiTexture;
		home.pixelInset = menu.scaledRect(0,0,home.gameObject.guiTexture.pixelInset.width, home.gameObject.guiTexture.pixelInset.height);
		
		mgames  =  GameObject.Find ("mgames").guiTexture;
		mgames.pixelInset = menu.scaledRect(0,0,mgames.gameObject.guiTexture.pixelInset.width, mgames.gameObject.guiTexture.pixelInset.height);
		
		

// GUITexture positions are viewport fractions from 0 to 1, so these targets are screen fractions.
// The delays of 0.5, 1 and 1.3 seconds bring the pieces in one after another.
iTween.MoveTo(background.gameObject,iTween.Hash("x",0.12, "y",0.14, "time",0.5,"delay",.5));
iTween.MoveTo(title.gameObject,iTween.Hash("x",0.4, "y",0.63, "time",0.5,"delay",.5));
iTween.MoveTo(timuzlogo.gameObject,iTween.Hash("x",0.34, "y",0.28f,"z", _logopos.z, "time",0.5,"delay",1));

iTween.MoveTo(home.gameObject,iTween.Hash("x",0.82f, "y",0.67f,"z", _homepos.z, "time",0.5,"delay",0.5));

iTween.MoveTo(mgames.gameObject,iTween.Hash("x",0.65, "y",0.16, "z", _mgamespos.z,"time",1,"delay",1.3,"easetype","easeOutQuint"));
iTween.MoveTo(mute.gameObject,iTween.Hash("x",0.27, "y",0.16, "z", _mutepos.z,"time",1,"delay",1.3,"easetype","easeOutQuint"));

	}
	void fbShareSuccess()
	{
		Debug.Log("Shared Successfully");
	}
	
	void Update () 
	{
	 // Only the frame of the press counts. Input.mousePosition and GetScreenRect both use pixels
	 // with the origin at bottom left, so they compare directly.
	 if (Input.GetMouseButtonDown(0)) 
			MovementControl(Input.mousePosition);
	 
	}

	void MovementControl(Vector2 position) 
			{
			// The two checks are independent, so a click inside overlapping rects would trigger
			// both. The scene named "menu" must be in the build for LoadLevel to find it.
			if (home.GetScreenRect().Contains(position))
			{
					// The sound object is looked up on each click and must exist with an
					// AudioSource attached.
					GameObject.Find("ButtonclickSound").audio.Play();
					Application.LoadLevel("menu");
			}
			if (mgames.GetScreenRect().Contains(position))
			{
					GameObject.Find("ButtonclickSound").audio.Play();
		GameConfigs2015.moreGames();
			}
			}
	
}

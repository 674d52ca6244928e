/*
 * Draws an IMGUI pause panel while JControlledCar.ispaused is set, scaled from a 1280x800 layout
 * to the real screen, with buttons to go home, open more games, restart the level or close the
 * panel. Closing, by button or by the back key, sets Time.timeScale to 1, deactivates this object,
 * restores AudioListener.volume from mute.mute1 and clears the static pause flags on
 * JControlledCar. Other code must set JControlledCar.ispaused (and
 * GameControl.SharedInstance.ingame_back_pressed for the key path) before anything appears or
 * responds.
 */
using UnityEngine;

	public class PauseMenuController : MonoBehaviour
	{
		/// <summary>
		/// Offsets in 1280x800 layout units added to the fixed positions: p,q move the home button,
		/// r,s more games, t,u reset, v,w close, a,b the background and c,d the title.
		/// </summary>
		public int p;

		public int q;

		public int r;

		public int s;

		public int t;

		public int u;

		public int v;

		public int w;

		public int a;

		public int b;

		public int c;

		public int d;

		public int e;

		public int f;

		private GUITexture menuBg;

		private GUITexture audioBtn;

		private GUITexture resetBtn;

		private GUITexture homeBtn;

		private GUITexture mGamesBtn;

		private GUITexture closeBtn;
		
		private GUITexture pausetitle;

		private GUITexture pausescreenbg;

		public Texture2D pauseBg;

		public GUIStyle HomeBTN;

		public GUIStyle ResetBTN;

		public GUIStyle MoregamesBTN;
	
		public GUIStyle CloseBTN;
		
		public GUIStyle pausetitlenew;
		
		private float buttonwidth;

		private float buttonheight;

		private float pageres;

		private float minscreen;

		public string levelName;

		private bool mgamesclicked;
		
		public Color selectedOverColor;

		private void SetToScaleController(GUITexture guiObject)
		{
			guiObject.pixelInset = menu.scaledRect(0f, 0f, guiObject.gameObject.guiTexture.pixelInset.width, guiObject.gameObject.guiTexture.pixelInset.height);
		}

		private void Start()
		{
			// Kept so the reset button reloads the same scene this controller is in.
			levelName = Application.loadedLevelName;
			// Replaces any inspector value; if no Texture2D named BG is found under Resources, the
			// cast yields null.
			pauseBg = Resources.Load("BG") as Texture2D;
		}

		private void Update()
		{
			// Escape is what Unity reports for the Android back key; A stands in for it only in
			// the editor.
			if (Input.GetKeyDown(KeyCode.Escape) || (Application.isEditor && Input.GetKeyDown(KeyCode.A)))
			{
				// The key is ignored unless both the shared back-pressed flag and the paused flag
				// are set.
				if (GameControl.SharedInstance.ingame_back_pressed && JControlledCar.ispaused)
				{
					GameControl.SharedInstance.ingame_back_pressed = false;
					
					Time.timeScale = 1;
					JControlledCar.gamepause = false;
					
					GameControl.SharedInstance.ingame_back_pressed = false;
					
					Time.timeScale = 1;
					base.gameObject.SetActive(false);
				
					// AudioListener.volume is global, so it is set from the mute flag, and the
					// click sound plays only when not muted.
					if (!mute.mute1)
					{
						AudioListener.volume = 1;
						GameObject.Find("ButtonclickSound").audio.Play();
					}
					else
					{
						AudioListener.volume = 0;						
					}
					JControlledCar.ispaused = false;
					JControlledCar.pauseWindowDraw = false;

				}
			}
		}


		
		private void OnGUI()
		{
		
			// Scales the 1280x800 layout to the screen: at 1920x1080 the factors are 1.5 and 1.35,
			// so the home button at x=467 lands at 700.5 pixels.
			GUI.matrix = Matrix4x4.TRS(new Vector3(0f, 0f, 0f), Quaternion.identity, new Vector3(Screen.width / 1280f, Screen.height / 800f, 1f));
			if(JControlledCar.ispaused)
			{
			GUI.DrawTexture(new Rect(167 + this.a, 179 + this.b, 962f, 494f), this.pauseBg);
			
			GUI.Label(new Rect(550 + this.c, 253 + this.d, 180f, 50f), string.Empty, this.pausetitlenew);
			
			if (GUI.Button(new Rect(467 + this.p, 468 + this.q, 79f, 73f), string.Empty, this.HomeBTN))
			{
				GameObject.Find("ButtonclickSound").audio.Play();
				
				// Time.timeScale is global and survives scene loads, so it is reset before leaving
				// or the menu would stay frozen.
				Time.timeScale = 1f;
				Application.LoadLevel("Menu");
				if (!mute.mute1)
				{
					AudioListener.volume = 1;
				}
				else
				{
					AudioListener.volume = 0;
					
				}
				JControlledCar.ispaused = false;
				JControlledCar.pauseWindowDraw = false;
			}

			if (GUI.Button(new Rect(729 + this.r, 466 + this.s, 79f, 73f), string.Empty, this.MoregamesBTN))
			{
				// Only clears pauseWindowDraw; the game stays paused with timeScale unchanged.
				GameConfigs2015.moreGames();
				GameObject.Find("ButtonclickSound").audio.Play();
				JControlledCar.pauseWindowDraw = false;
			}
		
			if (GUI.Button(new Rect(611 + this.t, 352 + this.u, 79f, 73f), string.Empty, this.ResetBTN))
			{
					
				// Levels are 1-based here: currentlevel 1 reads element 0, and a currentlevel of 0
				// would throw.
				selectlevel.kkmaxtime = selectlevel.kkmaxtimearr[JControlledCar.currentlevel-1];
				selectlevel.kkcurrentlevel = JControlledCar.currentlevel;
				Application.LoadLevel(levelName);
				Time.timeScale = 1;
				if (!mute.mute1)
				{
					GameObject.Find("ButtonclickSound").audio.Play();
					AudioListener.volume = 1;
				}
				else
				{
					AudioListener.volume = 0;
				}
				JControlledCar.ispaused = false;
				JControlledCar.pauseWindowDraw = false;
			}

			// Same resume steps as the back key, but without needing ingame_back_pressed.
			if (GUI.Button(new Rect(1031 + this.v, 179 + this.w, 80f, 80f), string.Empty, this.CloseBTN))
			{
				JControlledCar.gamepause = false;
				
				GameControl.SharedInstance.ingame_back_pressed = false;
				
				Time.timeScale = 1;
				// An inactive object gets no Update or OnGUI calls, so the panel and its back-key
				// handling stop until other code reactivates it.
				base.gameObject.SetActive(false);
				
				if (!mute.mute1)
				{
					AudioListener.volume = 1;
					GameObject.Find("ButtonclickSound").audio.Play();
				}
				else
				{
					AudioListener.volume = 0;
				}
				JControlledCar.ispaused = false;
				JControlledCar.pauseWindowDraw = false;
			}
				
			}
			
		}

		private void MovementControl(Vector2 position)
		{
		}
	}

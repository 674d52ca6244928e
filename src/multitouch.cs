using UnityEngine;

/// <summary>
/// The level's touch controls: the pedals, the "controls" group and the tutorial's help panels.
/// </summary>
public class multitouch : MonoBehaviour {
	public static multitouch SharedInstance;
	public GameObject Camera1Help, Camera2Help, Camera3Help, AcceleratorHelp;
	public static GameObject controls;
	public static bool accelG, deAccelG;
	GUITexture accelerator, brake;

	/// <summary>
	/// The controls stay hidden until the truck starts.
	/// </summary>
	void Awake ()
	{
		SharedInstance = this;
		controls = GameObject.Find ("controls");
		accelerator = GameObject.Find ("accelerator").guiTexture;
		brake = GameObject.Find ("brake").guiTexture;
		controls.SetActive (false);
	}

	/// <summary>
	/// A pedal is down while a finger is on it; the accelerator pressed while its help shows ends the
	/// tutorial.
	/// </summary>
	void Update ()
	{
		accelG = false;
		deAccelG = false;
		for (int i = 0; i < Input.touchCount; i++) {
			Vector2 position = Input.GetTouch (i).position;
			accelG |= accelerator.HitTest (position);
			deAccelG |= brake.HitTest (position);
		}
		if (accelG && AcceleratorHelp.activeSelf) {
			AcceleratorHelp.SetActive (false);
			PlayerPrefs.SetInt ("TutorialPlayed", 1);
			JControlledCar.instance.Invoke ("HelpCounter1", 0);
		}
	}
}

using UnityEngine;

/// <summary>
/// Game state kept across scenes; made on first use.
/// </summary>
public class GameControl : MonoBehaviour {
	public int helpCounter;
	public int level_selection_counter;
	public bool ingame_back_pressed;

	static GameControl _sharedInstance;
	public static GameControl SharedInstance {
		get {
			if (_sharedInstance == null) {
				GameObject holder = new GameObject ("GameControl");
				DontDestroyOnLoad (holder);
				_sharedInstance = holder.AddComponent<GameControl> ();
			}
			return _sharedInstance;
		}
	}

	/// <summary>
	/// A back press while a level runs and is not paused is recorded for the truck and the pause menu.
	/// </summary>
	void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Escape) && JControlledCar.Instance != null && !JControlledCar.ispaused)
			ingame_back_pressed = true;
	}
}

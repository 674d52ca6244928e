using UnityEngine;

/// <summary>
/// Script of the "Loading" scene: loads the scene named in levelName.
/// </summary>
public class Loading : MonoBehaviour {
	public static string levelName;

	void Start ()
	{
		Application.LoadLevel (levelName);
	}
}

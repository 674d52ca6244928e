using UnityEngine;

/// <summary>
/// Script of the "TruckSelection" scene: a tap on an unlocked truck starts the chosen level with it.
/// </summary>
public class selectedBikeData : MonoBehaviour {
	public static string selectedbike;
	RaycastHit hit = new RaycastHit();

	void Update ()
	{
		if (Input.GetMouseButtonDown (0) && Physics.Raycast (Camera.main.ScreenPointToRay (Input.mousePosition), out hit)) {
			string truck = hit.transform.name;
			// truck1 is always free; truckN needs the "TruckNUnLocked" pref.
			if (truck == "truck1" || (truck.StartsWith ("truck") && PlayerPrefs.GetString ("Truck" + truck.Substring (5) + "UnLocked") == "true")) {
				selectedbike = truck;
				Loading.levelName = selectlevel.kklevelname;
				Application.LoadLevel ("Loading");
			}
		}
	}
}

using UnityEngine;

public class Drag2 : MonoBehaviour {
	/// <summary>
	/// Set when the truck hits an obstacle; the truck then blows up.
	/// </summary>
	public static bool truckblast;
}

using UnityEngine;

/// <summary>
/// Spins the wheel about z at 100 degrees per second whenever wpobstacle.tyrestop is set.
/// </summary>
public class tyrerotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(wpobstacle.tyrestop)
		{
			transform.Rotate (0, 0, -100 * Time.deltaTime);
		}
		else
		{
		transform.Rotate (0, 0, 0);
		}
	}
}

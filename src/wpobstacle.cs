using UnityEngine;

/// <summary>
/// An obstacle vehicle: once moveCarNow reports its trigger, it drives along its waypoints.
/// </summary>
public class wpobstacle : MonoBehaviour {
	public Transform[] waypoints;
	public float speed = 10f;
	public int trigger = 1;
	public static bool tyrestop;
	int next;

	void Start ()
	{
		tyrestop = false;
	}

	void Update ()
	{
		bool[] startnow = {moveCarNow.startnow1, moveCarNow.startnow2, moveCarNow.startnow3, moveCarNow.startnow4};
		if (!startnow [trigger - 1] || next >= waypoints.Length)
			return;
		tyrestop = true;
		transform.position = Vector3.MoveTowards (transform.position, waypoints [next].position, speed * Time.deltaTime);
		if (transform.position == waypoints [next].position && ++next == waypoints.Length)
			tyrestop = false;
	}
}

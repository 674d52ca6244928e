/*
 * A MonoBehaviour whose Start, Update and OnGUI contain no code.
 */
using UnityEngine;

public class upgraderoate : MonoBehaviour 
{
	GUITexture buttonleft;
	float increment;

	void Start () 
	{
		
	}
	
	void Update () 
	{
		
	}
	void OnGUI()
	{
	}
}

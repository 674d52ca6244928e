/*
 * A MonoBehaviour whose Start and Update run no code.
 */
using UnityEngine;


public class dummyscript : MonoBehaviour {
	GUITexture obj;
	Vector3 objpos=new Vector3(50,0,0);
	void Start () 
	{
				
	}
	
	
	void Update () 
	{
		
	}
}

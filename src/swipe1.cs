/*
 * Moves a gear-knob GUITexture inside its gate texture according to a swipe measured between mouse
 * down and mouse up on this object, and exposes the result through the static flags swipegear and
 * park. Update re-evaluates the last recorded swipe every frame, so the result holds until the
 * next press. A horizontal swipe over 80 pixels sets park (right true, left false) unless the knob
 * is up. A vertical swipe sets swipegear (down true, up false) unless the knob is to the right.
 */
using UnityEngine;

public class swipe1 : MonoBehaviour {

	public static bool swipegear;
    public static bool park;
	public GUITexture gear;
	public GUITexture gearset;
	bool isclicked;
	Vector2 pos1;
	Vector2 pos2;
	bool isdown;
	bool isright;
	bool isup;
	// Use this for initialization
	void Start () 
    {
		gearset.pixelInset = new Rect(0, 0, Screen.width / 7, (Screen.width / 5.5f));
		gear.pixelInset = new Rect(gearset.pixelInset.x, -gearset.pixelInset.height / 500, Screen.width / 15, Screen.width / 15);
        swipegear = true;
        park = false;
    }


    void Update()
    {
        if (pos1.x - pos2.x > 80 && isup==false)
        {
            print("left swipe");
            gear.pixelInset = new Rect(-gearset.pixelInset.width / 50, -gearset.pixelInset.height / 500 * 2, Screen.width / 15, Screen.width / 15);
            isright = false;
            park = false;
        }
        if (pos1.x - pos2.x < -80 && isup == false)
        {
            print("right");
            gear.pixelInset = new Rect(gearset.pixelInset.width / 2, -gearset.pixelInset.height / 500 * 2, Screen.width / 15, Screen.width / 15);
            isright = true;
            park = true;
            
        }




        if (pos1.y - pos2.y > 80 && isright == false)
        {
            print("down swipe");
            
            gear.pixelInset = new Rect(gear.pixelInset.x, -gearset.pixelInset.height / 500 * 2, Screen.width / 15, Screen.width / 15);
            isdown = true;
            isup = false;
            swipegear = true;
        }
        if (pos1.y - pos2.y < -80 && isright == false)
        {
            print("up");
            
            gear.pixelInset = new Rect(gear.pixelInset.x, gearset.pixelInset.height/1.5f , Screen.width / 15, Screen.width / 15);
            isup = true;
            isdown = false;
            swipegear = false;
        }
        print("park" + park);
	}

	/// <summary>
	/// Both points are set to the press position, so the delta is zero while the button is held and
	/// the previous swipe stops re-applying.
	/// </summary>
	void OnMouseDown()
    {
		isclicked = true;
		pos1 = Input.mousePosition;
		pos2 = Input.mousePosition;
	}
	void OnMouseUp()
    {
		isclicked = false;
		pos2=Input.mousePosition;
	}
}

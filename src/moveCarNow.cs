/*
 * Turns four named trigger objects into one-shot flags. When an object named COLLIDER enters a
 * trigger, the static flag matching that trigger's own name is set and the trigger deactivates
 * itself, so it cannot fire twice. Start resets all four flags, and because they are static, any
 * instance's Start clears every flag.
 */
using UnityEngine;

public class moveCarNow : MonoBehaviour {
    public static bool startnow1;
    public static bool startnow2;
    public static bool startnow3;
    public static bool startnow4;
	// Use this for initialization
	void Start () {
        startnow1 = false;
        startnow2 = false;
        startnow3 = false;
        startnow4 = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnTriggerEnter(Collider col)
    {
        print("truck name" + col.gameObject.name);
        if (col.gameObject.name == "COLLIDER")
        {
            if (this.gameObject.name == "trigger1")
            {
                startnow1 = true;
                gameObject.SetActive(false);
            }
            else if (this.gameObject.name == "trigger2")
            {
                startnow2 = true;
                gameObject.SetActive(false);
            }
            else if (this.gameObject.name == "trigger3")
            {
                startnow3 = true;
                gameObject.SetActive(false);
            }
            else if (this.gameObject.name == "trigger4")
            {
                startnow4 = true;
                gameObject.SetActive(false);
            }

        }
    }
}

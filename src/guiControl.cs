/*
 * Holds a static copy of the button-sizing chain. buttoncalculations writes shared static fields
 * in order: ratio, scaled width, inverse ratio, then their product. Results are global, so the
 * most recent caller's inputs win.
 */
using UnityEngine;

public class guiControl : MonoBehaviour 
{
	public static float zval;
	public static float xval;
	public static float xdashval;
	public static float ydashval;
	public static float buttonwidth;
	public static float buttonheight;
	public static float pageres;
	public static float minscreen;

	public static void xfun(float buttonwidth, float buttonheight)
	{
		xval = buttonwidth / buttonheight;
	}
	public static void xdashfun(float buttonwidth,float pageres,float minscreen)
	{
		xdashval = (buttonwidth * minscreen) / pageres;
	}
	public static void ydashfun(float minscreen,float xdashval)
	{
		ydashval = minscreen / xdashval;
	}
	public static void zfun()
	{
		zval=xval*ydashval;
	}
	/// <summary>
	/// ydashfun depends on xdashval, and zfun depends on both earlier steps.
	/// </summary>
	public static void buttoncalculations(float buttonwidth, float buttonheight, float pageres, float minscreen)
	{
		xfun(buttonwidth, buttonheight);
		xdashfun(buttonwidth, pageres, minscreen);
		ydashfun(minscreen, xdashval);
        zfun();
	}
}

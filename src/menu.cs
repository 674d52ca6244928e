using UnityEngine;

/// <summary>
/// Layout helper: rects are laid out on a 1280x800 reference screen.
/// </summary>
public class menu {
	public static Rect scaledRect (float x, float y, float width, float height)
	{
		float sx = Screen.width / 1280f, sy = Screen.height / 800f;
		return new Rect (x * sx, y * sy, width * sx, height * sy);
	}
}

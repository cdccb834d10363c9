using UnityEngine;

// The touch state of two fingers, filled each frame by LibGraphics.getTouchButtonIdx.
// nTouchState: TOUCH_ST (0 idle, 1 pressed, 2 moving, 3 released this frame);
// firstTouch: where the finger went down; moveTouch: where it is now, in screen pixels from the
// bottom-left as Input gives them (gameMain.SetTouchDragType takes a rise in y as a drag up).
public class Common {
	public static int[] nTouchState = new int[2];
	public static Vector2[] firstTouch = new Vector2[2];
	public static Vector2[] moveTouch = new Vector2[2];
}

using UnityEngine;

public class Game_Input : MonoBehaviour
{
	public static Vector2 mouse_delta;
	public static Vector2 touch_delta;
	public static Vector2 last_pos;

	private bool has_touch = false;

	// Update is called once per frame
	void Update ()
	{
		// The touch delta is this frame's drag only; it is zero unless the touch moved.
		touch_delta = Vector2.zero;

		// Only the first touch is read.
		if(Input.touchCount > 0)
		{
			//touch input
			Touch t = Input.GetTouch(0);

			// Once any touch is seen, mouse tracking stops for the rest of this component's life,
			// and the last mouse delta is dropped.
			has_touch = true;
			mouse_delta = Vector2.zero;

			if(t.phase == TouchPhase.Ended || t.phase == TouchPhase.Began)
			{
				//nothing here
			}
			else if(t.phase == TouchPhase.Moved)
			{
				touch_delta = t.deltaPosition;
			}
			last_pos = t.position;
			Log.Message("last pos " + last_pos.x + ", " + last_pos.y);
		}
		if(has_touch == false)
		{
			last_pos = Input.mousePosition;

			mouse_delta.x = Input.GetAxis("Mouse X");
			mouse_delta.y = Input.GetAxis("Mouse Y");
		}
	}



	public static Vector2 Get_Delta()
	{
		// Sums both sources, since only one of them is normally updated.
		return touch_delta + mouse_delta;
	}
}

/*
 * Static point-in-rectangle tests, inclusive on all four edges. The third overload first flips p.y
 * as screenHeight - p.y, turning a bottom-up position such as a touch into top-down rectangle
 * space.
 */
using UnityEngine;

public class OverlapTester : MonoBehaviour 
{
	public static bool pointInRectangle( Rect r, Vector2 p )
	{
		return r.x <= p.x && r.x + r.width >= p.x && r.y <= p.y && r.y + r.height >= p.y;
	}
	
	public static bool pointInRectangle( Rect r, float x, float y )
	{
		return r.x <= x && r.x + r.width >= x && r.y <= y && r.y + r.height >= y;
	}
	
	public static bool pointInRectangle( Rect r, Vector2 p, int screenHeight )
	{
		return r.x <= p.x && r.x + r.width >= p.x && r.y <= screenHeight - p.y && r.y + r.height >= screenHeight - p.y;
	}
}

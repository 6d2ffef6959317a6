using UnityEngine;

namespace Evrerel
{
public static class SafeZones
{
	/// <summary>
	/// The screen's insets outside Screen.safeArea (whose origin is the bottom left), in pixels.
	/// </summary>
	public static RectOffset GetInterfaceSafeZoneInsets()
	{
		Rect safe = Screen.safeArea;
		return new RectOffset((int)safe.x, (int)(Screen.width - safe.x - safe.width), (int)(Screen.height - safe.y - safe.height), (int)safe.y);
	}
}
}

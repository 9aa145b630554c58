/*
 * Turns a Unity color into a bracketed six-digit lowercase hex tag; Color.cyan, for example,
 * becomes "[00ffff]", and the clamp keeps each channel between 0 and 255.
 */
using UnityEngine;

namespace BattleResultScript
{
	public class ColorString
	{
		public static string Make(Color color)
		{
			int r = Mathf.Clamp((int)(color.r * 255.0f), 0, 255);
			int g = Mathf.Clamp((int)(color.g * 255.0f), 0, 255);
			int b = Mathf.Clamp((int)(color.b * 255.0f), 0, 255);
			return string.Format("[{0:x2}{1:x2}{2:x2}]", r, g, b);
		}
	}
}

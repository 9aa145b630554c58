/*
 * Turns a Unity color into a bracketed six-digit lowercase hex tag; for example (1, 0.5, 0) gives
 * [ff7f00].
 */
using UnityEngine;

namespace BattleLogScript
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

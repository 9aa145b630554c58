/*
 * Turns a Color into a lowercase [rrggbb] tag by truncating each channel times 255 and clamping it
 * to 0–255, so (1, 0.5, 0) gives [ff7f00].
 */
using UnityEngine;

namespace BattleSceneScript {
	public class ColorString {
		public static string Make(Color color) {
			int r = Mathf.Clamp((int)(color.r * 255), 0, 255);
			int g = Mathf.Clamp((int)(color.g * 255), 0, 255);
			int b = Mathf.Clamp((int)(color.b * 255), 0, 255);

			return string.Format("[{0:x2}{1:x2}{2:x2}]", r, g, b);
		}
	}
}

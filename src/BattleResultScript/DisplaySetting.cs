/*
 * Keeps process-wide icon and name color tags for each team side; Parser.Parse writes them, and
 * MobileSuit and Pilot read them when they build names.
 */
using UnityEngine;

namespace BattleResultScript
{
	public class DisplaySetting
	{
		/// <summary>
		/// Two slots indexed by the TeamSide value, so a side whose value is not 0 or 1 throws an
		/// index error.
		/// </summary>
		private static string[] s_IconColorStringArray = {
			string.Empty, string.Empty
		};
		private static string[] s_NameColorStringArray = {
			string.Empty, string.Empty
		};
		
		public static string GetIconColorString(TeamSide teamSide)
		{
			return s_IconColorStringArray[(int)teamSide];
		}
		
		public static string GetNameColorString(TeamSide teamSide)
		{
			return s_NameColorStringArray[(int)teamSide];
		}
		
		public static void SetIconColorString(TeamSide teamSide, string color)
		{
			s_IconColorStringArray[(int)teamSide] = color;
		}
		
		public static void SetNameColor(TeamSide teamSide, Color color)
		{
			s_NameColorStringArray[(int)teamSide] = ColorString.Make(color);
		}
	}
}

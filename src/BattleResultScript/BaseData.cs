/*
 * Static helpers that format mobile suit and pilot names from master data. Each name is prefixed
 * by its rarity label in gold, using NGUI color tags. When the id has no data, a generic localized
 * word is returned instead.
 */
namespace BattleResultScript
{
	public class BaseData
	{
		/// <summary>
		/// MSレア度,MS名を取得
		/// </summary>
		public static string GetMobileSuitName(int id)
		{
			SSvMobileSuitBaseData data = DataContext.GetMobileSuitBaseData(id);

			if (data != null)
			{
				// With rarity 2 this yields "[FFD700]" + the localized R label + "[-]" + the name.
				return string.Format("[FFD700]{0}[-]{1}", getRarityName(data.rarity), data.name);
			}

			return Localization.Localize("BATTLE_WORD_MOBILESUIT");
		}


		/// <summary>
		/// パイロットレア度,名前を取得
		/// </summary>
		public static string GetPilotName(int id)
		{
			SSvPilotBaseData data = DataContext.GetPilotBaseData(id);

			if (data != null)
			{
				return string.Format("[FFD700]{0}[-]{1}", getRarityName(data.rarity), data.name);
			}

			return Localization.Localize("BATTLE_WORD_PILOT");
		}

		private static string getRarityName(int rarity)
		{
			string id = string.Empty;

			// Rarities 0 to 4 map to the C, UC, R, HR and SR keys; any other value leaves the key
			// as an empty string.
			switch (rarity)
			{
			case 0:
				id = "BATTLE_WORD_RARITY_C";
				break;
			case 1:
				id = "BATTLE_WORD_RARITY_UC";
				break;
			case 2:
				id = "BATTLE_WORD_RARITY_R";
				break;
			case 3:
				id = "BATTLE_WORD_RARITY_HR";
				break;
			case 4:
				id = "BATTLE_WORD_RARITY_SR";
				break;
			default:
				break;
			}
			
			return Localization.Localize(id);
		}
	}
}

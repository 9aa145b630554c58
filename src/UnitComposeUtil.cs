/// <summary>
/// Decides whether a mobile suit cannot fight on a ground type by checking whether its field
/// affinity for that terrain is zero. There are two variants: one takes a raw ground type, the
/// other takes a ground-view id resolved to its type. Each has an overload that first looks up the
/// suit's base data by monster id.
/// </summary>
public class UnitComposeUtil
{
	public static bool IsTypeMismatch(int groundType, SSvMobileSuitBaseData baseData)
	{
		bool result = false;
		// -1 never mismatches. 4 checks only space; any other value mismatches only when all four
		// surface affinities are 0.
		if (groundType != -1)
		{
			switch (groundType)
			{
			case 4:
				result = baseData.affi_fld_space == 0;
				break;
			default:
				result = baseData.affi_fld_land == 0 && baseData.affi_fld_desert == 0 && baseData.affi_fld_snow == 0 && baseData.affi_fld_sea == 0;
				break;
			}
		}
		return result;
	}

	public static bool IsTypeMismatch(int groundType, int monsterId)
	{
		SSvMobileSuitBaseData mobileSuitBaseData = DataContext.GetMobileSuitBaseData(monsterId);
		if (mobileSuitBaseData != null)
		{
			return IsTypeMismatch(groundType, mobileSuitBaseData);
		}
		return false;
	}

	public static bool IsTypeMismatch_ByGroundview(int groundviewType, SSvMobileSuitBaseData msBaseData)
	{
		bool result = false;
		SSvGroundViewBaseData groundViewBaseData = DataContext.GetGroundViewBaseData(groundviewType);
		if (msBaseData != null && groundViewBaseData != null)
		{
			// Starting at 3 means an unknown ground-view type never counts as a mismatch.
			int num = 3;
			switch (groundViewBaseData.type)
			{
			case 0:
				num = msBaseData.affi_fld_land;
				break;
			case 1:
				num = msBaseData.affi_fld_desert;
				break;
			case 2:
				num = msBaseData.affi_fld_snow;
				break;
			case 3:
				num = msBaseData.affi_fld_sea;
				break;
			case 4:
				num = msBaseData.affi_fld_space;
				break;
			}
			if (num == 0)
			{
				result = true;
			}
		}
		return result;
	}

	public static bool IsTypeMismatch_ByGroundview(int groundviewType, int monsterId)
	{
		// Returns false when the suit has no base data.
		SSvMobileSuitBaseData mobileSuitBaseData = DataContext.GetMobileSuitBaseData(monsterId);
		if (mobileSuitBaseData != null)
		{
			return IsTypeMismatch_ByGroundview(groundviewType, mobileSuitBaseData);
		}
		return false;
	}
}

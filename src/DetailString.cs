/// <summary>
/// Maps a weapon category number to a localized description: each static method picks a
/// localization key for the BEAM and PHYSICS categories, uses the key "none" for any other value,
/// and returns whatever Localization.instance.Get gives for that key.
/// </summary>
public class DetailString {
	
	
	public DetailString(){
	}
	
	/// <summary>
	/// 近距離武器分類詳細文字列を返します
	/// </summary>
	/// <returns>The short range weapon category text.</returns>
	/// <param name="category">Category.</param>
	public static string GetShortRangeWeaponCategoryText( int category ){
		string text = string.Empty;
		
		// Cases are the WEAPON_CATEGORY enum cast to int, so callers pass the raw enum value as an
		// int.
		switch( category ){
		case (int)DataManager.DmWeaponConst.WEAPON_CATEGORY.BEAM:
			text = "OTHER_ATTACK_SHORT_BEAM";
			break;
		case (int)DataManager.DmWeaponConst.WEAPON_CATEGORY.PHYSICS:
			text = "OTHER_ATTACK_SHORT_PHYSICS";
			break;
		default:
			text = "none";
			break;
		}
		
		return Localization.instance.Get( text );
	}
	
	/// <summary>
	/// 遠距離武器分類詳細文字列を返します
	/// </summary>
	/// <returns>The long range weapon category text.</returns>
	/// <param name="category">Category.</param>
	public static string GetLongRangeWeaponCategoryText( int category ){
		string text = string.Empty;
		
		switch( category ){
		case (int)DataManager.DmWeaponConst.WEAPON_CATEGORY.BEAM:
			text = "OTHER_ATTACK_LONG_BEAM";
			break;
		case (int)DataManager.DmWeaponConst.WEAPON_CATEGORY.PHYSICS:
			text = "OTHER_ATTACK_LONG_PHYSICS";
			break;
		default:
			text = "none";
			break;
		}
		
		return Localization.instance.Get( text );
	}
	
	/// <summary>
	/// 固有武器分類詳細文字列を返します
	/// </summary>
	/// <returns>The unique weapon category text.</returns>
	/// <param name="category">Category.</param>
	public static string GetUniqWeaponCategoryText( int category ){
		string text = string.Empty;
		
		switch( category ){
		case (int)DataManager.DmWeaponConst.WEAPON_CATEGORY.BEAM:
			text = "UNIT_BEAM_SHOOTING_MITIGATION";
			break;
		case (int)DataManager.DmWeaponConst.WEAPON_CATEGORY.PHYSICS:
			text = "UNIT_PHYSICAL_SHOOTING_MITIGATION";
			break;
		default:
			text = "none";
			break;
		}
		
		return Localization.instance.Get( text );
	}
}

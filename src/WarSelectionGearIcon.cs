/// <summary>
/// 戦場選択のアイコン.
/// </summary>
public static class WarSelectionGearIcon
{
	/// <summary>
	/// エリアタイプ (the int areaType of WarSelectionMapBase.UpdateStatus), as
	/// GameDef.BATTLE_AREA_TYPE_*.
	/// </summary>
	public static class ICONTYPE
	{
		public const int GROUND = GameDef.BATTLE_AREA_TYPE_EARTH;
		public const int SPACE = GameDef.BATTLE_AREA_TYPE_SPACE;
	}
}

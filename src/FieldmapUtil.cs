/// <summary>
/// フィールドマップの定数.
/// </summary>
public static class FieldmapUtil
{
	/// <summary>
	/// 遺跡の公開範囲 (FieldDef.NPCDetail.publicType, an int), as GameDef.RUIN_PUBLIC_TYPE_*.
	/// 0 is a range not yet opened to others.
	/// </summary>
	public static class EnemyPublicState
	{
		public const int Public_range = GameDef.RUIN_PUBLIC_TYPE_OWN;
	}
}

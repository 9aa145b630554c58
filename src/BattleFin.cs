/// <summary>
/// 戦争の定数.
/// </summary>
public static class BattleFin
{
	/// <summary>
	/// 戦争タイプ (SSvWarInfo.battle_type), an int, as GameDef.BATTLE_TYPE_*.
	/// </summary>
	public static class BATTLE_TYPE
	{
		// 通常の参戦 (全面戦争)
		public const int JOIN = GameDef.BATTLE_TYPE_1ON1_FULLSCALE;
		// チュートリアルの戦争 (クエスト戦)
		public const int TUTORIAL = GameDef.BATTLE_TYPE_QUEST;
		// クイックバトル
		public const int BATTLE_QUICK = GameDef.BATTLE_TYPE_QUICK;
	}
}

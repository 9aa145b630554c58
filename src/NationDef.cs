/// <summary>
/// Faction ids go up in steps of 10 from 1010, so a new faction fits at 1050 without reusing a
/// value.
/// </summary>
public class NationDef
{
	public const int UNT = 1010;	//国連軍
	public const int ZEON = 1020;	//ジオン公国軍
	public const int OMNI = 1030;	//オーブ連合
	public const int ZAFT = 1040;	//ザフト
}

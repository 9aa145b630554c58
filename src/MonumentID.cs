/// <summary>
/// 記念碑の国家ID (SSvWarSeason.nation_monuments), one per colour, as their names number them.
/// Matched in a switch over the int ids, so these are int constants.
/// </summary>
public static class MonumentID
{
	public const int NATION_GREAT_1010 = 1010;
	public const int NATION_GREAT_1020 = 1020;
	public const int NATION_GREAT_1030 = 1030;
	public const int NATION_GREAT_1040 = 1040;
}

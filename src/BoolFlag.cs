/// <summary>
/// サーバーのフラグ値 (flag_* and is_* fields, sbyte or int), compared as numbers.
/// </summary>
public static class BoolFlag
{
	public const int OFF = 0;
}

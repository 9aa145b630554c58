/// <summary>
/// 施設のカテゴリ (the sbyte category of DataContext.GetColonyBldgCategoryName, as
/// GameDef.TOWNTILE_CATEGORY_*), in the order of the storage filters 1 to 4.
/// </summary>
public static class ColonyBldgCategory
{
	public const sbyte Control = GameDef.TOWNTILE_CATEGORY_PRODUCTION;
	public const sbyte Supply = GameDef.TOWNTILE_CATEGORY_MILLITARY_1;
	public const sbyte Regist = GameDef.TOWNTILE_CATEGORY_MILLITARY_2;
	public const sbyte History = GameDef.TOWNTILE_CATEGORY_OTHER;
}

/// <summary>
/// Master data definitions.
/// </summary>
public class DataManager
{
	public class DmWeaponConst
	{
		// 武器の属性(GameDef.MONSTER_WEAPON_CATEGORY_* と同じ値)
		public enum WEAPON_CATEGORY
		{
			PHYSICS = GameDef.MONSTER_WEAPON_CATEGORY_PHYSICAL,
			BEAM = GameDef.MONSTER_WEAPON_CATEGORY_BEAM,
		}
	}
}

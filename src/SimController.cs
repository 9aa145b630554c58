/// <summary>
/// 育成画面の定数.
/// </summary>
public class SimController
{
	/// <summary>
	/// 資源の種類, as GameDef.MATERIAL_TYPE_* (the index of the resource icons).
	/// </summary>
	public enum MATERIAL_TYPE
	{
		COIN = GameDef.MATERIAL_TYPE_COIN,
		OIL = GameDef.MATERIAL_TYPE_OIL,
		IRON = GameDef.MATERIAL_TYPE_IRON,
	}
}

/// <summary>
/// コロニー画面の定数.
/// </summary>
public class ColonyTopDef
{
	/// <summary>
	/// The "tutorial_type" scene argument of the colony scene (see TutorialManager's resume:
	/// 0 action start, 1 harvest, 2 build and repair, 3 colony end, 4 finish).
	/// </summary>
	public enum TutorialType
	{
		// ユニット修理の後 (the finish step)
		UNIT_REPAIR = 4,
	}
}

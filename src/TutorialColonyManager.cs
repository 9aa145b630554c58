/// <summary>
/// コロニーのチュートリアル.
/// </summary>
public static class TutorialColonyManager
{
	/// <summary>
	/// The "tutorial_type" scene argument of the colony scene, as TutorialManager sends it on
	/// resume (0 action start, 1 harvest, 2 build and repair, 3 colony end, 4 finish). It is read
	/// back with an (int) unbox, so these are int constants.
	/// </summary>
	public static class TutorialType
	{
		// 通常チュートリアル (the step after the battle watch: action start)
		public const int NormalTutorial = 0;
	}
}

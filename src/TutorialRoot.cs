namespace Tutorial
{
	/// <summary>
	/// Ids of the tutorial steps, as GachaMain.cs (which imports this namespace) reads them.
	/// </summary>
	public static class TutorialRoot
	{
		/// <summary>
		/// Skit phases passed to TutorialManager.PlaySkit(int). The phases run in tutorial order
		/// (6 before the action stage, 7 on its result, 10 after the gacha), so the gacha's
		/// opening skit takes the next phase after 7.
		/// </summary>
		public static class Skit
		{
			public const int gacha_start = 8;
		}
	}
}

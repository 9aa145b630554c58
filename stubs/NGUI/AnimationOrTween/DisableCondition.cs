// NGUI 2.x's AnimationOrTween.DisableCondition enum (first committed under src/AnimationOrTween).
namespace AnimationOrTween
{
	public enum DisableCondition
	{
		/// <summary>
		/// These values match Direction: -1 acts after a reverse play and +1 after a forward one,
		/// so a Direction can be compared with them directly.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}
}

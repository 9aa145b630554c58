// NGUI 2.x's AnimationOrTween.Direction enum (first committed under src/AnimationOrTween).
namespace AnimationOrTween
{
	/// <summary>
	/// Direction constants to make the code easier to read.
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// Reverse and Forward are -1 and +1, so a direction's sign can scale a step, and negating
		/// it swaps the two. Toggle is zero and has no sign.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}
}

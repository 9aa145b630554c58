// NGUI 2.x's AnimationOrTween.EnableCondition enum (first committed under src/AnimationOrTween).
namespace AnimationOrTween
{
	public enum EnableCondition
	{
		/// <summary>
		/// DoNothing is zero, so it is the default for a field that is never set.
		/// </summary>
		DoNothing = 0,
		EnableThenPlay = 1,
	}
}

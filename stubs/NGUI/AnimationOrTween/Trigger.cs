// NGUI 2.x's AnimationOrTween.Trigger enum (first committed under src/AnimationOrTween).
namespace AnimationOrTween
{
	/// <summary>
	/// Tween trigger conditions.
	/// </summary>

	public enum Trigger
	{
		/// <summary>
		/// The values count up from zero in the order listed. Unity stores enum fields as integers,
		/// so new triggers belong at the end.
		/// </summary>
		OnClick,
		OnHover,
		OnPress,
		OnHoverTrue,
		OnHoverFalse,
		OnPressTrue,
		OnPressFalse,
		OnActivate,
		OnActivateTrue,
		OnActivateFalse,
		OnDoubleClick,
		OnSelect,
		OnSelectTrue,
		OnSelectFalse,
	}
}

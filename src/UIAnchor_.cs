/// <summary>
/// Layer (camera) names for UIManager, as constants.
/// </summary>
public static class UIAnchor_
{
	public const string UI_FORE = "ui_fore";
}

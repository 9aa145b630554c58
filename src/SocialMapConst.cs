/// <summary>
/// ソーシャルマップの定数.
/// </summary>
public class SocialMapConst
{
	// SocialMapResponse / SocialMapAllianceResponse.disp_push: 0 (the default) shows nothing,
	// SHOW marks a map opened from a push notification.
	public enum DispPush
	{
		SHOW = 1,
	}
}

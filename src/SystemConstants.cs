/// <summary>
/// 同盟の状態と加入方式 (AllianceResponse.is_my_alliance, is_recruit).
/// </summary>
public class SystemConstants
{
	// is_my_alliance: 1 is the player's own alliance.
	public enum AllianceStatus
	{
		NONE = 0,
		ENTRY = 1,
	}

	// is_recruit, as GameDef.ALLIANCE_RECRUIT_*: refusal, welcome (by application), free (joins at once).
	public enum AllianceJoinType
	{
		Disallow = GameDef.ALLIANCE_RECRUIT_REFUSAL,
		Allow = GameDef.ALLIANCE_RECRUIT_WELCOME,
		AutoAllow = GameDef.ALLIANCE_RECRUIT_FREE,
	}
}

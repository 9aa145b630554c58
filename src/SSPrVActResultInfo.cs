/// <summary>
/// Action result definitions.
/// </summary>
public class SSPrVActResultInfo
{
	// スキルの種類
	public enum SKILL_TYPE
	{
		MS,
		PILOT,
	}
}

/// <summary>
/// Unique ids this client puts in ActEventBase.unique_id.
/// </summary>
public enum ACT_MY_UNIQ_ID
{
	ACTION_BATTLE
}

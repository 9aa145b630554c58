/// <summary>
/// State of a resurrection request, for the own machine (MYSELF_*) or a friend (FRIEND_*).
/// NONE is 0, no request.
/// </summary>
public enum ACT_RES_RESURRECTION
{
	NONE,
	MYSELF_REQ,
	MYSELF_OK,
	MYSELF_NG_ALREADY,
	MYSELF_NG,
	FRIEND_REQ,
	FRIEND_OK,
	FRIEND_NG_ALREADY,
	FRIEND_NG_EXIT,
	FRIEND_NG
}

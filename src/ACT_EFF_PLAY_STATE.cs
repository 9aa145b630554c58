/// <summary>
/// State of a stocked effect: NONE (0) free, READY waiting for its start frame, PLAY playing.
/// </summary>
public enum ACT_EFF_PLAY_STATE
{
	NONE,
	READY,
	PLAY
}

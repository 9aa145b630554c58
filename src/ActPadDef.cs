/// <summary>
/// Button indexes of ActPad for the movement pad and the vernier, as CActPlayer passes them to
/// ActDef.m_act_pad.GetNow. They are the ACT_BUTTON values: ActDef.SetControler sets now[0] to
/// now[3] for left, right, up and down.
/// </summary>
public static class ActPadDef
{
	public const int PAD_LEFT = (int)ACT_BUTTON.LEFT;
	public const int PAD_RIGHT = (int)ACT_BUTTON.RIGHT;
	public const int PAD_UP = (int)ACT_BUTTON.UP;
	public const int PAD_DOWN = (int)ACT_BUTTON.DOWN;
	public const int PAD_VERNIER = (int)ACT_BUTTON.VERNIER;
}

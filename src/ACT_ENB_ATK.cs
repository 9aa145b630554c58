/// <summary>
/// Enemy boss attack slots, read as Int16; MAX is the upper bound checked in CActCharaBase.
/// </summary>
public enum ACT_ENB_ATK : short
{
	MAX
}

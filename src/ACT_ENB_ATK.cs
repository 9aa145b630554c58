/// <summary>
/// Enemy boss attack slots, read as Int16. The table's size comes from its data (ActLoadData), so the
/// upper bound MAX checked in CActCharaBase is the largest Int16 and cuts no row.
/// </summary>
public enum ACT_ENB_ATK : short
{
	MAX = short.MaxValue
}

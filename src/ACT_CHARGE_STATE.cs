/// <summary>
/// Charge phases run from NONE at 0 through RUN at 6, with ED_1 to ED_3 consecutive.
/// </summary>
public enum ACT_CHARGE_STATE
{
	NONE,
	ST,
	LP,
	ED_1,
	ED_2,
	ED_3,
	RUN
}

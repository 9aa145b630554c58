/// <summary>
/// Phases of the APS boss: normal, getting ready to flee, fleeing.
/// </summary>
public enum ACT_APS_PHASE
{
	PHASE_NORMAL,
	PHASE_FLEE_READY,
	PHASE_FLEE
}

/// <summary>
/// Server mission ids in ACT_MISSION order: Sim2Actplay turns a server mission id into the index of
/// its entry. The ids belong to the server's data and are not in the source, so the table is empty
/// and every id falls back to RANK00_MISSION01 there.
/// </summary>
public class CActMissionSvData
{
	public static int[] s_ActMissionSvData = new int[0];
}

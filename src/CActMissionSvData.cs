/// <summary>
/// Server mission ids in ACT_MISSION order: Sim2Actplay turns a server mission id into the index of
/// its entry. The ids belong to the server's data and are not in the source. ActMissionData.server_id
/// holds them too, but those tables load in the battle (ActLoadData), after Sim2Actplay.Setup has
/// converted the id in the lobby, and are released when the battle ends; so the table is empty and
/// every id falls back to RANK00_MISSION01 there.
/// </summary>
public class CActMissionSvData
{
	public static int[] s_ActMissionSvData = new int[0];
}

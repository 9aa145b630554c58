/// <summary>
/// Ranked stage scenes, the index of CActRankSceneData.s_ActRankSceneData. ActStg01_M_01M is its first
/// row; ActStgMax is its row count, 27.
/// </summary>
public enum ACT_RANK_SCENE
{
	ActStg01_M_01M = 0,
	ActStgMax = 27
}

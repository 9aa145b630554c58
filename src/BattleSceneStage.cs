/*
 * Holds the two team stages, index 0 for the left side and 1 for the right, and forwards lookups
 * by side and slot to the matching team. Initialize must run first: it stores the data model whose
 * GetSideIndex turns a side into the array index that every getter uses.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BattleSceneStage : MonoBehaviour
{
	public BattleSceneStageTeam[]	m_TeamArray;

	private	BattleSceneDataModel	m_DataModel;

	public void Initialize(BattleSceneDataModel dataModel)
	{
		m_DataModel = dataModel;
		m_TeamArray[0].Initialize(dataModel.MobileSuitArrayLeftSide, dataModel.NationIdLeftSide, dataModel.IsSpaceMap, true);
		m_TeamArray[1].Initialize(dataModel.MobileSuitArrayRightSide, dataModel.NationIdRightSide, dataModel.IsSpaceMap, false);
	}

	public void ApplyPlaybackRate(float rate)
	{
		// Each team passes the rate on to its placed mobile suits.
		Array.ForEach(m_TeamArray, ( t ) => { t.ApplyPlaybackRate( rate ); });
	}

	public BattleSceneGroupMobileSuit GetMobileSuit(BattleSceneScript.StagePosition position)
	{
		int	index = m_DataModel.GetSideIndex(position.Side);
		return m_TeamArray[index].GetMobileSuit(position.Posmask);
	}

	public List<BattleSceneGroupMobileSuit> GetMobileSuit(BattleSceneScript.TeamSide side)
	{
		int	index = m_DataModel.GetSideIndex(side);
		return m_TeamArray[index].MobileSuitList;
	}

	public Vector3 GetPosition(BattleSceneScript.StagePosition position)
	{
		int	index = m_DataModel.GetSideIndex(position.Side);
		return m_TeamArray[index].GetPosition(position.Posmask);
	}

	public GameObject GetPoint(BattleSceneScript.StagePosition position)
	{
		int	index = m_DataModel.GetSideIndex(position.Side);
		return m_TeamArray[index].GetPoint(position.Posmask);
	}
}

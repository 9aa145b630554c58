/*
 * Watches the colony's tile schedules and, when the earliest-ending one has passed the current
 * time, reloads the controller once with the distinct tiles of all schedules. m_ReloadSchedule
 * holds the schedule already handled, so the same expired entry does not cause a reload on every
 * frame.
 */
using System.Collections.Generic;
using UnityEngine;

/// ~IṽԐ؂ւ
public class ColonyScheduler : SingletonBase<ColonyScheduler>
{
	[SerializeField]
	ColonyController m_Controller;
	SSvTownTileScheduleData m_ReloadSchedule;

	ColonyConnector Connector { get { return SingletonBase<ColonyBase>.Instance.Connector; } }


	//================================================================================
	// ÕC xg^bN
	//================================================================================

	/** 
	 * X^[g֐
	 */
	void Start()
	{
	}

	/** 
	 * Xs֐
	 */
	void Update()
	{
		// With no schedules there is nothing to expire, so the frame is skipped.
		if (Connector.Schedules == null || Connector.Schedules.Length <= 0)
		{
			return;
		}

		// Ԃ玞ԂSossI܂
		SSvTownTileScheduleData end = Connector.GetScheduleFirstEnd();
		// Reloads only when the first-ending schedule has passed and differs from the one last
		// reloaded for.
		if (end != null && end.sche_end_tm < StaticManager.CurrentTime && m_ReloadSchedule != end)
		{
			m_ReloadSchedule = end;

			List<SSvTownTileInfo> list_tile_info = new List<SSvTownTileInfo>();
			// ݒ̔ԍ؎Ă`bvɐݒĂORP[Xւ̑΍
			foreach (SSvTownTileScheduleData sch in Connector.Schedules)
			{
				// Several schedules can map to the same tile; Contains keeps each tile once in the
				// reload list.
				SSvTownTileInfo info = Connector.GetTileInfo(sch);
				if (list_tile_info.Contains(info))
				{
					continue;
				}
				list_tile_info.Add(info);
			}
			m_Controller.Reload(list_tile_info.ToArray());
			list_tile_info.Clear();
		}
	}
}

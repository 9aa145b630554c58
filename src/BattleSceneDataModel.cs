/*
 * Wraps one battle-detail response and presents it as left and right sides for the battle scene,
 * along with requests for the next report in several modes. The report type decides orientation:
 * with type 1 the attack data goes on the left, and otherwise the defense data does, a rule each
 * side getter repeats. Parse must be called before Scene holds anything; it builds a fresh scene
 * from the response. Each NextBattle method sends a request through ConnectBase.Request and passes
 * the success flag and the cast response to an optional callback.
 */
using UnityEngine;
using System;

public class BattleSceneDataModel : ConnectBase
{
	/// <summary>
	/// Getters dereference cur_report and its battle without null checks, so the response must be
	/// fully populated.
	/// </summary>
	private ReportBattleDetailResponse m_Response;
	private BattleSceneScript.Scene m_Scene;

	public SSvBattleDetailMobileSuit[] MobileSuitArrayLeftSide
	{
		get
		{
			return this.getMobileSuitArray(true);
		}
	}

	public SSvBattleDetailMobileSuit[] MobileSuitArrayRightSide
	{
		get
		{
			return this.getMobileSuitArray(false);
		}
	}

	public string UserNameLeftSide
	{
		get
		{
			return this.getUserName(true);
		}
	}

	public string UserNameRightSide
	{
		get
		{
			return this.getUserName(false);
		}
	}

	public string AllianceNameLeftSide
	{
		get
		{
			return this.getAllianceName(true);
		}
	}

	public string AllianceNameRightSide
	{
		get
		{
			return this.getAllianceName(false);
		}
	}

	public string UnitNameLeftSide
	{
		get
		{
			return this.getUnitName(true);
		}
	}

	public string UnitNameRightSide
	{
		get
		{
			return this.getUnitName(false);
		}
	}

	public int NationIdLeftSide
	{
		get
		{
			return this.getNationId(true);
		}
	}

	public int NationIdRightSide
	{
		get
		{
			return this.getNationId(false);
		}
	}

	public string FieldName
	{
		get
		{
			return m_Response.cur_report.battle.field_name;
		}
	}

	public BattleSceneScript.TeamSide PlayerTeamSide
	{
		get
		{
			// A report of type 1 puts the player on the attacking side (shown on the left); any
			// other type puts them on the defending side.
			return m_Response.cur_report.type == 1 ? BattleSceneScript.TeamSide.Attack : BattleSceneScript.TeamSide.Defense;
		}
	}

	/// <summary>
	/// Reads the background type of the current report; see isSpaceMap for which values count.
	/// </summary>
	public bool IsSpaceMap
	{
		get
		{
			return this.isSpaceMap(m_Response.cur_report.battle.ani_bg_type);
		}
	}

	public BattleSceneScript.Scene Scene
	{
		get
		{
			return m_Scene;
		}
	}

	/// <summary>
	/// Comes from up_report, not cur_report, unlike the other getters.
	/// </summary>
	public SSvBattleDetailReportBattle UpReportBattle
	{
		get
		{
			return m_Response.up_report.battle;
		}
	}

	public int CurReportType
	{
		get
		{
			return m_Response.cur_report.type;
		}
	}

	public int CurReportAtkNationId
	{
		get
		{
			return m_Response.cur_report.battle.attack.nation_id;
		}
	}

	public int CurReportDefNationId
	{
		get
		{
			return m_Response.cur_report.battle.defense.nation_id;
		}
	}

	public BattleSceneDataModel(ReportBattleDetailResponse response) : base()
	{
		m_Response = response;
	}

	/// <summary>
	/// Replaces m_Scene on every call. The new scene is kept even when the parser reports failure,
	/// so callers should check the return value.
	/// </summary>
	public bool Parse()
	{
		BattleSceneScript.Parser parser = new BattleSceneScript.Parser();

		m_Scene = new BattleSceneScript.Scene();

		return parser.Parse(m_Response, m_Scene);
	}

	/// <summary>
	/// Maps a side to a data index under the same rule: with type 1, the attacker is 0 and the
	/// defender 1; otherwise the order is swapped.
	/// </summary>
	public int GetSideIndex(BattleSceneScript.TeamSide teamSide)
	{
		return m_Response.cur_report.type == 1 ? (teamSide == BattleSceneScript.TeamSide.Attack ? 0 : 1) : (teamSide == BattleSceneScript.TeamSide.Attack ? 1 : 0);
	}

	public bool NextBattleColosseum (long report_id, int colosseum_id, Action<bool, EventArenaReportDetailResponse> del = null)
	{
		// The response is cast with as, so a response of another type reaches the callback as
		// null; the callback itself is optional. Request's return value is passed straight back.
		return Request(EventArenaReportDetailRequest.Create(report_id, colosseum_id), (success, response) => {
			var r = response as EventArenaReportDetailResponse;
			if (del != null)
			{
				del(success, r);
			}
		},
		true,
		BattleFinCheck.ErrMsgHandler);
	}

	public bool NextBattleColosseumExam (long report_id, Action<bool, PracticeArenaReportDetailResponse> del = null)
	{
		return Request(PracticeArenaReportDetailRequest.Create(report_id), (success, response) => {
			var r = response as PracticeArenaReportDetailResponse;
			if (del != null)
			{
				del(success, r);
			}
		},
		true,
		BattleFinCheck.ErrMsgHandler);
	}

	public bool NextBattleAllianceRaid(long report_id, int event_id, Action<bool, EventAllianceRaidReportDetailResponse> del = null)
	{
		// The event id is passed before the report id here, the reverse of this method's parameter
		// order.
		return Request(EventAllianceRaidReportDetailRequest.Create(event_id, report_id, 1), (success, response) => {
			var r = response as EventAllianceRaidReportDetailResponse;
			if (del != null)
			{
				del(success, r);
			}
		},
		true,
		BattleFinCheck.ErrMsgHandler);
	}

	public bool NextBattle(int type, int filter, int battle_id, long report_id, int daily_begin_day_id, Action<bool, ReportBattleDetailResponse> del = null)
	{
		return Request(ReportBattleDetailRequest.Create(type, filter, battle_id, report_id, daily_begin_day_id, 1), (success, response) =>
		{
			ReportBattleDetailResponse r = response as ReportBattleDetailResponse;
			if (del != null)
			{
				del(success, r);
			}
		},
				true,
				BattleFinCheck.ErrMsgHandler);
	}

	/// <summary>
	/// Example: with type 1, leftSide true gives mons_a_list; with any other type it gives
	/// mons_d_list.
	/// </summary>
	private SSvBattleDetailMobileSuit[] getMobileSuitArray(bool leftSide)
	{
		return m_Response.cur_report.type == 1 ? (leftSide ? m_Response.mons_a_list : m_Response.mons_d_list) : (leftSide ? m_Response.mons_d_list : m_Response.mons_a_list);
	}

	private string getUserName(bool leftSide)
	{
		return m_Response.cur_report.type == 1 ? (leftSide ? m_Response.cur_report.battle.attack.user_name : m_Response.cur_report.battle.defense.user_name) : (leftSide ? m_Response.cur_report.battle.defense.user_name : m_Response.cur_report.battle.attack.user_name);
	}

	private string getAllianceName(bool leftSide)
	{
		return m_Response.cur_report.type == 1 ? (leftSide ? m_Response.cur_report.battle.attack.alliance_name : m_Response.cur_report.battle.defense.alliance_name) : (leftSide ? m_Response.cur_report.battle.defense.alliance_name : m_Response.cur_report.battle.attack.alliance_name);
	}

	private string getUnitName(bool leftSide)
	{
		return m_Response.cur_report.type == 1 ? (leftSide ? m_Response.cur_report.battle.attack.unit_name : m_Response.cur_report.battle.defense.unit_name) : (leftSide ? m_Response.cur_report.battle.defense.unit_name : m_Response.cur_report.battle.attack.unit_name);
	}

	private int getNationId(bool leftSide)
	{
		// Reads nation_a and nation_d from the top level of the response, not the battle's attack
		// and defense nation_id used by CurReportAtkNationId and CurReportDefNationId.
		return m_Response.cur_report.type == 1 ? (leftSide ? m_Response.nation_a : m_Response.nation_d) : (leftSide ? m_Response.nation_d : m_Response.nation_a);
	}

	/// <summary>
	/// Background types 12, 13 and 14 count as space; every other value is treated as ground.
	/// </summary>
	private bool isSpaceMap(int type)
	{
		switch (type)
		{
		case 12:
		case 13:
		case 14: return true;
		}
		return false;
	}
}

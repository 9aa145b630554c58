/*
 * Holds the server-side roster for the unit composition screen: the mobile suit, pilot and
 * supporter card lists (kept by the CardBrowserDataModel base) plus the unit and unit field arrays
 * and the event context the screen was opened with. Lookups read these arrays by index or unique
 * id. Each edit method (placing or removing a suit, pilot or supporter, or renaming a unit) first
 * checks locally that its targets exist, then sends one request. On success the callback replaces
 * the local lists with the ones the server returns, and only then calls the caller's delegate, so
 * the caller always reads refreshed data. Sortie methods only pass the typed response on and
 * change no local state.
 */
using System;
using UnityEngine;

public class UnitComposeDataModel : CardBrowserDataModel
{
	/// <summary>
	/// Event context the screen was opened for; it decides which sortie method applies (EventId
	/// feeds SortieColosseum and PracticeId feeds SortieColosseumExam).
	/// </summary>
	public enum Type
	{
		Normal = 0,
		EventRaid = 1,
		EventRaidAlliance = 2,
		Colosseum = 3,
		ColosseumExam = 4
	}

	private SSvUnit[] unitList;
	private SSvUnitField[] unitFieldList;

	/// <summary>
	/// -1 means no ground restriction; UnitComposeUtil.IsTypeMismatch then never reports a
	/// mismatch.
	/// </summary>
	public int GroundType { get; private set; }

	public Type EventType { get; private set; }
	public int EventId { get; private set; }
	public int EventGrade { get; private set; }
	public string StageName { get; private set; }
	public string EventInfo { get; private set; }
	public int[] ExtraCostUpColors { get; private set; }

	/// <summary>
	/// Returns 0 instead of failing while no unit list has been set.
	/// </summary>
	public int UnitCount
	{
		get
		{
			return (unitList != null) ? unitList.Length : 0;
		}
	}

	public int UnitFieldCount
	{
		get
		{
			return (unitFieldList != null) ? unitFieldList.Length : 0;
		}
	}

	public SSvUnit[] UnitList
	{
		get
		{
			return unitList;
		}
	}

	public SSvUnitField[] UnitFieldList
	{
		get
		{
			return unitFieldList;
		}
	}

	public int SelectedType { get; set; }

	public int PracticeId { get; private set; }
	public long EventNpcUniqId { get; private set; }

	/// <summary>
	/// Unpacks the server's unit list response into the full constructor; the event arguments come
	/// from the scene, not from the response.
	/// </summary>
	public UnitComposeDataModel(UnitListViewResponse response, Type eventType = Type.Normal, int eventId = 0, int eventGrade = 0, string stageName = "", string eventInfo = "", int practiceId = 0, long eventNpcUniqId = 0)
		: this(response.monster_max, response.supporter_max, response.pilot_max, response.monster_list, response.pilot_list, response.supporter_list, response.unit_list, response.unit_field, response.bonus_race, response.ground_type, eventType, eventId, eventGrade, stageName, eventInfo, practiceId, eventNpcUniqId)
	{
	}

	public UnitComposeDataModel(int maxMSNum, int maxSupportNum, int maxPilotNum, SSvMobileSuit[] msList, SSvPilot[] pilotList, SSvSupporter[] supportList, SSvUnit[] unitList, SSvUnitField[] unitFieldList = null, int[] bonusRace = null, int groundType = -1, Type eventType = Type.Normal, int eventId = 0, int eventGrade = 0, string stageName = "", string eventInfo = "", int practiceId = 0, long eventNpcUniqId = 0)
		: base(msList, pilotList, supportList)
	{
		MaxMSNum = maxMSNum;
		MaxSupportNum = maxSupportNum;
		MaxPilotNum = maxPilotNum;
		this.unitList = unitList;
		this.unitFieldList = unitFieldList;
		GroundType = groundType;
		EventType = eventType;
		EventId = eventId;
		EventGrade = eventGrade;
		StageName = stageName;
		EventInfo = eventInfo;
		PracticeId = practiceId;
		EventNpcUniqId = eventNpcUniqId;
		// The response's bonus_race array is stored as it is and exposed as ExtraCostUpColors.
		ExtraCostUpColors = bonusRace;
	}

	/// <summary>
	/// Replaces the whole array with the server's copy; nothing is merged, so any SSvUnit a caller
	/// still holds is no longer part of the model.
	/// </summary>
	public void UpdateUnitList(SSvUnit[] unitList)
	{
		this.unitList = unitList;
	}

	public SSvUnitField GetUnitField(int idx)
	{
		return (idx >= 0 && idx < unitFieldList.Length) ? unitFieldList[idx] : null;
	}

	/// <summary>
	/// Returns null for a missing list or an out-of-range index, so callers can use it to test that
	/// a unit exists.
	/// </summary>
	public SSvUnit GetUnit(int idx)
	{
		if (unitList == null)
		{
			return null;
		}
		return (idx >= 0 && idx < unitList.Length) ? unitList[idx] : null;
	}

	/// <summary>
	/// Resolves the unit's supporter reference through its uid to the full SSvSupporter record in
	/// the base card list. Returns null when the unit has no supporter or the uid is not found.
	/// </summary>
	public SSvSupporter GetSupporter(int idx)
	{
		if (unitList == null)
		{
			return null;
		}
		if (unitList[idx].supporter == null)
		{
			return null;
		}
		long uniqId = unitList[idx].supporter.uid;
		return (GetSupportById(uniqId) != null) ? GetSupportById(uniqId).Item2 : null;
	}

	public SSvUnitField FindUnitFieldByUnitFieldId(int unitFieldId)
	{
		return Array.Find(unitFieldList, (SSvUnitField unitField) => unitField.unit_field_id == unitFieldId);
	}

	/// <summary>
	/// Finds the suit whose position bitmask covers slotId. For slotId 2 the test bit is 1 &lt;&lt;
	/// 2 = 4, so a ref with posmask 5 (binary 101) matches slots 0 and 2.
	/// </summary>
	public SSvMobileSuitRef GetMSRefInUnit(SSvUnit unit, int slotId)
	{
		if (unit != null)
		{
			for (int i = 0; i < unit.monster_list.Length; i++)
			{
				SSvMobileSuitRef sSvMobileSuitRef = unit.monster_list[i];
				if (sSvMobileSuitRef != null && (sSvMobileSuitRef.posmask & (1 << slotId)) != 0)
				{
					return sSvMobileSuitRef;
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Returns the bitmask of slots that suit uniqId holds in the unit, or 0 when the unit or the
	/// suit is not found.
	/// </summary>
	public int GetMSPosMask(int unitId, long uniqId)
	{
		SSvUnit unit = GetUnit(unitId);
		if (unit != null && unit.monster_list != null)
		{
			for (int i = 0; i < unit.monster_list.Length; i++)
			{
				SSvMobileSuitRef sSvMobileSuitRef = unit.monster_list[i];
				if (sSvMobileSuitRef.uid == uniqId)
				{
					return sSvMobileSuitRef.posmask;
				}
			}
		}
		return 0;
	}

	/// <summary>
	/// Returns false without sending when the unit index or the supporter card is not found;
	/// otherwise returns the result of Request. The callback refreshes the suit, pilot, supporter
	/// and unit lists before del runs.
	/// </summary>
	public bool SetUnitSupport(int unitId, int fildId, int cardId, Action<bool> del = null)
	{
		SSvUnit unit = GetUnit(unitId);
		if (unit == null)
		{
			return false;
		}
		SSvSupporter sP = GetSP(cardId);
		if (sP == null)
		{
			return false;
		}
		return Request(SupporterUnitSetRequest.Create(sP.uid, fildId, unitId), delegate(bool success, ServerWebResponse response)
		{
			if (success && response is SupporterUnitSetResponse supporterUnitSetResponse)
			{
				UpdateMSList(supporterUnitSetResponse.monster_list);
				UpdatePilotList(supporterUnitSetResponse.pilot_list);
				UpdateSupportList(supporterUnitSetResponse.supporter_list);
				UpdateUnitList(supporterUnitSetResponse.unit_list);
			}
			if (del != null)
			{
				del(success);
			}
		}, true, new ServerWebAccessManager.ErrorMessageHandler(BattleFinCheck.ErrMsgHandler));
	}

	public bool ClearUnitSupporter(int unitId, int fildId, int cardId, Action<bool> del = null)
	{
		SSvUnit unit = GetUnit(unitId);
		if (unit == null)
		{
			return false;
		}
		SSvSupporter sP = GetSP(cardId);
		if (sP == null)
		{
			return false;
		}
		return Request(SupporterUnitClearRequest.Create(sP.uid, fildId, unitId), delegate(bool success, ServerWebResponse response)
		{
			if (success && response is SupporterUnitClearResponse supporterUnitClearResponse)
			{
				UpdateMSList(supporterUnitClearResponse.monster_list);
				UpdatePilotList(supporterUnitClearResponse.pilot_list);
				UpdateUnitList(supporterUnitClearResponse.unit_list);
				UpdateSupportList(supporterUnitClearResponse.supporter_list);
			}
			if (del != null)
			{
				del(success);
			}
		}, true, new ServerWebAccessManager.ErrorMessageHandler(BattleFinCheck.ErrMsgHandler));
	}

	/// <summary>
	/// Sends the card's uid, the unit's unit_fid, the unit index and the target slot. The four
	/// lists are replaced only on a successful, correctly typed response; del gets the success flag
	/// either way.
	/// </summary>
	public bool SetUnitMS(int unitId, int cardId, int slotId, Action<bool> del = null)
	{
		SSvUnit unit = GetUnit(unitId);
		if (unit == null)
		{
			return false;
		}
		SSvMobileSuit mS = GetMS(cardId);
		if (mS == null)
		{
			return false;
		}
		return Request(MonsterUnitSetRequest.Create(mS.uid, unit.unit_fid, unitId, slotId), delegate(bool success, ServerWebResponse response)
		{
			if (success && response is MonsterUnitSetResponse monsterUnitSetResponse)
			{
				UpdateMSList(monsterUnitSetResponse.monster_list);
				UpdatePilotList(monsterUnitSetResponse.pilot_list);
				UpdateUnitList(monsterUnitSetResponse.unit_list);
				UpdateSupportList(monsterUnitSetResponse.supporter_list);
			}
			if (del != null)
			{
				del(success);
			}
		}, true, new ServerWebAccessManager.ErrorMessageHandler(BattleFinCheck.ErrMsgHandler));
	}

	/// <summary>
	/// Unlike SetUnitMS, this takes the suit by card index and sends no slot; the server is given
	/// the unit's field id, the unit index and the suit uid.
	/// </summary>
	public bool ClearUnitMS(int unitIdx, int msIdx, Action<bool> del = null)
	{
		SSvUnit unit = GetUnit(unitIdx);
		if (unit == null)
		{
			return false;
		}
		SSvMobileSuit mS = GetMS(msIdx);
		if (mS == null)
		{
			return false;
		}
		return Request(MonsterUnitClearRequest.Create(unit.unit_fid, unitIdx, mS.uid), delegate(bool success, ServerWebResponse response)
		{
			if (success && response is MonsterUnitClearResponse monsterUnitClearResponse)
			{
				UpdateMSList(monsterUnitClearResponse.monster_list);
				UpdatePilotList(monsterUnitClearResponse.pilot_list);
				UpdateUnitList(monsterUnitClearResponse.unit_list);
				UpdateSupportList(monsterUnitClearResponse.supporter_list);
			}
			if (del != null)
			{
				del(success);
			}
		}, true, new ServerWebAccessManager.ErrorMessageHandler(BattleFinCheck.ErrMsgHandler));
	}

	/// <summary>
	/// FindRideUniqMSId supplies the uid of the suit the pilot currently rides, which is sent along
	/// with the pilot and the new suit. preDel runs before the lists are replaced and del runs
	/// after, so a caller can act on both the old state and the new one.
	/// </summary>
	public bool SetMSPilot(int msIdx, int pilotIdx, Action<bool> del = null, Action<bool> preDel = null)
	{
		SSvMobileSuit mS = GetMS(msIdx);
		if (mS == null)
		{
			return false;
		}
		SSvPilot pL = GetPL(pilotIdx);
		if (pL == null)
		{
			return false;
		}
		long num = FindRideUniqMSId(pL.uid);
		return Request(PilotMonsterSetRequest.Create(pL.uid, num, mS.uid), delegate(bool success, ServerWebResponse response)
		{
			if (preDel != null)
			{
				preDel(success);
			}
			if (success && response is PilotMonsterSetResponse pilotMonsterSetResponse)
			{
				UpdateMSList(pilotMonsterSetResponse.monster_list);
				UpdatePilotList(pilotMonsterSetResponse.pilot_list);
				UpdateUnitList(pilotMonsterSetResponse.unit_list);
				UpdateSupportList(pilotMonsterSetResponse.supporter_list);
			}
			if (del != null)
			{
				del(success);
			}
		}, true, new ServerWebAccessManager.ErrorMessageHandler(BattleFinCheck.ErrMsgHandler));
	}

	public bool ClearMSPilot(int msIdx, int pilotIdx, Action<bool> del = null)
	{
		SSvMobileSuit mS = GetMS(msIdx);
		if (mS == null)
		{
			return false;
		}
		SSvPilot pL = GetPL(pilotIdx);
		if (pL == null)
		{
			return false;
		}
		return Request(PilotMonsterClearRequest.Create(pL.uid, mS.uid), delegate(bool success, ServerWebResponse response)
		{
			if (success && response is PilotMonsterClearResponse pilotMonsterClearResponse)
			{
				UpdateMSList(pilotMonsterClearResponse.monster_list);
				UpdatePilotList(pilotMonsterClearResponse.pilot_list);
				UpdateUnitList(pilotMonsterClearResponse.unit_list);
				UpdateSupportList(pilotMonsterClearResponse.supporter_list);
			}
			if (del != null)
			{
				del(success);
			}
		}, true, new ServerWebAccessManager.ErrorMessageHandler(BattleFinCheck.ErrMsgHandler));
	}

	/// <summary>
	/// A sortie callback uses "as", so del gets null for the response when the server returns
	/// another response type. Nothing in the model is updated here.
	/// </summary>
	public bool SortieRaidNpcEvent(int unit_idx, Action<bool, EventRaidNpcSortieResponse> del = null)
	{
		return Request(EventRaidNpcSortieRequest.Create(unit_idx), delegate(bool success, ServerWebResponse response)
		{
			EventRaidNpcSortieResponse arg = response as EventRaidNpcSortieResponse;
			if (del != null)
			{
				del(success, arg);
			}
		}, true, new ServerWebAccessManager.ErrorMessageHandler(BattleFinCheck.ErrMsgHandler));
	}

	public bool SortieRaidNpcEventAlliance(int unit_idx, long uniq_id, Action<bool, EventAllianceRaidNpcSortieResponse> del = null)
	{
		return Request(EventAllianceRaidNpcSortieRequest.Create(unit_idx, uniq_id), delegate(bool success, ServerWebResponse response)
		{
			EventAllianceRaidNpcSortieResponse arg = response as EventAllianceRaidNpcSortieResponse;
			if (del != null)
			{
				del(success, arg);
			}
		}, true, new ServerWebAccessManager.ErrorMessageHandler(BattleFinCheck.ErrMsgHandler));
	}

	/// <summary>
	/// Sends the EventId given at construction together with the chosen unit.
	/// </summary>
	public bool SortieColosseum(int unitId, Action<bool, EventArenaSortieResponse> del = null)
	{
		return Request(EventArenaSortieRequest.Create(EventId, unitId), delegate(bool success, ServerWebResponse response)
		{
			EventArenaSortieResponse arg = response as EventArenaSortieResponse;
			if (del != null)
			{
				del(success, arg);
			}
		}, true, new ServerWebAccessManager.ErrorMessageHandler(BattleFinCheck.ErrMsgHandler));
	}

	public bool SortieColosseumExam(int unitId, Action<bool, PracticeArenaSortieResponse> del = null)
	{
		return Request(PracticeArenaSortieRequest.Create(PracticeId, unitId), delegate(bool success, ServerWebResponse response)
		{
			PracticeArenaSortieResponse arg = response as PracticeArenaSortieResponse;
			if (del != null)
			{
				del(success, arg);
			}
		}, true, new ServerWebAccessManager.ErrorMessageHandler(BattleFinCheck.ErrMsgHandler));
	}

	public bool PracticeArenaLastSortieResult(Action<bool, PracticeArenaLastSortieResultResponse> del = null)
	{
		return Request(PracticeArenaLastSortieResultRequest.Create(), delegate(bool success, ServerWebResponse response)
		{
			PracticeArenaLastSortieResultResponse arg = response as PracticeArenaLastSortieResultResponse;
			if (del != null)
			{
				del(success, arg);
			}
		}, true, new ServerWebAccessManager.ErrorMessageHandler(BattleFinCheck.ErrMsgHandler));
	}

	/// <summary>
	/// is_view is sent as 1 or 0. Only the unit list is refreshed, because renaming touches no
	/// card.
	/// </summary>
	public bool SetUnitName(string name, int unit_idx, bool is_view, Action<bool> del = null)
	{
		SSvUnit unit = GetUnit(unit_idx);
		if (unit == null)
		{
			return false;
		}
		return Request(MonsterUnitNameSetRequest.Create(name, unit_idx, is_view ? 1 : 0), delegate(bool success, ServerWebResponse response)
		{
			if (success && response is MonsterUnitNameSetResponse monsterUnitNameSetResponse)
			{
				UpdateUnitList(monsterUnitNameSetResponse.unit_list);
			}
			if (del != null)
			{
				del(success);
			}
		}, true, new ServerWebAccessManager.ErrorMessageHandler(BattleFinCheck.ErrMsgHandler));
	}
}

/*
 * Runs the unit composition screen. Setup wires handlers to the view's events and picks the
 * starting tab. From then on the controller paints pages of mobile suit, pilot and supporter
 * cards, and the unit decks, from the data model. It checks each drop or removal against unit
 * state and cost before asking the data model to send the change. It also launches sorties for
 * raid, alliance raid, colosseum and colosseum exam events. The screen switches between a unit
 * list mode and a unit edit mode, and m_Stack keeps the mode that was left so Back can return to
 * it. Setup must run before any handler fires, because every handler reads dataModel and view.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class UnitComposeController : MonoBehaviour
{
	/// <summary>
	/// Set once in Setup and read by every handler afterwards; nothing in this class checks them
	/// for null.
	/// </summary>
	private UnitComposeDataModel dataModel;
	private UnitComposeView view;

	/// <summary>
	/// mode holds the enum default None until Setup sets UnitList; the touch handlers act only in
	/// UnitEdit.
	/// </summary>
	private enum Mode {
		None,
		UnitList,
		UnitEdit
	}

	private Mode mode;

	public enum TabType {
		MS,
		PILOT,
		SUPPORT
	}

	/// <summary>
	/// Both messages are localized once, when the component instance is created, and reused for
	/// every card that needs the alert text.
	/// </summary>
	private readonly string alertMsg = "[FFFFFF]" + Localization.Localize("UNIT_SYNTHESIS_MATERIAL");
	private readonly string mismatchMsg = "[FFFFFF]" + Localization.Localize("UNIT_TYPE_MISMATCH");

	/// <summary>
	/// OnClickEdit pushes the mode being left and Back pops it; a null pop means there is nothing
	/// to go back to.
	/// </summary>
	private ObjectStacker m_Stack = new ObjectStacker();

	void OnEnable()
	{
	}

	void OnDisable()
	{
	}

	/// <summary>
	/// Must be called once before the screen is used. Subscribing again would register every
	/// handler a second time.
	/// </summary>
	public void Setup(UnitComposeDataModel dataModel, UnitComposeView view)
	{
		this.dataModel = dataModel;
		this.view = view;

		view.onInitPager += OnInitPager;
		view.onSelectCard += OnSelectCard;
		view.onSelectSlot += OnSelectSlot;
		view.onAllowDrag += OnAllowDrag;
		view.onDropSlot += OnDropSlot;
		// Tapping a supporter slot shares OnSelectSlot with the normal slots; that method tells
		// the card kinds apart by type.
		view.onSelectSupporterSlot += OnSelectSlot;
		view.onDropSupporterSlot += OnDropSupport;
		view.onRemoveCard += OnRemoveCard;
		view.onRemoveSupporterCard += OnRemoveSupporterCard;
		view.onChangePager += OnChangePager;
		view.onUnitNameSet += OnUnitNameSet;

		view.onCostInfo += OnCostInfo;

		view.onSortie += OnSortie;
		view.onSortieError += OnSortieError;

		view.isEnableDrag = true;

		// Raid events show the unit name and no event info. Colosseum modes show event info and no
		// unit name. Both kinds switch the view into event mode with their own sortie label, while
		// any other type leaves event mode off.
		switch (dataModel.EventType) {
		case UnitComposeDataModel.Type.EventRaid:
		case UnitComposeDataModel.Type.EventRaidAlliance:
			view.ShowEventInfo = false;
			view.ShowUnitName = true;
			view.IsEventMode = true;
			view.EventLabel = Localization.Localize("EVENT_BUTTON_SORTIE");
			break;
		case UnitComposeDataModel.Type.Colosseum:
		case UnitComposeDataModel.Type.ColosseumExam:
			view.ShowEventInfo = true;
			view.ShowUnitName = false;
			view.IsEventMode = true;
			view.EventLabel = Localization.Localize("COLOSSEUM_BUTTON_SORTIE");
			view.EventInfo = dataModel.EventInfo;
			break;
		default:
			view.ShowEventInfo = false;
			view.ShowUnitName = true;
			view.IsEventMode = false;
			break;
		}
		// The synthesis type follows the tab being shown, falling back to MS when neither the
		// pilot nor the support pager is current.
		view.onSynthesis += () => {
			SynthesisDataModel.SynthType type = SynthesisDataModel.SynthType.MS;
			if (view.CurrentPager == view.PilotPager) {
				type = SynthesisDataModel.SynthType.PL;
			} else if (view.CurrentPager == view.SupportPager) {
				type = SynthesisDataModel.SynthType.SP;
			}
			var args = new KeyValuePair<string, object>("synth_type", type);
			SceneManager.ChangeScene("synthesis", SceneManager.Type.Object, true, args);
		};
		view.onUnitAssign += OnUnitAssign;
		// Back's return value is dropped here; an empty mode stack simply makes the button do
		// nothing.
		view.onBack += () => {
			Back();
		};
		view.onTouchStartCard += OnTouchStartCard;
		view.onTouchEndCard += OnTouchEndCard;

		view.MSPager.onUpdatePage += UpdateMSPage;
		view.PilotPager.onUpdatePage += UpdatePilotPage;
		view.SupportPager.onUpdatePage += UpdateSupportPage;
		view.CheckUnitStatus += CheckUnitStatus;

		// Unit pages are filled by coroutines so card setup can be spread over frames; the
		// supporter deck has its own pager running beside the unit pager.
		view.UnitPager.onUpdatePageAsync += UpdateUnitPageAsync;
		view.UnitSupporterPager.onUpdatePageAsync += UpdateUnitPageAsyncSupporter;
		view.UnitPager.onActivatePage += ActivateUnitPage;

		view.onChecked += (type) => {
			dataModel.SelectedType = type;
			view.UnitListDispType = type;
		};

		// Switches the display type on list items already built, without reloading the list.
		view.onChangeUnitListDispType += (type) => {
			Transform[] items = view.UnitList.GetItems();
			if (items != null) {
				foreach (Transform item in items) {
					UnitComposeUnitListItem unitListItem = item.GetComponent<UnitComposeUnitListItem>();
					unitListItem.Switching(dataModel, type);
				}
			}
		};


		view.onUpdateUnitList += OnUpdateUnitList;

		// Starts the pager of whichever tab is checked and records its selection type. The support
		// tab records SelectedType 2 but keeps display type 0, which is the MS tab's value.
		if (view.MSTab.isChecked) {
			RestartMSPager();
			dataModel.SelectedType = 0;
			view.UnitListDispType = 0;
		}
		if (view.PilotTab.isChecked) {
			RestartPilotPager();
			dataModel.SelectedType = 1;
			view.UnitListDispType = 1;
		}
		if (view.SupportTab.isChecked) {
			RestartSupportPager();
			dataModel.SelectedType = 2;
			view.UnitListDispType = 0;
		}

		// Builds the unit pager before the list so RestartUnitList can read the pager's current
		// page as its start index.
		RestartUnitPager();
		RestartUnitList();
		mode = Mode.UnitList;

		// Called once here so the sort menu and the possession counter match the starting tab.
		OnChangePager();
	}

	/// <summary>
	/// Returns false when the stack is empty or holds an unknown mode, so the caller can handle the
	/// back action itself. Example: OnClickEdit pushed UnitList, so Back pops UnitList, reloads the
	/// list at the current unit page and slides the unit browser out.
	/// </summary>
	public bool Back()
	{
		object modeObj = m_Stack.Pop();
		if (modeObj == null) {
			return false;
		}

		Mode prevMode = (Mode)modeObj;
		switch (prevMode) {
		case Mode.UnitList:
			mode = Mode.UnitList;
			RestartUnitList(view.UnitPager.NowPage);
			view.SlideOutUnitBrowser(view.UnitPager.NowPage);
			return true;
		case Mode.UnitEdit:
			mode = Mode.UnitEdit;
			RestartUnitPager(view.UnitPager.NowPage);
			view.SlideInUnitBrowser(view.UnitPager.NowPage);
			return true;
		default:
			return false;
		}

	}


	/// <summary>
	/// Zero-pads both numbers to three digits, so 7 of 150 suits shows as "007/150". Nothing is
	/// written when no card pager matches.
	/// </summary>
	private void UpdatePossessions()
	{
		if (view.CurrentPager == view.MSPager) {
			view.Possessions = string.Format("{0:D3}/{1:D3}", dataModel.HasMSNum, dataModel.MaxMSNum);
		} else if (view.CurrentPager == view.PilotPager) {
			view.Possessions = string.Format("{0:D3}/{1:D3}", dataModel.HasPilotNum, dataModel.MaxPilotNum);
		} else if (view.CurrentPager == view.SupportPager) {
			view.Possessions = string.Format("{0:D3}/{1:D3}", dataModel.HasSupportNum, dataModel.MaxSupportNum);
		}
	}

	/// <summary>
	/// Counts colors over the candidate suit plus every other member of the unit. Race 98 counts
	/// toward the player's nation color, and races listed in ExtraCostUpColors count under their
	/// own value. Each color seen n times, with n at least 2, adds n-1, and the sum is capped at 2.
	/// Example: counts {color A: 2, color B: 3} give 1+2=3, which is capped to 2. A null suit, or
	/// no nation data, gives 0.
	/// </summary>
	private int CalcExtraCostBonus(SSvUnit unit, SSvMobileSuit ms = null)
	{
		int bonus = 0;
		SSvNationBaseData nationBaseData = DataContext.GetNationBaseData(PlayerContext.nationID);
		if (nationBaseData != null) {
			int color = nationBaseData.color;
			Dictionary<int, int> countMap = new Dictionary<int, int>();

			if (ms != null) {
				// Adds one to a color's tally, creating the entry on first sight.
				Action<int> func = (race) => {
					if (countMap.ContainsKey(race)) {
						countMap[race]++;
					} else {
						countMap.Add(race, 1);
					}
				};

				SSvMobileSuitBaseData _ms = DataContext.GetMobileSuitBaseData(ms.mid);
				if (_ms != null) {
					if (_ms.race == 98) {
						func.Invoke(color);
					}
					int[] extraCostUpColors = dataModel.ExtraCostUpColors;
					if (extraCostUpColors != null && Array.IndexOf(extraCostUpColors, _ms.race) >= 0) {
						func.Invoke(_ms.race);
					}
				}

				// Skips the member with the candidate's uid, so a suit already in the unit is not
				// counted twice.
				for (int i = 0; i < unit.monster_list.Length; i++) {
					SSvMobileSuitRef msRef = unit.monster_list[i];
					if (msRef.uid != ms.uid) {
						_ms = DataContext.GetMobileSuitBaseData(msRef.mid);
						if (_ms != null) {
							if (_ms.race == 98) {
								func.Invoke(color);
							}
							int[] extraCostUpColors = dataModel.ExtraCostUpColors;
							if (extraCostUpColors != null && Array.IndexOf(extraCostUpColors, _ms.race) >= 0) {
								func.Invoke(_ms.race);
							}
						}
					}
				}
			}

			foreach (int val in countMap.Values) {
				if (val >= 2) {
					bonus += val - 1;
				}
			}
		}

		return Mathf.Min(bonus, 2);
	}

	/// <summary>
	/// Gives 0 unless the candidate suit is new to the unit and the unit has supporter cost
	/// entries. Each entry adds its bonus_cost only when the candidate makes the needed count
	/// exact, so a requirement that is already met before the drop adds nothing.
	/// </summary>
	private int CalcSupportCostBonus(SSvUnit unit, SSvMobileSuit ms = null)
	{
		int bonus = 0;
		SSvSupporterSkillCost[] supCosts = unit.supporter_cost;
		if (supCosts != null && ms != null) {
			if (!Array.Exists(unit.monster_list, (t) => {
				return t.uid == ms.uid;
			})) {
				for (int i = 0; i < supCosts.Length; i++) {
					SSvSupporterSkillCost supCost = unit.supporter_cost[i];
					// Fetched inside the loop because the fixed-race branch below overwrites
					// baseData with member data, and the next entry needs the candidate's own data
					// again.
					SSvMobileSuitBaseData baseData = DataContext.GetMobileSuitBaseData(ms.mid);
					// A negative race means the entry accepts any race. Example: need_num 3, other
					// members counted as {A: 2, B: 1}, candidate race A. No race has reached 3
					// yet, and A's count 2 equals need_num-1, so the bonus is added.
					if (supCost.race < 0) {
						Dictionary<int, int> countMap = new Dictionary<int, int>();
						Action<int> func = (race) => {
							if (countMap.ContainsKey(race)) {
								countMap[race]++;
							} else {
								countMap.Add(race, 1);
							}
						};
						// True when some race among the other members already meets need_num, in
						// which case this entry gives no bonus for the candidate.
						Func<bool> func2 = () => {
							foreach (KeyValuePair<int, int> kvp in countMap) {
								if (kvp.Value >= supCost.need_num) {
									return true;
								}
							}
							return false;
						};

						for (int j = 0; j < unit.monster_list.Length; j++) {
							SSvMobileSuitRef msRef = unit.monster_list[j];
							if (msRef.uid == ms.uid) {
								continue;
							}
							SSvMobileSuitBaseData _ms2 = DataContext.GetMobileSuitBaseData(msRef.mid);
							if (_ms2 == null) {
								continue;
							}
							func.Invoke(_ms2.race);
						}
						if (!func2.Invoke()) {
							// A race absent from the other members can only complete the set when
							// a single suit is needed.
							if (!countMap.ContainsKey(baseData.race)) {
								if (supCost.need_num == 1) {
									bonus += supCost.bonus_cost;
								}
							} else if (countMap[baseData.race] == supCost.need_num - 1) {
								bonus += supCost.bonus_cost;
							}
						}
						countMap.Clear();
					} else if (baseData.race == supCost.race) {
						int count = 1;
						for (int j = 0; j < unit.monster_list.Length; j++) {
							SSvMobileSuitRef msRef = unit.monster_list[j];
							if (msRef.uid == ms.uid) {
								continue;
							}
							baseData = DataContext.GetMobileSuitBaseData(msRef.mid);
							if (baseData == null) {
								continue;
							}
							if (baseData.race != supCost.race) {
								continue;
							}
							count++;
						}
						if (supCost.need_num == count) {
							bonus += supCost.bonus_cost;
						}
					}
				}
			}
		}
		return bonus;
	}

	/// <summary>
	/// Result codes: -1 for no unit, 2 when view_state is 5, 6 or 7 (the states CanUnitSortie
	/// reports as sortie, return or reinforcement), 1 when checkCost is set and the cost is over
	/// the limit, otherwise 0. Example: cost 30, cost_max 25, cost_max_extra 4 gives 30 &gt; 29, so
	/// 1.
	/// </summary>
	private int CanUnitCompose(SSvUnit dstUnit, bool checkCost = true)
	{
		if (dstUnit == null) {
			return -1;
		}
		switch (dstUnit.view_state) {
		case 5:
		case 6:
		case 7:
			return 2;
		default:
			if (checkCost && dstUnit.cost > dstUnit.cost_max + dstUnit.cost_max_extra) {
				return 1;
			}
			return 0;
		}
	}

	/// <summary>
	/// Skips the stored-cost check and compares the cost after the drop against cost_max plus the
	/// two bonuses passed in, not cost_max_extra. Example: cost 20, suit cost 8, cost_max 25,
	/// bonuses 2 and 1 give 28 &lt;= 28, so 0.
	/// </summary>
	private int CanUnitComposeByMS(SSvUnit dstUnit, SSvMobileSuit ms, int extraCost, int supportCost)
	{
		int ret = CanUnitCompose(dstUnit, false);
		if (ret != 0) {
			return ret;
		}
		int addCost = 0;
		if (ms != null) {
			SSvMobileSuitBaseData _ms = DataContext.GetMobileSuitBaseData(ms.mid);
			if (_ms != null) {
				addCost = _ms.cost;
			}
			// view_uidx is one-based, and 0 means the suit belongs to no unit. A suit taken from a
			// locked unit blocks the move with 2.
			if (ms.view_uidx != 0) {
				SSvUnit unit = dataModel.GetUnit(ms.view_uidx - 1);
				if (unit != null) {
					switch (unit.view_state) {
					case 5:
					case 6:
					case 7:
						return 2;
					}
					// Moving a suit inside the same unit does not change its total cost.
					if (unit == dstUnit) {
						addCost = 0;
					}
				}
			}
		}
		// Runs before the comparison, so the cost panel shows the preview with the bonuses whether
		// or not the drop fits.
		view.UpdateUnitCostInfo(dstUnit.cost, dstUnit.cost_max, extraCost, supportCost);
		if (dstUnit.cost + addCost > dstUnit.cost_max + extraCost + supportCost) {
			return 1;
		}
		return 0;
	}

	/// <summary>
	/// Checks the stored cost first, then refuses a pilot whose current unit is in a locked state.
	/// </summary>
	private int CanUnitComposeByPilot(SSvUnit dstUnit, SSvPilot pilot)
	{
		int ret = CanUnitCompose(dstUnit, true);
		if (ret != 0) {
			return ret;
		}
		if (pilot != null && pilot.view_uidx != 0) {
			SSvUnit unit = dataModel.GetUnit(pilot.view_uidx - 1);
			if (unit != null) {
				switch (unit.view_state) {
				case 5:
				case 6:
				case 7:
					return 2;
				}
			}
		}
		return 0;
	}

	/// <summary>
	/// Same as the pilot check, but reads the supporter's unit from view_uidx - 1 without first
	/// testing for 0.
	/// </summary>
	private int CanUnitComposeBySupport(SSvUnit dstUnit, SSvSupporter support)
	{
		int ret = CanUnitCompose(dstUnit, true);
		if (ret != 0) {
			return ret;
		}
		if (support != null) {
			SSvUnit unit = dataModel.GetUnit(support.view_uidx - 1);
			if (unit != null) {
				switch (unit.view_state) {
				case 5:
				case 6:
				case 7:
					return 2;
				}
			}
		}
		return 0;
	}

	/// <summary>
	/// Warning asks the player to confirm before sortie, while Error stops with a message.
	/// </summary>
	enum CanSortie
	{
		Ok,
		Warning,
		Error
	};

	/// <summary>
	/// errMsg always gets a message, even for Ok. The [STR_01] word is the sortie word for normal
	/// and raid types and the entry word for colosseum types. Errors are tested first: unit state,
	/// each suit's state 4 or stamina under 100, zero total HP, or every suit unsuited to the
	/// ground. Warnings follow, each returning at the first hit: NPC level and HP requirements, a
	/// partial ground mismatch, a pilot below 100, then a supporter below 100.
	/// </summary>
	private CanSortie CanUnitSortie(SSvUnit unit, ref string errMsg)
	{
		string msgTypeTmp = string.Empty;
		if(dataModel.EventType == UnitComposeDataModel.Type.Normal || dataModel.EventType == UnitComposeDataModel.Type.EventRaid || dataModel.EventType == UnitComposeDataModel.Type.EventRaidAlliance) {	
			msgTypeTmp = Localization.Localize("UNIT_SORTIE");
		} else if(dataModel.EventType == UnitComposeDataModel.Type.Colosseum || dataModel.EventType == UnitComposeDataModel.Type.ColosseumExam) {
			msgTypeTmp = Localization.Localize("UNIT_ENTRY");
		}
		errMsg = Localization.Localize("UNIT_ERROR_CANT_SORTIE").Replace("[STR_01]", msgTypeTmp);

		if (unit == null) {
			return CanSortie.Error;
		}

		switch (unit.view_state) {
		case 5:
			errMsg = Localization.Localize("UNIT_ERROR_CANT_SORTIE_FOR_UNDER_A_SORTIE").Replace("[STR_01]", msgTypeTmp);
			return CanSortie.Error;
		case 6:
			errMsg = Localization.Localize("UNIT_ERROR_CANT_SORTIE_FOR_UNDER_A_RETURN").Replace("[STR_01]", msgTypeTmp);
			return CanSortie.Error;
		case 7:
			errMsg = Localization.Localize("UNIT_ERROR_CANT_SORTIE_FOR_UNDER_A_REINFORCEMENT").Replace("[STR_01]", msgTypeTmp);
			return CanSortie.Error;
		case 3:
			errMsg = Localization.Localize("UNIT_ERROR_CANT_SORTIE_FOR_UNDER_REPAIR").Replace("[STR_01]", msgTypeTmp);
			return CanSortie.Error;
		}

		int totalHP = 0;
		int maxLv = 0;
		bool out_of_grounf_flag = true;
		bool isTypeMismatch = false;
		// Members not found in the owned suit list add no HP, so a unit whose suits are all
		// missing ends with totalHP 0 and fails below.
		for (int i = 0; i < unit.monster_list.Length; i++) {
			Tuple<int, SSvMobileSuit> pack = dataModel.GetMSById(unit.monster_list[i].uid);
			if (pack != null) {
				SSvMobileSuit ms = pack.Item2;
				switch (ms.view_state) {
				// This state stops the sortie with the generic message set at the top.
				case 4:
					return CanSortie.Error;
				}
				if (ms.stamina < 100) {
					errMsg = Localization.Localize("UNIT_ERROR_CANT_SORTIE_FOR_STAMINA_IS_ZERO").Replace("[STR_01]", msgTypeTmp);
					return CanSortie.Error;
				}
				totalHP += ms.cur_hp;
				maxLv = Mathf.Max(ms.lv, maxLv);
				SSvMobileSuitBaseData baseData = DataContext.GetMobileSuitBaseData(ms.mid);
				// The flag starts true and any suited member clears it, so it stays set only when
				// no member has base data that fits the ground type.
				if (baseData != null) {
					if (IsTypeMismatch(baseData)) {
						isTypeMismatch = true;
					} else {
						out_of_grounf_flag = false;
					}
				}
			}
		}
		if (totalHP == 0) {
			errMsg = Localization.Localize("UNIT_ERROR_CANT_SORTIE_NG").Replace("[STR_01]", msgTypeTmp);
			return CanSortie.Error;
		}

		if (out_of_grounf_flag) {
			errMsg = Localization.Localize("UNIT_ERROR_CANT_SORTIE_NG").Replace("[STR_01]", msgTypeTmp);
			return CanSortie.Error;
		}

		SSvNPCUnitInfo npcUnitInfo = null;
		// NPC requirements are looked up only for the two raid types; other types skip the level
		// and HP warnings.
		if(dataModel.EventType == UnitComposeDataModel.Type.EventRaid || dataModel.EventType == UnitComposeDataModel.Type.EventRaidAlliance) {
			npcUnitInfo = DataContext.GetNPCUnitInfo(7, dataModel.EventId, dataModel.EventGrade);
		}
		if (npcUnitInfo != null) {
			if (maxLv < npcUnitInfo.need_max_lv) {
				errMsg = Localization.Localize("UNIT_WARNING_SORTIE_MS_LEVEL_TOO_LOW").Replace("[STR_01]", msgTypeTmp);
				return CanSortie.Warning;
			}
			if (totalHP < npcUnitInfo.need_total_hp) {
				errMsg = Localization.Localize("UNIT_WARNING_SORTIE_MS_HP_TOO_LOW").Replace("[STR_01]", msgTypeTmp);
				return CanSortie.Warning;
			}
		}

		if (isTypeMismatch) {
			errMsg = Localization.Localize("UNIT_WARNING_NOT_PROPER_UNIT").Replace("[STR_01]", msgTypeTmp);
			return CanSortie.Warning;
		}

		foreach (SSvMobileSuitRef msRef in unit.monster_list) {
			// Members missing from the list are skipped here as in the loop above.
			Tuple<int, SSvMobileSuit> msPack = dataModel.GetMSById(msRef.uid);
			if (msPack == null) {
				continue;
			}
			long pid = msPack.Item2.ride_puid;
			Tuple<int, SSvPilot> pilotPack = dataModel.GetPilotById(pid);
			if (pilotPack != null) {
				SSvPilot pilot = pilotPack.Item2;
				if (pilot != null) {
					if (pilot.cur_hp < 100) {
						// The message's value placeholder is filled with the same 100 that the
						// check compares against.
						errMsg = Localization.Localize("UNIT_WARNING_PILOT_STAMINA").Replace("[VALUE_01]", 100.ToString()).Replace("[STR_01]", msgTypeTmp);
						return CanSortie.Warning;
					}
				}
			}
		}

		Tuple<int, SSvSupporter> spPack = dataModel.GetSupportById(unit.supporter.uid);
		if (spPack != null) {
			SSvSupporter support = spPack.Item2;
			if (support != null) {
				if (support.stamina < 100) {
					errMsg = Localization.Localize("UNIT_WARNING_SUPPORT_STAMINA").Replace("[VALUE_01]", 100.ToString()).Replace("[STR_01]", msgTypeTmp);
					return CanSortie.Warning;
				}
			}
		}

		return CanSortie.Ok;
	}

	private bool CanAssignUnit(SSvUnit unit)
	{
		if (unit != null && unit.monster_list != null && unit.monster_list.Length > 0) {
			if (unit.view_state != 5 && unit.view_state != 6 && unit.view_state != 7) {
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Restarts only the card pagers that already show a page. With withUnit it also rebuilds the
	/// unit pagers and rebinds the list items to fresh unit data, and the possession counter is
	/// updated either way.
	/// </summary>
	private void Refresh(bool withUnit = false)
	{
		if (view.MSPager.NowPage >= 0) {
			RestartMSPager();
		}
		if (view.PilotPager.NowPage >= 0) {
			RestartPilotPager();
		}
		if (view.SupportPager.NowPage >= 0) {
			RestartSupportPager();
		}
		if (withUnit) {
			RestartUnitPager();
			UpdateUnitList();
		}
		UpdatePossessions();
	}

	/// <summary>
	/// Ceiling division for the page count: 25 suits in 12-slot decks give (25+11)/12 = 3 pages,
	/// and 0 suits give 0 pages. The pilot and support versions below work the same way.
	/// </summary>
	private void RestartMSPager()
	{
		int slot = view.MSDeckPrefab.SlotCount;
		int pageMax = (dataModel.GetMSIndexCount() + slot - 1) / slot;
		view.MSPager.Restart(pageMax);
	}

	private void RestartPilotPager()
	{
		int slot = view.PilotDeckPrefab.SlotCount;
		int pageMax = (dataModel.GetPilotIndexCount() + slot - 1) / slot;
		view.PilotPager.Restart(pageMax);
	}

	private void RestartSupportPager()
	{
		int slot = view.SupportDeckPrefab.SlotCount;
		int pageMax = (dataModel.GetSupportIndexCount() + slot - 1) / slot;
		view.SupportPager.Restart(pageMax);
	}

	private void RestartUnitPager()
	{
		RestartUnitPager(view.UnitPager.NowPage);
	}

	/// <summary>
	/// One page per unit. Both unit pagers restart with the same count and index so the suit deck
	/// and the supporter deck stay on the same unit.
	/// </summary>
	private void RestartUnitPager(int index)
	{
		int pageMax = dataModel.UnitCount;
		view.UnitPager.Restart(pageMax, index);
		view.UnitSupporterPager.Restart(pageMax, index);
	}

	private void RestartUnitList()
	{
		RestartUnitList(view.UnitPager.NowPage);
	}

	/// <summary>
	/// Hides both deck containers and reloads the list from scratch, starting at index.
	/// </summary>
	private void RestartUnitList(int index)
	{
		view.ShowUnitContainer(false);
		view.ShowSupporterContainer(false);
		int pageMax = dataModel.UnitCount;
		view.UnitList.gameObject.SetActive(true);
		view.UnitList.ClearItem();
		view.UnitList.StartLoad(pageMax, index);
	}

	private string GetGroundName(int mapType)
	{
		string key = string.Empty;
		switch (mapType) {
		case 0:
			key = "OTHER_MAP_TYPE_EARTH";
			break;
		case 1:
			key = "OTHER_MAP_TYPE_SPACE";
			break;
		case 2:
			key = "OTHER_MAP_TYPE_WOODS";
			break;
		case 3:
			key = "OTHER_MAP_TYPE_DESERT";
			break;
		case 4:
			key = "OTHER_MAP_TYPE_SNOWFIELD";
			break;
		case 5:
			key = "OTHER_MAP_TYPE_WILDERNESS";
			break;
		case 6:
			key = "OTHER_MAP_TYPE_CITY";
			break;
		}
		return Localization.Localize(key);
	}

	private bool IsTypeMismatch(SSvMobileSuitBaseData baseData)
	{
		return UnitComposeUtil.IsTypeMismatch(dataModel.GroundType, baseData);
	}

	/// <summary>
	/// Only sets the alert; a card that now fits the ground keeps whatever message it had.
	/// </summary>
	private void UpdateCardMismatch(CardView card, SSvMobileSuitBaseData baseData)
	{
		if (IsTypeMismatch(baseData)) {
			card.StatusMsg = mismatchMsg;
			card.StatusIcon = CardView.Status.Alert;
			card.LayoutCondition();
		}
	}

	/// <summary>
	/// viewUnitIdx is one-based, and 0 skips the unit lookup. A material card becomes undraggable
	/// and shows the alert, which overrides any sortie icon set just before. LayoutCondition runs
	/// only when one of those marks was applied.
	/// </summary>
	private void UpdateCardStatus(CardView card, int viewState, int viewUnitIdx, bool isMaterial)
	{
		bool inSortie = false;
		bool isDraggable = true;

		if (viewUnitIdx > 0) {
			SSvUnit unit = dataModel.GetUnit(viewUnitIdx - 1);
			if (unit != null) {
				switch (unit.view_state) {
				case 5:
				case 6:
				case 7:
					inSortie = true;
					card.StatusIcon = CardView.Status.Sortie;
					break;
				}
			}
		}
		if (isMaterial) {
			inSortie = true;
			isDraggable = false;
			card.StatusMsg = alertMsg;
			card.StatusIcon = CardView.Status.Alert;
		}
		CardView.IDraggable dr = card as CardView.IDraggable;
		if (dr != null) {
			dr.IsDraggable = isDraggable;
		}
		if (inSortie) {
			card.LayoutCondition();
		}
		card.SetStatus(false, true);
		card.Picture.color = Color.white;
	}

	/// <summary>
	/// Example with 25 suits and 12 slots: page 2 gives offset 24 and count min(1, 12) = 1. Slot 0
	/// is filled, and slots 1 to 11 are cleared with CardId -1. A page past the end gives a
	/// negative count, so every slot is cleared.
	/// </summary>
	private void UpdateMSPage(int page, Transform container)
	{
		CardDeckView slotDeck = container.GetComponentInChildren<CardDeckView>();
		if (slotDeck != null) {
			int offset = page * slotDeck.SlotCount;
			int count = Mathf.Min(dataModel.GetMSIndexCount() - offset, slotDeck.SlotCount);
			int i = 0;
			for (; i < count; i++) {
				int ms = dataModel.GetMSBySort(offset + i);
				MSCardView slot = (slotDeck[i] as MSCardView);
				if (slot != null) {
					SSvMobileSuit msData = CardUtils.SetupCard(slot, ms, dataModel);
					SSvMobileSuitBaseData baseData = msData != null ? DataContext.GetMobileSuitBaseData(msData.mid) : null;
					if (baseData != null) {
						UpdateCardMismatch(slot, baseData);
						UpdateCardStatus(slot, msData.view_state, msData.view_uidx, baseData.flag_material != 0);
					}
				}
			}
			for (; i < slotDeck.SlotCount; i++) {
				CardView card = slotDeck[i];
				card.CardId = -1;
				card.SetStatus(true, false);
			}
		}
	}

	/// <summary>
	/// Same paging as the suit page, without the ground mismatch mark.
	/// </summary>
	private void UpdatePilotPage(int page, Transform container)
	{
		CardDeckView slotDeck = container.GetComponentInChildren<CardDeckView>();
		if (slotDeck != null) {
			int offset = page * slotDeck.SlotCount;
			int count = Mathf.Min(dataModel.GetPilotIndexCount() - offset, slotDeck.SlotCount);
			int i = 0;
			for (; i < count; i++) {
				int pilot = dataModel.GetPilotBySort(offset + i);
				PilotCardView slot = (slotDeck[i] as PilotCardView);
				if (slot != null) {
					SSvPilot pilotData = CardUtils.SetupCard(slot, pilot, dataModel);
					SSvPilotBaseData baseData = pilotData != null ? DataContext.GetPilotBaseData(pilotData.pid) : null;
					if (baseData != null) {
						UpdateCardStatus(slot, pilotData.view_state, pilotData.view_uidx, baseData.flag_material != 0);
					}
				}
			}
			for (; i < slotDeck.SlotCount; i++) {
				CardView card = slotDeck[i];
				card.CardId = -1;
				card.SetStatus(true, false);
			}
		}
	}

	/// <summary>
	/// Passes unit index 0 and not-material, so supporter cards never get a sortie or material mark
	/// here.
	/// </summary>
	private void UpdateSupportPage(int page, Transform container)
	{
		CardDeckView slotDeck = container.GetComponentInChildren<CardDeckView>();
		if (slotDeck != null) {
			int offset = page * slotDeck.SlotCount;
			int count = Mathf.Min(dataModel.GetSupportIndexCount() - offset, slotDeck.SlotCount);
			int i = 0;
			for (; i < count; i++) {
				int supportId = dataModel.GetSupportBySort(offset + i);
				SupportCardView slot = (slotDeck[i] as SupportCardView);
				if (slot != null) {
					SSvSupporter supporter = CardUtils.SetupCard(slot, supportId, dataModel);
					if (supporter != null) {
						UpdateCardStatus(slot, supporter.view_state, 0, false);
					}
				}
			}
			for (; i < slotDeck.SlotCount; i++) {
				CardView card = slotDeck[i];
				card.CardId = -1;
				card.SetStatus(true, false);
			}
		}
	}

	/// <summary>
	/// page is the unit index; flag decides whether the stored cost is checked as well as the unit
	/// state.
	/// </summary>
	private bool CheckUnitStatus(int page, bool flag)
	{
		int ret = CanUnitCompose(dataModel.GetUnit(page), flag);
		if (ret == 0) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// Waits one frame before filling a present supporter card. An empty slot gets CardId -1. The
	/// slot status is 1 when the unit cannot be composed (cost ignored) or the supporter tab is not
	/// selected, and 0 otherwise.
	/// </summary>
	private IEnumerator UpdateUnitPageAsyncSupporter(int page, Transform container)
	{
		SupporterDeckView deckView = container.GetChild(0).GetComponent<SupporterDeckView>();

		if (deckView != null)
		{
			SupporterSlotView supporterSlotview = deckView.SupporterSlot;

			if (supporterSlotview != null) {
				SSvSupporter supporter = dataModel.GetSupporter(page);
				if (supporter != null) {
					yield return null;
					Tuple<int,SSvSupporter> supporterPack = CardUtils.SetupCardById(supporterSlotview.Supporter, supporter.uid, dataModel);
					if (supporterPack != null) {
						supporterSlotview.Supporter.StatusMsg = string.Empty;
						supporterSlotview.Supporter.LayoutCondition();
					}
				} else {
					supporterSlotview.Supporter.CardId = -1;
				}
			}
		}
		SupporterSlotView.Status status = (SupporterSlotView.Status)(CanUnitCompose(dataModel.GetUnit(page), false) != 0 || dataModel.SelectedType != 2 ? 1 : 0);
		SupporterSlotView supporterSlot = deckView.SupporterSlot;
		supporterSlot.Lock(true);
		supporterSlot.SetSlotStatus(status);
	}

	/// <summary>
	/// Yields one frame before each filled slot so loading a deck is spread over frames. Each slot
	/// gets the suit card, its ground mismatch mark and its pilot card. Empty slots get CardId -1
	/// for both cards, and once all slots are painted every slot is given one shared status and
	/// locked.
	/// </summary>
	private IEnumerator UpdateUnitPageAsync(int page, Transform container)
	{
		UnitDeckView deck = container.GetChild(0).GetComponent<UnitDeckView>();
		if (deck != null) {
			SSvUnit unit = dataModel.GetUnit(page);
			if (unit != null) {
				{
					int i = 0;
					while (i < deck.SlotCount) {
						SlotView slot = deck[i];
						if (slot != null) {
							SSvMobileSuitRef msRef = dataModel.GetMSRefInUnit(unit, i);
							if (msRef != null) {
								yield return null;
								Tuple<int, SSvMobileSuit> msPack = CardUtils.SetupCardById(slot.MS, msRef.uid, dataModel);
								if (msPack != null && msPack.Item2 != null) {
									SSvMobileSuitBaseData baseData = DataContext.GetMobileSuitBaseData(msPack.Item2.mid);
									if (baseData != null) {
										UpdateCardMismatch(slot.MS, baseData);
									}
									// A suit in view_state 2 with no other icon has its status
									// message cleared.
									if (slot.MS.StatusIcon == CardView.Status.None && msPack.Item2.view_state == 2) {
										slot.MS.StatusMsg = string.Empty;
										slot.MS.LayoutCondition();
									}
									Tuple<int, SSvPilot> pilotPack = CardUtils.SetupCardById(slot.Pilot, msPack.Item2.ride_puid, dataModel);
									if (pilotPack != null  && pilotPack.Item2 != null) {
										slot.Pilot.Layer = true;
										if (pilotPack.Item2.view_state == 2) {
											slot.Pilot.StatusMsg = string.Empty;
											slot.Pilot.LayoutCondition();
										}
									} else {
										slot.Pilot.Layer = false;
										CardUtils.LoadPilotTexture(slot.Pilot, msPack.Item2.ride_pid, msPack.Item2.mid);
										slot.Pilot.CardId = -100;
									}
								}
							} else {
								slot.MS.CardId = -1;
								slot.Pilot.CardId = -1;
							}
						}
						i++;
					}
				}
				// Status 1 when the unit is locked or over its stored cost, 0 otherwise.
				SlotView.Status status = (SlotView.Status)(CanUnitCompose(unit, true) != 0 ? 1 : 0);
				{
					int i = 0;
					while (i < deck.SlotCount) {
						SlotView slot = deck[i];
						if (slot != null) {
							slot.SetSlotStatus(status);
							slot.Lock(true);
						}
						i++;
					}
				}
			}
		}
	}


	/// <summary>
	/// Refreshes the header for the unit page that became active, showing the stored extra cost and
	/// no support bonus.
	/// </summary>
	private void ActivateUnitPage(int page, Transform container)
	{
		SSvUnit unit = dataModel.GetUnit(page);
		if (unit != null) {
			view.UpdateUnitStatus(CommonDef.GetUnitStatusMessage(unit.view_state, unit.is_active != 0));
			view.UpdateUnitCostInfo(unit.cost, unit.cost_max, unit.cost_max_extra, 0);
			view.UnitName = unit.unit_name;
		}
	}

	/// <summary>
	/// Cards that do not implement IDraggable are always draggable.
	/// </summary>
	private bool IsDraggable(CardView card)
	{
		CardView.IDraggable dr = card as CardView.IDraggable;
		if (dr != null) {
			return dr.IsDraggable;
		}
		return true;
	}


	private void OnInitPager(CardBrowserView.Pager pager)
	{
		if (pager == view.MSPager) {
			RestartMSPager();
		} else if (pager == view.PilotPager) {
			RestartPilotPager();
		} else if (pager == view.SupportPager) {
			RestartSupportPager();
		}
	}

	/// <summary>
	/// Builds the whole sorted list so the detail view can page through it. pos is the tapped
	/// card's sorted index, or 0 when it is not found.
	/// </summary>
	private void OnSelectCard(CardView card)
	{
		if (card is MSCardBaseView) {
			int pos = 0;
			SSvMobileSuit[] mss = new SSvMobileSuit[dataModel.GetMSIndexCount()];
			for (int i = 0; i < mss.Length; i++) {
				int msIndex = dataModel.GetMSBySort(i);
				if (msIndex == card.CardId) {
					pos = i;
				}
				mss[i] = dataModel.GetMS(msIndex);
			}
			CardUtils.ShowMSDetail(mss, pos, dataModel, base.gameObject);
		} else if (card is PilotCardBaseView) {
			int pos = 0;
			SSvPilot[] pls = new SSvPilot[dataModel.GetPilotIndexCount()];
			for (int i = 0; i < pls.Length; i++) {
				int plIndex = dataModel.GetPilotBySort(i);
				if (plIndex == card.CardId) {
					pos = i;
				}
				pls[i] = dataModel.GetPL(plIndex);
			}
			CardUtils.ShowPilotDetail(pls, pos, dataModel, base.gameObject);
		} else if (card is SupportCardBaseView) {
			int pos = 0;
			SSvSupporter[] sps = new SSvSupporter[dataModel.GetSupportIndexCount()];
			for (int i = 0; i < sps.Length; i++) {
				int spIndex = dataModel.GetSupportBySort(i);
				if (spIndex == card.CardId) {
					pos = i;
				}
				sps[i] = dataModel.GetSP(spIndex);
			}
			CardUtils.ShowSupportDetail(sps, pos, dataModel, base.gameObject);
		}
	}

	/// <summary>
	/// Lists the unit's members in posmask order, skipping suits not in the owned list. The pilot
	/// branch also drops suits without an owned pilot. A card not found in the result is shown from
	/// index 0.
	/// </summary>
	private void OnSelectSlot(CardView card)
	{
		if (card is MSCardBaseView) {
			SSvUnit unit = dataModel.GetUnit(view.UnitPager.NowPage);
			SSvMobileSuit[] mss = unit.monster_list.Where((msRef) => {
				return dataModel.GetMSById(msRef.uid) != null;
			}).OrderBy((msRef) => {
				return msRef.posmask;
			}).Select((msRef) => {
				return dataModel.GetMSById(msRef.uid).Item2;
			}).ToArray();
			int pos = -1;
			SSvMobileSuit ms = dataModel.GetMS(card.CardId);
			if (ms != null) {
				pos = Array.FindIndex(mss, (_ms) => {
					return ms.uid == _ms.uid;
				});
			}
			CardUtils.ShowMSDetail(mss, Mathf.Max(0, pos), dataModel, base.gameObject);
		} else if (card is PilotCardBaseView) {
			SSvUnit unit = dataModel.GetUnit(view.UnitPager.NowPage);
			SSvPilot[] pls = unit.monster_list.Where((msRef) => {
				return dataModel.GetMSById(msRef.uid) != null;
			}).OrderBy((msRef) => {
				return msRef.posmask;
			}).Select((msRef) => {
				return dataModel.GetMSById(msRef.uid).Item2;
			}).Where((ms) => {
				return dataModel.GetPilotById(ms.ride_puid) != null;
			}).Select((ms) => {
				return dataModel.GetPilotById(ms.ride_puid).Item2;
			}).ToArray();
			int pos = -1;
			SSvPilot pilot = dataModel.GetPL(card.CardId);
			if (pilot != null) {
				pos = Array.FindIndex(pls, (_pilot) => {
					return pilot.uid == _pilot.uid;
				});
			}
			CardUtils.ShowPilotDetail(pls, Mathf.Max(0, pos), dataModel, base.gameObject);
		} else if (card is SupportCardBaseView) {
			CardUtils.ShowSupportDetail(card.CardId, dataModel, base.gameObject);
		}
	}

	/// <summary>
	/// Drags are refused while a server request is pending, for undraggable cards, and for suits or
	/// pilots in states 4 to 7. Supporter cards are not checked for state.
	/// </summary>
	private bool OnAllowDrag(CardView card)
	{
		if (dataModel.IsConnecting) {
			return false;
		}
		if (!IsDraggable(card)) {
			return false;
		}
		if (card is MSCardView) {
			SSvMobileSuit ms = dataModel.GetMS(card.CardId);
			if (ms != null) {
				if (ms.view_state == 4 || ms.view_state == 5 || ms.view_state == 6 || ms.view_state == 7) {
					return false;
				}
			}
		} else if (card is PilotCardView) {
			SSvPilot pilot = dataModel.GetPL(card.CardId);
			if (pilot != null) {
				if (pilot.view_state == 4 || pilot.view_state == 5 || pilot.view_state == 6 || pilot.view_state == 7) {
					return false;
				}
			}
		}
		return true;
	}

	/// <summary>
	/// Only code 2 stops the action, showing a dialog and doing a full refresh. Every other code,
	/// including 1 and -1, returns true.
	/// </summary>
	private bool PreCheckError(int errorCode)
	{
		switch (errorCode) {
		case 2:
			SimpleDialog.Open(Localization.Localize("UNIT_CAN_NOT_COMPOSE"), "overlay");
			Refresh(true);
			return false;
		}
		return true;
	}

	private void OnDropSupport(CardView card, CardView droppedCard)
	{
		int unitId = view.UnitPager.NowPage;
		SSvUnit dstUnit = dataModel.GetUnit(unitId);
		if (card is SupportCardView && droppedCard is SupportCardView) {
			SSvSupporter sup = dataModel.GetSP(droppedCard.CardId);
			int state = CanUnitComposeBySupport(dstUnit, sup);
			if (!PreCheckError(state)) {
				return;
			}
			// A false return means no request went out, so the view is refreshed at once to undo
			// the drop.
			if (!dataModel.SetUnitSupport(unitId, dstUnit.unit_fid, droppedCard.CardId, (bool isSuccess) => {
				// サーバ処理の完了
				Refresh(true);
			})) {
				Refresh();
			}
		}
	}

	private void OnRemoveSupporterCard(SupporterSlotView capslot, CardView capslotCard)
	{
		int unitId = view.UnitPager.NowPage;
		SSvUnit dstUnit = dataModel.GetUnit(unitId);
		if (capslotCard is SupportCardView) {
			SSvSupporter sup = dataModel.GetSP(capslotCard.CardId);
			int state = CanUnitComposeBySupport(dstUnit, sup);
			if (!PreCheckError(state)) {
				return;
			}
			// The callback refreshes the unit views only when the server reports success.
			if (!dataModel.ClearUnitSupporter(unitId, dstUnit.unit_fid, capslotCard.CardId, (bool ret) => {
				Refresh(ret);
			})) {
				Refresh();
			}
		}
	}

	/// <summary>
	/// Both branches act on the unit shown in the pager and use the same pattern: check, send, then
	/// refresh. The suit branch computes the bonuses with the dropped suit before the cost check.
	/// </summary>
	private void OnDropSlot(SlotView slot, CardView slotCard, CardView droppedCard)
	{
		int unitId = view.UnitPager.NowPage;
		SSvUnit dstUnit = dataModel.GetUnit(unitId);
		if (slotCard is MSCardView && droppedCard is MSCardView) {
			SSvMobileSuit ms = dataModel.GetMS(droppedCard.CardId);
			int extraCost = CalcExtraCostBonus(dstUnit, ms);
			int supportCost = CalcSupportCostBonus(dstUnit, ms);
			Action func = () => {
				if (!dataModel.SetUnitMS(unitId, droppedCard.CardId, slot.Index, (bool isSuccess) => {
					// サーバ処理の完了
					Refresh(true);
				})) {
					Refresh();
				}
			};
			int ret = CanUnitComposeByMS(dstUnit, ms, extraCost, supportCost);
			if (PreCheckError(ret)) {
				func();
			}
		} else if (slotCard is PilotCardView && droppedCard is PilotCardView) {
			int ret = CanUnitComposeByPilot(dstUnit, dataModel.GetPL(droppedCard.CardId));
			if (!PreCheckError(ret)) {
				return;
			}
			// The pilot is set onto the suit already in the slot. The second callback plays the
			// effect and sound when the suit and the pilot both have their flags set.
			if (!dataModel.SetMSPilot(slot.MS.CardId, droppedCard.CardId, (bool isSuccess) => {
				// サーバ処理の完了
				Refresh(true);
			}, (bool isFirst) => {
				SSvMobileSuit ms = dataModel.GetMS(slot.MS.CardId);
				SSvPilot pilot = dataModel.GetPL(droppedCard.CardId);
				if (ms != null && pilot != null) {
					if (ms.is_esp_skl != 0 && pilot.is_esp_abi != 0) {
						((PilotCardView)slotCard).EspEffect = true;
    					SeManager.PlaySE(152);
					}
				}
			})) {
				Refresh();
			}
		}
	}

	private void OnRemoveCard(SlotView slot, CardView slotCard)
	{
		int unitId = view.UnitPager.NowPage;
		SSvUnit dstUnit = dataModel.GetUnit(unitId);
		if (slotCard is MSCardView) {
			// The suit being removed is already in the unit, so CalcSupportCostBonus returns 0 for
			// it and CanUnitComposeByMS adds no cost. In practice only the lock state can block a
			// removal.
			SSvMobileSuit ms = dataModel.GetMS(slotCard.CardId);
			int extraCost = CalcExtraCostBonus(dstUnit, ms);
			int supportCost = CalcSupportCostBonus(dstUnit, ms);
			int ret = CanUnitComposeByMS(dstUnit, ms, extraCost, supportCost);
			if (!PreCheckError(ret)) {
				return;
			}
			if (!dataModel.ClearUnitMS(unitId, slotCard.CardId, (bool ret2) => {
				Refresh(ret2);
			})) {
				Refresh();
			}
		} else if (slotCard is PilotCardView) {
			int ret = CanUnitComposeByPilot(dstUnit, dataModel.GetPL(slotCard.CardId));
			if (!PreCheckError(ret)) {
				return;
			}
			if (!dataModel.ClearMSPilot(slot.MS.CardId, slotCard.CardId, (bool ret2) => {
				Refresh(ret2);
			})) {
				Refresh();
			}
		}
	}

	/// <summary>
	/// While a suit is dragged in edit mode, previews the color bonus and tells every slot in the
	/// current deck whether the drop would fit. Receivers without SetSlotStatus are ignored.
	/// </summary>
	private void OnTouchStartCard(CardView card)
	{
		// ドラッグ操作開始

		if (mode != Mode.UnitEdit) {
			return;
		}

		if (!(card is MSCardView)) {
			return;
		}
		SSvUnit dstUnit = dataModel.GetUnit(view.UnitPager.NowPage);
		if (dstUnit == null) {
			return;
		}

		SSvMobileSuit ms = dataModel.GetMS(card.CardId);
		int extraCost = CalcExtraCostBonus(dstUnit, ms);
		int supportCost = CalcSupportCostBonus(dstUnit, ms);
		view.ShowExtraCostBonusEffect(extraCost);

		int ret = CanUnitComposeByMS(dstUnit, ms, extraCost, supportCost);
		SlotView.Status slotStatus = (SlotView.Status)(ret == 0 ? 0 : 1);
		view.UnitPager.NowContainer.BroadcastMessage("SetSlotStatus", slotStatus, SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// Removes the preview, resets slot status from the unit state alone, and restores the cost
	/// panel to the stored values.
	/// </summary>
	private void OnTouchEndCard(CardView card)
	{
		// ドラッグ操作終了

		if (mode != Mode.UnitEdit) {
			return;
		}

		if (!(card is MSCardView)) {
			return;
		}

		SSvUnit dstUnit = dataModel.GetUnit(view.UnitPager.NowPage);
		if (dstUnit == null) {
			return;
		}

		view.HideExtraCostBonusEffect();

		int ret = CanUnitCompose(dstUnit, false);
		SlotView.Status slotStatus = (SlotView.Status)(ret == 0 ? 0 : 1);
		view.UnitPager.NowContainer.BroadcastMessage("SetSlotStatus", slotStatus, SendMessageOptions.DontRequireReceiver);
		view.UpdateUnitCostInfo(dstUnit.cost, dstUnit.cost_max, dstUnit.cost_max_extra, 0);
	}

	/// <summary>
	/// Does nothing while a request is pending or either unit pager is still updating. When the
	/// status request goes out, the assign dialog and the drag-drop panel are built at once. act1
	/// fills them in when the response arrives and does nothing if the dialog has already closed.
	/// </summary>
	private void OnUnitAssign()
	{
		if (dataModel.IsConnecting) {
			return;
		}
		if (view.UnitPager.IsUpdating || view.UnitSupporterPager.IsUpdating) {
			return;
		}

		FieldmapDialogUnitAssign unitAssign = null;
		DragDropView dragdropView = null;
		Action<bool> act1 = new Action<bool>((success) => {
			if (unitAssign == null) {
				return;
			}
			unitAssign.BaseList = view.unitAssignComm.getUnitFieldList();
			unitAssign.SourceList = view.unitAssignComm.getAssignUnitMovePredictionList();
			unitAssign.DestinationListMax = view.unitAssignComm.GetUnitAssignDestinationMax();
			unitAssign.SetSelectGrid(new FieldDef.Grid());
		});
		if (view.unitAssignComm.RequestGetUnitAssignStatus(act1, new ServerWebAccessManager.ErrorMessageHandler(BattleFinCheck.ErrMsgHandler))) {

			UIManager.BeginGroup(UnitComposeMain.groupName);
			unitAssign = UIManager.Instantiate("Assets/Resources/Prefabs/Fieldmap/Dialogs/fielddialog_unit_assign.prefab", "ui").GetComponent<FieldmapDialogUnitAssign>();
			dragdropView = UIManager.InstantiatePanel("Assets/Resources/Prefabs/View/drag_drop.prefab", "ui").GetComponent<DragDropView>();
			UIManager.EndGroup();
			SingletonBase<SimMain>.Instance.HideAll();

			WindowBase window = unitAssign.GetComponentInChildren<WindowBase>();
			// The composition view stays inactive while the dialog is open. Closing destroys both
			// objects, shows the screen again and rebuilds every pager.
			window.OpenedDelegate = _ => {
				view.Activate = false;
			};
			window.ClosedDelegate = _ => {
				if (unitAssign != null) {
					UnityEngine.Object.Destroy(unitAssign.gameObject);
					unitAssign = null;
				}
				if (dragdropView != null)
				{
					UnityEngine.Object.Destroy(dragdropView.gameObject);
					unitAssign = null;
				}
				view.Activate = true;
				SingletonBase<SimMain>.Instance.ShowAll();
				Refresh(true);
			};
			window.CloseButtonDelegate = _ => {
				view.unitAssignComm.Abort();
			};

			// The dialog gets its own data model holding only units that have members, sharing the
			// suit, pilot and supporter lists.
			List<SSvUnit> unitList = new List<SSvUnit>();
			for (int i = 0; i < dataModel.UnitList.Length; i++) {
				SSvUnit unit = dataModel.UnitList[i];
				if (unit == null) {
					continue;
				}
				if (unit.monster_list == null || unit.monster_list.Length <= 0) {
					continue;
				}
				unitList.Add(unit);
			}
			UnitComposeDataModel unitDataModel = new UnitComposeDataModel(
													dataModel.MaxMSNum,
													dataModel.MaxSupportNum,
													dataModel.MaxPilotNum,
													dataModel.MSList,
													dataModel.PilotList,
													dataModel.SupportList,
													unitList.ToArray(),
													null,
													null,
													-1,
													UnitComposeDataModel.Type.Normal,
													0,
													0,
													string.Empty,
													string.Empty,
													0,
													0);

			unitAssign.WarInfo = view.unitAssignComm.WarInfo;
			unitAssign.DragDrop = dragdropView;
			unitAssign.OriginalUnitComposeDataModelDelegate = () => { return unitDataModel;};
			// On success the dialog closes and the server's updated lists replace the local ones.
			// On failure the buttons are enabled again. The error handler also closes the dialog
			// and returns false.
			unitAssign.OKButtonCallback = () => {
				Action<bool> act2 = new Action<bool>((success) => {
					if (success) {
						window.Close();
						dataModel.UpdateMSList(view.unitAssignComm.MsList);
						dataModel.UpdatePilotList(view.unitAssignComm.PilotList);
						dataModel.UpdateSupportList(view.unitAssignComm.SupportList);
						dataModel.UpdateUnitList(view.unitAssignComm.UnitList);
					} else {
						unitAssign.ButtonEnabled = true;
					}
				});
				ServerWebAccessManager.ErrorMessageHandler act3 = new ServerWebAccessManager.ErrorMessageHandler((resp) => {
					window.Close();
					// サーバの処理に失敗したので、アシスト画面を強制的に落とす
					return false;
				});
				if (view.unitAssignComm.RequestSetUnitAssignStatus(unitAssign.AssignList, act2, act3)) {
					unitAssign.ButtonEnabled = false;
				}
			};
			unitAssign.CancelButtonCallback = () => {
				unitAssign.ButtonEnabled = false;
			};

			// The detail dialog opens above the assign dialog, whose buttons stay disabled until
			// it closes. Its mismatch test uses the war's ground type, and its second predicate
			// always returns false.
			unitAssign.DetailButtonCallback = (_unitDataModelDlg, predict, no) => {
				unitAssign.ButtonEnabled = false;
				FieldmapDialogUnitDetail unitDetail = null;
				UIManager.BeginGroup(UnitComposeMain.groupName);
				unitDetail = UIManager.Instantiate("Assets/Resources/Prefabs/Fieldmap/Dialogs/fielddialog_unit_detail.prefab", "ui", UIAnchor.Side.Center, null, null, 20).GetComponent<FieldmapDialogUnitDetail>();
				UIManager.EndGroup();

				WindowBase _window = unitDetail.GetComponentInChildren<WindowBase>();
				_window.ClosedDelegate += _ => {
					if (unitDetail != null) {
						UnityEngine.Object.Destroy(unitDetail.gameObject);
						unitDetail = null;
					}
					unitAssign.ButtonEnabled = true;
				};
				unitDetail.Mode = FieldmapDialogUnitDetail.MODE.BATCH_ASSIGN;
				unitDetail.Setup(
					_unitDataModelDlg,
					(msData, targetGrid) => {
					return UnitComposeUtil.IsTypeMismatch(PlayerContext.warInfo.ground_type, msData.mid);
				},
					(predict2) => {
					return false;
				},
					predict,
					no,
					false,
					false);
				unitDetail.ToShopButtonCallback = () => {
					SSvUnit u = unitDetail.DataModel.GetUnit(unitDetail.UnitPager.NowPage);
					if (u != null) {
						CostDetailWindow.Open("ui_fore", u.view_cost_detail);
					}
				};

				unitDetail.UnitRefreshCallback = () => {
					FieldmapDialogUnitDetail dialog = unitDetail;
					this.view.unitAssignComm.UpdateSortieUnitDataExternal(null);
					dialog.Refresh();
				};
			};
		}
	}

	/// <summary>
	/// At shaderQuality 0 the containers are hidden while the sort menu is open. The menu is built
	/// for the current tab. A sort change saves the order, rebuilds the sort index and restarts
	/// that pager if it shows a page.
	/// </summary>
	private void OnChangePager()
	{
		Action beginSortCB = null;
		Action endSortCB = null;
		if (OptionContext.shaderQuality == 0) {
			beginSortCB = () => {
				if (mode == Mode.UnitList) {
					view.ShowCardContainer(false);
				} else {
					view.ShowContainer(false);
				}
			};
			endSortCB = () => {
				if (mode == Mode.UnitList) {
					view.ShowCardContainer(true);
				} else {
					view.ShowContainer(true);
				}
			};
		}

		if (view.CurrentPager == view.MSPager) {
			CardUtils.SetupCardSortMenu(dataModel.MSSortList, dataModel.MSSortItemLabel, dataModel.SortOrderLabel, view.transform, delegate {
				dataModel.SaveMSSortList();
				dataModel.MakeMSSortIndex();
				if (view.MSPager.NowPage >= 0) {
					RestartMSPager();
				}
			}, beginSortCB, endSortCB);
		} else if (view.CurrentPager == view.PilotPager) {
			CardUtils.SetupCardSortMenu(dataModel.PilotSortList, dataModel.PilotSortItemLabel, dataModel.SortOrderLabel, view.transform, delegate {
				dataModel.SavePilotSortList();
				dataModel.MakePilotSortIndex();
				if (view.PilotPager.NowPage >= 0) {
					RestartPilotPager();
				}
			}, beginSortCB, endSortCB);
		} else if (view.CurrentPager == view.SupportPager) {
			CardUtils.SetupCardSortMenu(dataModel.SupportSortList, dataModel.SupportSortItemLabel, dataModel.SortOrderLabel, view.transform, delegate {
				dataModel.SaveSupportSortList();
				dataModel.MakeSupportSortIndex();
				if (view.SupportPager.NowPage >= 0) {
					RestartSupportPager();
				}
			}, beginSortCB, endSortCB);
		}
		UpdatePossessions();
	}

	private void OnUnitNameSet()
	{
		// On success the name label is reloaded from the model's copy of the unit.
		UnitComposeNameWindow.Open(dataModel, view.UnitPager.NowPage, (bool success) => {
			if (success) {
				SSvUnit unitInfo = dataModel.GetUnit(view.UnitPager.NowPage);
				view.UnitName = unitInfo.unit_name;
			}
		});
	}

	private void OnCostInfo(int idx)
	{
		SSvUnit unitInfo = dataModel.GetUnit(idx);
		CostDetailWindow.Open("ui_fore",unitInfo.view_cost_detail);
	}

	/// <summary>
	/// Ok sorties at once. Warning asks for confirmation and sorties on OK. Error shows the
	/// message. For Warning and Error nothing opens when the message is empty.
	/// </summary>
	private void OnSortie()
	{
		int unitId = view.UnitPager.NowPage;
		string errMsg = null;
		SSvUnit unitInfo = dataModel.GetUnit(unitId);
		switch (CanUnitSortie(unitInfo, ref errMsg)) {
		case CanSortie.Ok:
			OnExecSortie(unitId);
			break;
		case CanSortie.Warning:
			if (!string.IsNullOrEmpty(errMsg)) {
				ConfirmDialog.Open(errMsg, "overlay", null, null, null, (Action)(() => { OnExecSortie(unitId); }));
			}
			break;
		case CanSortie.Error:
			if (!string.IsNullOrEmpty(errMsg)) {
				SimpleDialog.Open(errMsg, "overlay");
			}
			break;
		}
	}

	/// <summary>
	/// Uses the same sortie or entry word as CanUnitSortie.
	/// </summary>
	private void OnSortieError()
	{
		string msge = string.Empty;

		if(dataModel.EventType == UnitComposeDataModel.Type.Normal || dataModel.EventType == UnitComposeDataModel.Type.EventRaid || dataModel.EventType == UnitComposeDataModel.Type.EventRaidAlliance) {	
			msge = Localization.Localize("UNIT_SORTIE");
		} else if(dataModel.EventType == UnitComposeDataModel.Type.Colosseum || dataModel.EventType == UnitComposeDataModel.Type.ColosseumExam) {
			msge = Localization.Localize("UNIT_ENTRY");
		}
		string msg = Localization.Localize("UNIT_ERROR_NOT_SELECTED").Replace("[STR_01]", msge);

		SimpleDialog.Open(msg, "ui_fore");
	}

	/// <summary>
	/// Only the four event types start a sortie; Normal and any other type do nothing here.
	/// </summary>
	private void OnExecSortie(int unitId)
	{
		if (dataModel.EventType == UnitComposeDataModel.Type.Colosseum) {
			OnExecSortieColosseum(unitId);
		} else if (dataModel.EventType == UnitComposeDataModel.Type.ColosseumExam) {
			OnExecSortieColosseumExam(unitId);
		} else if (dataModel.EventType == UnitComposeDataModel.Type.EventRaid) {
			OnExecSortieEvent(unitId);
		} else if (dataModel.EventType == UnitComposeDataModel.Type.EventRaidAlliance) {
			OnExecSortieEventAlliance(unitId,dataModel.EventNpcUniqId);
		}
	}

	/// <summary>
	/// The translucent wall is added only when the request was actually sent. On success the battle
	/// manager loads additively with the response copied into the report, and the back action leads
	/// to report detail. On failure clearing the group removes the wall and restores the modal
	/// group.
	/// </summary>
	private void OnExecSortieEvent(int unitId)
	{
		string groupName = ModalDialog.GetGroupName();
		Action<bool, EventRaidNpcSortieResponse> act = ((bool isSuccess, EventRaidNpcSortieResponse res) => {
			if (isSuccess && res != null) {
				SceneManager.LoadAdditive("battle_manager");
				BattleManager.ReportBattleDetailResponse = new ReportBattleDetailResponse {
					battle_result = res.battle_result,
					battle_script = res.battle_script,
					cur_report    = res.cur_report,
					mons_a_list   = res.mons_a_list,
					mons_d_list   = res.mons_d_list,
					dead_msg_list = res.dead_msg_list,
					supporter_msg_list = res.supporter_msg_list,
					nation_a = res.nation_a,
					nation_d = res.nation_d,
					supp_a = res.supp_a,
					supp_d = res.supp_d,
				};
				ReportBattleDetailResponse detail = BattleManager.ReportBattleDetailResponse;
				BattleManager.BackSceneAction = delegate {
					KeyValuePair<string, object>[] args = new KeyValuePair<string, object>[]{
						new KeyValuePair<string, object>("event_mode", ReportDetail.ReportEventType.RAID),
						new KeyValuePair<string, object>("event_detail", detail),
					};
					SceneManager.ChangeScene("report_detail", SceneManager.Type.Object, false, args);
				};
				KeyValuePair<string, object>[] args2 = new KeyValuePair<string, object>[]{
					new KeyValuePair<string, object>("event_mode", ReportDetail.ReportEventType.RAID),
				};
				// Called before the scene change, on every sortie path.
				SceneManager.SetCurrentStack(false);
				SceneManager.ChangeScene("battle_scene", SceneManager.Type.Object, false, args2);
				return;
			} else {
				UIManager.ClearGroup(groupName);
				ModalDialog.BackGroupName(groupName);
			}
		});
		if (dataModel.SortieRaidNpcEvent(unitId, act)) {
			UIManager.BeginGroup(groupName);
			UIManager.Instantiate("Assets/Resources/Prefabs/System/wall_translucence.prefab", "ui_fore");
			UIManager.EndGroup();
		}
	}

	/// <summary>
	/// Like the raid sortie, but after the battle the player returns to the passive raid scene with
	/// no arguments, and the battle scene is told it came from the unit screen.
	/// </summary>
	private void OnExecSortieEventAlliance(int unit_idx, long uniq_id)
	{
		string groupName = ModalDialog.GetGroupName();
		Action<bool, EventAllianceRaidNpcSortieResponse> act = ((bool isSuccess, EventAllianceRaidNpcSortieResponse res) => {
			if (isSuccess && res != null) {
				SceneManager.LoadAdditive("battle_manager");
				BattleManager.ReportBattleDetailResponse = new ReportBattleDetailResponse {
					battle_result = res.battle_result,
					battle_script = res.battle_script,
					cur_report    = res.cur_report,
					mons_a_list   = res.mons_a_list,
					mons_d_list   = res.mons_d_list,
					dead_msg_list = res.dead_msg_list,
					supporter_msg_list = res.supporter_msg_list,
					nation_a = res.nation_a,
					nation_d = res.nation_d,
					up_report = res.up_report,
					down_report = res.down_report,
				};
				ReportBattleDetailResponse detail = BattleManager.ReportBattleDetailResponse;
				BattleManager.BackSceneAction = delegate {
					KeyValuePair<string, object>[] pairs = new KeyValuePair<string, object>[0];
					SceneManager.ChangeScene("event_passive_raid", SceneManager.Type.Object, true, pairs);
				};
				KeyValuePair<string, object>[] args = new KeyValuePair<string, object>[]{
					new KeyValuePair<string, object>("event_id", dataModel.EventId),
					new KeyValuePair<string, object>("event_mode", ReportDetail.ReportEventType.RAID_ALLIANCE),
					new KeyValuePair<string, object>("is_from_unit", true)
				};
				SceneManager.SetCurrentStack(false);
				SceneManager.ChangeScene("battle_scene", SceneManager.Type.Object, false, args);
				return;
			} else {
				UIManager.ClearGroup(groupName);
				ModalDialog.BackGroupName(groupName);
			}
		});
		if (dataModel.SortieRaidNpcEventAlliance(unit_idx, uniq_id, act)) {
			UIManager.BeginGroup(groupName);
			UIManager.Instantiate("Assets/Resources/Prefabs/System/wall_translucence.prefab", "ui_fore");
			UIManager.EndGroup();
		}
	}

	/// <summary>
	/// After the battle the back action opens the colosseum result with the event id, event info
	/// and stage name.
	/// </summary>
	private void OnExecSortieColosseum(int unitId)
	{
		string groupName = ModalDialog.GetGroupName();
		Action<bool, EventArenaSortieResponse> act = delegate(bool isSuccess, EventArenaSortieResponse res) {
			if (isSuccess && res != null) {
				SceneManager.LoadAdditive("battle_manager");
				BattleManager.ReportBattleDetailResponse = new ReportBattleDetailResponse {
					battle_result = res.battle_result,
					battle_script = res.battle_script,
					cur_report    = res.cur_report,
					up_report     = res.up_report,
					down_report   = res.down_report,
					mons_a_list   = res.mons_a_list,
					mons_d_list   = res.mons_d_list,
					dead_msg_list = res.dead_msg_list,
					supporter_msg_list = res.supporter_msg_list,
					nation_a = res.nation_a,
					nation_d = res.nation_d,
				};
				BattleManager.BackSceneAction = delegate {
					KeyValuePair<string, object>[] args = new KeyValuePair<string, object>[3];
					args[0] = new KeyValuePair<string, object>("event_id", dataModel.EventId);
					args[1] = new KeyValuePair<string, object>("event_info", dataModel.EventInfo);
					args[2] = new KeyValuePair<string, object>("name", dataModel.StageName);
					SceneManager.ChangeScene("colosseum_result", SceneManager.Type.Object, true, args);
				};
				KeyValuePair<string, object>[] array = new KeyValuePair<string, object>[2];
				array[0] = new KeyValuePair<string, object>("event_id", dataModel.EventId);
				array[1] = new KeyValuePair<string, object>("event_mode", ReportDetail.ReportEventType.COLOSSEUM);
				SceneManager.SetCurrentStack(false);
				SceneManager.ChangeScene("battle_scene", SceneManager.Type.Object, false, array);
				return;
			} else {
				UIManager.ClearGroup(groupName);
				ModalDialog.BackGroupName(groupName);
			}
		};
		if (dataModel.SortieColosseum(unitId, act)) {
			UIManager.BeginGroup(groupName);
			UIManager.Instantiate("Assets/Resources/Prefabs/System/wall_translucence.prefab", "ui_fore");
			UIManager.EndGroup();
		}
	}

	/// <summary>
	/// After the battle the back action first asks for the last sortie result. It then reads the
	/// tab and page from the previous scene, falling back to Exam and 0. The result window
	/// arguments are added only on the Exam tab with a response.
	/// </summary>
	private void OnExecSortieColosseumExam(int unitId)
	{
		string groupName = ModalDialog.GetGroupName();
		Action<bool, PracticeArenaSortieResponse> act = ((bool isSuccess, PracticeArenaSortieResponse res) => {
			if (isSuccess && res != null) {
				SceneManager.LoadAdditive("battle_manager");
				BattleManager.ReportBattleDetailResponse = new ReportBattleDetailResponse {
					battle_result = res.battle_result,
					battle_script = res.battle_script,
					cur_report    = res.cur_report,
					up_report     = res.up_report,
					down_report   = res.down_report,
					mons_a_list   = res.mons_a_list,
					mons_d_list   = res.mons_d_list,
					dead_msg_list = res.dead_msg_list,
					supporter_msg_list = res.supporter_msg_list,
					nation_a = res.nation_a,
					nation_d = res.nation_d,
				};
				ReportBattleDetailResponse detail = BattleManager.ReportBattleDetailResponse;
				BattleManager.BackSceneAction = delegate {
					dataModel.PracticeArenaLastSortieResult(new Action<bool, PracticeArenaLastSortieResultResponse>(delegate(bool p_isSuccess, PracticeArenaLastSortieResultResponse p_res) {
						ColosseumExamSelectController.ExamType examType = ColosseumExamSelectController.ExamType.Exam;
						int page = 0;
						if (SceneManager.PrevScene.args != null) {
							object obj;
							if (SceneManager.PrevScene.args.TryGetValue("tab_type", out obj)) {
								examType = (ColosseumExamSelectController.ExamType)obj;
							}
							if (SceneManager.PrevScene.args.TryGetValue("page", out obj)) {
								page = (int)obj;
							}
						}
						if (isSuccess && p_res != null && examType == ColosseumExamSelectController.ExamType.Exam) {
							KeyValuePair<string, object>[] args = new KeyValuePair<string, object>[]{
								new KeyValuePair<string, object>("window_title", p_res.result_title),
								new KeyValuePair<string, object>("window_info", p_res.result_msg),
								new KeyValuePair<string, object>("chara_id", p_res.chara_id),
								new KeyValuePair<string, object>("tab_type", examType),
								new KeyValuePair<string, object>("page", page)
							};
						SceneManager.ChangeScene("colosseum_exam", SceneManager.Type.Object, false, args);
						} else {
							KeyValuePair<string, object>[] args = new KeyValuePair<string, object>[]{
								new KeyValuePair<string, object>("tab_type", examType),
								new KeyValuePair<string, object>("page", page)
							};
						SceneManager.ChangeScene("colosseum_exam", SceneManager.Type.Object, false, args);
						}
					}));
				};
				KeyValuePair<string, object> event_id = new KeyValuePair<string, object>("event_id", dataModel.EventId);
				KeyValuePair<string, object> item = new KeyValuePair<string, object>("event_mode", ReportDetail.ReportEventType.COLOSSEUMEXAM);
				KeyValuePair<string, object>[] array = new KeyValuePair<string, object>[2];
				array[0] = event_id;
				array[1] = item;
				SceneManager.SetCurrentStack(false);
				SceneManager.ChangeScene("battle_scene", SceneManager.Type.Object, false, array);
				return;
			} else {
				UIManager.ClearGroup(groupName);
				ModalDialog.BackGroupName(groupName);
			}
		});
		if (dataModel.SortieColosseumExam(unitId, act)) {
			UIManager.BeginGroup(groupName);
			UIManager.Instantiate("Assets/Resources/Prefabs/System/wall_translucence.prefab", "ui_fore");
			UIManager.EndGroup();
		}
	}

	private void OnRefresh()
	{
		Refresh(false);
	}

	private void OnRefreshAll()
	{
		Refresh(true);
	}

	/// <summary>
	/// Called for each list item being bound. Indexes outside the unit list are ignored. The edit
	/// handler is attached only when src equals dst.
	/// </summary>
	private void OnUpdateUnitList(int src, int dst, GameObject go)
	{
		if (dst < 0 || dst >= dataModel.UnitCount) {
			return;
		}
		UnitComposeUnitListItem unitListItem = go.GetComponent<UnitComposeUnitListItem>();
		if (unitListItem == null) {
			return;
		}
		if (src == dst) {
			unitListItem.onClickEdit = new Action<int>(this.OnClickEdit);
		}
		SSvUnit unit = dataModel.UnitList[dst];
		unitListItem.Set(dataModel, unit, view.UnitListDispType);
	}

	/// <summary>
	/// Ignored while already editing. Otherwise the mode being left is pushed so Back can return to
	/// it.
	/// </summary>
	private void OnClickEdit(int idx)
	{
		if (mode == Mode.UnitEdit) {
			return;
		}

		m_Stack.Push(mode);
		mode = Mode.UnitEdit;
		RestartUnitPager(idx);
		view.SlideInUnitBrowser(idx);
	}

	/// <summary>
	/// Rebinds each existing item to the unit with the same unit_idx in the refreshed list; a unit
	/// no longer present is bound as null.
	/// </summary>
	private void UpdateUnitList()
	{
		Transform[] items = view.UnitList.GetItems();
		if (items != null) {
			foreach (Transform item in items) {
				UnitComposeUnitListItem li = item.GetComponent<UnitComposeUnitListItem>();
				SSvUnit unit = Array.Find(dataModel.UnitList, (t) => {
					return t.unit_idx == li.Unit.unit_idx;
				});
				li.Set(dataModel, unit, view.UnitListDispType);
			}
		}
	}
}

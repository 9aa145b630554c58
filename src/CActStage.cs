/*
 * Loads the static mission, floor-set, floor, placement and enemy-placement tables, and runs one
 * floor of a stage: its treasure boxes, heal stones, enemy drop boxes, enemy spawn triggers, guide
 * arrow and goal-area effect. Each lookup follows the same chain: mission, then floor set (chosen
 * by kaisou), then floor (stage_set.m_floor_idx taken modulo the filled slots), then placement
 * (stage_set.m_placement_idx taken the same way). CreateTable must run before any lookup. Load
 * must run before Init, because Init configures the appear areas that Load creates. Each frame,
 * Exec runs pack triggering, then the arrow, then the goal effect. All of these share m_en_pack_ok
 * and the enemy list in ActMainCore.m_enemy.
 */
using System;
using UnityEngine;

public class CActStage
{
	public static int STAGE_EFF_MAX = 500;

	/// <summary>
	/// Sizes m_item_box and bounds every item-box loop; CreateItemBox stops creating boxes once
	/// this many are in use.
	/// </summary>
	public static int STAGE_ITEM_BOX_MAX = 20;

	public static string[] s_stage_name = new string[]
	{
		"stg"
	};

	public static string[] s_stage_eye_pos_name = new string[]
	{
		"door_eye_pos_1",
		"door_eye_pos_2",
		"door_eye_pos_3",
		"door_eye_pos_4",
		"door_eye_pos_5",
		"door_eye_pos_6",
		"door_eye_pos_7"
	};

	/// <summary>
	/// The table fields below are filled by CreateTable and set back to null by ReleaseTable. Each
	/// table is indexed directly by its enum value, and the getters fall back to element 0 when
	/// that value is out of range.
	/// </summary>
	public static ActMissionData[] s_act_mission_data = null;

	public static ActFloorSetData[] s_act_floor_set_data = null;

	public static ActFloorData[] s_act_floor_data = null;

	public static ActPlacementData[] s_act_placement_data = null;

	public static ActPlacementEnData[] s_act_placement_en_data = null;

	/// <summary>
	/// Reset to 0 by Init.
	/// </summary>
	public int m_attack_uniq;

	/// <summary>
	/// Holds the place_stage slot that the SHOUKAN branch of ExecPlaceStage should re-arm, or -1
	/// for none. Only that branch clears it.
	/// </summary>
	public int m_shoukan_idx;

	/// <summary>
	/// Has one entry per place_stage slot (20). An entry is 1 once that pack has triggered, and
	/// from then on ExecPlaceStage calls SetStageEnemyAppear for the pack every frame. A pack whose
	/// not_appear partner is already 1 cannot trigger. Init resets every entry to 0.
	/// </summary>
	public int[] m_en_pack_ok;

	/// <summary>
	/// Frame countdown shared by all packs. ExecPlaceStage decrements it once per call, and
	/// SetStageEnemyAppear sets it to 15 after each spawn, so spawns come at least 15 frames apart.
	/// For example, a spawn at frame 100 blocks frames 101 to 114, and the next spawn can happen at
	/// frame 115.
	/// </summary>
	public int m_wave_wait_time;

	/// <summary>
	/// Holds 30 boxes, 6 for each of the 5 floor-set slots; Load uses index i * 6 + j.
	/// </summary>
	public CActTreBox[] m_trebox;

	/// <summary>
	/// Holds 10 stones, 2 for each of the 5 floor-set slots; Load uses index i * 2 + k.
	/// </summary>
	public CActHealStone[] m_heal_stone;

	/// <summary>
	/// Drop boxes created hidden by CreateItemBox and shown by DropItemBox when their linked enemy
	/// dies.
	/// </summary>
	public CActItemBox[] m_item_box;

	/// <summary>
	/// Found by name in Init; it stays null if no such object exists, and SetStageOnOff then does
	/// nothing.
	/// </summary>
	public GameObject m_stage_object;

	/// <summary>
	/// One trigger volume per place_stage slot (20). Load creates them, Init activates and sizes
	/// the ones needed by area-triggered packs, and Release destroys them.
	/// </summary>
	public GameObject[] m_appear_area;

	/// <summary>
	/// The arrow effect comes from CEffectManager.SetEffect; the idx and uniq pair below is the
	/// handle passed back to SetPosRot and EndEffect.
	/// </summary>
	public CEffect m_arrow;

	public int m_arrow_idx;

	public int m_arrow_uniq;

	/// <summary>
	/// Seconds the arrow stays visible (5 after SetArrow). The same value also drives the arrow's
	/// swing phase in SetArrowPosRot.
	/// </summary>
	public float m_arrow_timer;

	/// <summary>
	/// The target kind and index are chosen by CalcArrowType; the index is -1 for GOAL or when
	/// there is no target.
	/// </summary>
	public ACT_ARROW_TYPE m_arrow_tgt_type;

	public int m_arrow_tgt_idx;

	/// <summary>
	/// When true, ExecArrow does not count the timer down, so the arrow stays until ClearArrowType
	/// runs.
	/// </summary>
	public bool m_arrow_tgt_force;

	public int[] m_stage_eff_kaisou;

	public bool m_stage_off;

	/// <summary>
	/// An idx and uniq of -1 mean no goal-area effect exists yet. m_goal_area_eff_ok turns true
	/// once the effect has been placed and scaled.
	/// </summary>
	public int m_goal_area_eff_idx;

	public int m_goal_area_eff_uniq;

	public bool m_goal_area_eff_ok;

	/// <summary>
	/// Allocates the fixed-size arrays and fills every slot with an empty object, so later loops
	/// can read m_flag and m_model without null checks. Models are created later, in Load and
	/// CreateItemBox.
	/// </summary>
	public CActStage()
	{
		this.m_en_pack_ok = new int[20];
		this.m_trebox = new CActTreBox[30];
		this.m_heal_stone = new CActHealStone[10];
		this.m_item_box = new CActItemBox[CActStage.STAGE_ITEM_BOX_MAX];
		for (int i = 0; i < 30; i++)
		{
			this.m_trebox[i] = new CActTreBox();
		}
		for (int j = 0; j < 10; j++)
		{
			this.m_heal_stone[j] = new CActHealStone();
		}
		for (int k = 0; k < CActStage.STAGE_ITEM_BOX_MAX; k++)
		{
			this.m_item_box[k] = new CActItemBox();
		}
	}

	/// <summary>
	/// Checks kaisou against the mission's kaisou count. Out of range, it breaks and returns
	/// floor-set table entry 0; otherwise it resolves the floor set stored for that kaisou.
	/// </summary>
	public static ActFloorSetData GetActFloorSetData_kaisou(ActMissionData mission_data, ActStageSet stage_set, int kaisou)
	{
		if (kaisou < 0 || kaisou >= mission_data.kaisou)
		{
			ActDef.DEBUG_BREAK();
			return CActStage.s_act_floor_set_data[0];
		}
		ACT_FLOOR_SET floor_set = mission_data.floor_set_id[kaisou];
		return CActStage.GetActFloorSetData(floor_set);
	}

	public static ActFloorData GetActFloorData_kaisou(ActFloorSetData floor_set_data, ActStageSet stage_set, int kaisou)
	{
		ACT_FLOOR actFloorId = CActStage.GetActFloorId(floor_set_data, stage_set, kaisou);
		return CActStage.GetActFloorData(actFloorId);
	}

	/// <summary>
	/// Counts the non-NONE entries among the 5 slots, then picks floor_idx modulo that count and
	/// takes the absolute value, so only the first count slots can be chosen. For example, slots
	/// [A, B, C, NONE, NONE] give a count of 3; floor_idx 7 gives 7 % 3 = 1, which is B, and
	/// floor_idx -4 gives -1, then 1, which is B. With a count of 0 it breaks, and idx stays 0.
	/// </summary>
	public static ACT_FLOOR GetActFloorId(ActFloorSetData floor_set_data, ActStageSet stage_set, int kaisou)
	{
		int floor_idx = stage_set.m_floor_idx[kaisou];
		int count = 0;
		int idx = 0;
		for (int i = 0; i < 5; i++)
		{
			if (floor_set_data.floor_id[i] != ACT_FLOOR.NONE)
			{
				count++;
			}
		}
		if (count > 0)
		{
			idx = floor_idx % count;
			if (idx < 0)
			{
				idx = -idx;
			}
		}
		else
		{
			ActDef.DEBUG_BREAK();
		}
		if (idx < 0 || idx >= 5)
		{
			ActDef.DEBUG_BREAK();
			return ACT_FLOOR.STG01_S_ALL_01;
		}
		return floor_set_data.floor_id[idx];
	}

	/// <summary>
	/// Chooses a placement the same way GetActFloorId chooses a floor, using
	/// stage_set.m_placement_idx over the floor's 5 placement_id slots, then resolves that
	/// placement's data.
	/// </summary>
	public static ActPlacementData GetActPlacementData_kaisou(ActFloorData floor_data, ActStageSet stage_set, int kaisou)
	{
		int placement_idx = stage_set.m_placement_idx[kaisou];
		int count = 0;
		int idx = 0;
		for (int i = 0; i < 5; i++)
		{
			if (floor_data.placement_id[i] != ACT_PLACEMENT.NONE)
			{
				count++;
			}
		}
		if (count > 0)
		{
			idx = placement_idx % count;
			if (idx < 0)
			{
				idx = -idx;
			}
		}
		else
		{
			ActDef.DEBUG_BREAK();
		}
		if (idx < 0 || idx >= 5)
		{
			ActDef.DEBUG_BREAK();
			return CActStage.s_act_placement_data[0];
		}
		ACT_PLACEMENT place = floor_data.placement_id[idx];
		return CActStage.GetActPlacementData(place);
	}

	/// <summary>
	/// Each getter from here on treats the enum value as an array index, limited by the enum's
	/// first entry and MAX. An out-of-range value breaks and returns element 0 instead of throwing.
	/// </summary>
	public static ActMissionData GetActMissionData(ACT_MISSION mission)
	{
		if (mission < ACT_MISSION.STG01_MISSION_00 || mission >= ACT_MISSION.MAX)
		{
			ActDef.DEBUG_BREAK();
			return CActStage.s_act_mission_data[0];
		}
		return CActStage.s_act_mission_data[(int)mission];
	}

	public static ActFloorSetData GetActFloorSetData(ACT_FLOOR_SET floor_set)
	{
		if (floor_set < ACT_FLOOR_SET.STG01_FS_ALL_01 || floor_set >= ACT_FLOOR_SET.MAX)
		{
			ActDef.DEBUG_BREAK();
			return CActStage.s_act_floor_set_data[0];
		}
		return CActStage.s_act_floor_set_data[(int)floor_set];
	}

	private static ActFloorData GetActFloorData(ACT_FLOOR floor)
	{
		if (floor < ACT_FLOOR.STG01_S_ALL_00 || floor >= ACT_FLOOR.MAX)
		{
			ActDef.DEBUG_BREAK();
			return CActStage.s_act_floor_data[0];
		}
		return CActStage.s_act_floor_data[(int)floor];
	}

	private static ActPlacementData GetActPlacementData(ACT_PLACEMENT place)
	{
		if (place < ACT_PLACEMENT.STG01_F00_PL00 || place >= ACT_PLACEMENT.MAX)
		{
			ActDef.DEBUG_BREAK();
			return CActStage.s_act_placement_data[0];
		}
		return CActStage.s_act_placement_data[(int)place];
	}

	public static ActPlacementEnData GetActPlacementEnData(ACT_PLACEMENT_EN place_en)
	{
		if (place_en < ACT_PLACEMENT_EN.STG01_F00_PL00_000 || place_en >= ACT_PLACEMENT_EN.MAX)
		{
			ActDef.DEBUG_BREAK();
			return CActStage.s_act_placement_en_data[0];
		}
		return CActStage.s_act_placement_en_data[(int)place_en];
	}

	/// <summary>
	/// Follows floor, then the floor's prefab name, then the rank scene id, then that scene's
	/// shadow model. An out-of-range floor returns ACT_MDL_ID.NONE.
	/// </summary>
	public static ACT_MDL_ID GetActFloorID2ShadowName(ACT_FLOOR floor)
	{
		if (floor < ACT_FLOOR.STG01_S_ALL_00 || floor >= ACT_FLOOR.MAX)
		{
			ActDef.DEBUG_BREAK();
			return ACT_MDL_ID.NONE;
		}
		ActFloorData actFloorData = CActStage.GetActFloorData(floor);
		ACT_RANK_SCENE actRankSceneName2RankSceneID = ActDef.GetActRankSceneName2RankSceneID(actFloorData.floor_prefab_name);
		ActRankSceneData actRankSceneData = ActDef.GetActRankSceneData(actRankSceneName2RankSceneID);
		return actRankSceneData.shadow_mdl;
	}

	/// <summary>
	/// Reads all five tables into the static arrays through the ActLoadData singleton. It must run
	/// before any getter or before Load, Init or Exec.
	/// </summary>
	public static void CreateTable()
	{
		ActLoadData.s_instance.LoadFromBinaryFileTextReader<ActMissionData>(ref CActStage.s_act_mission_data, ACT_LOAD_DATA.MISSION_DATA);
		ActLoadData.s_instance.LoadFromBinaryFileTextReader<ActFloorSetData>(ref CActStage.s_act_floor_set_data, ACT_LOAD_DATA.FLOOR_SET_DATA);
		ActLoadData.s_instance.LoadFromBinaryFileTextReader<ActFloorData>(ref CActStage.s_act_floor_data, ACT_LOAD_DATA.FLOOR_DATA);
		ActLoadData.s_instance.LoadFromBinaryFileTextReader<ActPlacementData>(ref CActStage.s_act_placement_data, ACT_LOAD_DATA.PLACEMENT_DATA);
		ActLoadData.s_instance.LoadFromBinaryFileTextReader<ActPlacementEnData>(ref CActStage.s_act_placement_en_data, ACT_LOAD_DATA.PLACEMENT_EN_DATA);
	}

	/// <summary>
	/// Drops the table references. Getters called after this index null arrays until CreateTable
	/// runs again.
	/// </summary>
	public static void ReleaseTable()
	{
		CActStage.s_act_mission_data = null;
		CActStage.s_act_floor_set_data = null;
		CActStage.s_act_floor_data = null;
		CActStage.s_act_placement_data = null;
		CActStage.s_act_placement_en_data = null;
	}

	/// <summary>
	/// Creates the models for every non-NONE floor-set slot of the mission. The floor data is
	/// resolved with stage_set.m_kaisou for every slot i, not with i. Treasure boxes come from
	/// ActDef.act_load_param.takara[i, j], while heal stones come from the floor data. The method
	/// then builds the 20 appear areas and resets the goal effect handle.
	/// </summary>
	public void Load(ActStageSet stage_set, ACT_MISSION mission)
	{
		ActMissionData actMissionData = CActStage.GetActMissionData(mission);
		for (int i = 0; i < 5; i++)
		{
			if (actMissionData.floor_set_id[i] != ACT_FLOOR_SET.NONE)
			{
				ActFloorSetData actFloorSetData = CActStage.GetActFloorSetData(actMissionData.floor_set_id[i]);
				ActFloorData actFloorData = CActStage.GetActFloorData_kaisou(actFloorSetData, stage_set, stage_set.m_kaisou);
				for (int j = 0; j < 6; j++)
				{
					// Turns the slot pair into a flat index; for example, floor-set slot 2 and box
					// 3 give 2 * 6 + 3 = 15.
					int trebox_idx = i * 6 + j;
					this.m_trebox[trebox_idx].m_flag = false;
					// A treasure box is created only when it is flagged to appear and has a type;
					// otherwise the slot stays unflagged and has no model.
					if (ActDef.act_load_param.takara[i, j].is_appear != 0 && ActDef.act_load_param.takara[i, j].type != ACT_TREASURE_TYPE.NONE)
					{
						this.m_trebox[trebox_idx].m_flag = true;
						this.m_trebox[trebox_idx].m_model = new CModel();
						switch (ActDef.act_load_param.takara[i, j].type)
						{
						case ACT_TREASURE_TYPE.LV_1:
							this.m_trebox[trebox_idx].m_model.LoadNoCharaController(ACT_MDL_ID.DROP_ITEM01, ACT_CHARA_TYPE.NONE, -1);
							break;
						case ACT_TREASURE_TYPE.LV_2:
							this.m_trebox[trebox_idx].m_model.LoadNoCharaController(ACT_MDL_ID.DROP_ITEM02, ACT_CHARA_TYPE.NONE, -1);
							break;
						case ACT_TREASURE_TYPE.LV_3:
							this.m_trebox[trebox_idx].m_model.LoadNoCharaController(ACT_MDL_ID.DROP_ITEM03, ACT_CHARA_TYPE.NONE, -1);
							break;
						default:
							// An unknown treasure type breaks and then still loads the level 1
							// model, so the box exists.
							ActDef.DEBUG_BREAK();
							this.m_trebox[trebox_idx].m_model.LoadNoCharaController(ACT_MDL_ID.DROP_ITEM01, ACT_CHARA_TYPE.NONE, -1);
							break;
						}
						this.m_trebox[trebox_idx].m_model.m_mdl.transform.parent = ActMainCore.m_instance.gameObject.transform;
						this.m_trebox[trebox_idx].m_model.m_mdl.transform.position = new Vector3(ActDef.act_load_param.takara[i, j].x, ActDef.act_load_param.takara[i, j].y, ActDef.act_load_param.takara[i, j].z);
						// Tips the model -90 degrees about X, then turns it by the data's ang
						// value in degrees about Y.
						this.m_trebox[trebox_idx].m_model.m_mdl.transform.rotation = Quaternion.Euler(-90f, (float)ActDef.act_load_param.takara[i, j].ang, 0f);
						// The collision component carries the box index and the data's floor, idx
						// and uid values, so a hit can be traced back to this box.
						TreBoxCollision treBoxCollision = this.m_trebox[trebox_idx].m_model.m_mdl.AddComponent(typeof(TreBoxCollision)) as TreBoxCollision;
						if (treBoxCollision != null)
						{
							treBoxCollision.m_idx = trebox_idx;
							treBoxCollision.m_floor_no = ActDef.act_load_param.takara[i, j].floor;
							treBoxCollision.m_floor_idx = ActDef.act_load_param.takara[i, j].idx;
							treBoxCollision.m_uniq_id = ActDef.act_load_param.takara[i, j].uid;
						}
					}
				}
				for (int k = 0; k < 2; k++)
				{
					// Same flattening as the treasure boxes; for example, slot 4 and stone 1 give
					// 4 * 2 + 1 = 9.
					int stone_idx = i * 2 + k;
					this.m_heal_stone[stone_idx].m_flag = false;
					if (actFloorData.heal_stone[k].flag != 0)
					{
						this.m_heal_stone[stone_idx].m_flag = true;
						this.m_heal_stone[stone_idx].m_model = new CModel();
						// Heal stones use the DROP_ITEM01 model.
						this.m_heal_stone[stone_idx].m_model.LoadNoCharaController(ACT_MDL_ID.DROP_ITEM01, ACT_CHARA_TYPE.NONE, -1);
						this.m_heal_stone[stone_idx].m_model.m_mdl.transform.parent = ActMainCore.m_instance.gameObject.transform;
						this.m_heal_stone[stone_idx].m_model.m_mdl.transform.position = new Vector3(actFloorData.heal_stone[k].x, actFloorData.heal_stone[k].y, actFloorData.heal_stone[k].z);
						this.m_heal_stone[stone_idx].m_model.m_mdl.transform.rotation = Quaternion.identity;
						HealStoneCollision healStoneCollision = this.m_heal_stone[stone_idx].m_model.m_mdl.AddComponent(typeof(HealStoneCollision)) as HealStoneCollision;
						healStoneCollision.m_idx = stone_idx;
						// m_floor_no is the floor-set slot i, and m_floor_idx is the stone's
						// position within that slot.
						healStoneCollision.m_floor_no = i;
						healStoneCollision.m_floor_idx = k;
					}
				}
			}
		}
		// The 20 appear areas are instantiated from one prefab, parented under the main core and
		// left inactive. Init activates only those used by area-triggered packs.
		this.m_appear_area = new GameObject[20];
		for (int l = 0; l < 20; l++)
		{
			this.m_appear_area[l] = (UnityEngine.Object.Instantiate(ResourceLoader.Load("Assets/Resources/Prefabs/ActionUI/Action/appear_area.prefab")) as GameObject);
			this.m_appear_area[l].transform.parent = ActMainCore.m_instance.gameObject.transform;
			this.m_appear_area[l].SetActive(false);
		}
		// Sets -1 so that ExecStageEff creates a new goal-area effect instead of fetching one.
		this.m_goal_area_eff_idx = -1;
		this.m_goal_area_eff_uniq = -1;
	}

	public void SetNoUseFloor(ACT_MISSION mission, int kaisou)
	{
	}

	public void SetDrawFlag(ACT_MISSION mission, int kaisou, bool draw_flag)
	{
	}

	/// <summary>
	/// Cleans up every model created by Load and CreateItemBox and sets each reference to null,
	/// then destroys the 20 appear areas. The m_flag values are left as they were.
	/// </summary>
	public void Release()
	{
		for (int i = 0; i < 30; i++)
		{
			if (this.m_trebox[i].m_model != null)
			{
				this.m_trebox[i].m_model.Cleanup();
				this.m_trebox[i].m_model = null;
			}
		}
		for (int j = 0; j < 10; j++)
		{
			if (this.m_heal_stone[j].m_model != null)
			{
				this.m_heal_stone[j].m_model.Cleanup();
				this.m_heal_stone[j].m_model = null;
			}
		}
		for (int k = 0; k < CActStage.STAGE_ITEM_BOX_MAX; k++)
		{
			if (this.m_item_box[k].m_model != null)
			{
				this.m_item_box[k].m_model.Cleanup();
				this.m_item_box[k].m_model = null;
			}
		}
		for (int l = 0; l < 20; l++)
		{
			UnityEngine.Object.Destroy(this.m_appear_area[l]);
		}
	}

	/// <summary>
	/// Prepares the current floor. The floor set is chosen with the kaisou argument, while the
	/// floor and placement use stage_set.m_kaisou. For each of the 20 place_stage slots,
	/// area-triggered packs get an active, locked or unlocked, sized appear area, and all other
	/// slots have theirs hidden. The method then resets counters and the arrow, and calls
	/// CreateItemBox, CalcArrowType and SetArrow in that order.
	/// </summary>
	public void Init(ActStageSet stage_set, ACT_MISSION mission, int kaisou)
	{
		ActMissionData actMissionData = CActStage.GetActMissionData(mission);
		ActFloorSetData actFloorSetData = CActStage.GetActFloorSetData(actMissionData.floor_set_id[kaisou]);
		ActFloorData actFloorData = CActStage.GetActFloorData_kaisou(actFloorSetData, stage_set, stage_set.m_kaisou);
		ActPlacementData actPlacementData = CActStage.GetActPlacementData_kaisou(actFloorData, stage_set, stage_set.m_kaisou);
		for (int i = 0; i < 20; i++)
		{
			this.m_en_pack_ok[i] = 0;
			if (actPlacementData.place_stage[i].appear == ACT_EN_APPEAR.AREA || actPlacementData.place_stage[i].appear == ACT_EN_APPEAR.AREA_GROUP_ALL_DEAD || actPlacementData.place_stage[i].appear == ACT_EN_APPEAR.AREA_PL_IDX)
			{
				BoxCollider boxCollider = this.m_appear_area[i].GetComponent<BoxCollider>();
				// The collider is set to non-trigger here; SetFlagAppearArea later makes the
				// active ones triggers.
				boxCollider.isTrigger = false;
				AppearArea appearArea = this.m_appear_area[i].GetComponent<AppearArea>();
				if (appearArea != null)
				{
					if (!this.m_appear_area[i].activeSelf)
					{
						this.m_appear_area[i].SetActive(true);
					}
					// The lock is always cleared first, so only AREA_GROUP_ALL_DEAD slots start
					// locked. ExecPlaceStage unlocks them when their group condition is met.
					if (appearArea.lockFlag)
					{
						appearArea.lockFlag = false;
					}
					if (actPlacementData.place_stage[i].appear == ACT_EN_APPEAR.AREA_GROUP_ALL_DEAD)
					{
						appearArea.lockFlag = true;
					}
					if (actPlacementData.place_stage[i].appear == ACT_EN_APPEAR.AREA_PL_IDX)
					{
						// AREA_PL_IDX ties the area to the player index given in val5.
						appearArea.pl_lock = true;
						appearArea.pl_lock_pl_idx = actPlacementData.place_stage[i].val5;
					}
				}
				if (boxCollider != null)
				{
					// val and val2 set the centre's x and z, and val3 and val4 set the size's x
					// and z. The prefab's height is kept, and the centre y of half that height
					// places the box's base at the object's origin. For example, val = 10, val2 =
					// -4, val3 = 6, val4 = 8 and a height of 3 give a centre of (10, 1.5, -4) and
					// a size of (6, 3, 8).
					boxCollider.center = new Vector3((float)actPlacementData.place_stage[i].val, boxCollider.size.y / 2f, (float)actPlacementData.place_stage[i].val2);
					boxCollider.size = new Vector3((float)actPlacementData.place_stage[i].val3, boxCollider.size.y, (float)actPlacementData.place_stage[i].val4);
				}
			}
			else if (this.m_appear_area[i] != null && this.m_appear_area[i].activeSelf)
			{
				this.m_appear_area[i].SetActive(false);
			}
		}
		this.m_wave_wait_time = 0;
		this.m_attack_uniq = 0;
		this.m_shoukan_idx = -1;
		this.m_goal_area_eff_ok = false;
		this.m_goal_area_eff_idx = -1;
		this.m_goal_area_eff_uniq = -1;
		// GameObject.Find returns null when no active object has this name.
		this.m_stage_object = GameObject.Find("stg");
		this.m_arrow_tgt_force = false;
		this.m_arrow_tgt_type = ACT_ARROW_TYPE.NONE;
		this.m_arrow_tgt_idx = -1;
		// CreateItemBox reads ActMainCore.m_enemy, so enemies must already exist. CalcArrowType
		// must run before SetArrow, which needs its target.
		this.CreateItemBox(stage_set);
		this.CalcArrowType();
		this.SetArrow();
	}

	/// <summary>
	/// Picks the first match in priority order. First, the self player is carrying an enemy, which
	/// gives a forced GOAL arrow. Next, the first enemy in CATCH_LIVE. Next, the first enemy with
	/// m_target_flag. Last, the first defense player. If nothing matches, the previous target
	/// stays, which after Init is NONE. m_arrow_tgt_force is never set back to false here.
	/// </summary>
	public void CalcArrowType()
	{
		bool found = false;
		if (!found && ActMainCore.m_player[ActDef.m_self_id] != null && ActMainCore.m_player[ActDef.m_self_id].IsCalc() && ActMainCore.m_player[ActDef.m_self_id].CalcCatchEnemy())
		{
			this.m_arrow_tgt_type = ACT_ARROW_TYPE.GOAL;
			this.m_arrow_tgt_idx = -1;
			found = true;
			this.m_arrow_tgt_force = true;
		}
		if (!found)
		{
			for (int i = 0; i < 40; i++)
			{
				if (ActMainCore.m_enemy[i] != null && ActMainCore.m_enemy[i].IsCalc() && ActMainCore.m_enemy[i].m_catch_state == ACT_CATCH_STATE.CATCH_LIVE)
				{
					this.m_arrow_tgt_type = ACT_ARROW_TYPE.ENEMY;
					this.m_arrow_tgt_idx = i;
					found = true;
					break;
				}
			}
		}
		if (!found)
		{
			for (int j = 0; j < 40; j++)
			{
				if (ActMainCore.m_enemy[j] != null && ActMainCore.m_enemy[j].IsCalc() && ActMainCore.m_enemy[j].m_target_flag)
				{
					this.m_arrow_tgt_type = ACT_ARROW_TYPE.ENEMY;
					this.m_arrow_tgt_idx = j;
					found = true;
					break;
				}
			}
		}
		if (!found)
		{
			for (int k = 0; k < 6; k++)
			{
				if (ActMainCore.m_player[k] != null && ActMainCore.m_player[k].IsCalc() && ActDef.IsPlayerDefenseIdx(k))
				{
					this.m_arrow_tgt_type = ACT_ARROW_TYPE.PLAYER;
					this.m_arrow_tgt_idx = k;
					found = true;
					break;
				}
			}
		}
	}

	/// <summary>
	/// Resets the target and ends the arrow effect through its handle, which also stops a forced
	/// arrow.
	/// </summary>
	public void ClearArrowType()
	{
		this.m_arrow_tgt_type = ACT_ARROW_TYPE.NONE;
		this.m_arrow_tgt_idx = -1;
		this.m_arrow_tgt_force = false;
		CEffectManager.EndEffect(ACT_EFFECT.ACT_ARROW, this.m_arrow_idx, this.m_arrow_uniq, 1f);
	}

	/// <summary>
	/// Switches the box colliders of all treasure boxes created in Load to triggers. The
	/// GetComponent result is not checked, so every flagged box model must carry a BoxCollider.
	/// </summary>
	public void SetFlagTreBox()
	{
		for (int i = 0; i < 30; i++)
		{
			if (this.m_trebox[i].m_flag)
			{
				BoxCollider boxCollider = this.m_trebox[i].m_model.m_mdl.GetComponent<BoxCollider>();
				boxCollider.isTrigger = true;
			}
		}
	}

	/// <summary>
	/// Does the same for heal stones, whose models must carry a CapsuleCollider.
	/// </summary>
	public void SetFlagHealStone()
	{
		for (int i = 0; i < 10; i++)
		{
			if (this.m_heal_stone[i].m_flag)
			{
				CapsuleCollider capsuleCollider = this.m_heal_stone[i].m_model.m_mdl.GetComponent<CapsuleCollider>();
				capsuleCollider.isTrigger = true;
			}
		}
	}

	/// <summary>
	/// Only active appear areas, which are those Init enabled for area-triggered packs, become
	/// triggers.
	/// </summary>
	public void SetFlagAppearArea()
	{
		for (int i = 0; i < 20; i++)
		{
			if (this.m_appear_area[i].activeSelf)
			{
				BoxCollider boxCollider = this.m_appear_area[i].GetComponent<BoxCollider>();
				boxCollider.isTrigger = true;
			}
		}
	}

	/// <summary>
	/// Sorts existing enemies into three buckets by their AI data's item_rank. It then picks
	/// item_drop_count[kaisou, rank] distinct enemies from each bucket with the seeded RNG, and
	/// creates one hidden drop box per picked enemy. Boxes are assigned in rank order, then in
	/// bucket order, up to STAGE_ITEM_BOX_MAX.
	/// </summary>
	public void CreateItemBox(ActStageSet stage_set)
	{
		int[,] rank_enemy_idx = new int[3, 40];
		int[] rank_count = new int[3];
		for (int i = 0; i < 3; i++)
		{
			rank_count[i] = 0;
		}
		// Seeding comes before every ACT_RAND_I call below, so the same seed and the same enemy
		// list yield the same picks and wait counts.
		ActDef.ACT_RAND_SEED(ActDef.act_load_param.item_drop_rand);
		for (int j = 0; j < 3; j++)
		{
			for (int k = 0; k < 40; k++)
			{
				rank_enemy_idx[j, k] = -1;
			}
		}
		for (int l = 0; l < 40; l++)
		{
			if (ActMainCore.m_enemy[l] != null)
			{
				ActAiEnData actEnAiData = CActCharaBase.GetActEnAiData((ACT_EN_AI)ActMainCore.m_enemy[l].m_ai);
				// item_rank is used as the first array index, so it must be 0 to 2. The value
				// stored is the enemy's m_index, not the loop slot l.
				rank_enemy_idx[(int)actEnAiData.item_rank, rank_count[(int)actEnAiData.item_rank]] = ActMainCore.m_enemy[l].m_index;
				rank_count[(int)actEnAiData.item_rank]++;
			}
		}
		// Removes any boxes from a previous call before new ones are placed.
		for (int m = 0; m < CActStage.STAGE_ITEM_BOX_MAX; m++)
		{
			this.m_item_box[m].m_flag = false;
			if (this.m_item_box[m].m_model != null)
			{
				this.m_item_box[m].m_model.Cleanup();
				this.m_item_box[m].m_model = null;
			}
		}
		int box_idx = 0;
		for (int n = 0; n < 3; n++)
		{
			int count = rank_count[n];
			if (count > 0 && n != -1)
			{
				bool[] drop_flag = new bool[count];
				for (int idx = 0; idx < count; idx++)
				{
					drop_flag[idx] = false;
				}
				int drop_count = ActDef.act_load_param.item_drop_count[stage_set.m_kaisou, n];
				if (drop_count > 0)
				{
					for (int drop = 0; drop < drop_count; drop++)
					{
						// Picks the skip-th enemy that has not been picked yet, walking the slots
						// in a circle. For example, with a count of 4, flags [F, T, F, F] and a
						// skip of 2: slot 0 lowers the skip to 1, slot 1 is passed over, slot 2
						// lowers it to 0, and slot 3 is picked. The count * count cap is enough to
						// reach the pick while any slot is free. Once all slots are picked, extra
						// draws pick nothing.
						int skip = ActDef.ACT_RAND_I() % count;
						int pos = 0;
						int loop_max = count * count;
						for (int loop = 0; loop < loop_max; loop++)
						{
							if (!drop_flag[pos])
							{
								if (skip <= 0)
								{
									drop_flag[pos] = true;
									break;
								}
								skip--;
							}
							pos++;
							if (pos >= count)
							{
								pos = 0;
							}
						}
					}
				}
				// Boxes past STAGE_ITEM_BOX_MAX are not created; each overflowing slot breaks
				// instead.
				for (int idx = 0; idx < count; idx++)
				{
					if (box_idx < CActStage.STAGE_ITEM_BOX_MAX)
					{
						if (drop_flag[idx])
						{
							this.m_item_box[box_idx].m_flag = true;
							this.m_item_box[box_idx].m_model = new CModel();
							// Ranks RANK_1 and RANK_2 share the DROP_ITEM01 model, and RANK_3 uses
							// DROP_ITEM02.
							switch ((ACT_ITEM_DROP_TYPE)n)
							{
							case ACT_ITEM_DROP_TYPE.RANK_1:
								this.m_item_box[box_idx].m_model.LoadNoCharaController(ACT_MDL_ID.DROP_ITEM01, ACT_CHARA_TYPE.NONE, -1);
								break;
							case ACT_ITEM_DROP_TYPE.RANK_2:
								this.m_item_box[box_idx].m_model.LoadNoCharaController(ACT_MDL_ID.DROP_ITEM01, ACT_CHARA_TYPE.NONE, -1);
								break;
							case ACT_ITEM_DROP_TYPE.RANK_3:
								this.m_item_box[box_idx].m_model.LoadNoCharaController(ACT_MDL_ID.DROP_ITEM02, ACT_CHARA_TYPE.NONE, -1);
								break;
							default:
								ActDef.DEBUG_BREAK();
								this.m_item_box[box_idx].m_model.LoadNoCharaController(ACT_MDL_ID.DROP_ITEM01, ACT_CHARA_TYPE.NONE, -1);
								break;
							}
							this.m_item_box[box_idx].m_model.m_mdl.transform.parent = ActMainCore.m_instance.gameObject.transform;
							this.m_item_box[box_idx].m_model.m_mdl.transform.rotation = Quaternion.Euler(-90f, 0f, 0f);
							this.m_item_box[box_idx].m_speed = Vector3.zero;
							// The box stays hidden until DropItemBox shows it. Its 16-second
							// lifetime only counts down in ExecItemBox once it is visible.
							this.m_item_box[box_idx].m_model.m_mdl.SetActive(false);
							this.m_item_box[box_idx].m_time = 16f;
							this.m_item_box[box_idx].m_pl_idx = -1;
							this.m_item_box[box_idx].m_speed_rate = 0.04f;
							// This is how many deaths of a looping enemy DropItemBox skips before
							// showing the box.
							this.m_item_box[box_idx].m_wait_count = ActDef.ACT_RAND_I() % 3;
							ItemBoxCollision itemBoxCollision = this.m_item_box[box_idx].m_model.m_mdl.AddComponent(typeof(ItemBoxCollision)) as ItemBoxCollision;
							itemBoxCollision.m_idx = box_idx;
							itemBoxCollision.m_rank = n;
							// Links the box to the enemy whose death releases it.
							itemBoxCollision.m_enemy_idx = rank_enemy_idx[n, idx];
							box_idx++;
						}
					}
					else
					{
						ActDef.DEBUG_BREAK();
					}
				}
			}
		}
	}

	/// <summary>
	/// Reacts only to enemy deaths. It finds the first flagged box linked to chara_idx and handles
	/// only that box. For an enemy whose AI data loops its appearance, each death first uses up one
	/// wait count. For example, a wait count of 2 means the third death drops the box. The dropped
	/// box appears 0.5 above the death position with its trigger turned on.
	/// </summary>
	public void DropItemBox(ACT_CHARA_TYPE chara_type, int chara_idx, Vector3 pos)
	{
		if (chara_type == ACT_CHARA_TYPE.ENEMY)
		{
			for (int i = 0; i < CActStage.STAGE_ITEM_BOX_MAX; i++)
			{
				if (this.m_item_box[i].m_flag)
				{
					ItemBoxCollision itemBoxCollision = this.m_item_box[i].m_model.m_mdl.GetComponent<ItemBoxCollision>();
					if (itemBoxCollision.m_enemy_idx == chara_idx)
					{
						ActAiEnData actEnAiData = CActCharaBase.GetActEnAiData((ACT_EN_AI)ActMainCore.m_enemy[chara_idx].m_ai);
						if (actEnAiData.appear_loop == ACT_APPEAR_LOOP.LOOP && this.m_item_box[i].m_wait_count > 0)
						{
							this.m_item_box[i].m_wait_count--;
						}
						else
						{
							SphereCollider sphereCollider = this.m_item_box[i].m_model.m_mdl.GetComponent<SphereCollider>();
							this.m_item_box[i].m_model.m_mdl.SetActive(true);
							pos.y += 0.5f;
							this.m_item_box[i].m_model.m_mdl.transform.position = pos;
							sphereCollider.isTrigger = true;
						}
						break;
					}
				}
			}
		}
	}

	/// <summary>
	/// This order matters: packs trigger and spawn before the arrow and the goal effect are updated
	/// in the same frame.
	/// </summary>
	public void Exec(ActStageSet stage_set, ACT_MISSION mission, int kaisou)
	{
		this.ExecPlaceStage(stage_set, mission, kaisou);
		this.ExecArrow(stage_set, mission, kaisou);
		this.ExecStageEff(stage_set, mission, kaisou);
	}

	/// <summary>
	/// For NONE, the check passes when count is at most the floor's starting player count. For
	/// AND_UNDER, it passes when count is at least that number. For example, with 3 starting
	/// players, NONE passes for 2 and fails for 4, while AND_UNDER passes for 4. Any other type
	/// breaks and fails.
	/// </summary>
	public bool IsPlayerCountCheck(ACT_PLACE_PL_COUNT_TYPE type, int count)
	{
		if (type == ACT_PLACE_PL_COUNT_TYPE.NONE)
		{
			if (count <= ActMainCore.m_floor_start_player_count)
			{
				return true;
			}
		}
		else if (type == ACT_PLACE_PL_COUNT_TYPE.AND_UNDER)
		{
			if (count >= ActMainCore.m_floor_start_player_count)
			{
				return true;
			}
		}
		else
		{
			ActDef.DEBUG_BREAK();
		}
		return false;
	}

	/// <summary>
	/// Runs every frame. For each non-NONE place_stage slot, it tests that slot's appear rule, and
	/// the first time the rule holds it sets m_en_pack_ok and ends the not_appear partner pack
	/// through SetBunkiEnd. Once a pack's flag is 1, SetStageEnemyAppear is called for it every
	/// frame. isDraw is shared by the whole loop, so after any slot triggers, later slots in the
	/// same call also pass 1.
	/// </summary>
	public void ExecPlaceStage(ActStageSet stage_set, ACT_MISSION mission, int kaisou)
	{
		ActMissionData actMissionData = CActStage.GetActMissionData(mission);
		ActFloorSetData actFloorSetData = CActStage.GetActFloorSetData(actMissionData.floor_set_id[kaisou]);
		ActFloorData actFloorData = CActStage.GetActFloorData_kaisou(actFloorSetData, stage_set, stage_set.m_kaisou);
		ActPlacementData actPlacementData = CActStage.GetActPlacementData_kaisou(actFloorData, stage_set, stage_set.m_kaisou);
		if (this.m_wave_wait_time > 0)
		{
			this.m_wave_wait_time--;
		}
		int isDraw = 0;
		for (int i = 0; i < 20; i++)
		{
			if (actPlacementData.place_stage[i].place_en != ACT_PLACEMENT_EN.NONE)
			{
				ActPlaceStageData actPlaceStageData = actPlacementData.place_stage[i];
				// START and WAIT packs count as triggered right away, with no conditions.
				if (actPlaceStageData.appear == ACT_EN_APPEAR.START)
				{
					this.m_en_pack_ok[i] = 1;
					this.SetStageEnemyAppear(stage_set, mission, kaisou, i, isDraw);
				}
				else if (actPlaceStageData.appear == ACT_EN_APPEAR.WAIT)
				{
					this.m_en_pack_ok[i] = 1;
					this.SetStageEnemyAppear(stage_set, mission, kaisou, i, isDraw);
				}
				else if (actPlaceStageData.appear == ACT_EN_APPEAR.ENEMY)
				{
					int appear_ok = 0;
					int stageEnemyCount = this.GetStageEnemyCount(actPlacementData);
					// An ENEMY pack triggers when the stage enemy count is at or below val, the
					// pack's time has been reached, the player count check passes, any not_appear
					// partner has not triggered, and this pack has not triggered yet. For example,
					// val = 3 with 2 enemies present triggers it.
					if (stageEnemyCount <= actPlaceStageData.val && actPlacementData.place_stage[i].time <= ActDef.act_sim_data.time && this.IsPlayerCountCheck(actPlacementData.place_stage[i].pl_count_type, actPlacementData.place_stage[i].player_val) && (actPlacementData.place_stage[i].not_appear == -1 || (actPlacementData.place_stage[i].not_appear != -1 && this.m_en_pack_ok[actPlacementData.place_stage[i].not_appear] == 0)) && this.m_en_pack_ok[i] == 0)
					{
						this.m_en_pack_ok[i] = 1;
						isDraw = 1;
						this.SetBunkiEnd(actPlacementData.place_stage[i].not_appear);
					}
					if (this.m_en_pack_ok[i] == 1)
					{
						appear_ok = 1;
					}
					if (appear_ok == 1)
					{
						this.SetStageEnemyAppear(stage_set, mission, kaisou, i, isDraw);
						stageEnemyCount = this.GetStageEnemyCount(actPlacementData);
						// Counts above 12 are only logged.
						if (stageEnemyCount > 12)
						{
							Debug.Log("Enemy Over Appear : Enemy Count : " + stageEnemyCount);
						}
					}
				}
				else if (actPlaceStageData.appear == ACT_EN_APPEAR.DEAD)
				{
					int appear_ok = 0;
					// A DEAD pack waits on one enemy, found in two steps: place_stage[val] is read
					// first, and its val2 is the m_enemy index. For example, val = 2 and
					// place_stage[2].val2 = 5 mean it waits until m_enemy[5].m_exist is END.
					if (ActMainCore.m_enemy[actPlacementData.place_stage[actPlacementData.place_stage[i].val].val2].m_exist == ACT_EXIST.END && actPlacementData.place_stage[i].time <= ActDef.act_sim_data.time && this.IsPlayerCountCheck(actPlacementData.place_stage[i].pl_count_type, actPlacementData.place_stage[i].player_val) && (actPlacementData.place_stage[i].not_appear == -1 || (actPlacementData.place_stage[i].not_appear != -1 && this.m_en_pack_ok[actPlacementData.place_stage[i].not_appear] == 0)) && this.m_en_pack_ok[i] == 0)
					{
						this.m_en_pack_ok[i] = 1;
						isDraw = 1;
						this.SetBunkiEnd(actPlacementData.place_stage[i].not_appear);
					}
					if (this.m_en_pack_ok[i] == 1)
					{
						appear_ok = 1;
					}
					if (appear_ok == 1)
					{
						this.SetStageEnemyAppear(stage_set, mission, kaisou, i, isDraw);
						int stageEnemyCount2 = this.GetStageEnemyCount(actPlacementData);
						if (stageEnemyCount2 > 12)
						{
							Debug.Log("Enemy Over Appear : DEAD Count : " + stageEnemyCount2);
						}
					}
				}
				else if (actPlaceStageData.appear == ACT_EN_APPEAR.GROUP_ALL || actPlaceStageData.appear == ACT_EN_APPEAR.GROUP_ALL_DEAD)
				{
					int appear_ok = 0;
					int group_count;
					// The count covers pack val. For the _DEAD variant it also includes DRAW
					// enemies. The pack triggers only when that count is 0 and IsWaitEnemyGroup
					// finds no live, uncarried member of pack val.
					if (actPlaceStageData.appear == ACT_EN_APPEAR.GROUP_ALL_DEAD)
					{
						group_count = this.GetStageEnemyGruopCount(actPlacementData.place_stage[i].val, true);
					}
					else
					{
						group_count = this.GetStageEnemyGruopCount(actPlacementData.place_stage[i].val, false);
					}
					bool wait_group = this.IsWaitEnemyGroup(actPlacementData.place_stage[i].val);
					if (group_count == 0 && !wait_group && actPlacementData.place_stage[i].time <= ActDef.act_sim_data.time && this.IsPlayerCountCheck(actPlacementData.place_stage[i].pl_count_type, actPlacementData.place_stage[i].player_val) && (actPlacementData.place_stage[i].not_appear == -1 || (actPlacementData.place_stage[i].not_appear != -1 && this.m_en_pack_ok[actPlacementData.place_stage[i].not_appear] == 0)) && this.m_en_pack_ok[i] == 0)
					{
						this.m_en_pack_ok[i] = 1;
						isDraw = 1;
						group_count = this.GetStageEnemyGruopCount(actPlacementData.place_stage[i].val, true);
						this.SetBunkiEnd(actPlacementData.place_stage[i].not_appear);
					}
					if (this.m_en_pack_ok[i] == 1)
					{
						appear_ok = 1;
					}
					if (appear_ok == 1)
					{
						this.SetStageEnemyAppear(stage_set, mission, kaisou, i, isDraw);
						group_count = this.GetStageEnemyCount(actPlacementData);
						if (group_count > 12)
						{
							Debug.Log("Enemy Over Appear : GROUP_ALL Count : " + group_count);
						}
					}
				}
				else if (actPlaceStageData.appear == ACT_EN_APPEAR.GROUP_COUNT || actPlaceStageData.appear == ACT_EN_APPEAR.GROUP_COUNT_DEAD)
				{
					int appear_ok = 0;
					int group_count;
					if (actPlaceStageData.appear == ACT_EN_APPEAR.GROUP_COUNT_DEAD)
					{
						group_count = this.GetStageEnemyGruopCount(actPlacementData.place_stage[i].val, true);
					}
					else
					{
						group_count = this.GetStageEnemyGruopCount(actPlacementData.place_stage[i].val, false);
					}
					// A GROUP_COUNT pack needs an exact match: with val2 = 1, it triggers when
					// exactly one member of pack val remains.
					if (group_count == actPlacementData.place_stage[i].val2 && actPlacementData.place_stage[i].time <= ActDef.act_sim_data.time && this.IsPlayerCountCheck(actPlacementData.place_stage[i].pl_count_type, actPlacementData.place_stage[i].player_val) && (actPlacementData.place_stage[i].not_appear == -1 || (actPlacementData.place_stage[i].not_appear != -1 && this.m_en_pack_ok[actPlacementData.place_stage[i].not_appear] == 0)) && this.m_en_pack_ok[i] == 0)
					{
						this.m_en_pack_ok[i] = 1;
						isDraw = 1;
						this.SetBunkiEnd(actPlacementData.place_stage[i].not_appear);
					}
					if (this.m_en_pack_ok[i] == 1)
					{
						appear_ok = 1;
					}
					if (appear_ok == 1)
					{
						this.SetStageEnemyAppear(stage_set, mission, kaisou, i, isDraw);
						group_count = this.GetStageEnemyCount(actPlacementData);
						if (group_count > 12)
						{
							Debug.Log("Enemy Over Appear : GROUP_COUNT Count : " + group_count);
						}
					}
				}
				else if (actPlaceStageData.appear == ACT_EN_APPEAR.AREA || actPlaceStageData.appear == ACT_EN_APPEAR.AREA_PL_IDX)
				{
					int appear_ok = 0;
					// An AREA pack needs its appear area to be active and the AppearArea
					// component's appearFlag to be set. Once the pack has triggered, the area is
					// turned off and the flag is cleared each frame.
					if (this.m_appear_area[i].activeSelf && this.m_appear_area[i].GetComponent<AppearArea>().appearFlag && actPlacementData.place_stage[i].time <= ActDef.act_sim_data.time && this.IsPlayerCountCheck(actPlacementData.place_stage[i].pl_count_type, actPlacementData.place_stage[i].player_val) && (actPlacementData.place_stage[i].not_appear == -1 || (actPlacementData.place_stage[i].not_appear != -1 && this.m_en_pack_ok[actPlacementData.place_stage[i].not_appear] == 0)) && this.m_en_pack_ok[i] == 0)
					{
						this.m_en_pack_ok[i] = 1;
						isDraw = 1;
						this.SetBunkiEnd(actPlacementData.place_stage[i].not_appear);
					}
					if (this.m_en_pack_ok[i] == 1)
					{
						appear_ok = 1;
					}
					if (appear_ok == 1)
					{
						this.SetStageEnemyAppear(stage_set, mission, kaisou, i, isDraw);
						this.m_appear_area[i].SetActive(false);
						this.m_appear_area[i].GetComponent<AppearArea>().appearFlag = false;
						int stageEnemyCount3 = this.GetStageEnemyCount(actPlacementData);
						if (stageEnemyCount3 > 12)
						{
							Debug.Log("Enemy Over Appear : AREA Count : " + stageEnemyCount3);
						}
					}
				}
				else if (actPlaceStageData.appear == ACT_EN_APPEAR.AREA_GROUP_ALL_DEAD)
				{
					int appear_ok = 0;
					int stageEnemyGruopCount = this.GetStageEnemyGruopCount(actPlacementData.place_stage[i].val, true);
					// The group condition, using pack val dead and pack val5 not waiting, together
					// with the not_appear check, only unlocks the area. The trigger itself needs
					// only appearFlag and this pack not having triggered yet.
					bool wait_group = this.IsWaitEnemyGroup(actPlacementData.place_stage[i].val5);
					if (stageEnemyGruopCount == 0 && !wait_group && actPlacementData.place_stage[i].time <= ActDef.act_sim_data.time && this.IsPlayerCountCheck(actPlacementData.place_stage[i].pl_count_type, actPlacementData.place_stage[i].player_val) && (actPlacementData.place_stage[i].not_appear == -1 || (actPlacementData.place_stage[i].not_appear != -1 && this.m_en_pack_ok[actPlacementData.place_stage[i].not_appear] == 0)) && this.m_appear_area[i].GetComponent<AppearArea>().lockFlag)
					{
						this.m_appear_area[i].GetComponent<AppearArea>().lockFlag = false;
					}
					if (this.m_appear_area[i].GetComponent<AppearArea>().appearFlag && this.m_en_pack_ok[i] == 0)
					{
						this.m_en_pack_ok[i] = 1;
						isDraw = 1;
						this.SetBunkiEnd(actPlacementData.place_stage[i].not_appear);
					}
					if (this.m_en_pack_ok[i] == 1)
					{
						appear_ok = 1;
					}
					if (appear_ok == 1)
					{
						this.SetStageEnemyAppear(stage_set, mission, kaisou, i, isDraw);
						this.m_appear_area[i].SetActive(false);
						this.m_appear_area[i].GetComponent<AppearArea>().appearFlag = false;
						stageEnemyGruopCount = this.GetStageEnemyCount(actPlacementData);
						if (stageEnemyGruopCount > 12)
						{
							Debug.Log("Enemy Over Appear : AREA_GROUP_ALL_DEAD Count : " + stageEnemyGruopCount);
						}
					}
				}
				else if (actPlaceStageData.appear == ACT_EN_APPEAR.SHOUKAN)
				{
					int appear_ok = 0;
					// When m_shoukan_idx names this slot, every STAND or END enemy of the pack
					// goes back to APPEAR_WAIT so SetStageEnemyAppear can spawn it again.
					// m_shoukan_idx is cleared only if the pack had not triggered before.
					if (this.m_shoukan_idx == i)
					{
						for (int j = 0; j < 40; j++)
						{
							CActEnemy enemy = ActMainCore.m_enemy[j];
							if (enemy != null)
							{
								if ((enemy.m_exist == ACT_EXIST.STAND || enemy.m_exist == ACT_EXIST.END) && enemy.m_place_stage_idx == i)
								{
									enemy.m_state = ACT_ENEMY_STATE.APPEAR_WAIT;
								}
							}
						}
						if (this.m_en_pack_ok[i] == 0)
						{
							this.m_en_pack_ok[i] = 1;
							isDraw = 1;
							this.m_shoukan_idx = -1;
						}
					}
					if (this.m_en_pack_ok[i] == 1)
					{
						appear_ok = 1;
					}
					if (appear_ok == 1)
					{
						this.SetStageEnemyAppear(stage_set, mission, kaisou, i, isDraw);
					}
				}
				else
				{
					// Any other appear type breaks, and that slot never triggers.
					ActDef.DEBUG_BREAK();
				}
			}
		}
	}

	/// <summary>
	/// Ends every enemy of the pack not_appear, so branch packs exclude each other; -1 means there
	/// is no partner, and nothing happens.
	/// </summary>
	public void SetBunkiEnd(int not_appear)
	{
		if (not_appear != -1)
		{
			for (int i = 0; i < 40; i++)
			{
				CActEnemy enemy = ActMainCore.m_enemy[i];
				if (enemy != null && enemy.m_place_stage_idx == not_appear)
				{
					enemy.m_exist = ACT_EXIST.END;
				}
			}
		}
	}

	/// <summary>
	/// Returns whether the floor counts as cleared and updates the progress slider. In the enemy
	/// pass, total counts enemies whose pack passes the player count check, and done counts enemies
	/// that pass neither IsCalc_NoDead nor IsCalc. Clear becomes false if any enemy still passes
	/// IsCalc. It also becomes false if an enemy of a START, WAIT or ENEMY pack passes
	/// IsCalc_NoDead and that pack is due and passes the player count check.
	/// </summary>
	public bool IsClearStage(ActStageSet stage_set, ActFloorData floor_data)
	{
		ActPlacementData actPlacementData = CActStage.GetActPlacementData_kaisou(floor_data, stage_set, stage_set.m_kaisou);
		float total = 0f;
		float done = 0f;
		float boss_rate = 0f;
		float enemy_rate = 0f;
		bool clear = true;
		bool target_clear = false;
		for (int i = 0; i < 40; i++)
		{
			CActEnemy enemy = ActMainCore.m_enemy[i];
			if (enemy != null)
			{
				bool alive = false;
				if (this.IsPlayerCountCheck(actPlacementData.place_stage[enemy.m_place_stage_idx].pl_count_type, actPlacementData.place_stage[enemy.m_place_stage_idx].player_val))
				{
					total += 1f;
				}
				if (enemy.IsCalc_NoDead())
				{
					alive = true;
					ActPlaceStageData actPlaceStageData = actPlacementData.place_stage[enemy.m_place_stage_idx];
					if (actPlaceStageData.appear == ACT_EN_APPEAR.START || actPlaceStageData.appear == ACT_EN_APPEAR.WAIT || actPlaceStageData.appear == ACT_EN_APPEAR.ENEMY)
					{
						if (actPlacementData.place_stage[enemy.m_place_stage_idx].time <= ActDef.act_sim_data.time && this.IsPlayerCountCheck(actPlacementData.place_stage[enemy.m_place_stage_idx].pl_count_type, actPlacementData.place_stage[enemy.m_place_stage_idx].player_val))
						{
							clear = false;
						}
					}
				}
				if (enemy.IsCalc())
				{
					clear = false;
					alive = true;
				}
				if (!alive)
				{
					done += 1f;
				}
			}
		}
		// Each present boss adds 1 to total, and adds 1 to done once it no longer passes IsCalc.
		for (int j = 0; j < 5; j++)
		{
			if (ActMainCore.m_boss[j] != null)
			{
				total += 1f;
				if (!ActMainCore.m_boss[j].IsCalc())
				{
					done += 1f;
				}
			}
		}
		// For example, a total of 8 with 6 done gives an enemy_rate of 0.75, which is shown
		// directly only on floors with no goal type.
		enemy_rate = done / total;
		if (floor_data.goal_type == ACT_GOAL_TYPE.NONE)
		{
			ActMainCore.m_ui.m_SldPercent.sliderValue = enemy_rate;
		}
		total = 0f;
		done = 0f;
		int target_count = 0;
		int target_dead = 0;
		// Progress for target enemies is weighted by HP. For example, two targets with a max HP of
		// 100, one dead and one at 40 HP, give a done value of 100 + 60 = 160 out of 200, so 0.8.
		for (int k = 0; k < 40; k++)
		{
			CActEnemy target = ActMainCore.m_enemy[k];
			if (target != null && target.m_target_flag)
			{
				target_count++;
				total += target.m_param.hp;
				if (target.IsCalc_NoDead())
				{
					done += target.m_param.hp - target.m_hp;
				}
				else
				{
					done += target.m_param.hp;
					target_dead++;
				}
			}
		}
		// A target clear needs at least one target, with every target dead.
		if (target_count > 0 && target_count == target_dead)
		{
			target_clear = true;
		}
		if (floor_data.goal_type == ACT_GOAL_TYPE.TARGET || floor_data.goal_type == ACT_GOAL_TYPE.ATTACK)
		{
			ActMainCore.m_ui.m_SldPercent.sliderValue = done / total;
		}
		if (ActMainCore.m_force_floor_clear)
		{
			target_clear = true;
		}
		// These two checks only lower clear. A target clear or a defeated boss further down can
		// still set it back to true.
		if (ActDef.IsTutorialMode() && ActDef.TutorialState != ACT_TUTORIAL_STATE.END)
		{
			clear = false;
		}
		if (floor_data.goal_type == ACT_GOAL_TYPE.DEFENSE_GOAL || floor_data.goal_type == ACT_GOAL_TYPE.CATCH_GOAL)
		{
			clear = false;
		}
		if (this.IsClearStageTgtPosArrive(stage_set, floor_data, actPlacementData))
		{
			target_clear = true;
		}
		// Any present boss makes the floor uncleared until some boss stops passing IsCalc, which
		// sets clear to true and boss_rate to 1. Otherwise boss_rate is the largest share of HP
		// lost; for example, a max of 500 with 200 left gives 0.6.
		for (int l = 0; l < 5; l++)
		{
			if (ActMainCore.m_boss[l] != null)
			{
				clear = false;
				if (!ActMainCore.m_boss[l].IsCalc())
				{
					boss_rate = 1f;
					clear = true;
					break;
				}
				boss_rate = Mathf.Max(boss_rate, (float)(ActMainCore.m_boss[l].m_param.hp - ActMainCore.m_boss[l].m_hp) / (float)ActMainCore.m_boss[l].m_param.hp);
			}
		}
		if (target_clear)
		{
			clear = true;
		}
		// On DEFENSE floors the slider shows the larger of the time rate and enemy_rate. For
		// example, a floor_time of 60 with a sim time of 45 gives 15 / 60 = 0.25.
		if (floor_data.goal_type == ACT_GOAL_TYPE.DEFENSE)
		{
			total = (float)ActDef.act_load_param.floor_time[ActMainCore.m_stage_set.m_kaisou];
			done = (float)ActDef.act_load_param.floor_time[ActMainCore.m_stage_set.m_kaisou] - ActDef.act_sim_data.time;
			float time_rate = done / total;
			ActMainCore.m_ui.m_SldPercent.sliderValue = Mathf.Max(time_rate, enemy_rate);
		}
		// Whatever was set above, the slider never shows less than boss_rate.
		ActMainCore.m_ui.m_SldPercent.sliderValue = Mathf.Max(ActMainCore.m_ui.m_SldPercent.sliderValue, boss_rate);
		return clear;
	}

	/// <summary>
	/// Handles goal types only. For DEFENSE_GOAL, the result is true only if at least one guard
	/// player is calculated and every such guard stands inside the goal rectangle; the first guard
	/// outside ends the loop with false. The slider shows distance moved divided by (moved +
	/// distance to the goal centre - half the goal's diagonal). For example, a start of (0, 0), a
	/// current position of (6, 0), and a goal at (10, 0) with w 4 and h 3 give 6 / (6 + 4 - 2.5) =
	/// 0.8. That guard is outside, since x = 6 is below 8.
	/// </summary>
	public bool IsClearStageTgtPosArrive(ActStageSet stage_set, ActFloorData floor_data, ActPlacementData placement_data)
	{
		float total_dist = 0f;
		float move_dist = 0f;
		bool result = false;
		if (floor_data.goal_type == ACT_GOAL_TYPE.DEFENSE_GOAL)
		{
			for (int i = 0; i < 6; i++)
			{
				if (ActMainCore.m_player[i] != null && ActMainCore.m_player[i].IsCalc() && ActMainCore.m_player[i].IsPlayerDefenseGuardIdx())
				{
					result = true;
					float x = ActMainCore.m_player[i].m_model.m_mdl.transform.position.x;
					float z = ActMainCore.m_player[i].m_model.m_mdl.transform.position.z;
					float goal_x = placement_data.goal_x;
					float goal_z = placement_data.goal_z;
					float goal_w = placement_data.goal_w;
					float goal_h = placement_data.goal_h;
					float half_w = goal_w / 2f;
					float half_h = goal_h / 2f;
					// The guard's start position is read from the placement of
					// ActMainCore.m_stage_set.
					ActPlacementData actPlacementData = CActStage.GetActPlacementData_kaisou(floor_data, ActMainCore.m_stage_set, ActMainCore.m_stage_set.m_kaisou);
					ActPlacePlayer actPlacePlayer = actPlacementData.player[ActMainCore.m_player[i].m_index];
					Vector3 start_pos = new Vector3(actPlacePlayer.x, 0f, actPlacePlayer.z);
					Vector3 cur_pos = new Vector3(ActMainCore.m_player[i].m_model.m_mdl.transform.position.x, 0f, ActMainCore.m_player[i].m_model.m_mdl.transform.position.z);
					Vector3 goal_pos = new Vector3(goal_x, 0f, goal_z);
					total_dist = (start_pos - cur_pos).magnitude + (goal_pos - cur_pos).magnitude - new Vector3(goal_w, 0f, goal_h).magnitude / 2f;
					move_dist = (start_pos - cur_pos).magnitude;
					ActMainCore.m_ui.m_SldPercent.sliderValue = move_dist / total_dist;
					if (x < goal_x - half_w || x > goal_x + half_w || z < goal_z - half_h || z > goal_z + half_h)
					{
						result = false;
						break;
					}
				}
			}
		}
		else if (floor_data.goal_type == ACT_GOAL_TYPE.CATCH_GOAL && placement_data.catch_place_stage_idx != -1 && placement_data.catch_idx != -1)
		{
			for (int j = 0; j < 40; j++)
			{
				if (ActMainCore.m_enemy[j] != null && ActMainCore.m_enemy[j].IsCalc() && ActMainCore.m_enemy[j].m_catch_state != ACT_CATCH_STATE.CATCH_NONE)
				{
					float goal_x = placement_data.goal_x;
					float goal_z = placement_data.goal_z;
					float goal_w = placement_data.goal_w;
					float goal_h = placement_data.goal_h;
					float margin = 0f;
					ActPlaceStageData actPlaceStageData = placement_data.place_stage[ActMainCore.m_enemy[j].m_place_stage_idx];
					ActPlacementEnData actPlacementEnData = CActStage.GetActPlacementEnData(actPlaceStageData.place_en);
					ActPlaceEnemy actPlaceEnemy = actPlacementEnData.enemy[ActMainCore.m_enemy[j].m_index];
					Vector3 start_pos = new Vector3(actPlaceEnemy.x, 0f, actPlaceEnemy.z);
					Vector3 cur_pos = new Vector3(ActMainCore.m_enemy[j].m_model.m_mdl.transform.position.x, 0f, ActMainCore.m_enemy[j].m_model.m_mdl.transform.position.z);
					Vector3 goal_pos = new Vector3(goal_x, 0f, goal_z);
					total_dist = (start_pos - cur_pos).magnitude + (goal_pos - cur_pos).magnitude - new Vector3(goal_w, 0f, goal_h).magnitude / 2f;
					margin = total_dist * 0.1f;
					total_dist += margin;
					move_dist = (start_pos - cur_pos).magnitude;
					// A carried or caught enemy also gets the margin added to its distance moved;
					// with the example above, that gives 6.75 / 8.25, about 0.82, instead of 6 /
					// 8.25, about 0.73. Such an enemy inside the goal rectangle makes the result
					// true.
					if (ActMainCore.m_enemy[j].m_catch_state == ACT_CATCH_STATE.CATCH_WAIT || ActMainCore.m_enemy[j].m_catch_state == ACT_CATCH_STATE.CATCH_OK)
					{
						move_dist += margin;
						ActMainCore.m_ui.m_SldPercent.sliderValue = move_dist / total_dist;
						float x = ActMainCore.m_enemy[j].m_model.m_mdl.transform.position.x;
						float z = ActMainCore.m_enemy[j].m_model.m_mdl.transform.position.z;
						float half_w = goal_w / 2f;
						float half_h = goal_h / 2f;
						if (x >= goal_x - half_w && x <= goal_x + half_w && z >= goal_z - half_h && z <= goal_z + half_h)
						{
							result = true;
							break;
						}
					}
					else
					{
						ActMainCore.m_ui.m_SldPercent.sliderValue = move_dist / total_dist;
					}
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Uses the same clear rules as IsClearStage but leaves the slider alone. Enemies and targets
	/// at 0 HP or less count as defeated even while still calculated, and a boss counts as beaten
	/// once it no longer passes IsCalc_live.
	/// </summary>
	public bool IsClearMutekiFloor(ActStageSet stage_set, ActFloorData floor_data)
	{
		ActPlacementData actPlacementData = CActStage.GetActPlacementData_kaisou(floor_data, stage_set, stage_set.m_kaisou);
		bool clear = true;
		bool target_clear = false;
		for (int i = 0; i < 40; i++)
		{
			CActEnemy enemy = ActMainCore.m_enemy[i];
			if (enemy != null)
			{
				if (enemy.IsCalc_NoDead() && enemy.m_hp > 0)
				{
					ActPlaceStageData actPlaceStageData = actPlacementData.place_stage[enemy.m_place_stage_idx];
					if (actPlaceStageData.appear == ACT_EN_APPEAR.START || actPlaceStageData.appear == ACT_EN_APPEAR.WAIT || actPlaceStageData.appear == ACT_EN_APPEAR.ENEMY)
					{
						if (actPlacementData.place_stage[enemy.m_place_stage_idx].time <= ActDef.act_sim_data.time && this.IsPlayerCountCheck(actPlacementData.place_stage[enemy.m_place_stage_idx].pl_count_type, actPlacementData.place_stage[enemy.m_place_stage_idx].player_val))
						{
							clear = false;
						}
					}
				}
				if (enemy.IsCalc_live())
				{
					clear = false;
				}
			}
		}
		int target_count = 0;
		int target_dead = 0;
		for (int j = 0; j < 40; j++)
		{
			CActEnemy target = ActMainCore.m_enemy[j];
			if (target != null && target.m_target_flag)
			{
				target_count++;
				if (target.IsCalc_NoDead())
				{
					if (target.m_hp <= 0)
					{
						target_dead++;
					}
				}
				else
				{
					target_dead++;
				}
			}
		}
		if (target_count > 0 && target_count == target_dead)
		{
			target_clear = true;
		}
		if (ActMainCore.m_force_floor_clear)
		{
			target_clear = true;
		}
		for (int k = 0; k < 5; k++)
		{
			if (ActMainCore.m_boss[k] != null)
			{
				clear = false;
				if (!ActMainCore.m_boss[k].IsCalc_live())
				{
					clear = true;
					break;
				}
			}
		}
		if (target_clear)
		{
			clear = true;
		}
		return clear;
	}

	/// <summary>
	/// Counts enemies that are alive and not carried, plus enemies of triggered START/WAIT/ENEMY
	/// packs that are still queued, pack 0 included.
	/// </summary>
	public int GetStageEnemyCount(ActPlacementData placement_data)
	{
		int count = 0;
		for (int i = 0; i < 40; i++)
		{
			if (ActMainCore.m_enemy[i] != null)
			{
				if (ActMainCore.m_enemy[i].IsCalc())
				{
					if (ActMainCore.m_enemy[i].m_catch_state != ACT_CATCH_STATE.CATCH_WAIT && ActMainCore.m_enemy[i].m_catch_state != ACT_CATCH_STATE.CATCH_OK)
					{
						count++;
					}
				}
				else if (ActMainCore.m_enemy[i].m_place_stage_idx >= 0 && ActMainCore.m_enemy[i].m_place_stage_idx < 20 && this.m_en_pack_ok[ActMainCore.m_enemy[i].m_place_stage_idx] == 1 && ActMainCore.m_enemy[i].m_exist != ACT_EXIST.END && ActMainCore.m_enemy[i].m_exist != ACT_EXIST.DRAW)
				{
					ActPlaceStageData actPlaceStageData = placement_data.place_stage[ActMainCore.m_enemy[i].m_place_stage_idx];
					if (actPlaceStageData.appear == ACT_EN_APPEAR.START || actPlaceStageData.appear == ACT_EN_APPEAR.WAIT || actPlaceStageData.appear == ACT_EN_APPEAR.ENEMY)
					{
						count++;
					}
				}
			}
		}
		return count;
	}

	/// <summary>
	/// Counts members of one pack. It counts calculated members that are not being carried. It also
	/// counts members not yet calculated, if their pack has triggered and they are not END. DRAW
	/// members among those are counted only when dead is true. For example, a triggered pack with 1
	/// live member, 1 queued member and 1 DRAW member gives 2, or 3 with dead set.
	/// </summary>
	public int GetStageEnemyGruopCount(int pack, bool dead)
	{
		int count = 0;
		for (int i = 0; i < 40; i++)
		{
			if (ActMainCore.m_enemy[i] != null && ActMainCore.m_enemy[i].m_place_stage_idx == pack)
			{
				if (ActMainCore.m_enemy[i].IsCalc())
				{
					if (ActMainCore.m_enemy[i].m_catch_state != ACT_CATCH_STATE.CATCH_WAIT && ActMainCore.m_enemy[i].m_catch_state != ACT_CATCH_STATE.CATCH_OK)
					{
						count++;
					}
				}
				else if (ActMainCore.m_enemy[i].m_place_stage_idx >= 0 && ActMainCore.m_enemy[i].m_place_stage_idx < 20 && this.m_en_pack_ok[ActMainCore.m_enemy[i].m_place_stage_idx] == 1)
				{
					if (ActMainCore.m_enemy[i].m_exist != ACT_EXIST.END)
					{
						if (ActMainCore.m_enemy[i].m_exist == ACT_EXIST.DRAW)
						{
							if (dead)
							{
								count++;
							}
						}
						else
						{
							count++;
						}
					}
				}
			}
		}
		return count;
	}

	/// <summary>
	/// Returns true as soon as any member of the pack passes IsCalc_NoDead and is not carried or
	/// caught.
	/// </summary>
	public bool IsWaitEnemyGroup(int pack)
	{
		bool result = false;
		for (int i = 0; i < 40; i++)
		{
			if (ActMainCore.m_enemy[i] != null)
			{
				if (ActMainCore.m_enemy[i].m_place_stage_idx == pack)
				{
					if (ActMainCore.m_enemy[i].IsCalc_NoDead())
					{
						if (ActMainCore.m_enemy[i].m_catch_state != ACT_CATCH_STATE.CATCH_WAIT && ActMainCore.m_enemy[i].m_catch_state != ACT_CATCH_STATE.CATCH_OK)
						{
							result = true;
							break;
						}
					}
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Spawns waiting enemies of one pack, considering enemies in STAND, END or DRAW that are in
	/// APPEAR_WAIT. While m_wave_wait_time is at 0 or below, each such enemy first counts down its
	/// own loop_wait_time in seconds. The first one whose time has run out is reset from the
	/// placement data and set to NOW with visible renderers and the summon start motion. Because
	/// that sets the wave wait to 15, at most one enemy spawns per call.
	/// </summary>
	public void SetStageEnemyAppear(ActStageSet stage_set, ACT_MISSION mission, int kaisou, int place_stage_idx, int first_appear)
	{
		ActMissionData actMissionData = CActStage.GetActMissionData(mission);
		ActFloorSetData actFloorSetData = CActStage.GetActFloorSetData(actMissionData.floor_set_id[kaisou]);
		ActFloorData actFloorData = CActStage.GetActFloorData_kaisou(actFloorSetData, stage_set, stage_set.m_kaisou);
		ActPlacementData actPlacementData = CActStage.GetActPlacementData_kaisou(actFloorData, stage_set, stage_set.m_kaisou);
		int appear_count = 0;
		for (int i = 0; i < 40; i++)
		{
			CActEnemy enemy = ActMainCore.m_enemy[i];
			if (enemy != null)
			{
				if (enemy.m_exist == ACT_EXIST.STAND || enemy.m_exist == ACT_EXIST.END || ActMainCore.m_enemy[i].m_exist == ACT_EXIST.DRAW)
				{
					if (enemy.m_state == ACT_ENEMY_STATE.APPEAR_WAIT && enemy.m_place_stage_idx == place_stage_idx)
					{
						if (this.m_wave_wait_time <= 0)
						{
							if (enemy.m_loop_wait_time > 0f)
							{
								enemy.m_loop_wait_time -= Time.deltaTime;
							}
							else
							{
								this.m_wave_wait_time = 15;
								ActPlaceStageData actPlaceStageData = actPlacementData.place_stage[place_stage_idx];
								ActPlacementEnData actPlacementEnData = CActStage.GetActPlacementEnData(actPlaceStageData.place_en);
								int place_idx = enemy.m_place_idx;
								// An enemy placement holds 8 slots. An index outside 0 to 7 breaks
								// and uses slot 0.
								if (place_idx < 0 || place_idx >= 8)
								{
									ActDef.DEBUG_BREAK();
									place_idx = 0;
								}
								enemy.InitReset(actPlacementData, actPlaceStageData, place_stage_idx, place_idx, actPlacementEnData.enemy[place_idx]);
								enemy.m_state = ACT_ENEMY_STATE.NOW;
								enemy.m_draw_wait = 2;
								enemy.m_model_shadow.m_renderer.enabled = true;
								enemy.m_model.m_renderer.ForEach(delegate(Renderer t)
								{
									t.enabled = true;
								});
								enemy.SetForceActMotionState(ACT_MOTION_EN_STATE.SMN_START);
								// The talk window opens only for a flagged enemy on a placement
								// whose talk character is not an empty string.
								if (enemy.m_en_talk_flag && actPlacementData.en_talk_chara != string.Empty)
								{
									ActMainCore.m_ui.OpenEnTalkWindow();
								}
							}
						}
						appear_count++;
					}
				}
			}
		}
	}

	/// <summary>
	/// Shows or hides the stage object found in Init; it does nothing if none was found.
	/// </summary>
	public void SetStageOnOff(bool flag)
	{
		if (this.m_stage_object != null)
		{
			this.m_stage_object.SetActive(flag);
		}
	}

	/// <summary>
	/// Credits every visible, flagged drop box to its rank's item count and treasure total. Flags
	/// are not changed here.
	/// </summary>
	public void GetItemBoxClear()
	{
		for (int i = 0; i < CActStage.STAGE_ITEM_BOX_MAX; i++)
		{
			if (this.m_item_box[i].m_flag && this.m_item_box[i].m_model.m_mdl.activeSelf)
			{
				ItemBoxCollision itemBoxCollision = this.m_item_box[i].m_model.m_mdl.GetComponent(typeof(ItemBoxCollision)) as ItemBoxCollision;
				if (itemBoxCollision != null)
				{
					ActDef.act_sim_data.item_count[itemBoxCollision.m_rank]++;
					ActMainCore.AddTreasureBoxNum(itemBoxCollision.m_rank);
				}
			}
		}
	}

	/// <summary>
	/// Runs per frame for each visible, flagged drop box. It counts down the box's lifetime, and at
	/// 0 or below the box is hidden and unflagged. A box with no player gets checked against the
	/// local, non-defense player. A box with a player moves toward that player by m_speed_rate
	/// times the XZ offset, and the rate grows by 0.003 each frame. For example, an offset of 5
	/// moves the box 0.2 first, then 0.215 on the next frame at the same offset.
	/// </summary>
	public void ExecItemBox()
	{
		for (int i = 0; i < CActStage.STAGE_ITEM_BOX_MAX; i++)
		{
			if (this.m_item_box[i].m_flag && this.m_item_box[i].m_model.m_mdl.activeSelf)
			{
				this.m_item_box[i].m_time -= Time.deltaTime;
				if (this.m_item_box[i].m_pl_idx == -1)
				{
					for (int j = 0; j < 6; j++)
					{
						if (ActMainCore.m_player[j] != null && ActMainCore.m_player[j].IsCalc() && !ActDef.IsPlayerDefenseIdx(j) && j == ActDef.m_self_id)
						{
							float dx = ActMainCore.m_player[j].m_model.m_mdl.transform.position.x - this.m_item_box[i].m_model.m_mdl.transform.position.x;
							float dz = ActMainCore.m_player[j].m_model.m_mdl.transform.position.z - this.m_item_box[i].m_model.m_mdl.transform.position.z;
							float dist_sq = dx * dx + dz * dz;
							// Compares squared XZ distances. For example, with EFFPL_ADD_OFS_Y = 0
							// the radius is 4, so the player must be closer than sqrt(16).
							float range = 4f + ActMainCore.DBGPRM.EFFPL_ADD_OFS_Y;
							float range_sq = range * range;
							if (dist_sq < range_sq)
							{
								ActMainCore.SetItemBoxPlayer(j, i);
							}
						}
					}
				}
				else
				{
					int pl_idx = this.m_item_box[i].m_pl_idx;
					if (ActMainCore.m_player[pl_idx] != null && ActMainCore.m_player[pl_idx].IsCalc())
					{
						float dx = ActMainCore.m_player[pl_idx].m_model.m_mdl.transform.position.x - this.m_item_box[i].m_model.m_mdl.transform.position.x;
						float dz = ActMainCore.m_player[pl_idx].m_model.m_mdl.transform.position.z - this.m_item_box[i].m_model.m_mdl.transform.position.z;
						this.m_item_box[i].m_speed.x = dx * this.m_item_box[i].m_speed_rate;
						this.m_item_box[i].m_speed.z = dz * this.m_item_box[i].m_speed_rate;
						this.m_item_box[i].m_model.m_mdl.transform.position += this.m_item_box[i].m_speed;
						this.m_item_box[i].m_speed_rate += 0.003f;
					}
					else
					{
						// If the assigned player is gone or no longer calculated, the box is
						// released and its pull speed is reset, so it can be assigned again.
						this.m_item_box[i].m_pl_idx = -1;
						this.m_item_box[i].m_speed = Vector3.zero;
						this.m_item_box[i].m_speed_rate = 0.04f;
					}
				}
				if (this.m_item_box[i].m_time < 0f)
				{
					this.m_item_box[i].m_model.m_mdl.SetActive(false);
					this.m_item_box[i].m_flag = false;
				}
			}
		}
	}

	/// <summary>
	/// Shows the arrow for 5 seconds when there is an indexed target, or for GOAL, which has no
	/// index.
	/// </summary>
	public void SetArrow()
	{
		if ((this.m_arrow_tgt_type != ACT_ARROW_TYPE.NONE && this.m_arrow_tgt_idx != -1) || this.m_arrow_tgt_type == ACT_ARROW_TYPE.GOAL)
		{
			this.m_arrow_timer = 5f;
			Vector3 arrowTgtPos = this.GetArrowTgtPos();
			this.m_arrow = CEffectManager.SetEffect(ref this.m_arrow_idx, ref this.m_arrow_uniq, ACT_EFFECT.ACT_ARROW, arrowTgtPos, 0f, true);
			this.SetArrowPosRot(arrowTgtPos);
		}
	}

	/// <summary>
	/// Returns the target's position, or the zero vector if the indexed player or enemy is gone.
	/// For GOAL, it returns the current placement's goal x and z with y = 0.
	/// </summary>
	public Vector3 GetArrowTgtPos()
	{
		Vector3 result = Vector3.zero;
		switch (this.m_arrow_tgt_type)
		{
		case ACT_ARROW_TYPE.PLAYER:
			if (this.m_arrow_tgt_idx != -1 && ActMainCore.m_player[this.m_arrow_tgt_idx] != null && ActMainCore.m_player[this.m_arrow_tgt_idx].IsCalc())
			{
				result = ActMainCore.m_player[this.m_arrow_tgt_idx].m_model.m_mdl.transform.position;
			}
			break;
		case ACT_ARROW_TYPE.ENEMY:
			if (this.m_arrow_tgt_idx != -1 && ActMainCore.m_enemy[this.m_arrow_tgt_idx] != null && ActMainCore.m_enemy[this.m_arrow_tgt_idx].IsCalc())
			{
				result = ActMainCore.m_enemy[this.m_arrow_tgt_idx].m_model.m_mdl.transform.position;
			}
			break;
		case ACT_ARROW_TYPE.GOAL:
		{
			ActMissionData actMissionData = CActStage.GetActMissionData(ActMainCore.m_stage_set.m_mission_id);
			ActFloorSetData actFloorSetData = CActStage.GetActFloorSetData(actMissionData.floor_set_id[ActMainCore.m_stage_set.m_kaisou]);
			ActFloorData actFloorData = CActStage.GetActFloorData_kaisou(actFloorSetData, ActMainCore.m_stage_set, ActMainCore.m_stage_set.m_kaisou);
			ActPlacementData actPlacementData = CActStage.GetActPlacementData_kaisou(actFloorData, ActMainCore.m_stage_set, ActMainCore.m_stage_set.m_kaisou);
			result.x = actPlacementData.goal_x;
			result.z = actPlacementData.goal_z;
			break;
		}
		}
		return result;
	}

	/// <summary>
	/// Places the arrow 2 units from the self player toward the target and 2 units up, turned by
	/// atan2(dx, dz), so a yaw of 0 faces +Z. The swing is sin(timer * 200 degrees) * 0.2, forced
	/// non-positive, so the distance varies between 1.8 and 2. For example, a timer of 0.45 gives a
	/// sine of 1, which becomes -0.2 and a distance of 1.8.
	/// </summary>
	public void SetArrowPosRot(Vector3 tgt_pos)
	{
		Vector3 position = ActMainCore.m_player[ActDef.m_self_id].m_model.m_mdl.transform.position;
		float dx = tgt_pos.x - position.x;
		float dz = tgt_pos.z - position.z;
		float dist = ActDef.ActSqrt(dx * dx + dz * dz);
		float dir_x = dx / dist;
		float dir_z = dz / dist;
		float y = ActDef.RADtoDEG(ActDef.ActATan2(dx, dz));
		float swing = ActDef.ActSin(ActDef.DEGtoRAD(this.m_arrow_timer * 200f)) * 0.2f;
		if (swing > 0f)
		{
			swing *= -1f;
		}
		float offset = 2f;
		position.x += offset * dir_x;
		position.y += 2f;
		position.z += offset * dir_z;
		position.x += swing * dir_x;
		position.z += swing * dir_z;
		Quaternion q = Quaternion.Euler(0.0001f, y, 0f);
		CEffectManager.SetPosRot(ACT_EFFECT.ACT_ARROW, this.m_arrow_idx, this.m_arrow_uniq, position, q);
	}

	/// <summary>
	/// A forced arrow keeps its timer and is followed every frame. An unforced arrow ends once the
	/// timer reaches 0, and is not moved again until SetArrow runs.
	/// </summary>
	public void ExecArrow(ActStageSet stage_set, ACT_MISSION mission, int kaisou)
	{
		if (this.m_arrow_timer > 0f)
		{
			if (!this.m_arrow_tgt_force)
			{
				this.m_arrow_timer -= Time.deltaTime;
			}
			Vector3 arrowTgtPos = this.GetArrowTgtPos();
			this.SetArrowPosRot(arrowTgtPos);
			if (this.m_arrow_timer <= 0f)
			{
				CEffectManager.EndEffect(ACT_EFFECT.ACT_ARROW, this.m_arrow_idx, this.m_arrow_uniq, 1f);
			}
		}
	}

	/// <summary>
	/// On DEFENSE_GOAL and CATCH_GOAL floors, it waits until the seize-area effect type exists. It
	/// then creates the effect at the goal, or fetches it if a handle is already held, and scales
	/// its X and Z to the goal's width and height. m_goal_area_eff_ok makes this happen once per
	/// Init.
	/// </summary>
	public void ExecStageEff(ActStageSet stage_set, ACT_MISSION mission, int kaisou)
	{
		ActMissionData actMissionData = CActStage.GetActMissionData(mission);
		ActFloorSetData actFloorSetData = CActStage.GetActFloorSetData(actMissionData.floor_set_id[kaisou]);
		ActFloorData actFloorData = CActStage.GetActFloorData_kaisou(actFloorSetData, stage_set, stage_set.m_kaisou);
		ActPlacementData actPlacementData = CActStage.GetActPlacementData_kaisou(actFloorData, stage_set, stage_set.m_kaisou);
		if (actFloorData.goal_type == ACT_GOAL_TYPE.DEFENSE_GOAL || actFloorData.goal_type == ACT_GOAL_TYPE.CATCH_GOAL)
		{
			Vector3 position = Vector3.zero;
			position.x = actPlacementData.goal_x;
			position.z = actPlacementData.goal_z;
			if (!this.m_goal_area_eff_ok && CEffectManager.IsCreatedEffect(ACT_EFFECT.EF_ACT_SEIZE_AREA))
			{
				CEffect effect;
				if (this.m_goal_area_eff_idx == -1 && this.m_goal_area_eff_uniq == -1)
				{
					effect = CEffectManager.SetEffect(ref this.m_goal_area_eff_idx, ref this.m_goal_area_eff_uniq, ACT_EFFECT.EF_ACT_SEIZE_AREA, position, 0f, true);
				}
				else
				{
					effect = CEffectManager.GetEffect(ACT_EFFECT.EF_ACT_SEIZE_AREA, this.m_goal_area_eff_idx, this.m_goal_area_eff_uniq);
				}
				if (effect != null)
				{
					Vector3 scale = Vector3.one;
					scale.x = actPlacementData.goal_w;
					scale.z = actPlacementData.goal_h;
					effect.SetOffsetScale(scale);
				}
				this.m_goal_area_eff_ok = true;
			}
		}
	}
}

/*
 * Runs a fixed pool of projectile slots for players, enemies, bosses and the stage, driven by
 * three data tables that CreateTable loads. Create allocates the slots and Load binds a free slot
 * to one owner and fly id, giving it a collider object and an optional model. SetFlyData then arms
 * an idle bound slot into WAIT. Each frame, Exec holds a waiting slot on its owner through
 * SetFlyPos, launches it with StartFly, moves it with CalcFlySpeed, and drives its model, effect
 * and sounds until its life runs out. SetHitCount and SetHitEnd end a flight early; a slot is free
 * when fly_id is ACT_ATTACK_FLY_NONE and idle when flag is NONE.
 */
using UnityEngine;

public class CActFlyManager 
{
	/// <summary>
	/// Sizes the per-slot debug sphere and capsule arrays, which Create allocates only when
	/// DEBUG_SPHERE is on at that moment.
	/// </summary>
	public static int DEBUG_SPHERE_MAX = 2;
	public static int DEBUG_CAPSULE_MAX = 2;

	/// <summary>
	/// The slot pool. A slot's index is what StartFly stores on the collider's FlyObjectIdx and
	/// what SetHitCount and SetHitEnd take.
	/// </summary>
	public static ActFlyData[]		m_fly_data;
	/// <summary>
	/// Instantiated once per Load to serve as that slot's collider object.
	/// </summary>
	public static UnityEngine.GameObject	m_fly_coli_prefab;

	/// <summary>
	/// mot_state value that ClearFlyData never cancels; child flies spawned by timed or hit bursts
	/// are given this value.
	/// </summary>
	public static int 				ACT_FLY_MOT_ALL_OK = -1;
	/// <summary>
	/// Pool size. Every lookup here is a linear scan over this many slots.
	/// </summary>
	public static int 				ACT_FLY_COUNT_MAX = 1500;
	/// <summary>
	/// fly_id value that marks a slot as unbound. FindFlyIdx searches for it, and Init_PreLoad and
	/// Release write it.
	/// </summary>
	public static int 				ACT_ATTACK_FLY_NONE = -1;

	/// <summary>
	/// Per-owner attack fly tables, indexed by the matching fly enum and filled by CreateTable.
	/// </summary>
	public static ActAttackFlyData[]			s_act_attack_pl_fly_data;
	public static ActAttackFlyData[]			s_act_attack_en_fly_data;
	public static ActAttackFlyData[]			s_act_attack_enb_fly_data;
	/// <summary>
	/// Parent for instantiated collider and debug objects; while it is null they stay at the scene
	/// root.
	/// </summary>
	public static UnityEngine.GameObject s_main_obj;

	/// <summary>
	/// Bounds-checked lookup. An out-of-range id raises DEBUG_BREAK and falls back to entry 0, so
	/// the caller still gets a table entry.
	/// </summary>
	public static ActAttackFlyData GetActAttackPlFlyData(ACT_ATTACK_PL_FLY at_fly)
	{
		if (at_fly < 0 || at_fly >= ACT_ATTACK_PL_FLY.MAX) {
			 ActDef.DEBUG_BREAK();
			 return (s_act_attack_pl_fly_data[0]);
		 }
		return (s_act_attack_pl_fly_data[(int)at_fly]);
	}

	public static ActAttackFlyData GetActAttackEnFlyData(ACT_ATTACK_EN_FLY at_fly)
	{
		if (at_fly < 0 || at_fly >= ACT_ATTACK_EN_FLY.MAX) {
			 ActDef.DEBUG_BREAK();
			 return (s_act_attack_en_fly_data[0]);
		 }
		return (s_act_attack_en_fly_data[(int)at_fly]);
	}

	public static ActAttackFlyData GetActAttackEnbFlyData(ACT_ATTACK_ENB_FLY at_fly)
	{
		if ((int)at_fly < 0 || (int)at_fly >= (int)ACT_ATTACK_EN_FLY.MAX) {
			 ActDef.DEBUG_BREAK();
			 return (s_act_attack_enb_fly_data[0]);
		 }
		return (s_act_attack_enb_fly_data[(int)at_fly]);
	}

	/// <summary>
	/// Picks a table by owner type and casts the raw int id to that table's enum. STAGE owners read
	/// the enemy table, and any other type breaks and also reads the enemy table.
	/// </summary>
	public static ActAttackFlyData GetActAttackFlyData(ACT_CHARA_TYPE owner_type, int at_fly)
	{
		if (owner_type == ACT_CHARA_TYPE.PLAYER) {
			return (GetActAttackPlFlyData((ACT_ATTACK_PL_FLY)at_fly));
		} else if(owner_type == ACT_CHARA_TYPE.ENEMY) {
			return (GetActAttackEnFlyData((ACT_ATTACK_EN_FLY)at_fly));
		} else if(owner_type == ACT_CHARA_TYPE.ENEMY_BOSS) {
			return (GetActAttackEnbFlyData((ACT_ATTACK_ENB_FLY)at_fly));
		} else if(owner_type == ACT_CHARA_TYPE.STAGE) {
			return (GetActAttackEnFlyData((ACT_ATTACK_EN_FLY)at_fly));
		}
		ActDef.DEBUG_BREAK();
		return (GetActAttackEnFlyData((ACT_ATTACK_EN_FLY)at_fly));
	}

	/// <summary>
	/// Must run before Load, SetFlyData or Exec, because each of those reads these tables through
	/// GetActAttackFlyData.
	/// </summary>
	public static void CreateTable()
	{
		ActLoadData.s_instance.LoadFromBinaryFileTextReader(ref s_act_attack_pl_fly_data, ACT_LOAD_DATA.ATTACK_PL_FLY_DATA);
		ActLoadData.s_instance.LoadFromBinaryFileTextReader(ref s_act_attack_en_fly_data, ACT_LOAD_DATA.ATTACK_EN_FLY_DATA);
		ActLoadData.s_instance.LoadFromBinaryFileTextReader(ref s_act_attack_enb_fly_data, ACT_LOAD_DATA.ATTACK_ENB_FLY_DATA);
	}

	/// <summary>
	/// Allocates all slots up front and gives each one its own CModel, so mdl is non-null on every
	/// slot after Create.
	/// </summary>
	public static void Create(UnityEngine.GameObject main_obj)
	{
		s_main_obj = main_obj;
		
		m_fly_data = new ActFlyData[ACT_FLY_COUNT_MAX];
		for (int i = 0; i < ACT_FLY_COUNT_MAX; i++) {
			m_fly_data[i] = new ActFlyData();
			m_fly_data[i].mdl = new CModel();
			m_fly_data[i].m_col_obj = null;
			// The debug arrays exist only when the flag is on here; Load and Release index them
			// under the same flag.
			if (ActMainCore.DBGPRM.DEBUG_SPHERE == true) {
				m_fly_data[i].m_debug_sphere = new UnityEngine.GameObject[DEBUG_SPHERE_MAX];
				m_fly_data[i].m_debug_capsule = new UnityEngine.GameObject[DEBUG_CAPSULE_MAX];
			}
		}

		m_fly_coli_prefab = ResourceLoader.Load(CActModelName.s_act_model_name_tbl[154]) as UnityEngine.GameObject;
		// Puts every slot into the unbound state so FindFlyIdx can hand them out.
		Init_PreLoad();
	}

	/// <summary>
	/// Drops the tables and the pool and cleans up each slot's model. The pool check lets this run
	/// even when Create never ran.
	/// </summary>
	public static void Release()
	{
		s_act_attack_pl_fly_data = null;
		s_act_attack_en_fly_data = null;
		s_act_attack_enb_fly_data = null;
		s_main_obj = null;
		if (m_fly_data != null) {
			for (int i = 0; i < ACT_FLY_COUNT_MAX; i++) {
				if (m_fly_data[i] != null) {
					m_fly_data[i].mdl.Cleanup();
				}
			}
			m_fly_data = null;
		}
		m_fly_coli_prefab = null;
	}

	/// <summary>
	/// Resets each slot to unbound and idle. fly_id = NONE frees the slot, and se_end_frame = -1
	/// lets a sound listed at frame 0 fire on the first playing frame.
	/// </summary>
	public static void Init_PreLoad()
	{
		for (int i = 0; i < ACT_FLY_COUNT_MAX; i++) {
			m_fly_data[i].flag			= ACT_FLY_FLAG.NONE;
			m_fly_data[i].fly_id		= ACT_ATTACK_FLY_NONE;
			m_fly_data[i].eff_id		= ACT_EFFECT.NONE;
			m_fly_data[i].eff_idx		= -1;
			m_fly_data[i].eff_uniq		= -1;
			m_fly_data[i].owner_type	= ACT_CHARA_TYPE.NONE;
			m_fly_data[i].owner_idx		= 0;
			m_fly_data[i].life			= 0f;
			m_fly_data[i].wait_time		= 0f;
			m_fly_data[i].wait_draw_off_time = 0f;
			m_fly_data[i].qua			= UnityEngine.Quaternion.identity;
			m_fly_data[i].pos			= UnityEngine.Vector3.zero;
			m_fly_data[i].speed			= UnityEngine.Vector3.zero;
			m_fly_data[i].accel			= UnityEngine.Vector3.zero;
			m_fly_data[i].rot_y			= 0f;
			m_fly_data[i].rot_x			= 0f;
			m_fly_data[i].attack_id		= 0;
			m_fly_data[i].attack_uniq	= 0;
			m_fly_data[i].frame			= 0;
			m_fly_data[i].scale			= 1f;
			m_fly_data[i].hit_count		= 0;
			m_fly_data[i].homing_time	= 0;
			m_fly_data[i].homing_wait	= 0;
			m_fly_data[i].homing_time_y	= 0;
			m_fly_data[i].homing_wait_y	= 0;
			m_fly_data[i].se_end_frame	= -1;
			m_fly_data[i].item_stock_idx	= -1;
			m_fly_data[i].skill_tgt_pos	= UnityEngine.Vector3.zero;
			m_fly_data[i].now_ho_kaku	= 0f;
		}
	}

	/// <summary>
	/// Returns the first slot bound to this exact owner and fly id, or null. Load can bind several
	/// slots to the same triple, and only the lowest index is returned.
	/// </summary>
	public static ActFlyData GetActFlyData(ACT_CHARA_TYPE owner_type, int owner_idx, int fly_id)
	{
		ActFlyData data = null;
		for (int i = 0; i < ACT_FLY_COUNT_MAX; i++) {
			if ((m_fly_data[i].fly_id == fly_id) && (m_fly_data[i].owner_type == owner_type) && (m_fly_data[i].owner_idx == owner_idx)) {
				data = m_fly_data[i];
				break;
			}
		}
		return (data);
	}

	/// <summary>
	/// Binds one free slot to an owner and fly id and leaves it idle (flag NONE); SetFlyData later
	/// finds it by the same triple. If the pool is full, it breaks and returns without binding
	/// anything.
	/// </summary>
	public static void Load(ACT_CHARA_TYPE owner_type, int owner_idx, int fly_id, UnityEngine.Transform parent)
	{
		int idx = FindFlyIdx();
		UnityEngine.GameObject stcObj = null;

		if(idx ==-1){
			ActDef.DEBUG_BREAK();
			return;
		}
		m_fly_data[idx].flag		= ACT_FLY_FLAG.NONE;
		m_fly_data[idx].fly_id		= fly_id;
		m_fly_data[idx].owner_type	= owner_type;
		m_fly_data[idx].owner_idx	= owner_idx;

		// Each Load makes its own collider object. It stays inactive until StartFly turns it on.
		m_fly_data[idx].m_col_obj = UnityEngine.Object.Instantiate(m_fly_coli_prefab) as UnityEngine.GameObject;
		m_fly_data[idx].m_col_obj.SetActive(false);
		if (s_main_obj != null) {
			m_fly_data[idx].m_col_obj.transform.parent = s_main_obj.transform;
		}

		ActAttackFlyData aa_fly_data = GetActAttackFlyData(owner_type, fly_id);
		// Only table entries that name a model load one. Its renderer starts hidden, and
		// SetFlyData or Exec enables it.
		if (aa_fly_data.mdl != ACT_MDL_ID.NONE) {
			m_fly_data[idx].mdl.LoadNoCharaController(aa_fly_data.mdl, ACT_CHARA_TYPE.NONE, -1);
			if (m_fly_data[idx].mdl.m_mdl == null) {
				UnityEngine.Debug.Log("ERROR : ModelLoadFaild : " + aa_fly_data.mdl);
			}
			m_fly_data[idx].mdl.m_mdl.transform.parent = parent;
			m_fly_data[idx].mdl.m_renderer.enabled = false;
		}
		if (ActMainCore.DBGPRM.DEBUG_SPHERE == true) {
			// Debug spheres share one loaded prefab; if that load fails, the slot keeps null
			// entries, which Release skips.
			stcObj = ResourceLoader.Load(CActModelName.s_act_model_name_tbl[108]) as UnityEngine.GameObject;
			for (int i = 0; i < DEBUG_SPHERE_MAX; i++) {
				if (stcObj != null) {
					m_fly_data[idx].m_debug_sphere[i] = UnityEngine.Object.Instantiate(stcObj) as UnityEngine.GameObject;
					m_fly_data[idx].m_debug_sphere[i].transform.position = UnityEngine.Vector3.zero;
					m_fly_data[idx].m_debug_sphere[i].transform.rotation = UnityEngine.Quaternion.identity;
					m_fly_data[idx].m_debug_sphere[i].renderer.enabled = false;
					if (s_main_obj != null) {
						m_fly_data[idx].m_debug_sphere[i].transform.parent = s_main_obj.transform;
					}
				}
			}
			for (int i = 0; i < DEBUG_CAPSULE_MAX; i++) {
				m_fly_data[idx].m_debug_capsule[i] = UnityEngine.GameObject.CreatePrimitive(UnityEngine.PrimitiveType.Capsule);
				m_fly_data[idx].m_debug_capsule[i].transform.Translate(2f, 1f, 0f);	//ワールド座標で右に2m、上に1m移動
				m_fly_data[idx].m_debug_capsule[i].transform.rotation = UnityEngine.Quaternion.Euler(90f, 0f, 0f);
				m_fly_data[idx].m_debug_capsule[i].renderer.enabled = false;
				if (s_main_obj != null) {
					m_fly_data[idx].m_debug_capsule[i].transform.parent = s_main_obj.transform;
				}
			}
		}
	}

	/// <summary>
	/// Unbinds the first slot matching the triple. It cleans up the model and resets fly_id, owner
	/// and flag so FindFlyIdx can reuse the slot, and it deactivates the collider object.
	/// </summary>
	public static void Release(ACT_CHARA_TYPE owner_type, int owner_idx, int fly_id)
	{
		ActFlyData data = GetActFlyData(owner_type, owner_idx, fly_id);
		if (data != null) {
			data.mdl.Cleanup();
			data.fly_id = ACT_ATTACK_FLY_NONE;
			data.owner_type = ACT_CHARA_TYPE.NONE;
			data.owner_idx = -1;
			data.flag = ACT_FLY_FLAG.NONE;
			data.m_col_obj.SetActive(false);
			if (ActMainCore.DBGPRM.DEBUG_SPHERE == true) {
				for (int i = 0; i < DEBUG_SPHERE_MAX; i++) {
					if (data.m_debug_sphere[i] != null) {
						UnityEngine.Object.Destroy(data.m_debug_sphere[i]);
					}
				}
				for (int i = 0; i < DEBUG_CAPSULE_MAX; i++) {
					if (data.m_debug_capsule[i] != null) {
						UnityEngine.Object.Destroy(data.m_debug_capsule[i]);
					}
				}
			}
		}
	}

	/// <summary>
	/// Returns the lowest unbound slot index, or -1 when all 1500 are bound.
	/// </summary>
	public static int FindFlyIdx()
	{
		int idx = -1;  // -1 = 見つからない
		for (int i = 0; i < ACT_FLY_COUNT_MAX; i++) {
			if (m_fly_data[i].fly_id == ACT_ATTACK_FLY_NONE) {
				idx = i;
				break;
			}
		}
		return (idx);
	}
	public static void ReleaseAll()
	{
	}

	bool IsLoadFinish()
	{
		bool is_loaded = true;

		return (is_loaded);
	}

	/// <summary>
	/// Stops every flight by setting flag NONE while keeping bindings, so SetFlyData can reuse
	/// bound slots. Bound slots also lose their active collider and have their model reinitialized.
	/// </summary>
	public static void Init()
	{
		for (int i = 0; i < ACT_FLY_COUNT_MAX; i++) {
			if (m_fly_data[i].fly_id != ACT_ATTACK_FLY_NONE) {
				ActAttackFlyData at_fly_data = GetActAttackFlyData(m_fly_data[i].owner_type, m_fly_data[i].fly_id);

				m_fly_data[i].flag = ACT_FLY_FLAG.NONE;
				m_fly_data[i].m_col_obj.SetActive(false);

				if (at_fly_data.mdl != ACT_MDL_ID.NONE) {
					m_fly_data[i].mdl.Init();
				}
			} else {
				m_fly_data[i].flag = ACT_FLY_FLAG.NONE;
			}
		}
	}

	/// <summary>
	/// Owner slow factor: the owner's motion speed, or 0 when the last positive entry among
	/// m_st_change_time[1..3] equals 1. For example [1]=5, [2]=0, [3]=1 gives st_no 1 and a rate of
	/// 0. STAGE owners get 1, and unknown types break and get 1.
	/// </summary>
	public static float GetOwnerSlowRate(ACT_CHARA_TYPE owner_type, int owner_idx)
	{
		float rate = 1.0f;
		int st_no = 0;

		if (owner_type == ACT_CHARA_TYPE.PLAYER) {
			rate = ActMainCore.m_player[owner_idx].m_model.m_motion_speed;
			if (ActMainCore.m_player[owner_idx].m_st_change_time[1] > 0) {
				st_no = ActMainCore.m_player[owner_idx].m_st_change_time[1];
			}
			if (ActMainCore.m_player[owner_idx].m_st_change_time[2] > 0) {
				st_no = ActMainCore.m_player[owner_idx].m_st_change_time[2];
			}
			if (ActMainCore.m_player[owner_idx].m_st_change_time[3] > 0) {
				st_no = ActMainCore.m_player[owner_idx].m_st_change_time[3];
			}
		} else if (owner_type == ACT_CHARA_TYPE.ENEMY) {
			rate = ActMainCore.m_enemy[owner_idx].m_model.m_motion_speed;
			if (ActMainCore.m_enemy[owner_idx].m_st_change_time[1] > 0) {
				st_no = ActMainCore.m_enemy[owner_idx].m_st_change_time[1];
			}
			if (ActMainCore.m_enemy[owner_idx].m_st_change_time[2] > 0) {
				st_no = ActMainCore.m_enemy[owner_idx].m_st_change_time[2];
			}
			if (ActMainCore.m_enemy[owner_idx].m_st_change_time[3] > 0) {
				st_no = ActMainCore.m_enemy[owner_idx].m_st_change_time[3];
			}
		} else if (owner_type == ACT_CHARA_TYPE.ENEMY_BOSS) {
			rate = ActMainCore.m_boss[owner_idx].m_model.m_motion_speed;
			if (ActMainCore.m_boss[owner_idx].m_st_change_time[1] > 0) {
				st_no = ActMainCore.m_boss[owner_idx].m_st_change_time[1];
			}
			if (ActMainCore.m_boss[owner_idx].m_st_change_time[2] > 0) {
				st_no = ActMainCore.m_boss[owner_idx].m_st_change_time[2];
			}
			if (ActMainCore.m_boss[owner_idx].m_st_change_time[3] > 0) {
				st_no = ActMainCore.m_boss[owner_idx].m_st_change_time[3];
			}
		} else if (owner_type == ACT_CHARA_TYPE.STAGE) {
		} else {
			ActDef.DEBUG_BREAK();
		}
		if (st_no == 1) {
			rate = 0f;
		}
		return (rate);
	}

	/// <summary>
	/// Per-frame update for slots that are both bound and armed. Timers count in units of 1/30
	/// second through deltaTime*30, so at 60 fps each frame subtracts about 0.5.
	/// </summary>
	public static void Exec()
	{
		for (int i = 0; i < ACT_FLY_COUNT_MAX; i++) {
			if (m_fly_data[i].flag != ACT_FLY_FLAG.NONE && m_fly_data[i].fly_id != ACT_ATTACK_FLY_NONE) {
				ActAttackFlyData at_fly_data = GetActAttackFlyData(m_fly_data[i].owner_type, m_fly_data[i].fly_id);

				// While wait_time is positive the owner's slow rate scales the countdown and
				// SetFlyPos keeps the fly on the owner. StartFly runs on the first Exec that finds
				// the timer at or below zero. The code below then sees PLAY and moves the fly in
				// that same call.
				if (m_fly_data[i].wait_time > 0f) {
					m_fly_data[i].wait_time -= GetOwnerSlowRate(m_fly_data[i].owner_type, m_fly_data[i].owner_idx) * UnityEngine.Time.deltaTime * 30f;
					SetFlyPos(i);
				} else {
					if (m_fly_data[i].flag == ACT_FLY_FLAG.WAIT) {
						StartFly(i);
					}
				}

				// Keeps the model hidden until the draw-off delay has run out, then shows it once.
				if (m_fly_data[i].wait_draw_off_time > 0f) {
					m_fly_data[i].wait_draw_off_time -= GetOwnerSlowRate(m_fly_data[i].owner_type, m_fly_data[i].owner_idx) * UnityEngine.Time.deltaTime * 30f;
				} else {
					if (m_fly_data[i].mdl != null && m_fly_data[i].mdl.m_mdl != null && m_fly_data[i].mdl.m_renderer.enabled == false) {
						m_fly_data[i].mdl.m_renderer.enabled = true;
					}
				}
				// Life counts down in plain 1/30 second units. Unlike wait_time and frame, it is
				// not scaled by the owner's slow rate.
				if (m_fly_data[i].flag == ACT_FLY_FLAG.PLAY) {
					if (m_fly_data[i].life > 0f) {
						m_fly_data[i].life -= UnityEngine.Time.deltaTime * 30f;

						// Speed is updated before integration and is expressed per 1/30 second, so
						// position moves by speed*deltaTime*30.
						CalcFlySpeed(i);
						m_fly_data[i].pos += m_fly_data[i].speed * UnityEngine.Time.deltaTime * 30f;

						// Animation frame follows the owner's slow rate and drives the sound
						// timing below.
						m_fly_data[i].frame += GetOwnerSlowRate(m_fly_data[i].owner_type, m_fly_data[i].owner_idx) * UnityEngine.Time.deltaTime * 30f;

						// Model scale combines table values with debug additions. Column 3 of a
						// TRS matrix is its translation, so the model and collider land exactly on
						// pos.
						if (at_fly_data.mdl != ACT_MDL_ID.NONE) {
							UnityEngine.Vector3 mdl_scale = UnityEngine.Vector3.zero;
							mdl_scale.Set((at_fly_data.mdl_sx + ActMainCore.DBGPRM.FLY_ADD_MDL_SX),
										  (at_fly_data.mdl_sy + ActMainCore.DBGPRM.FLY_ADD_MDL_SY),
										  (at_fly_data.mdl_sz + ActMainCore.DBGPRM.FLY_ADD_MDL_SZ));

							m_fly_data[i].mdl.m_pos = m_fly_data[i].pos;
							// Pitch comes from ActATan2 of vertical speed against the table's
							// forward speed. Yaw is 180 plus rot_y, and the model's own offset
							// rotation is composed on after.
							float ang_y = ActDef.ActATan2(m_fly_data[i].speed.y, at_fly_data.tate);
							UnityEngine.Quaternion model_qua = UnityEngine.Quaternion.Euler(at_fly_data.rx + m_fly_data[i].rot_x + ActMainCore.DBGPRM.FLY_ADD_RX,
																		  					at_fly_data.ry + ActMainCore.DBGPRM.FLY_ADD_RY,
																		  					at_fly_data.rz + ActMainCore.DBGPRM.FLY_ADD_RZ);
							UnityEngine.Quaternion qua = UnityEngine.Quaternion.Euler(ActDef.RADtoDEG(ang_y),
																 					  180f + m_fly_data[i].rot_y,
																					  1e-4f);
							qua *= model_qua;

							UnityEngine.Matrix4x4 local_matrix = UnityEngine.Matrix4x4.TRS(m_fly_data[i].pos, model_qua, mdl_scale);
							m_fly_data[i].mdl.m_mdl.transform.position = local_matrix.GetColumn(3);
							m_fly_data[i].mdl.m_mdl.transform.rotation = qua;

							m_fly_data[i].m_col_obj.transform.position = local_matrix.GetColumn(3);
						}
						if (m_fly_data[i].eff_id != ACT_EFFECT.NONE) {
							if (at_fly_data.eff_node != ACT_NODE.NONE) {
								float px = at_fly_data.px + ActMainCore.DBGPRM.FLY_ADD_OFS_PX;
								float py = at_fly_data.py + ActMainCore.DBGPRM.FLY_ADD_OFS_PY;
								float pz = at_fly_data.pz + ActMainCore.DBGPRM.FLY_ADD_OFS_PZ;

								UnityEngine.Vector3 eff_ofs_pos = UnityEngine.Vector3.zero;
								eff_ofs_pos.Set(px, py, pz);
								UnityEngine.Quaternion eff_ofs_rot = UnityEngine.Quaternion.Euler(m_fly_data[i].rot_x, m_fly_data[i].rot_y, 1e-4f);

								UnityEngine.Matrix4x4 eff_ofs_matrix = UnityEngine.Matrix4x4.TRS(eff_ofs_pos, UnityEngine.Quaternion.identity, Vector3.one);
								UnityEngine.Matrix4x4 eff_rot_ofs_matrix = UnityEngine.Matrix4x4.TRS(UnityEngine.Vector3.zero, eff_ofs_rot, Vector3.one);

								// POS: the effect sits at the model node plus the (px,py,pz)
								// offset rotated by the fly's rot_x/rot_y, since
								// eff_rot_ofs*eff_ofs rotates the translation before it is added
								// to node_pos. Its rotation is that offset rotation.
								if (at_fly_data.eff_node_type == ACT_NODE_TYPE.POS) {
									UnityEngine.Vector3 node_pos = m_fly_data[i].mdl.GetNodePos(at_fly_data.eff_node);
									UnityEngine.Matrix4x4 set_matrix = UnityEngine.Matrix4x4.identity;
									eff_ofs_matrix = eff_rot_ofs_matrix * eff_ofs_matrix;
									UnityEngine.Matrix4x4 local_matrix = UnityEngine.Matrix4x4.TRS(node_pos, UnityEngine.Quaternion.identity, UnityEngine.Vector3.one);
									set_matrix = local_matrix * eff_ofs_matrix;
									UnityEngine.Quaternion set_rot = eff_ofs_rot;
									UnityEngine.Vector3 set_pos = set_matrix.GetColumn(3);
									CEffectManager.SetPosRot(m_fly_data[i].eff_id, m_fly_data[i].eff_idx, m_fly_data[i].eff_uniq, set_pos, set_rot);
								} else if (at_fly_data.eff_node_type == ACT_NODE_TYPE.MATRIX) {
									UnityEngine.Vector3 node_pos = m_fly_data[i].mdl.GetNodePos(at_fly_data.eff_node);
									UnityEngine.Quaternion node_rot = m_fly_data[i].mdl.GetNodeRotation(at_fly_data.eff_node);
									UnityEngine.Matrix4x4 set_matrix = UnityEngine.Matrix4x4.identity;
									eff_ofs_matrix = eff_rot_ofs_matrix * eff_ofs_matrix;
									UnityEngine.Matrix4x4 local_matrix = UnityEngine.Matrix4x4.TRS(node_pos, node_rot, UnityEngine.Vector3.one);
									set_matrix = local_matrix * eff_ofs_matrix;

									UnityEngine.Vector3 set_pos = set_matrix.GetColumn(3);
									CEffectManager.SetPosRot(m_fly_data[i].eff_id, m_fly_data[i].eff_idx, m_fly_data[i].eff_uniq, set_pos, node_rot);
								} else if (at_fly_data.eff_node_type == ACT_NODE_TYPE.POS_SET) {
								} else if (at_fly_data.eff_node_type == ACT_NODE_TYPE.MATRIX_SET) {
								} else {
									ActDef.DEBUG_BREAK();
								}
							} else {
								// With no effect node, the effect rides on pos with the fly's yaw
								// and the table's model rotation, and the collider follows pos
								// instead of the model.
								UnityEngine.Vector3 set_pos = m_fly_data[i].pos;

								UnityEngine.Quaternion eff_ofs_rot = UnityEngine.Quaternion.Euler(1e-4f, (m_fly_data[i].rot_y), 0f);
								UnityEngine.Quaternion eff_ofs_rot2 = UnityEngine.Quaternion.Euler(at_fly_data.rx + m_fly_data[i].rot_x + 1e-4f + ActMainCore.DBGPRM.FLY_ADD_RX,
																		  					at_fly_data.ry + ActMainCore.DBGPRM.FLY_ADD_RY,
																		  					at_fly_data.rz + ActMainCore.DBGPRM.FLY_ADD_RZ);
								eff_ofs_rot *= eff_ofs_rot2;

								CEffectManager.SetPosRot(m_fly_data[i].eff_id, m_fly_data[i].eff_idx, m_fly_data[i].eff_uniq, set_pos, eff_ofs_rot);
								m_fly_data[i].m_col_obj.transform.position = set_pos;
							}
						}

						// Plays each listed sound whose se_frame lies in (se_end_frame, current
						// whole frame], then advances se_end_frame. For example, from -1 at frame
						// 0 a sound at 0 plays, and at frame 1 it is not replayed. When the frame
						// does not advance, for instance at slow rate 0, nothing plays.
						int new_frame_num = (int)m_fly_data[i].frame;
						int new_frame_se = -1;

						for (int k = 0; k < ActDef.ACT_HIT_SE_FLY_ONE_MAX; k++) {
							if (at_fly_data.se_id[k] != -1 && m_fly_data[i].se_end_frame < new_frame_num) {
								new_frame_se = new_frame_num;
								if (m_fly_data[i].se_end_frame < at_fly_data.se_frame[k] && at_fly_data.se_frame[k] <= new_frame_se) {
									ActDef.SOUND_PlaySE(at_fly_data.se_id[k], m_fly_data[i].pos);
								}
							}
						}
						if (new_frame_se != -1) {
							m_fly_data[i].se_end_frame = new_frame_se;
						}
					} else {
						// On expiry, time-triggered burst types spawn the flies listed in the
						// bom_at_id attack data at the current position. All of them share one new
						// attack uniq taken from the owner.
						if (at_fly_data.bom_type == ACT_BOM_TYPE.TIME || at_fly_data.bom_type == ACT_BOM_TYPE.BOM_TIME || at_fly_data.bom_type == ACT_BOM_TYPE.BOM_TIME_HIT) {
							ActAttackData at_data = null;
							int at_uniq = 0;

							//chrのattackdataを見て、出す
							if (m_fly_data[i].owner_type == ACT_CHARA_TYPE.PLAYER) {
								at_data = CActCharaBase.GetActAttackPlayerData((ACT_ATTACK_PL)at_fly_data.bom_at_id);
								if (m_fly_data[i].owner_idx < 0 || m_fly_data[i].owner_idx >= 6) {
									ActDef.DEBUG_BREAK();
								}
								at_uniq = ActMainCore.m_player[m_fly_data[i].owner_idx].SetAttackUniqInc();
							} else if (m_fly_data[i].owner_type == ACT_CHARA_TYPE.ENEMY) {
								at_data = CActCharaBase.GetActAttackEnemyData((ACT_ATTACK_EN)at_fly_data.bom_at_id);
								at_uniq = ActMainCore.m_enemy[m_fly_data[i].owner_idx].SetAttackUniqInc();
							} else if (m_fly_data[i].owner_type == ACT_CHARA_TYPE.ENEMY_BOSS) {
								at_data = CActCharaBase.GetActAttackEnemyBossData((ACT_ATTACK_ENB)at_fly_data.bom_at_id);
								at_uniq = ActMainCore.m_boss[m_fly_data[i].owner_idx].SetAttackUniqInc();
							} else {
								ActDef.DEBUG_BREAK();
							}
							if (at_data != null) {
								// Children go through SetFlyData, so they need idle slots already
								// bound to this owner and fly id; otherwise that call returns -1
								// and the child is skipped. A target index of -1 gives the child
								// no homing target.
								for (int j = 0; j < CActCharaBase.ACT_CHARA_FLY_COUNT_MAX; j++) {
									if (at_data.fly[j] != ACT_ATTACK_FLY_NONE) {
										//OwnerTypeはそのままにする	
										SetFlyData(m_fly_data[i].owner_type, m_fly_data[i].owner_idx, ACT_CHARA_TYPE.PLAYER, -1, at_data.fly[j], m_fly_data[i].pos, m_fly_data[i].rot_y,
												at_fly_data.bom_at_id, at_uniq, ACT_FLY_MOT_ALL_OK, -1, m_fly_data[i].skill_id, UnityEngine.Vector3.zero
											  );
									}
								}
							}
							if (at_fly_data.bom_se != -1) {
								ActDef.SOUND_PlaySE(at_fly_data.bom_se, m_fly_data[i].pos);
							}
						}
						// Expiry hides the model and sets the slot idle but keeps its binding, so
						// later SetFlyData calls can reuse it.
						if (m_fly_data[i].mdl != null && m_fly_data[i].mdl.m_renderer != null) {
							m_fly_data[i].mdl.m_renderer.enabled = false;
						}
						m_fly_data[i].flag = ACT_FLY_FLAG.NONE;
						if (m_fly_data[i].m_col_obj.activeSelf == true) {
							m_fly_data[i].m_col_obj.SetActive(false);
						}
						// Fades the effect with the table fade only when it is still running.
						if (m_fly_data[i].eff_id != ACT_EFFECT.NONE && CEffectManager.IsEndEffect(m_fly_data[i].eff_id, m_fly_data[i].eff_idx, m_fly_data[i].eff_uniq) == false) {
							CEffectManager.EndEffect(m_fly_data[i].eff_id, m_fly_data[i].eff_idx, m_fly_data[i].eff_uniq, at_fly_data.eff_fade);
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Arms the lowest idle slot bound to this owner and fly id and returns its index, or -1 when
	/// none is idle. Timers and homing values come from the table plus debug additions, and the
	/// flag becomes WAIT so Exec picks the slot up.
	/// </summary>
	public static int SetFlyData(ACT_CHARA_TYPE owner_type, int owner_idx, ACT_CHARA_TYPE tgt_chara_type, int tgt_idx, int fly_id, UnityEngine.Vector3 _pos, float _rot_y, 
								int attack_id, int at_uniq, int mot_state, int item_stock_idx = -1, ACT_PL_SKILL skill_id = ACT_PL_SKILL.NONE, UnityEngine.Vector3 _skill_tgt_pos = default(UnityEngine.Vector3))
	{
		for (int i = 0; i < ACT_FLY_COUNT_MAX; i++) {
			if (m_fly_data[i].fly_id == fly_id && m_fly_data[i].flag == ACT_FLY_FLAG.NONE && m_fly_data[i].owner_type == owner_type && m_fly_data[i].owner_idx == owner_idx) {
				ActAttackFlyData at_fly_data = GetActAttackFlyData(m_fly_data[i].owner_type, m_fly_data[i].fly_id);

				//NONE以外は共通情報
				m_fly_data[i].owner_idx = owner_idx;
				m_fly_data[i].pos = _pos;
				m_fly_data[i].rot_y = _rot_y;
				m_fly_data[i].rot_x = 0f;
				m_fly_data[i].attack_id = attack_id;
				m_fly_data[i].life = at_fly_data.life + ActMainCore.DBGPRM.FLY_ADD_LIFE;
				m_fly_data[i].wait_time = at_fly_data.wait + ActMainCore.DBGPRM.FLY_ADD_WAIT_TIME;
				// With no draw-off delay the renderer is shown right away; otherwise Exec shows it
				// when the delay ends.
				m_fly_data[i].wait_draw_off_time = at_fly_data.wait_draw_off;
				m_fly_data[i].frame = 0;
				m_fly_data[i].attack_uniq = at_uniq;
				// WAIT also hides the slot from further SetFlyData searches until it returns to
				// NONE.
				m_fly_data[i].flag = ACT_FLY_FLAG.WAIT;
				m_fly_data[i].hit_count = 0;
				m_fly_data[i].mot_state = mot_state;
				m_fly_data[i].tgt_chara_type = tgt_chara_type;
				m_fly_data[i].tgt_chara_idx = tgt_idx;
				m_fly_data[i].homing_time = 0;
				m_fly_data[i].homing_wait = at_fly_data.ho_wait + ActMainCore.DBGPRM.FLY_ADD_HO_WAIT;
				m_fly_data[i].homing_time_y = 0;
				m_fly_data[i].homing_wait_y = at_fly_data.ho_wait_y;
				// Resetting to -1 lets a sound listed at frame 0 play on the first playing frame.
				m_fly_data[i].se_end_frame = -1;
				// Effect handles are cleared here; StartFly creates the effect and fills them.
				m_fly_data[i].eff_id = ACT_EFFECT.NONE;
				m_fly_data[i].eff_idx = -1;
				m_fly_data[i].eff_uniq = -1;
				m_fly_data[i].item_stock_idx = item_stock_idx;
				m_fly_data[i].skill_id = skill_id;
				m_fly_data[i].add_rot_y = 0f;
				m_fly_data[i].skill_tgt_pos = _skill_tgt_pos;

				// Starting cap on the horizontal homing turn. CalcFlySpeed shrinks it by ho_gensui
				// at each homing step.
				m_fly_data[i].now_ho_kaku = at_fly_data.ho_kaku + ActMainCore.DBGPRM.FLY_ADD_HO_KAKUDO;

				if (m_fly_data[i].mdl != null && m_fly_data[i].mdl.m_renderer != null) {
					if (m_fly_data[i].wait_draw_off_time <= 0f) {
						m_fly_data[i].mdl.m_renderer.enabled = true;
					}
				}
				// Only non-bomb types with a wait node snap to the owner's node now. Bomb types
				// keep the passed position, such as the parent's position for burst children.
				if (at_fly_data.wait_node != ACT_NODE.NONE && at_fly_data.bom_type != ACT_BOM_TYPE.BOM && at_fly_data.bom_type != ACT_BOM_TYPE.BOM_TIME && at_fly_data.bom_type != ACT_BOM_TYPE.BOM_TIME_HIT && at_fly_data.bom_type != ACT_BOM_TYPE.BOM_HIT_YUKA) {
					SetFlyPos(i);
				}
				// FREE_VEC_AUTO flies target their own owner.
				if (at_fly_data.fly_type == ACT_FLY_TYPE.FREE_VEC_AUTO) {
					m_fly_data[i].tgt_chara_type = owner_type;
					m_fly_data[i].tgt_chara_idx = owner_idx;
				}
				return (i);
			}
		}
		return (-1);
	}

	/// <summary>
	/// Keeps a waiting fly on its owner. It copies the owner's position and yaw, then for POS and
	/// MATRIX node types moves pos onto the wait node and stores qua. Player owners are followed
	/// only when a wait node is set, while enemy and boss owners always have pos and rot_y copied.
	/// </summary>
	public static void SetFlyPos(int idx)
	{
		if (m_fly_data[idx].flag != ACT_FLY_FLAG.NONE) {
			ActAttackFlyData at_fly_data = GetActAttackFlyData(m_fly_data[idx].owner_type, m_fly_data[idx].fly_id);

			UnityEngine.Vector3 seek_pos = UnityEngine.Vector3.zero;
			float ref_ry = 180f + m_fly_data[idx].rot_y;
			// C# % keeps the sign, so rot_y 270 gives 450 % 360 = 90 and rot_y -200 gives -20. An
			// infinite rot_y makes % return NaN, which the next check catches and resets to 0.
			ref_ry = ref_ry % 360f;
			if (float.IsNaN(ref_ry) == true || float.IsNegativeInfinity(ref_ry) == true || float.IsPositiveInfinity(ref_ry) == true) {
				ActDef.DEBUG_BREAK();
				m_fly_data[idx].rot_y = 0f;
				ref_ry = 0f;
			}
			UnityEngine.Quaternion qua_y = UnityEngine.Quaternion.Euler(1e-4f, ref_ry, 0f);

			if (m_fly_data[idx].owner_type == ACT_CHARA_TYPE.PLAYER) {
				// Out-of-range owner indices break and leave the fly where it is. The limits are 6
				// players, 40 enemies and 5 bosses.
				if (m_fly_data[idx].owner_idx < 0 || m_fly_data[idx].owner_idx >= 6) {
					ActDef.DEBUG_BREAK();
					return;
				}
				CActPlayer ref_player = ActMainCore.m_player[m_fly_data[idx].owner_idx];
				if (ref_player != null && at_fly_data.wait_node != ACT_NODE.NONE) {
					m_fly_data[idx].pos = ref_player.m_model.m_pos;
					m_fly_data[idx].rot_y = ref_player.m_rot_y;
					m_fly_data[idx].rot_x = 0f;

					if (at_fly_data.node_type == ACT_NODE_TYPE.POS) {
						seek_pos = ref_player.GetNodePos(at_fly_data.wait_node);
					} else if (at_fly_data.node_type == ACT_NODE_TYPE.MATRIX) {
						seek_pos = ref_player.GetNodePos(at_fly_data.wait_node);
						// MATRIX node types take the node's full rotation in place of the plain
						// yaw.
						qua_y = ref_player.GetNodeRotation(at_fly_data.wait_node);
					} else if (at_fly_data.node_type == ACT_NODE_TYPE.GLOBAL) {
					} else if (at_fly_data.node_type == ACT_NODE_TYPE.POS_SET) {
					} else if (at_fly_data.node_type == ACT_NODE_TYPE.MATRIX_SET) {
					} else {
						ActDef.DEBUG_BREAK();
					}
				}
			} else if (m_fly_data[idx].owner_type == ACT_CHARA_TYPE.ENEMY) {
				if (m_fly_data[idx].owner_idx < 0 || m_fly_data[idx].owner_idx >= 40) {
					ActDef.DEBUG_BREAK();
					return;
				}
				CActEnemy ref_enemy = ActMainCore.m_enemy[m_fly_data[idx].owner_idx];
				if (ref_enemy != null) {
					m_fly_data[idx].pos = ref_enemy.m_model.m_pos;
					m_fly_data[idx].rot_y = ref_enemy.m_rot_y;
					m_fly_data[idx].rot_x = 0f;

					if (at_fly_data.wait_node != ACT_NODE.NONE) {
						if (at_fly_data.node_type == ACT_NODE_TYPE.POS) {
							seek_pos = ref_enemy.GetNodePos(at_fly_data.wait_node);
						} else if (at_fly_data.node_type == ACT_NODE_TYPE.MATRIX) {
							seek_pos = ref_enemy.GetNodePos(at_fly_data.wait_node);
							qua_y = ref_enemy.GetNodeRotation(at_fly_data.wait_node);
						} else if (at_fly_data.node_type == ACT_NODE_TYPE.GLOBAL) {
						} else if (at_fly_data.node_type == ACT_NODE_TYPE.POS_SET) {
						} else if (at_fly_data.node_type == ACT_NODE_TYPE.MATRIX_SET) {
						} else {
							ActDef.DEBUG_BREAK();
						}
					}
				}
			} else if (m_fly_data[idx].owner_type == ACT_CHARA_TYPE.ENEMY_BOSS) {
				if (m_fly_data[idx].owner_idx < 0 || m_fly_data[idx].owner_idx >= 5) {
					ActDef.DEBUG_BREAK();
					return;
				}
				CActEnemyBoss ref_enemy_boss = ActMainCore.m_boss[m_fly_data[idx].owner_idx];
				if (ref_enemy_boss != null) {
					m_fly_data[idx].pos = ref_enemy_boss.m_model.m_pos;
					m_fly_data[idx].rot_y = ref_enemy_boss.m_rot_y;
					m_fly_data[idx].rot_x = 0f;

					if (at_fly_data.wait_node != ACT_NODE.NONE) {
						if (at_fly_data.node_type == ACT_NODE_TYPE.POS) {
							seek_pos = ref_enemy_boss.GetNodePos(at_fly_data.wait_node);
						} else if (at_fly_data.node_type == ACT_NODE_TYPE.MATRIX) {
							seek_pos = ref_enemy_boss.GetNodePos(at_fly_data.wait_node);
							qua_y = ref_enemy_boss.GetNodeRotation(at_fly_data.wait_node);
						} else if (at_fly_data.node_type == ACT_NODE_TYPE.GLOBAL) {
						} else if (at_fly_data.node_type == ACT_NODE_TYPE.POS_SET) {
						} else if (at_fly_data.node_type == ACT_NODE_TYPE.MATRIX_SET) {
						} else {
							ActDef.DEBUG_BREAK();
						}
					}
				}
			} else if (m_fly_data[idx].owner_type == ACT_CHARA_TYPE.STAGE) {
			}
			float sin_y = ActDef.ActSin(ActDef.DEGtoRAD(m_fly_data[idx].rot_y + ActMainCore.DBGPRM.FLY_ADD_ANG));
			float cos_y = ActDef.ActCos(ActDef.DEGtoRAD(m_fly_data[idx].rot_y + ActMainCore.DBGPRM.FLY_ADD_ANG));
			float ofs_mx = 0f;
			float ofs_my = 0f;
			float ofs_mz = 0f;
			if (at_fly_data.wait_node != ACT_NODE.NONE) {
				if (at_fly_data.node_type == ACT_NODE_TYPE.POS) {
					seek_pos.x += -ofs_mz * sin_y + ofs_mx * cos_y;
					seek_pos.y += ofs_my;
					seek_pos.z += ofs_mz * cos_y - ofs_mx * sin_y;
					m_fly_data[idx].pos = seek_pos;
					UnityEngine.Matrix4x4 matrix = UnityEngine.Matrix4x4.TRS(seek_pos, UnityEngine.Quaternion.identity, Vector3.one);
					m_fly_data[idx].pos = matrix.GetColumn(3);
					m_fly_data[idx].qua = qua_y;
				} else if (at_fly_data.node_type == ACT_NODE_TYPE.MATRIX) {
					seek_pos.x += -ofs_mz * sin_y + ofs_mx * cos_y;
					seek_pos.y += ofs_my;
					seek_pos.z += ofs_mz * cos_y - ofs_mx * sin_y;
					m_fly_data[idx].pos = seek_pos;
					m_fly_data[idx].mdl.m_pos = m_fly_data[idx].pos;
					UnityEngine.Vector3 ofs_pos = UnityEngine.Vector3.zero;
					ofs_pos.Set(ofs_mx, ofs_my, ofs_mz);
					UnityEngine.Matrix4x4 matrix = UnityEngine.Matrix4x4.TRS(seek_pos, UnityEngine.Quaternion.identity, Vector3.one);
					m_fly_data[idx].pos = matrix.GetColumn(3);
					m_fly_data[idx].qua = qua_y;
				} else if (at_fly_data.node_type == ACT_NODE_TYPE.GLOBAL) {
				} else if (at_fly_data.node_type == ACT_NODE_TYPE.POS_SET) {
				} else if (at_fly_data.node_type == ACT_NODE_TYPE.MATRIX_SET) {
				} else {
					ActDef.DEBUG_BREAK();
				}
			}
			// Applies the held position and stored rotation to the model when the table names one.
			if (at_fly_data.mdl != ACT_MDL_ID.NONE) {
				m_fly_data[idx].mdl.m_mdl.transform.position = m_fly_data[idx].pos;
				m_fly_data[idx].mdl.m_mdl.transform.rotation = m_fly_data[idx].qua;
			}
		}
	}

	/// <summary>
	/// World position of a node on a player, enemy or boss. STAGE and other types return the zero
	/// vector, and an index of -1 breaks and also returns zero.
	/// </summary>
	public static UnityEngine.Vector3 GetOwnerPos(ACT_CHARA_TYPE owner_type, int owner_idx, ACT_NODE node)
	{
		UnityEngine.Vector3 seek_pos = UnityEngine.Vector3.zero;

		if (owner_idx != -1) {
			if (owner_type == ACT_CHARA_TYPE.PLAYER) {
				seek_pos = ActMainCore.m_player[owner_idx].m_model.GetNodePos(node);
			} else if (owner_type == ACT_CHARA_TYPE.ENEMY) {
				seek_pos = ActMainCore.m_enemy[owner_idx].m_model.GetNodePos(node);
			} else if (owner_type == ACT_CHARA_TYPE.ENEMY_BOSS) {
				seek_pos = ActMainCore.m_boss[owner_idx].m_model.GetNodePos(node);
			}
		} else{
			ActDef.DEBUG_BREAK();
		}
		return (seek_pos);
	}

	/// <summary>
	/// Extra launch yaw for player owners: the sum of their kosi and mune yaw additions, shifted by
	/// -90 in motion state 63 and by +90 in state 64. For example, 10 + 5 in state 63 gives -75.
	/// Other owner types and index -1 return old_add_y unchanged.
	/// </summary>
	public static float GetOwnerRotY(ACT_CHARA_TYPE owner_type, int owner_idx, float old_add_y)
	{
		float response = old_add_y;
		if (owner_idx != -1) {
			//!<OwnerのKosiが、前後左右どっちを向いているか(=ダメージを食らった方向)
			switch (owner_type) {
			case ACT_CHARA_TYPE.PLAYER:
				response = ActMainCore.m_player[owner_idx].m_kosi_add_rot_y + ActMainCore.m_player[owner_idx].m_mune_add_rot_y;
				if (ActMainCore.m_player[owner_idx].m_motion_state == 63) {
					response = response - 90f;
				} else if (ActMainCore.m_player[owner_idx].m_motion_state == 64) {
					response = response + 90f;
				}
				break;
			}
		}
		return (response);
	}

	/// <summary>
	/// Switches a waiting fly to PLAY. It applies the launch yaw and offsets, sets acceleration and
	/// initial speed by fly type, activates the collider, starts the effect and consumes a used
	/// item stock.
	/// </summary>
	public static void StartFly(int idx)
	{
		m_fly_data[idx].add_rot_y = GetOwnerRotY(m_fly_data[idx].owner_type, m_fly_data[idx].owner_idx, m_fly_data[idx].add_rot_y);
		ActAttackFlyData at_fly_data = GetActAttackFlyData(m_fly_data[idx].owner_type, m_fly_data[idx].fly_id);
		m_fly_data[idx].flag = ACT_FLY_FLAG.PLAY;
		// Adds the table angle, the owner's extra yaw and the debug angle on top of the yaw
		// SetFlyPos copied from the owner.
		m_fly_data[idx].rot_y += at_fly_data.add_ang + m_fly_data[idx].add_rot_y + ActMainCore.DBGPRM.FLY_ADD_ANG;
		m_fly_data[idx].rot_x = 0f;
		// These rotate local values into world XZ: z-style terms run along the facing and x-style
		// terms across it. At rot_y 90 (sin 1, cos 0), the offset becomes x += mz and z -= mx.
		float sin_y = ActDef.ActSin(ActDef.DEGtoRAD(m_fly_data[idx].rot_y));
		float cos_y = ActDef.ActCos(ActDef.DEGtoRAD(m_fly_data[idx].rot_y));

		float tate = at_fly_data.tate + ActMainCore.DBGPRM.FLY_ADD_TATE;
		float yoko = at_fly_data.yoko + ActMainCore.DBGPRM.FLY_ADD_YOKO;
		float takasa = at_fly_data.takasa + ActMainCore.DBGPRM.FLY_ADD_TAKASA;
		float mx = at_fly_data.mx + ActMainCore.DBGPRM.FLY_ADD_OFS_MX;
		float my = at_fly_data.my + ActMainCore.DBGPRM.FLY_ADD_OFS_MY;
		float mz = at_fly_data.mz + ActMainCore.DBGPRM.FLY_ADD_OFS_MZ;
		float px = at_fly_data.px + ActMainCore.DBGPRM.FLY_ADD_OFS_PX;
		float py = at_fly_data.py + ActMainCore.DBGPRM.FLY_ADD_OFS_PY;
		float pz = at_fly_data.pz + ActMainCore.DBGPRM.FLY_ADD_OFS_PZ;

		if (at_fly_data.node_type == ACT_NODE_TYPE.POS) {
			// For POS nodes the offset is added to the node position set by SetFlyPos; other
			// types add it to the current position.
			m_fly_data[idx].pos.x += mz * sin_y + mx * cos_y;
			m_fly_data[idx].pos.y += my;
			m_fly_data[idx].pos.z += mz * cos_y - mx * sin_y;
		} else {
			m_fly_data[idx].pos.x += mz * sin_y + mx * cos_y;
			m_fly_data[idx].pos.y += my;
			m_fly_data[idx].pos.z += mz * cos_y - mx * sin_y;
		}
		m_fly_data[idx].accel.Set((at_fly_data.ax + ActMainCore.DBGPRM.FLY_ADD_GX), (at_fly_data.ay + ActMainCore.DBGPRM.FLY_ADD_GY), (at_fly_data.az + ActMainCore.DBGPRM.FLY_ADD_GZ));

		// FREE_VEC: tate forward, yoko sideways and takasa upward, all in the fly's frame.
		if (at_fly_data.fly_type == ACT_FLY_TYPE.FREE_VEC) {
			m_fly_data[idx].speed.x = tate * sin_y + yoko * cos_y;
			m_fly_data[idx].speed.y = takasa;
			m_fly_data[idx].speed.z = tate * cos_y - yoko * sin_y;
		} else if (at_fly_data.fly_type == ACT_FLY_TYPE.FREE_VEC_HOUBUTU) {
			UnityEngine.Vector3 ref_my_pos = m_fly_data[idx].pos;
			float keisya = takasa;
			if (m_fly_data[idx].tgt_chara_type != ACT_CHARA_TYPE.NONE
			 && m_fly_data[idx].tgt_chara_idx != -1) {
				UnityEngine.Vector3 ref_tgt_pos = GetOwnerPos(m_fly_data[idx].tgt_chara_type, m_fly_data[idx].tgt_chara_idx, ACT_NODE.KOSI);
				keisya = CActCharaBase.CalcHoubutu(ActDef.ActAbsF(tate), m_fly_data[idx].accel.y + ActMainCore.DBGPRM.FLY_ADD_AY, ref_my_pos, ref_tgt_pos);
			}

			m_fly_data[idx].speed.x = tate * sin_y;
			m_fly_data[idx].speed.y = keisya;
			m_fly_data[idx].speed.z = tate * cos_y;
		} else if (at_fly_data.fly_type == ACT_FLY_TYPE.FREE_VEC_HOUBUTU_Y) {
			UnityEngine.Vector3 ref_my_pos = m_fly_data[idx].pos;
			UnityEngine.Vector3 ref_tgt_pos = GetOwnerPos(m_fly_data[idx].tgt_chara_type, m_fly_data[idx].tgt_chara_idx, ACT_NODE.KOSI);
			float dist_x = ref_tgt_pos.x - ref_my_pos.x;
			float dist_y = ref_tgt_pos.y - ref_my_pos.y;
			float dist_z = ref_tgt_pos.z - ref_my_pos.z;
			float dist_xz = ActDef.ActSqrt(dist_x * dist_x + dist_z * dist_z);
			m_fly_data[idx].rot_x = ActDef.RADtoDEG(ActDef.ActATan2(-dist_y, dist_xz));
			float a_y = 0f;
			if (dist_xz > 0f) {
				float a_pow = (dist_y / dist_xz);
				a_y = tate * a_pow;
			}

			m_fly_data[idx].speed.x = tate * sin_y;
			m_fly_data[idx].speed.y = a_y;
			m_fly_data[idx].speed.z = tate * cos_y;
		} else if (at_fly_data.fly_type == ACT_FLY_TYPE.FREE_VEC_ANG || at_fly_data.fly_type == ACT_FLY_TYPE.FREE_VEC_SKILL_TGT_POS) {
			UnityEngine.Vector3 ref_my_pos = m_fly_data[idx].pos;
			UnityEngine.Vector3 ref_tgt_pos = UnityEngine.Vector3.zero;
			if (at_fly_data.fly_type == ACT_FLY_TYPE.FREE_VEC_ANG) {
				ref_tgt_pos.Set((at_fly_data.tx + ActMainCore.DBGPRM.FLY_ADD_TGT_X), (at_fly_data.ty + ActMainCore.DBGPRM.FLY_ADD_TGT_Y), (at_fly_data.tz + ActMainCore.DBGPRM.FLY_ADD_TGT_Z));
			} else {
				ref_tgt_pos = m_fly_data[idx].skill_tgt_pos;
				ref_tgt_pos.x += (at_fly_data.tz) * sin_y + (at_fly_data.tx) * cos_y;
				ref_tgt_pos.z += (at_fly_data.tz) * cos_y - (at_fly_data.tx) * sin_y;
			}

			float keisya = CActCharaBase.CalcHoubutu(ActDef.ActAbsF(tate), m_fly_data[idx].accel.y, ref_my_pos, ref_tgt_pos);

			float x_sa = ref_tgt_pos.x - ref_my_pos.x;
			float z_sa = ref_tgt_pos.z - ref_my_pos.z;
			//Owner座標からTGT座標への向き+ANG
			float ref_ry = ActDef.ActATan2(x_sa, z_sa);
			m_fly_data[idx].rot_y = ActDef.RADtoDEG(ref_ry);
			sin_y = ActDef.ActSin(ActDef.DEGtoRAD(m_fly_data[idx].rot_y));
			cos_y = ActDef.ActCos(ActDef.DEGtoRAD(m_fly_data[idx].rot_y));

			tate = ActDef.ActAbsF(tate);
			m_fly_data[idx].speed.x = tate * sin_y;
			m_fly_data[idx].speed.y = keisya;
			m_fly_data[idx].speed.z = tate * cos_y;
		} else if (at_fly_data.fly_type == ACT_FLY_TYPE.FREE_VEC_AUTO) {
			m_fly_data[idx].speed.x = tate * sin_y;
			m_fly_data[idx].speed.y = takasa;
			m_fly_data[idx].speed.z = tate * cos_y;
		} else if (at_fly_data.fly_type == ACT_FLY_TYPE.FREE_VEC_TGT) {
			if (m_fly_data[idx].tgt_chara_type != ACT_CHARA_TYPE.NONE && m_fly_data[idx].tgt_chara_idx != -1) {
				UnityEngine.Vector3 ref_my_pos = m_fly_data[idx].pos;
				UnityEngine.Vector3 ref_tgt_pos = GetOwnerPos(m_fly_data[idx].tgt_chara_type, m_fly_data[idx].tgt_chara_idx, ACT_NODE.KOSI);
				UnityEngine.Vector3 sa_pos = ref_tgt_pos - ref_my_pos;
				UnityEngine.Vector3 sa_qua = sa_pos.normalized;

				m_fly_data[idx].speed.x = tate * sa_qua.x;
				m_fly_data[idx].speed.y = takasa;
				m_fly_data[idx].speed.z = tate * sa_qua.z;

				float add_deg_y = ActDef.CalcTargetDeg(ref_my_pos, ref_tgt_pos);
				m_fly_data[idx].rot_y = add_deg_y + at_fly_data.add_ang + m_fly_data[idx].add_rot_y + ActMainCore.DBGPRM.FLY_ADD_ANG;
			} else {
				m_fly_data[idx].speed.x = tate * sin_y + yoko * cos_y;
				m_fly_data[idx].speed.y = takasa;
				m_fly_data[idx].speed.z = tate * cos_y - yoko * sin_y;
			}
		} else {
			// An unknown fly type breaks and falls back to FREE_VEC speeds.
			ActDef.DEBUG_BREAK();

			m_fly_data[idx].speed.x = tate * sin_y + yoko * cos_y;
			m_fly_data[idx].speed.y = takasa;
			m_fly_data[idx].speed.z = tate * cos_y - yoko * sin_y;
		}
		// Flies with a model place it, activate the collider, and record the slot index on the
		// collider's FlyObjectIdx component.
		if (at_fly_data.mdl != ACT_MDL_ID.NONE) {
			m_fly_data[idx].mdl.m_pos = m_fly_data[idx].pos;
			m_fly_data[idx].mdl.m_rot_y = m_fly_data[idx].rot_y;
			m_fly_data[idx].mdl.m_mdl.transform.position = m_fly_data[idx].mdl.m_pos;
			m_fly_data[idx].mdl.m_mdl.transform.rotation = UnityEngine.Quaternion.Euler(1e-5f, m_fly_data[idx].mdl.m_rot_y, 0f);
			m_fly_data[idx].m_col_obj.SetActive(true);

			FlyObjectIdx fly_idx = m_fly_data[idx].m_col_obj.GetComponent<FlyObjectIdx>();
			fly_idx.fly_idx = idx;

			ActAttackData ref_at_data = CActCharaBase.GetActAttackData(m_fly_data[idx].owner_type, m_fly_data[idx].attack_id);
			// The collider radius is half of the radius in the attack's first hit entry (radius 2
			// gives 1). A hit id of 0 leaves the radius unchanged.
			if (ref_at_data.hit[0] != 0) {
				ActAttackHitData hit_data = CActCharaBase.GetActAttackHitData(m_fly_data[idx].owner_type, ref_at_data.hit[0]);

				if (m_fly_data[idx].mdl.m_mdl != null) {
					UnityEngine.CapsuleCollider colider = m_fly_data[idx].m_col_obj.GetComponent<UnityEngine.CapsuleCollider>();
					if (colider != null) {
						colider.radius = hit_data.radius * 0.5f;
					}
				} else {
					ActDef.DEBUG_BREAK();
				}
			}
		}
		if (at_fly_data.eff_id != ACT_EFFECT.NONE) {
			ACT_EFFECT eff_id = at_fly_data.eff_id;
			m_fly_data[idx].eff_id = eff_id;
			// Effect on a model node: the rotated offset plus global_z is added to the node
			// position. The TRS column 3 reads back that same point.
			if (at_fly_data.eff_node != ACT_NODE.NONE) {
				UnityEngine.Vector3 child_pos = m_fly_data[idx].mdl.GetNodePos(at_fly_data.eff_node);
				child_pos.x += pz * sin_y + px * cos_y;
				child_pos.y += py;
				child_pos.z += pz * cos_y - px * sin_y + at_fly_data.global_z;
				UnityEngine.Quaternion qua = UnityEngine.Quaternion.Euler(at_fly_data.rx + m_fly_data[idx].rot_x + 1e-4f, m_fly_data[idx].rot_y + at_fly_data.ry, at_fly_data.rz);
				UnityEngine.Matrix4x4 matrix = UnityEngine.Matrix4x4.TRS(child_pos, qua, UnityEngine.Vector3.one);
				UnityEngine.Vector3 eff_pos = matrix.GetColumn(3);

				// SetEffect writes eff_idx and eff_uniq by ref. Together with eff_id they address
				// this effect in later SetPosRot and EndEffect calls.
				CEffectManager.SetEffect(ref m_fly_data[idx].eff_idx, ref m_fly_data[idx].eff_uniq, m_fly_data[idx].eff_id, eff_pos, qua, false);

				UnityEngine.Vector3 eff_ofs_scale = UnityEngine.Vector3.zero;
				eff_ofs_scale.Set((at_fly_data.eff_sx + ActMainCore.DBGPRM.FLY_ADD_EFF_SX),
								  (at_fly_data.eff_sy + ActMainCore.DBGPRM.FLY_ADD_EFF_SY),
								  (at_fly_data.eff_sz + ActMainCore.DBGPRM.FLY_ADD_EFF_SZ)
								  );

				CEffectManager.SetOffsetScale(m_fly_data[idx].eff_id, m_fly_data[idx].eff_idx, m_fly_data[idx].eff_uniq, eff_ofs_scale);
				CEffectManager.SetPlaySpeed(m_fly_data[idx].eff_id, m_fly_data[idx].eff_idx, m_fly_data[idx].eff_uniq, at_fly_data.eff_speed + ActMainCore.DBGPRM.FLY_ADD_EFF_SPEED);

			} else {
				// Without a node, the offset moves pos itself, so the fly starts from the effect's
				// spot. The collider is activated here only when the effect came back with a
				// particle object.
				UnityEngine.Vector3 eff_pos = m_fly_data[idx].pos;
				eff_pos.x += pz * sin_y + px * cos_y;
				eff_pos.y += py;
				eff_pos.z += pz * cos_y - px * sin_y + at_fly_data.global_z;
				m_fly_data[idx].pos = eff_pos;
				UnityEngine.Quaternion qua = UnityEngine.Quaternion.Euler(at_fly_data.rx + m_fly_data[idx].rot_x + 1e-4f, m_fly_data[idx].rot_y + at_fly_data.ry, at_fly_data.rz);

				UnityEngine.Matrix4x4 matrix = UnityEngine.Matrix4x4.TRS(eff_pos, qua, UnityEngine.Vector3.one);
				UnityEngine.Vector3 eff_pos2 = matrix.GetColumn(3);

				CEffect eff = CEffectManager.SetEffect(ref m_fly_data[idx].eff_idx, ref m_fly_data[idx].eff_uniq, m_fly_data[idx].eff_id,eff_pos2, qua, false);
				
				UnityEngine.Vector3 eff_ofs_scale = UnityEngine.Vector3.zero;
				eff_ofs_scale.Set((at_fly_data.eff_sx + ActMainCore.DBGPRM.FLY_ADD_EFF_SX),
								  (at_fly_data.eff_sy + ActMainCore.DBGPRM.FLY_ADD_EFF_SY),
								  (at_fly_data.eff_sz + ActMainCore.DBGPRM.FLY_ADD_EFF_SZ)
								  );

				CEffectManager.SetOffsetScale(m_fly_data[idx].eff_id, m_fly_data[idx].eff_idx, m_fly_data[idx].eff_uniq, eff_ofs_scale);
				CEffectManager.SetPlaySpeed(m_fly_data[idx].eff_id, m_fly_data[idx].eff_idx, m_fly_data[idx].eff_uniq, at_fly_data.eff_speed);
				if (eff != null && eff.m_ptc != null) {
					m_fly_data[idx].m_col_obj.SetActive(true);
					FlyObjectIdx fly_idx = m_fly_data[idx].m_col_obj.GetComponent<FlyObjectIdx>();
					fly_idx.fly_idx = idx;

					ActAttackData ref_at_data = CActCharaBase.GetActAttackData(m_fly_data[idx].owner_type, m_fly_data[idx].attack_id);
					if (ref_at_data.hit[0] != 0) {
						ActAttackHitData hit_data = CActCharaBase.GetActAttackHitData(m_fly_data[idx].owner_type, ref_at_data.hit[0]);

						UnityEngine.CapsuleCollider colider = m_fly_data[idx].m_col_obj.GetComponent<UnityEngine.CapsuleCollider>();
						if (colider != null) {
							colider.radius = hit_data.radius * 0.5f;
						}
					}
				} else {
				}
			}
		}
		// Consumes an item stock for player owners. For the local player, every stock slot holding
		// the same skill loses one count, clamped at 0, and online play reports ITEM skills to the
		// server. Every such player owner then has m_item_stock_idx cleared.
		if (m_fly_data[idx].item_stock_idx != -1 && m_fly_data[idx].owner_type == ACT_CHARA_TYPE.PLAYER) {
			int id = m_fly_data[idx].item_stock_idx;
			ACT_PL_SKILL sid = ActMainCore.m_player[m_fly_data[idx].owner_idx].GetStockId2SkillId((ACT_SKILL_STOCK)id);
			if (ActDef.m_self_id == m_fly_data[idx].owner_idx) {
				for (int i = 0; i < 7; i++) {
					if (sid == ActMainCore.m_player[m_fly_data[idx].owner_idx].m_skill_stock[i]) {
						ActDef.act_sim_data.skill_item_count[ActDef.m_self_id, i]--;
						if (ActDef.act_sim_data.skill_item_count[ActDef.m_self_id, i] < 0) {
							ActDef.act_sim_data.skill_item_count[ActDef.m_self_id, i] = 0;
						}
					}
				}
				if (ActDef.act_load_param.no_server_mode == false) {
					int player_id = m_fly_data[idx].owner_idx;
					int id_stock = m_fly_data[idx].item_stock_idx;
					// Stock indices must lie in 0..6 and player indices in 0..5; other values
					// break and skip the server report.
					if (id_stock >= 7 || id_stock < 0 || player_id >= 6 || player_id < 0) {
						ActDef.DEBUG_BREAK();
					} else {
						if (ActDef.act_load_param.player[player_id] != null) {
							if (ActDef.act_load_param.player[player_id].skill_type[id_stock] == ACT_SKILL_TYPE.ITEM) {
								NetActMng.UsetItem(ActDef.act_load_param.player[player_id].skill_server_id[id_stock]);
							}
						}
					}
				}
			}
			ActMainCore.m_player[m_fly_data[idx].owner_idx].m_item_stock_idx = -1;
		}
	}

	/// <summary>
	/// Records one hit on the event's slot without forcing an end.
	/// </summary>
	public static void Event_FLY_HIT_COUNT(ActEventBase ev_base, ActEvent_FLY_HIT_COUNT data)
	{
		SetHitCount(data.fly_idx, 0);
	}

	/// <summary>
	/// Counts a hit and ends the flight when force is nonzero or the table hit_count is reached; a
	/// table value of 0 means the count never ends it. force 1 on BOM types is cleared, so bombs
	/// end only by count or expiry. With a table count of 3, the third call ends it.
	/// </summary>
	public static void SetHitCount(int idx, int force)
	{
		if (idx < 0 || idx >= ACT_FLY_COUNT_MAX) {
			ActDef.DEBUG_BREAK();
			return;
		}
		ActAttackFlyData at_fly_data = GetActAttackFlyData(m_fly_data[idx].owner_type, m_fly_data[idx].fly_id);

		m_fly_data[idx].hit_count++;
		if (force == 1 && at_fly_data.bom_type == ACT_BOM_TYPE.BOM) {
			force = 0;
		}
		if (force != 0 || (at_fly_data.hit_count != 0 && m_fly_data[idx].hit_count >= at_fly_data.hit_count)) {
			m_fly_data[idx].flag = ACT_FLY_FLAG.NONE;
			m_fly_data[idx].m_col_obj.SetActive(false);
			if (m_fly_data[idx].eff_id != ACT_EFFECT.NONE && CEffectManager.IsEndEffect(m_fly_data[idx].eff_id, m_fly_data[idx].eff_idx, m_fly_data[idx].eff_uniq) == false) {
				CEffectManager.EndEffect(m_fly_data[idx].eff_id, m_fly_data[idx].eff_idx, m_fly_data[idx].eff_uniq, at_fly_data.eff_fade);
			}
			if (m_fly_data[idx].mdl != null && m_fly_data[idx].mdl.m_renderer != null) {
				m_fly_data[idx].mdl.m_renderer.enabled = false;
			}

			//当たったのでなにか作り出す
			if (at_fly_data.bom_type == ACT_BOM_TYPE.HIT || at_fly_data.bom_type == ACT_BOM_TYPE.HIT_VECTOR || at_fly_data.bom_type == ACT_BOM_TYPE.HIT_YUKA || at_fly_data.bom_type == ACT_BOM_TYPE.BOM_HIT_YUKA || at_fly_data.bom_type == ACT_BOM_TYPE.BOM_TIME_HIT) {
				ActAttackData at_data = null;
				int at_uniq = 0;

				//chrのattackdataを見て、出す
				if (m_fly_data[idx].owner_type == ACT_CHARA_TYPE.PLAYER) {
					at_data = CActCharaBase.GetActAttackPlayerData((ACT_ATTACK_PL)at_fly_data.bom_at_id);
					if (m_fly_data[idx].owner_idx < 0 || m_fly_data[idx].owner_idx >= 6) {
						at_data = null;
						ActDef.DEBUG_BREAK();
					}
					at_uniq = ActMainCore.m_player[m_fly_data[idx].owner_idx].SetAttackUniqInc();
				} else if (m_fly_data[idx].owner_type == ACT_CHARA_TYPE.ENEMY) {
					at_data = CActCharaBase.GetActAttackEnemyData((ACT_ATTACK_EN)at_fly_data.bom_at_id);
					at_uniq = ActMainCore.m_enemy[m_fly_data[idx].owner_idx].SetAttackUniqInc();
				} else if (m_fly_data[idx].owner_type == ACT_CHARA_TYPE.ENEMY_BOSS) {
					at_data = CActCharaBase.GetActAttackEnemyBossData((ACT_ATTACK_ENB)at_fly_data.bom_at_id);
					at_uniq = ActMainCore.m_boss[m_fly_data[idx].owner_idx].SetAttackUniqInc();
				} else if (m_fly_data[idx].owner_type == ACT_CHARA_TYPE.STAGE) {
					at_data = CActCharaBase.GetActAttackEnemyData((ACT_ATTACK_EN)at_fly_data.bom_at_id);
					// Stage owners take their uniq from a stage counter, read before it is
					// incremented.
					at_uniq = ActMainCore.m_stage.m_attack_uniq++;
				} else {
					ActDef.DEBUG_BREAK();
				}
				if (at_data != null) {
					// HIT_VECTOR and HIT_YUKA always spawn at height 0.051. Other types are raised
					// to 0.051 only when at or below 0.05.
					if (at_fly_data.bom_type == ACT_BOM_TYPE.HIT_VECTOR || at_fly_data.bom_type == ACT_BOM_TYPE.HIT_YUKA) {
						m_fly_data[idx].pos.y = 0.051f;
					}
					if (m_fly_data[idx].pos.y <= 0.05) {
						m_fly_data[idx].pos.y = 0.051f;
					}

					for (int j = 0; j < CActCharaBase.ACT_CHARA_FLY_COUNT_MAX; j++) {
						if (at_data.fly[j] != ACT_ATTACK_FLY_NONE) {
							SetFlyData(m_fly_data[idx].owner_type, m_fly_data[idx].owner_idx, ACT_CHARA_TYPE.PLAYER, -1, at_data.fly[j], m_fly_data[idx].pos, m_fly_data[idx].rot_y,
									at_fly_data.bom_at_id, at_uniq, ACT_FLY_MOT_ALL_OK,-1, m_fly_data[idx].skill_id, UnityEngine.Vector3.zero
								  );
						}
					}
				}
				if (at_fly_data.bom_se != -1) {
					ActDef.SOUND_PlaySE(at_fly_data.bom_se, m_fly_data[idx].pos);
				}
			}
		}
	}

	/// <summary>
	/// Ends a flight at once with no burst and no hit counting. Unlike Exec and SetHitCount, it
	/// calls EndEffect without first asking IsEndEffect.
	/// </summary>
	public static void SetHitEnd(int idx)
	{
		if (idx < 0 || idx >= ACT_FLY_COUNT_MAX) {
			ActDef.DEBUG_BREAK();
			return;
		}
		ActAttackFlyData at_fly_data = GetActAttackFlyData(m_fly_data[idx].owner_type, m_fly_data[idx].fly_id);
		if (m_fly_data[idx].eff_id != ACT_EFFECT.NONE) {
			CEffectManager.EndEffect(m_fly_data[idx].eff_id, m_fly_data[idx].eff_idx, m_fly_data[idx].eff_uniq, at_fly_data.eff_fade);
		}
		if (m_fly_data[idx].mdl != null && m_fly_data[idx].mdl.m_renderer != null) {
			m_fly_data[idx].mdl.m_renderer.enabled = false;
		}
		m_fly_data[idx].flag = ACT_FLY_FLAG.NONE;
		m_fly_data[idx].m_col_obj.SetActive(false);
	}

	/// <summary>
	/// Cancels an owner's flies that are still waiting, except those marked ACT_FLY_MOT_ALL_OK.
	/// Flies already in PLAY are left alone.
	/// </summary>
	public static void ClearFlyData(ACT_CHARA_TYPE owner_type, int owner_idx)
	{
		//!<同キャラが出したまだ出ていない弾を消す
		for (int i = 0; i < ACT_FLY_COUNT_MAX; i++) {
			if (m_fly_data[i].flag == ACT_FLY_FLAG.WAIT && m_fly_data[i].owner_type == owner_type && m_fly_data[i].owner_idx == owner_idx && m_fly_data[i].mot_state != ACT_FLY_MOT_ALL_OK) {
				SetHitEnd(i);
			}
		}
	}

	/// <summary>
	/// Per-frame speed update. Horizontal homing turns rot_y every ho_frame, vertical homing
	/// adjusts speed.y every ho_frame_y, and then the new speed is rebuilt.
	/// </summary>
	public static void CalcFlySpeed(int idx)
	{
		ActAttackFlyData at_fly_data = GetActAttackFlyData(m_fly_data[idx].owner_type, m_fly_data[idx].fly_id);

		float rot_y = m_fly_data[idx].rot_y;	//!<現在の角度
		float rot_x = 0f;		//!<現在の角度
		bool change_y = false;
		UnityEngine.Vector3 v_chara = UnityEngine.Vector3.zero;
		UnityEngine.Vector3 v_speed_xz = UnityEngine.Vector3.zero;
		float sin_y = ActDef.ActSin(ActDef.DEGtoRAD(rot_y));
		float cos_y = ActDef.ActCos(ActDef.DEGtoRAD(rot_y));

		// v_chara is the horizontal facing. v_speed_xz packs (horizontal speed, vertical speed)
		// into a 2D vector so pitch can be compared in one plane, and nom is the full speed
		// magnitude.
		v_chara.Set(sin_y, 0f, cos_y);
		float nom = m_fly_data[idx].speed.magnitude;
		UnityEngine.Vector3 ref_vec_xz = m_fly_data[idx].speed;
		ref_vec_xz.y = 0f;
		float vec_xz_nom = ref_vec_xz.magnitude;
		v_speed_xz.Set(vec_xz_nom, m_fly_data[idx].speed.y, 0f); //XZ平面速度の成分と、Yの座標速度の成分

		CActCharaBase ref_chr = null;
		// The target is looked up only when an index is set; without one, ref_chr stays null and
		// no homing turn happens.
		if (m_fly_data[idx].tgt_chara_idx != -1) {
			if (m_fly_data[idx].tgt_chara_type == ACT_CHARA_TYPE.PLAYER) {
				ref_chr = ActMainCore.m_player[m_fly_data[idx].tgt_chara_idx];
			} else if (m_fly_data[idx].tgt_chara_type == ACT_CHARA_TYPE.ENEMY) {
				ref_chr = ActMainCore.m_enemy[m_fly_data[idx].tgt_chara_idx];
			} else if (m_fly_data[idx].tgt_chara_type == ACT_CHARA_TYPE.ENEMY_BOSS) {
				ref_chr = ActMainCore.m_boss[m_fly_data[idx].tgt_chara_idx];
			} else {
				ActDef.DEBUG_BREAK();
			}
		}

		// homing_wait delays the first turn and homing_time spaces later ones. When both are
		// spent, one turn is made and the interval restarts. The cap first decays, then limits the
		// turn: cap 10 with gensui 0.9 becomes 9, so a target 30 degrees off turns the fly 9
		// degrees. The sign of cross.y picks the side.
		if (at_fly_data.ho_frame + ActMainCore.DBGPRM.FLY_ADD_HO_FRAME > 0) {
			//Y軸旋回
			if (m_fly_data[idx].homing_wait > 0) {
				m_fly_data[idx].homing_wait -= UnityEngine.Time.deltaTime * 30f;
			} else if (m_fly_data[idx].homing_time > 0) {
				m_fly_data[idx].homing_time -= UnityEngine.Time.deltaTime * 30f;
			} else {
				if (ref_chr != null && ref_chr.IsCalc()) {
					UnityEngine.Vector3 v_fly = UnityEngine.Vector3.zero;
					v_fly = ref_chr.m_model.m_kosi_pos - m_fly_data[idx].pos;
					v_fly.y = 0f;
					cos_y = UnityEngine.Vector3.Dot(v_chara, v_fly) / ((v_chara.magnitude) * (v_fly.magnitude));
					// Clamping keeps ActACos inside its domain when rounding pushes the cosine
					// past ±1.
					float ref_rad_ho = ActDef.ActACos(ActDef.Clampf(cos_y, -1f, 1f));
					float ref_rot_ho = ActDef.RADtoDEG(ref_rad_ho);
					UnityEngine.Vector3 ref_cross = UnityEngine.Vector3.Cross(v_chara, v_fly);
					m_fly_data[idx].now_ho_kaku *= at_fly_data.ho_gensui + ActMainCore.DBGPRM.FLY_ADD_HO_GENSUI;
					if (ref_cross.y > 0) {
						rot_y = rot_y + ActDef.Minf(ref_rot_ho, m_fly_data[idx].now_ho_kaku);
					} else {
						rot_y = rot_y - ActDef.Minf(ref_rot_ho, m_fly_data[idx].now_ho_kaku);
					}
				}
				m_fly_data[idx].homing_time = at_fly_data.ho_frame + ActMainCore.DBGPRM.FLY_ADD_HO_FRAME;
			}
		}
		// Vertical homing compares the current (horizontal, vertical) speed with (horizontal
		// distance, height difference) to the target. rot_x starts at the angle between them and
		// moves by up to ho_kaku_y, with the sign set by cross.z. For example, an angle of 20 with
		// a cap of 5 gives 15 or 25.
		if (at_fly_data.ho_frame_y > 0) {
			if (m_fly_data[idx].homing_time_y > 0) {
				m_fly_data[idx].homing_time_y -= UnityEngine.Time.deltaTime * 30f;
			} else {
				if (ref_chr != null && ref_chr.IsCalc()) {
					change_y = true;
					UnityEngine.Vector3 v_fly = UnityEngine.Vector3.zero;
					v_fly = ref_chr.m_model.m_kosi_pos - m_fly_data[idx].pos;
					v_fly.y = 0;
					UnityEngine.Vector3 v_fly_speed = UnityEngine.Vector3.zero;
					float now_frame_speed = v_fly.magnitude;
					v_fly_speed.Set(now_frame_speed, ref_chr.m_model.m_kosi_pos.y - m_fly_data[idx].pos.y, 0);
					cos_y = UnityEngine.Vector3.Dot(v_speed_xz, v_fly_speed) / ((v_speed_xz.magnitude) * (v_fly_speed.magnitude));
					float ref_rad_ho = ActDef.ActACos(ActDef.Clampf(cos_y, -1f, 1f));
					float ref_rot_ho = ActDef.RADtoDEG(ref_rad_ho);
					rot_x = ref_rot_ho;
					UnityEngine.Vector3 ref_cross = UnityEngine.Vector3.Cross(v_speed_xz, v_fly_speed);
					if (ref_cross.z > 0) {
						rot_x -= ActDef.Minf(ref_rot_ho, at_fly_data.ho_kaku_y);
					} else {
						rot_x += ActDef.Minf(ref_rot_ho, at_fly_data.ho_kaku_y);
					}
				}
				m_fly_data[idx].homing_time_y = at_fly_data.ho_frame_y;
			}
		}

		//Y軸移動
		UnityEngine.Vector3 new_speed = UnityEngine.Vector3.zero;
		sin_y = ActDef.ActSin(ActDef.DEGtoRAD(rot_y));
		cos_y = ActDef.ActCos(ActDef.DEGtoRAD(rot_y));

		float tate = at_fly_data.tate + ActMainCore.DBGPRM.FLY_ADD_TATE;
		float yoko = at_fly_data.yoko + ActMainCore.DBGPRM.FLY_ADD_YOKO;

		float sin_y_s = ActDef.ActSin(ActDef.DEGtoRAD(rot_x));
		float n_y = m_fly_data[idx].speed.y;
		// After a vertical homing step, speed.y shifts by -nom*sin(rot_x); otherwise n_y stays the
		// previous vertical speed.
		if (change_y == true) {
			n_y += -nom * sin_y_s;
		}

		// While a homing cap remains, horizontal speed is rebuilt from tate and yoko at the new
		// yaw, so it keeps its size as it turns. Otherwise ax and az are added to the previous
		// speed on each call.
		if (m_fly_data[idx].now_ho_kaku > 0f) {
			new_speed.x = tate * sin_y + yoko * cos_y;
			new_speed.z = tate * cos_y - yoko * sin_y;
		} else {
			new_speed.x = m_fly_data[idx].speed.x + at_fly_data.ax + ActMainCore.DBGPRM.FLY_ADD_AX;
			new_speed.z = m_fly_data[idx].speed.z + at_fly_data.az + ActMainCore.DBGPRM.FLY_ADD_AZ;
		}

		// With vertical homing configured, speed.y takes n_y. Otherwise ay is subtracted per 1/30
		// second: at 30 fps and ay 0.1, speed.y drops by 0.1 each frame.
		if (at_fly_data.ho_kaku_y > 0f) {
			new_speed.y = n_y;
		} else {
			new_speed.y = m_fly_data[idx].speed.y - (at_fly_data.ay + ActMainCore.DBGPRM.FLY_ADD_AY) * UnityEngine.Time.deltaTime * 30f;
		}
		// Only speed and rot_y persist; the rot_x computed here is local.
		m_fly_data[idx].speed = new_speed;
		m_fly_data[idx].rot_y = rot_y;
	}
}

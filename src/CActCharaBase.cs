/*
 * Shared base for player, enemy and boss characters: per-character movement, status, damage and
 * effect state, plus static tables that CreateTable loads and the Get* accessors index by enum,
 * most of them falling back to a first entry on a bad id. ExecBaseAfter rebuilds m_st_change_time
 * and m_st_change_rate from the status slots and copies them into m_buff through SetBuff. Move,
 * ExecTransam and ExeEffectPlay read those results. SetEffectPlay queues effects into m_eff_stock.
 * ExeEffectPlay, called at the end of LateExec after root motion is stored in m_mot_speed, spawns,
 * moves and frees them. Static helpers resolve push-out and hit tests in the xz plane.
 */
using System;
using Vector3 = UnityEngine.Vector3;

/// <summary>
/// Abstract. Derived classes supply node positions, node rotations and the IsCalc checks;
/// everything else, including the per-frame helpers, is shared. Instance fields hold one
/// character's state. The static arrays are shared by every character, and CreateTable must load
/// them before any instance reads them.
/// </summary>
public abstract class CActCharaBase
{
    /// <summary>
    /// The constructor allocates these only when ActMainCore.DBGPRM.DEBUG_SPHERE is set; otherwise
    /// they stay null. LoadBase and ReleaseBase test the same flag before touching either array. A
    /// sphere entry stays null if its resource fails to load.
    /// </summary>
    public UnityEngine.GameObject[] m_debug_sphere;
    public UnityEngine.GameObject[] m_debug_capsule;

    /// <summary>
    /// Lengths of the debug sphere and capsule arrays. The loops in LoadBase and ReleaseBase use
    /// these same fields, so changing a value resizes the allocation and the loops together.
    /// </summary>
    public static int DEBUG_SPHERE_MAX = 5;
    public static int DEBUG_CAPSULE_MAX = 3;

    /// <summary>
    /// Value of eff_play_id that marks an m_eff_stock slot as free. SetEffectPlay claims only slots
    /// holding it, and every end or clear path writes it back. An effect play id of 0 therefore
    /// cannot be told apart from an empty slot.
    /// </summary>
    public static int ACT_EFFECT_PLAY_NONE = 0;

    /// <summary>
    /// Number of effect slots per character. SetEffectPlay scans them in order and returns -1 after
    /// DEBUG_BREAK when all 32 are busy.
    /// </summary>
    public static int ACT_EFF_PLAY_CHARA_MAX = 32;

    public static int DAMAGE_YUKA_TIME = 60;
    /// <summary>
    /// Passed as the force argument of CalcEffectPlayMatrix. FORCE_ROT_ON applies the table
    /// rotation even when the effect's rot_type is not FIX; ExeEffectPlay always passes
    /// FORCE_ROT_OFF.
    /// </summary>
    public static int FORCE_ROT_OFF = 0;
    public static int FORCE_ROT_ON = 1;
    /// <summary>
    /// Special mot_state values that SetEffectPlay stores in a slot when the effect's table force
    /// type is FORCE or FORCE_DEAD. ClearEffectPlay leaves slots holding either value alone.
    /// EndEffectPlayAll spares only the ALL_OK_DEAD ones.
    /// </summary>
    public static int ACT_MOT_EFF_PLAY_ALL_OK = -1;
    public static int ACT_MOT_EFF_PLAY_ALL_OK_DEAD = -2;
    /// <summary>
    /// Compared with a slot's ench_sc_flag in ExeEffectPlay: for a player, ON selects the job's
    /// ench_scale instead of eff_scale. SetEffectPlay starts every slot at 0.
    /// </summary>
    public static int ACT_ENCH_SCALE_OFF = 0;
    public static int ACT_ENCH_SCALE_ON = 1;
    public static int SK_TYPE_ID_NONE = -1;

    /// <summary>
    /// CreateTable checks this before every load. Once it becomes true, CreateTable returns at the
    /// next check, and the tables after that point keep whatever they held before.
    /// </summary>
    public static bool m_load_exit_flag;

    //武器数
    public static int ACT_BOSS_BUKI_MAX = 4;
    public static int ACT_ENB_THINK_ATK_PAC_MAX = 18;
    public static int ACT_ENB_THINK_ATK_COUNT_MAX = 10;

    public static int ACT_NO_EVENT_TIME = 300;
    public static int ACT_ATTACK_BOSS_CHECK_TIME = 60;

    //敵の子供エフェクト最大数
    public static int ACT_EFFECT_PLAY_PL_COUNT_MAX = 10;
    public static int ACT_EFFECT_PLAY_EN_COUNT_MAX = 8;
    public static int ACT_EFFECT_PLAY_ENB_COUNT_MAX = 12;

    /// <summary>
    /// Length of m_fly_idx.
    /// </summary>
    public static int ACT_CHARA_FLY_COUNT_MAX = 5;
    /// <summary>
    /// ExecDamage uses this as its loop bound over m_damage_pl, which the constructor allocates
    /// with a literal 6. The two must stay equal, or the loop leaves entries uncounted or indexes
    /// past the array.
    /// </summary>
    public const int ACT_CHARA_PLAY_COUNT_MAX_6 = ActDef.ACT_PLAYER_MAX;  // one slot per player (6)

    //状態異常最大数
    public static int ACT_STATUS_COUNT_MAX = 30;

    //思考分岐数
    public static int ACT_AI_EX_COUNT_MAX = 3;
    public static int ACT_AI_ACT_COUNT_MAX = 5;
    public static int ACT_AI_ACT_EX_COUNT_MAX = 5;
    public static int ACT_AI_ACT_EX_BOSS_COUNT_MAX = 10;

    public static int ACT_FLY_CNT_PL_MAX = 60;
    public static int ACT_FLY_CNT_EN_MAX = 30;
    public static int ACT_FLY_CNT_ENB_MAX = 100;

    /// <summary>
    /// Number of oidasi entries CalcCharaBossCollision reads from a boss's table record, so each
    /// record needs at least this many.
    /// </summary>
    public static int ACT_ENB_PARTS_MAX = 5;

    /// <summary>
    /// Length of m_attack_uniq_set.
    /// </summary>
    public static int ACT_ATTACK_JOB_SET_COUNT_MAX = 10;

    public static int ACT_PASSIVE_COUNT_MAX = 2;
    public static int ACT_SKILL_ATTACK_MAX = 10;
    public static int ACT_SKILL_NEXT_ATTACK_MAX = 2;

    public static int ACT_PL_AT_LV_COUNT_MAX = 2;

    public static int ACT_AI_YARARE_ATK_MAX = 2;
    public static int ACT_AI_YARARE_MOT_MAX = 2;

    public static int ACT_CHANCE_BOSS_COUNT = 3;
    public static int ACT_TARGET_NODE_MAX = 3;

    /// <summary>
    /// Main animated model. Nearly every method below reads its m_mdl transform, node transforms or
    /// character controller. The constructor creates both model objects, but they hold no scene
    /// object until LoadBase.
    /// </summary>
    public CModelMotion m_model;
    public CModel m_model_shadow;
    public UnityEngine.GameObject[] m_buki_model_obj;
    public int m_blur_idx;

    /// <summary>
    /// Transform of the scene object named ActMainCore, looked up by name in the constructor.
    /// Construction throws when that object is absent, because Find returns null and .transform is
    /// then read from null.
    /// </summary>
    public UnityEngine.Transform m_parent_trs;

    /// <summary>
    /// Move and attack requests written by the event and AI methods at the end of the class.
    /// ExecAiNone and ExecAiForceIdle reset both with Init.
    /// </summary>
    public ActManipulateMove m_mani_move;
    public ActManipulateAttack m_mani_attack;

    /// <summary>
    /// Vertical speed lost per second. Move subtracts GRAVITY × deltaTime from m_speedv.y whenever
    /// m_no_gravity is false, in the air and on the ground alike.
    /// </summary>
    public static float GRAVITY = 0.5f;
    /// <summary>
    /// Per-call multiplier on horizontal m_speedv while grounded. At 60 calls a second, 0.9 leaves
    /// about 0.9^60 ≈ 0.0018 of the speed after one second.
    /// </summary>
    public static float SPEED_BRAKE = 0.9f;
    public static float AIR_SPEED_BRAKE = 0.98f;
    /// <summary>
    /// Applied to horizontal m_speedv when Move detects a landing, and while STOP holds a grounded
    /// airborne character. A value of 0.6 drops 40% of the slide at touchdown.
    /// </summary>
    public static float HANEKAERI_BRAKE = 0.6f;

    /// <summary>
    /// NONE from the constructor until InitBase sets ON.
    /// </summary>
    public ACT_EXIST m_exist;
    public ACT_CHARA_TYPE m_chara_type;
    public int m_index;
    public int m_ai;
    public int m_job;
    /// <summary>
    /// Correction target. Every Move call adds 5% of the gap between this point and the model
    /// position to m_move_speed. Event_SET_POS sets it to the new position so a teleported
    /// character is not pulled back.
    /// </summary>
    public UnityEngine.Vector3 m_hosei_pos;
    public float m_speed;
    /// <summary>
    /// Persistent velocity carried across Move calls; gravity, vernier acceleration and the brakes
    /// act on it. m_move_speed, by contrast, is rebuilt from zero on every call.
    /// </summary>
    public UnityEngine.Vector3 m_speedv;
    public float m_accel_pow;
    public float m_accel_rot;
    /// <summary>
    /// 1 while airborne; any other value is treated as grounded. Move sets it to 0 on landing and
    /// returns SETTI.
    /// </summary>
    public int m_air;
    /// <summary>
    /// Current yaw in degrees. ExecBaseBefore copies it from the model, and Move eases it toward
    /// m_tgt_rot_y. During that easing it can leave the ±180 range by up to a full turn.
    /// </summary>
    public float m_rot_y;
    public int m_mot_id;
    public UnityEngine.Vector3 m_tgt_pos;
    public float m_tgt_rot_y;
    /// <summary>
    /// The constructor body sets 0.5, which replaces this initializer because field initializers
    /// run before the constructor body. Move multiplies the remaining yaw gap by it each call.
    /// </summary>
    public float m_angle_hosei_rate = 0.6f;
    public int m_motion_state;
    public int m_next_motion_state;

    public int m_attack_motion_state;
    public int m_attack_combo1_motion_state;
    public int m_warikomi_motion_state;

    /// <summary>
    /// Push-out radius used by the three collision helpers. InitBase sets 0.5; the constructor
    /// leaves it at 0.
    /// </summary>
    public float m_radius;
    public float m_hit_radius;
    public UnityEngine.Vector3 m_hit_coli_pos;
    /// <summary>
    /// Counter for this character's attacks, advanced by SetAttackUniqInc. Targets store the value
    /// in their ActDamageData, so repeated hits from one attack can be told from hits of a new
    /// attack.
    /// </summary>
    public int m_attack_uniq;
    public int[] m_attack_uniq_set;
    public int m_se_end_frame;
    public float m_charge_pow;
    public ACT_CHARGE_STATE m_charge_state;

    /// <summary>
    /// Indexed by ACT_ST_SPECIAL, 36 entries each. ExecStatus sets time to 1 for each active
    /// special and folds status values into rate. Other code tests time &gt; 0, and reads rate
    /// directly or through m_buff.
    /// </summary>
    public int[] m_st_change_time;
    public float[] m_st_change_rate;
    /// <summary>
    /// Current HP. GetHpFrame divides it by m_param.hp, and CalcCharaBossCollision skips either
    /// side at 0 or below.
    /// </summary>
    public int m_hp;

    /// <summary>
    /// Reset by InitBase and by Event_MOVE.
    /// </summary>
    public int m_no_event_timer;
    public int m_no_event_atk_timer;

    /// <summary>
    /// ExecBaseBefore counts it down by one per call until it reaches 0.
    /// </summary>
    public int m_draw_wait;

    /// <summary>
    /// Displacement for the current step. Move rebuilds it from zero each call. The collision
    /// helpers overwrite it with a push-out and apply it at once through m_model.Exec.
    /// </summary>
    public UnityEngine.Vector3 m_move_speed;
    /// <summary>
    /// Root-motion step measured in LateExec from the BASE node; the next Move adds it to
    /// m_move_speed.
    /// </summary>
    public UnityEngine.Vector3 m_mot_speed;

    /// <summary>
    /// Two timers, zeroed by InitBase.
    /// </summary>
    public float[] m_damage_yuka_time;

    /// <summary>
    /// Hit-stop time, set by SetHitStop. While it is above 0, ExeEffectPlay plays effects at speed
    /// 0 and stops advancing their frames.
    /// </summary>
    public float m_mot_stop_time;

    /// <summary>
    /// Seconds elapsed, and time since the last blur copy, while the TRANS_AM special is active.
    /// ExecTransam resets both to 0 when the special ends.
    /// </summary>
    public float m_delta;
    public float m_blur_timer;

    public bool m_no_gravity;
    /// <summary>
    /// LateExec scales root motion by this value. With m_no_chara_scale_trans set, motion is left
    /// unscaled and the BASE1 height is adjusted by it instead.
    /// </summary>
    public float m_chara_scale;
    public bool m_no_chara_scale_trans;
    public bool m_shadow_off;
    public bool m_no_target_flag;

    /// <summary>
    /// Only the value 1 disables collision in CalcCharaCollision and CalcCharaBossCollision.
    /// </summary>
    public int m_no_coli;
    public bool m_muteki_flag;
    /// <summary>
    /// Floor height. ExecBaseAfter lifts the model to this y and zeroes vertical speed when the
    /// model falls below it.
    /// </summary>
    public float m_jimen_y;


    /// <summary>
    /// Extra yaw in degrees added to the BASE1 node in LateExec. m_mune_add_rot_y is clamped to
    /// ±180 and added to BASE2 when that node exists.
    /// </summary>
    public float m_kosi_add_rot_y;
    public float m_mune_add_rot_y;
    public bool m_target_flag;
    /// <summary>
    /// Effect request slots; SetEffectPlay fills them and ExeEffectPlay drives them.
    /// </summary>
    public ActEffPlayStock[] m_eff_stock;
    public int[] m_fly_idx;
    /// <summary>
    /// Status slots; id 0 means empty. SetStatusChange fills them, EndStatusChange empties them,
    /// and ExecStatus reads them every frame.
    /// </summary>
    public ActStatusPlayData[] m_status_change;

    /// <summary>
    /// Per-attacker hit records written by SetDamageUniq and read by IsDamageHitCount: 6 players,
    /// 40 enemies and 5 bosses by attacker index. STAGE attacks use only m_damage_stg[0], and every
    /// MY_* type shares m_damage_my.
    /// </summary>
    public ActDamageData[] m_damage_pl;
    public ActDamageData[] m_damage_en;
    public ActDamageData[] m_damage_enb;
    public ActDamageData[] m_damage_stg;
    public ActDamageData m_damage_my;

    /// <summary>
    /// Base parameters. GetHpFrame uses m_param.hp as the maximum HP.
    /// </summary>
    public ActParamData m_param;
    /// <summary>
    /// Derived each frame by SetBuff from m_st_change_rate, so it is current only after ExecStatus
    /// and SetBuff have both run.
    /// </summary>
    public ActParamBuffData m_buff;
    public ActParamSlotData m_slot_data;
    /// <summary>
    /// Accumulated ailment build-up, indexed by ACT_ST_PARAM. SetStParam adds to it and resets it
    /// at the threshold. ExecStParam drains it by the recover rate each frame.
    /// </summary>
    public float[] m_st_param_damage;

    /// <summary>
    /// Static tables loaded by CreateTable and nulled by ReleaseTable, each indexed by the int
    /// value of its enum. The getters throw when a table is read before CreateTable or after
    /// ReleaseTable.
    /// </summary>
    public static ActAttackData[] s_act_attack_pl_data;
    public static ActAttackData[] s_act_attack_en_data;
    public static ActAttackData[] s_act_attack_enb_data;
    public static ActAttackPlJobData[] s_act_attack_pl_job_data;
    public static ActAttackEnJobData[] s_act_attack_en_job_data;
    public static ActAttackEnbJobData[] s_act_attack_enb_job_data;
    public static ActAttackHitData[] s_act_attack_pl_hit_data;
    public static ActAttackHitData[] s_act_attack_en_hit_data;
    public static ActAttackHitData[] s_act_attack_enb_hit_data;
    public static ActPlayerData[] s_act_pl_data;
    public static ActEnemyData[] s_act_en_data;
    public static ActEnemyBossData[] s_act_enb_data;
    public static ActMotionPlayerData[] s_act_motion_pl_data;
    public static ActMotionPlayerBukiData[] s_act_motion_pl_buki_data;
    public static ActMotionEnemyData[] s_act_motion_en_data;
    public static ActMotionEnemyBukiData[] s_act_motion_en_buki_data;
    public static ActMotionEnemyBossData[] s_act_motion_enb_data;
    public static ActMotionEnemyBossBukiData[] s_act_motion_enb_buki_data;

    public static ActMotionEnFrameData[] s_act_motion_en_armor_data;
    public static ActMotionEnFrameData[] s_act_motion_en_ang_lock_data;
    public static ActMotionEnFrameData[] s_act_motion_en_attack_data;
    public static ActMotionEnFrameData[] s_act_motion_en_muteki_data;
    public static ActMotionEnFrameData[] s_act_motion_en_cancel_data;
    public static ActMotionPlayerState[] s_act_motion_pl_state;
    public static ActMotionEnemyState[] s_act_motion_en_state;
    public static ActMotionEnemyBossState[] s_act_motion_enb_state;

    public static ActMotionEnLockData[] s_act_motion_en_lock_data;
    public static ActMotionEnColiData[] s_act_motion_en_coli_data;

    public static ActAiEnData[] s_act_enemy_ai_data;
    public static ActAiEnbData[] s_act_enemy_boss_ai_data;
    public static ActAiKyoriMoveSetData[] s_act_enemy_boss_ai_move_data;
    public static ActAiKyoriLockSetData[] s_act_enemy_boss_ai_lock_data;
    public static ActAiExData[] s_act_enemy_ai_ex_data;
    public static ActAiExData[] s_act_enemy_boss_ai_ex_data;
    public static ActStatusChangeData[] s_act_status_change_data;

    public static ActEnemyBossAtkData[] s_act_enb_atk_data;
    public static ActPlayerSkillData[] s_act_pl_skill_data;
    public static ActMotionPlayerFrameData[] s_act_motion_pl_frame_data;

    public static ActEffectPlayData[] s_act_effect_play_pl_data;
    public static ActEffectPlayData[] s_act_effect_play_en_data;
    public static ActEffectPlayData[] s_act_effect_play_enb_data;

    public static ActPlayerLvData[] s_act_player_lv_data;
    public static ActPlDefenseData[] s_act_pl_defense_data;

    /// <summary>
    /// Implemented by each derived class. ExeEffectPlay calls both to attach effects to nodes.
    /// CalcCharaBossCollision calls GetNodePos on the boss for each push-out part.
    /// </summary>
    public abstract UnityEngine.Vector3 GetNodePos(ACT_NODE node);
    public abstract UnityEngine.Quaternion GetNodeRotation(ACT_NODE node);
    public abstract bool IsCalc();
    public abstract bool IsCalc_live();

    /// <summary>
    /// Allocates every array and slot object and sets field defaults; the character is not usable
    /// until InitBase and LoadBase have run. The literal sizes here must match loops elsewhere: 36
    /// for the status arrays, 9, 4 and 7 for the slot arrays, and 10 for weapon objects.
    /// </summary>
    public CActCharaBase() {
        m_model = new CModelMotion();
        m_model_shadow = new CModel();
        // Requires a scene object named ActMainCore.
        m_parent_trs = UnityEngine.GameObject.Find("ActMainCore").transform;
        if (ActMainCore.DBGPRM.DEBUG_SPHERE) {
            m_debug_sphere = new UnityEngine.GameObject[DEBUG_SPHERE_MAX];
            m_debug_capsule = new UnityEngine.GameObject[DEBUG_CAPSULE_MAX];
        }
        // Every slot gets an object up front, so later code writes slot fields without null
        // checks.
        m_eff_stock = new ActEffPlayStock[ACT_EFF_PLAY_CHARA_MAX];
        for (int i = 0; i < ACT_EFF_PLAY_CHARA_MAX; i++) {
            m_eff_stock[i] = new ActEffPlayStock();
        }
        m_fly_idx = new int[ACT_CHARA_FLY_COUNT_MAX];
        m_status_change = new ActStatusPlayData[ACT_STATUS_COUNT_MAX];
        for (int i = 0; i < ACT_STATUS_COUNT_MAX; i++) {
            m_status_change[i] = new ActStatusPlayData();
        }
        m_param = new ActParamData();
        // 36 entries, one per ACT_ST_SPECIAL index that ExecStatus and SetBuff touch.
        m_st_change_time = new int[36];
        m_st_change_rate = new float[36];
        m_slot_data = new ActParamSlotData();
        m_buff = new ActParamBuffData();
        // The sizes 6, 40, 5 and 2 bound the character index that SetDamageUniq, IsDamageHitCount
        // and ExecDamage accept for each attacker type.
        m_damage_pl = new ActDamageData[6];
        for (int i = 0; i < 6; i++) {
            m_damage_pl[i] = new ActDamageData();
        }
        m_damage_en = new ActDamageData[40];
        for (int i = 0; i < 40; i++) {
            m_damage_en[i] = new ActDamageData();
        }
        m_damage_enb = new ActDamageData[5];
        for (int i = 0; i < 5; i++) {
            m_damage_enb[i] = new ActDamageData();
        }
        m_damage_stg = new ActDamageData[2];
        for (int i = 0; i < 2; i++) {
            m_damage_stg[i] = new ActDamageData();
        }
        m_damage_my = new ActDamageData();
        m_mani_attack = new ActManipulateAttack();
        m_mani_move = new ActManipulateMove();
        m_attack_uniq_set = new int[ACT_ATTACK_JOB_SET_COUNT_MAX];
        m_st_change_rate = new float[36];
        // Nested arrays inside m_slot_data; InitBase zeroes exactly these lengths.
        m_slot_data.killer_hosei = new int[9];
        m_slot_data.enc_prob = new int[4];
        m_slot_data.ability = new int[7];
        m_damage_yuka_time = new float[2];
        m_st_param_damage = new float[10];
        // LoadBase fills this from bones whose names match ActDef.s_buki_name; unmatched entries
        // stay null.
        m_buki_model_obj = new UnityEngine.GameObject[10];
        m_blur_idx = 0;
        m_exist = ACT_EXIST.NONE;
        m_chara_type = ACT_CHARA_TYPE.PLAYER;
        m_ai = 0;
        m_job = 0;
        m_index = 0;
        m_speed = 0f;
        m_speedv = UnityEngine.Vector3.zero;
        m_accel_pow = 0f;
        m_accel_rot = 0f;
        m_air = 0;
        m_rot_y = 0f;
        m_mot_id = 0;
        m_tgt_pos = UnityEngine.Vector3.zero;
        m_tgt_rot_y = 0f;
        m_motion_state = 0;
        m_next_motion_state = 0;
        m_attack_motion_state = 0;
        m_warikomi_motion_state = 0;
        m_radius = 0f;
        m_hit_radius = 0f;
        m_hit_coli_pos = UnityEngine.Vector3.zero;
        m_attack_uniq = 0;
        m_se_end_frame = -1;
        m_charge_pow = 0f;
        m_charge_state = ACT_CHARGE_STATE.NONE;
        m_draw_wait = 0;
        m_hp = 0;
        m_no_event_timer = 0;
        m_move_speed = UnityEngine.Vector3.zero;
        m_mot_speed = UnityEngine.Vector3.zero;
        m_mot_stop_time = 0f;
        m_delta = 0f;
        m_blur_timer = 0f;
        m_no_gravity = false;
        m_chara_scale = 1f;
        m_no_chara_scale_trans = false;
        m_shadow_off = false;
        m_no_target_flag = false;
        m_angle_hosei_rate = 0.5f;
        m_no_coli = 0;
        m_muteki_flag = false;
        m_jimen_y = 0f;
        m_kosi_add_rot_y = 0f;
        m_mune_add_rot_y = 0f;
        m_target_flag = false;
    }

    /// <summary>
    /// Pattern shared by the table getters. An id below the first enum member, or at or above the
    /// terminating member, triggers DEBUG_BREAK and then returns the first entry instead of
    /// throwing. A bad id therefore silently yields the first record once execution continues.
    /// Example: act_pl equal to CHARACTER_MAX returns the PLCL_MIKI_120_A1_S1 record.
    /// </summary>
    public static ActAttackData GetActAttackPlayerData(ACT_ATTACK_PL act_pl) { 
        if ((int)act_pl < (int)ACT_ATTACK_PL.PLCL_MIKI_120_A1_S1 || (int)act_pl >= (int)ACT_ATTACK_PL.CHARACTER_MAX) { 
            ActDef.DEBUG_BREAK(); 
            return s_act_attack_pl_data[(int)ACT_ATTACK_PL.PLCL_MIKI_120_A1_S1]; 
        } 
        return s_act_attack_pl_data[(int)act_pl]; 
    }

    /// <summary>
    /// Same range check for enemy attacks; the fallback is the ENGO_ORK_001_A1_S1 record.
    /// </summary>
    public static ActAttackData GetActAttackEnemyData(ACT_ATTACK_EN act_en) { 
        if ((int)act_en < (int)ACT_ATTACK_EN.ENGO_ORK_001_A1_S1 || (int)act_en >= (int)ACT_ATTACK_EN.CHARACTER_MAX) { 
            ActDef.DEBUG_BREAK(); 
            return s_act_attack_en_data[(int)ACT_ATTACK_EN.ENGO_ORK_001_A1_S1]; 
        } 
        return s_act_attack_en_data[(int)act_en]; 
    }

    /// <summary>
    /// Boss attack ids fall back to GAPL_TENMA_A1_S1.
    /// </summary>
    public static ActAttackData GetActAttackEnemyBossData(ACT_ATTACK_ENB act_enb) { 
        if ((int)act_enb < (int)ACT_ATTACK_ENB.GAPL_TENMA_A1_S1 || (int)act_enb >= (int)ACT_ATTACK_ENB.CHARACTER_MAX) { 
            ActDef.DEBUG_BREAK(); 
            return s_act_attack_enb_data[(int)ACT_ATTACK_ENB.GAPL_TENMA_A1_S1]; 
        } 
        return s_act_attack_enb_data[(int)act_enb]; 
    }

    /// <summary>
    /// Job tables use JOB_MAX as the upper bound instead of CHARACTER_MAX.
    /// </summary>
    public static ActAttackPlJobData GetActAttackPlJobData(ACT_ATTACK_PL_JOB act_pl_job) { 
        if ((int)act_pl_job < (int)ACT_ATTACK_PL_JOB.PLCC_MIKI_120_A1_J1 || (int)act_pl_job >= (int)ACT_ATTACK_PL_JOB.JOB_MAX) { 
            ActDef.DEBUG_BREAK(); 
            return s_act_attack_pl_job_data[(int)ACT_ATTACK_PL_JOB.PLCC_MIKI_120_A1_J1]; 
        } 
        return s_act_attack_pl_job_data[(int)act_pl_job]; 
    }

    public static ActAttackEnJobData GetActAttackEnJobData(ACT_ATTACK_EN_JOB act_en_job) { 
        if ((int)act_en_job < (int)ACT_ATTACK_EN_JOB.COCO_ORK_001_A1_J1 || (int)act_en_job >= (int)ACT_ATTACK_EN_JOB.JOB_MAX) { 
            ActDef.DEBUG_BREAK(); 
            return s_act_attack_en_job_data[(int)ACT_ATTACK_EN_JOB.COCO_ORK_001_A1_J1]; 
        } 
        return s_act_attack_en_job_data[(int)act_en_job]; 
    }

    public static ActAttackEnbJobData GetActAttackEnbJobData(ACT_ATTACK_ENB_JOB act_enb_job) { 
        if ((int)act_enb_job < (int)ACT_ATTACK_ENB_JOB.COPL_TENMA_A1_J1 || (int)act_enb_job >= (int)ACT_ATTACK_ENB_JOB.JOB_MAX) { 
            ActDef.DEBUG_BREAK(); 
            return s_act_attack_enb_job_data[(int)ACT_ATTACK_ENB_JOB.COPL_TENMA_A1_J1]; 
        } 
        return s_act_attack_enb_job_data[(int)act_enb_job]; 
    }

    /// <summary>
    /// Hit tables use HIT_MAX as the upper bound. The records returned here are what CalcAttackColi
    /// and CalcDamagePoint consume.
    /// </summary>
    public static ActAttackHitData GetActAttackPlHitData(ACT_ATTACK_PL_HIT at_hit_pl) { 
        if ((int)at_hit_pl < (int)ACT_ATTACK_PL_HIT.COLI_GENG_WAVE_A1_A || (int)at_hit_pl >= (int)ACT_ATTACK_PL_HIT.HIT_MAX) { 
            ActDef.DEBUG_BREAK(); 
            return s_act_attack_pl_hit_data[(int)ACT_ATTACK_PL_HIT.COLI_GENG_WAVE_A1_A]; 
        } 
        return s_act_attack_pl_hit_data[(int)at_hit_pl]; 
    }

    public static ActAttackHitData GetActAttackEnHitData(ACT_ATTACK_EN_HIT at_hit_en) { 
        if ((int)at_hit_en < (int)ACT_ATTACK_EN_HIT.COEN_ORK_001_A1_A || (int)at_hit_en >= (int)ACT_ATTACK_EN_HIT.HIT_MAX) { 
            ActDef.DEBUG_BREAK(); 
            return s_act_attack_en_hit_data[(int)ACT_ATTACK_EN_HIT.COEN_ORK_001_A1_A]; 
        } 
        return s_act_attack_en_hit_data[(int)at_hit_en]; 
    }

    public static ActAttackHitData GetActAttackEnbHitData(ACT_ATTACK_ENB_HIT at_hit_enb) { 
        if ((int)at_hit_enb < (int)ACT_ATTACK_ENB_HIT.COENB_TENMA_A1_A || (int)at_hit_enb >= (int)ACT_ATTACK_ENB_HIT.HIT_MAX) { 
            ActDef.DEBUG_BREAK(); 
            return s_act_attack_enb_hit_data[(int)ACT_ATTACK_ENB_HIT.COENB_TENMA_A1_A]; 
        } 
        return s_act_attack_enb_hit_data[(int)at_hit_enb]; 
    }

    /// <summary>
    /// Indexed by player job. ExeEffectPlay casts m_job to ACT_PL_JOB before calling.
    /// </summary>
    public static ActPlayerData GetActPlayerData(ACT_PL_JOB job) { 
        if ((int)job < (int)ACT_PL_JOB.PLCC_MIKI_120 || (int)job >= (int)ACT_PL_JOB.MAX) { 
            ActDef.DEBUG_BREAK(); 
            return s_act_pl_data[(int)ACT_PL_JOB.PLCC_MIKI_120]; 
        } 
        return s_act_pl_data[(int)job]; 
    }

    public static ActEnemyData GetActEnemyData(ACT_EN_JOB act_en) { 
        if ((int)act_en < (int)ACT_EN_JOB.COCO_ORK_001 || (int)act_en >= (int)ACT_EN_JOB.MAX) { 
            ActDef.DEBUG_BREAK(); 
            return s_act_en_data[(int)ACT_EN_JOB.COCO_ORK_001]; 
        } 
        return s_act_en_data[(int)act_en]; 
    }

    public static string GetActEnemyDataName(ACT_EN_JOB act_en) { 
        string _str = "EN_NAME"; 
        if ((int)act_en < (int)ACT_EN_JOB.COCO_ORK_001 || (int)act_en >= (int)ACT_EN_JOB.MAX) { 
            ActDef.DEBUG_BREAK(); 
            return (_str); 
        } 
        return (_str); 
    }

    /// <summary>
    /// CalcCharaBossCollision and ExeEffectPlay pass the boss's m_job cast to ACT_ENB_JOB.
    /// </summary>
    public static ActEnemyBossData GetActEnemyBossData(ACT_ENB_JOB act_enb) { 
        if ((int)act_enb < (int)ACT_ENB_JOB.COPL_TENMA || (int)act_enb >= (int)ACT_ENB_JOB.MAX) { 
            ActDef.DEBUG_BREAK(); 
            return s_act_enb_data[(int)ACT_ENB_JOB.COPL_TENMA]; 
        } 
        return s_act_enb_data[(int)act_enb]; 
    }

    public static string GetActEnemyBossDataName(ACT_ENB_JOB act_enb) { 
        string _str = "ENB_NAME"; 
        if ((int)act_enb < (int)ACT_ENB_JOB.COPL_TENMA || (int)act_enb >= (int)ACT_ENB_JOB.MAX) { 
            ActDef.DEBUG_BREAK(); 
            return (_str); 
        } 
        return (_str); 
    }

    /// <summary>
    /// Motion tables are indexed by ACT_MOTION_PL, not by motion state; the _state variants below
    /// translate a state first.
    /// </summary>
    public static ActMotionPlayerData GetActMotionPlayerData(ACT_MOTION_PL mot_id) { 
        if ((int)mot_id < (int)ACT_MOTION_PL.PL_HOLD || (int)mot_id >= (int)ACT_MOTION_PL.MAX) { 
            ActDef.DEBUG_BREAK(); 
            return s_act_motion_pl_data[(int)ACT_MOTION_PL.PL_HOLD]; 
        } 
        return s_act_motion_pl_data[(int)mot_id]; 
    }

    public static ActMotionPlayerBukiData GetActMotionPlayerBukiData(ACT_MOTION_PL mot_id) { 
        if ((int)mot_id < (int)ACT_MOTION_PL.PL_HOLD || (int)mot_id >= (int)ACT_MOTION_PL.MAX) { 
            ActDef.DEBUG_BREAK(); 
            return s_act_motion_pl_buki_data[(int)ACT_MOTION_PL.PL_HOLD]; 
        } 
        return s_act_motion_pl_buki_data[(int)mot_id]; 
    }

    public static ActMotionEnemyData GetActMotionEnemyData(ACT_MOTION_EN act_mot_en) { 
        if ((int)act_mot_en < (int)ACT_MOTION_EN.EN_HOLD || (int)act_mot_en >= (int)ACT_MOTION_EN.MAX) { 
            ActDef.DEBUG_BREAK(); 
            return s_act_motion_en_data[(int)ACT_MOTION_EN.EN_HOLD]; 
        } 
        return s_act_motion_en_data[(int)act_mot_en]; 
    }

    public static ActMotionEnemyBukiData GetActMotionEnemyBukiData(ACT_MOTION_EN mot_id) { 
        if ((int)mot_id < (int)ACT_MOTION_EN.EN_HOLD || (int)mot_id >= (int)ACT_MOTION_EN.MAX) { 
            ActDef.DEBUG_BREAK(); 
            return s_act_motion_en_buki_data[(int)ACT_MOTION_EN.EN_HOLD]; 
        } 
        return s_act_motion_en_buki_data[(int)mot_id]; 
    }

    /// <summary>
    /// The armor, ang_lock, attack, muteki and cancel getters share this shape, and each falls back
    /// to the EN_HOLD entry of its own table.
    /// </summary>
    public static ActMotionEnFrameData GetActMotionEnFrameData_armor(ACT_MOTION_EN act_mot_en) { 
        if ((int)act_mot_en < (int)ACT_MOTION_EN.EN_HOLD || (int)act_mot_en >= (int)ACT_MOTION_EN.MAX) { 
            ActDef.DEBUG_BREAK(); 
            return s_act_motion_en_armor_data[(int)ACT_MOTION_EN.EN_HOLD]; 
        } 
        return s_act_motion_en_armor_data[(int)act_mot_en]; 
    }

    //Boss武器データ取得
    public static ActMotionEnemyBossBukiData GetActMotionEnemyBossBukiData(ACT_MOTION_ENB mot_id) { 
        // Boss weapon motion data falls back to the ENB_HOLD entry.
        if ((int)mot_id < (int)ACT_MOTION_ENB.ENB_HOLD || (int)mot_id >= (int)ACT_MOTION_ENB.MAX) { 
            ActDef.DEBUG_BREAK(); 
            return s_act_motion_enb_buki_data[(int)ACT_MOTION_ENB.ENB_HOLD]; 
        } 
        return s_act_motion_enb_buki_data[(int)mot_id]; 
    }

    public static ActMotionEnFrameData GetActMotionEnFrameData_ang_lock(ACT_MOTION_EN act_mot_en) { 
        if ((int)act_mot_en < (int)ACT_MOTION_EN.EN_HOLD || (int)act_mot_en >= (int)ACT_MOTION_EN.MAX) { 
            ActDef.DEBUG_BREAK(); 
            return s_act_motion_en_ang_lock_data[(int)ACT_MOTION_EN.EN_HOLD]; 
        } 
        return s_act_motion_en_ang_lock_data[(int)act_mot_en]; 
    }

    public static ActMotionEnFrameData GetActMotionEnFrameData_attack(ACT_MOTION_EN act_mot_en) { 
        if ((int)act_mot_en < (int)ACT_MOTION_EN.EN_HOLD || (int)act_mot_en >= (int)ACT_MOTION_EN.MAX) { 
            ActDef.DEBUG_BREAK(); 
            return s_act_motion_en_attack_data[(int)ACT_MOTION_EN.EN_HOLD]; 
        } 
        return s_act_motion_en_attack_data[(int)act_mot_en]; 
    }

    public static ActMotionEnFrameData GetActMotionEnFrameData_muteki(ACT_MOTION_EN act_mot_en) {
        if ((int)act_mot_en < (int)ACT_MOTION_EN.EN_HOLD || (int)act_mot_en >= (int)ACT_MOTION_EN.MAX) {
            ActDef.DEBUG_BREAK();
            return s_act_motion_en_muteki_data[(int)ACT_MOTION_EN.EN_HOLD];
        } 
        return s_act_motion_en_muteki_data[(int)act_mot_en];
    }

    public static ActMotionEnFrameData GetActMotionEnFrameData_cancel(ACT_MOTION_EN act_mot_en) {
        if ((int)act_mot_en < (int)ACT_MOTION_EN.EN_HOLD || (int)act_mot_en >= (int)ACT_MOTION_EN.MAX)
        {
            ActDef.DEBUG_BREAK();
            return s_act_motion_en_cancel_data[(int)ACT_MOTION_EN.EN_HOLD];
        }
        return s_act_motion_en_cancel_data[(int)act_mot_en];
    }

    /// <summary>
    /// Lock and coli records have their own types but the same EN_HOLD fallback.
    /// </summary>
    public static ActMotionEnLockData GetActMotionEnLockData_lock(ACT_MOTION_EN act_mot_en) {
        if ((int)act_mot_en < (int)ACT_MOTION_EN.EN_HOLD || (int)act_mot_en >= (int)ACT_MOTION_EN.MAX) {
            ActDef.DEBUG_BREAK();
            return s_act_motion_en_lock_data[(int)ACT_MOTION_EN.EN_HOLD];
        } 
        return s_act_motion_en_lock_data[(int)act_mot_en];
    }

    public static ActMotionEnColiData GetActMotionEnColiData_coli(ACT_MOTION_EN act_mot_en) {
        if ((int)act_mot_en < (int)ACT_MOTION_EN.EN_HOLD || (int)act_mot_en >= (int)ACT_MOTION_EN.MAX) {
            ActDef.DEBUG_BREAK();
            return s_act_motion_en_coli_data[(int)ACT_MOTION_EN.EN_HOLD];
        }
        return s_act_motion_en_coli_data[(int)act_mot_en];
    }

    /// <summary>
    /// Two-step lookup: the state is range-checked, mapped to its mot_id through the state table,
    /// and that id is looked up with its own range check. Example: a state whose record names
    /// PL_HOLD returns the same record as GetActMotionPlayerData(PL_HOLD). An out-of-range state
    /// skips the state table and returns the PL_HOLD motion record directly.
    /// </summary>
    public static ActMotionPlayerData GetActMotionPlayerData_state(ACT_MOTION_PL_STATE state) { 
        if ((int)state < (int)ACT_MOTION_PL_STATE.SF || (int)state >= (int)ACT_MOTION_PL_STATE.MAX) { 
            ActDef.DEBUG_BREAK(); 
            return s_act_motion_pl_data[(int)ACT_MOTION_PL.PL_HOLD]; 
        } 
        ActMotionPlayerState st_data = GetActMotionPlayerState(state);
        ACT_MOTION_PL mot_id = st_data.mot_id;
        return GetActMotionPlayerData(mot_id); 
    }

    public static ActMotionPlayerBukiData GetActMotionPlayerBukiData_state(ACT_MOTION_PL_STATE state) { 
        if ((int)state < (int)ACT_MOTION_PL_STATE.SF || (int)state >= (int)ACT_MOTION_PL_STATE.MAX) { 
            ActDef.DEBUG_BREAK(); 
            return s_act_motion_pl_buki_data[(int)ACT_MOTION_PL.PL_HOLD]; 
        } 
        ActMotionPlayerState st_data = GetActMotionPlayerState(state);
        ACT_MOTION_PL mot_id = st_data.mot_id;
        return GetActMotionPlayerBukiData(mot_id); 
    }

    /// <summary>
    /// An out-of-range state falls back to the entry at the integer value of ACT_MOTION_EN.EN_HOLD
    /// in the state table.
    /// </summary>
    public static ActMotionEnemyState GetActMotionEnemyState(ACT_MOTION_EN_STATE state) { 
        if ((int)state < (int)ACT_MOTION_EN_STATE.SF || (int)state >= (int)ACT_MOTION_EN_STATE.MAX) { 
            ActDef.DEBUG_BREAK(); 
            return s_act_motion_en_state[(int)ACT_MOTION_EN.EN_HOLD]; 
        } 
        return s_act_motion_en_state[(int)state]; 
    }

    /// <summary>
    /// Same two-step lookup as the player version, through GetActMotionEnemyState.
    /// </summary>
    public static ActMotionEnemyData GetActMotionEnemyData_state(ACT_MOTION_EN_STATE state) {
        if ((int)state < (int)ACT_MOTION_EN_STATE.SF || (int)state >= (int)ACT_MOTION_EN_STATE.MAX) { 
            ActDef.DEBUG_BREAK(); 
            return s_act_motion_en_data[(int)ACT_MOTION_EN.EN_HOLD]; 
        } 
        ActMotionEnemyState st_data = GetActMotionEnemyState(state);
        ACT_MOTION_EN mot_id = st_data.mot_id;
        return GetActMotionEnemyData(mot_id); 
    }

    public static ActMotionEnemyBossData GetActMotionEnemyBossData(ACT_MOTION_ENB act_mot_enb) { 
        if ((int)act_mot_enb < (int)ACT_MOTION_ENB.ENB_HOLD || (int)act_mot_enb >= (int)ACT_MOTION_ENB.MAX) { 
            ActDef.DEBUG_BREAK(); 
            return s_act_motion_enb_data[(int)ACT_MOTION_ENB.ENB_HOLD]; 
        } 
        return s_act_motion_enb_data[(int)act_mot_enb]; 
    }

    public static ActMotionEnemyBukiData GetActMotionEnemyBukiData_state(ACT_MOTION_EN_STATE state) { 
        if ((int)state < (int)ACT_MOTION_EN_STATE.SF || (int)state >= (int)ACT_MOTION_EN_STATE.MAX) { 
            ActDef.DEBUG_BREAK(); 
            return s_act_motion_en_buki_data[(int)ACT_MOTION_EN.EN_HOLD]; 
        } 
        ActMotionEnemyState st_data = GetActMotionEnemyState(state);
        ACT_MOTION_EN mot_id = st_data.mot_id;
        return GetActMotionEnemyBukiData(mot_id); 
    }

    /// <summary>
    /// Each enemy _state getter resolves the state to a motion id through GetActMotionEnemyState,
    /// then delegates to the matching per-motion getter. An out-of-range state returns that table's
    /// EN_HOLD entry.
    /// </summary>
    public static ActMotionEnFrameData GetActMotionEnFrameData_state_armor(ACT_MOTION_EN_STATE state) { 
        if ((int)state < (int)ACT_MOTION_EN_STATE.SF || (int)state >= (int)ACT_MOTION_EN_STATE.MAX) { 
            ActDef.DEBUG_BREAK(); 
            return s_act_motion_en_armor_data[(int)ACT_MOTION_EN.EN_HOLD]; 
        } 
        ActMotionEnemyState st_data = GetActMotionEnemyState(state);
        ACT_MOTION_EN mot_id = st_data.mot_id;
        return GetActMotionEnFrameData_armor(mot_id); 
    }

    public static ActMotionEnFrameData GetActMotionEnFrameData_state_ang_lock(ACT_MOTION_EN_STATE state) { 
        if ((int)state < (int)ACT_MOTION_EN_STATE.SF || (int)state >= (int)ACT_MOTION_EN_STATE.MAX) { 
            ActDef.DEBUG_BREAK(); 
            return s_act_motion_en_ang_lock_data[(int)ACT_MOTION_EN.EN_HOLD]; 
        } 
        ActMotionEnemyState st_data = GetActMotionEnemyState(state); 
        ACT_MOTION_EN mot_id = st_data.mot_id; 
        return GetActMotionEnFrameData_ang_lock(mot_id); 
    }

    public static ActMotionEnFrameData GetActMotionEnFrameData_state_cancel(ACT_MOTION_EN_STATE state) { 
        if ((int)state < (int)ACT_MOTION_EN_STATE.SF || (int)state >= (int)ACT_MOTION_EN_STATE.MAX) { 
            ActDef.DEBUG_BREAK(); 
            return s_act_motion_en_cancel_data[(int)ACT_MOTION_EN.EN_HOLD]; 
        } 
        ActMotionEnemyState st_data = GetActMotionEnemyState(state); 
        ACT_MOTION_EN mot_id = st_data.mot_id; 
        return GetActMotionEnFrameData_cancel(mot_id); 
    }

    public static ActMotionEnFrameData GetActMotionEnFrameData_state_attack(ACT_MOTION_EN_STATE state) { 
        if ((int)state < (int)ACT_MOTION_EN_STATE.SF || (int)state >= (int)ACT_MOTION_EN_STATE.MAX) { 
            ActDef.DEBUG_BREAK(); 
            return s_act_motion_en_attack_data[(int)ACT_MOTION_EN.EN_HOLD]; 
        } 
        ActMotionEnemyState st_data = GetActMotionEnemyState(state); 
        ACT_MOTION_EN mot_id = st_data.mot_id; 
        return GetActMotionEnFrameData_attack(mot_id); 
    }

    public static ActMotionEnFrameData GetActMotionEnFrameData_state_muteki(ACT_MOTION_EN_STATE state) {
        if ((int)state < (int)ACT_MOTION_EN_STATE.SF || (int)state >= (int)ACT_MOTION_EN_STATE.MAX) { 
            ActDef.DEBUG_BREAK(); 
            return s_act_motion_en_muteki_data[(int)ACT_MOTION_EN.EN_HOLD]; 
        } 
        ActMotionEnemyState st_data = GetActMotionEnemyState(state);
        ACT_MOTION_EN mot_id = st_data.mot_id;
        return GetActMotionEnFrameData_muteki(mot_id);
    }

    /// <summary>
    /// Boss states fall back to the entry at the integer value of ACT_MOTION_ENB.ENB_HOLD.
    /// </summary>
    public static ActMotionEnemyBossState GetActMotionEnemyBossState(ACT_MOTION_ENB_STATE state) { 
        if ((int)state < (int)ACT_MOTION_ENB_STATE.SF || (int)state >= (int)ACT_MOTION_ENB_STATE.MAX) { 
            ActDef.DEBUG_BREAK(); 
            return s_act_motion_enb_state[(int)ACT_MOTION_ENB.ENB_HOLD]; 
        } 
        return s_act_motion_enb_state[(int)state]; 
    }

    /// <summary>
    /// The range starts at 0 rather than at a named first member.
    /// </summary>
    public static ActEnemyBossAtkData GetActEnemyBossAtkData(ACT_ENB_ATK idx) { 
        if ((int)idx < 0 || (int)idx >= (int)ACT_ENB_ATK.MAX) { 
            ActDef.DEBUG_BREAK(); 
            return s_act_enb_atk_data[0]; 
        } 
        return s_act_enb_atk_data[(int)idx]; 
    }

    /// <summary>
    /// Two-step lookup through the boss state table, like the enemy version.
    /// </summary>
    public static ActMotionEnemyBossData GetActMotionEnemyBossData_state(ACT_MOTION_ENB_STATE state) { 
        if ((int)state < (int)ACT_MOTION_ENB_STATE.SF || (int)state >= (int)ACT_MOTION_ENB_STATE.MAX) { 
            ActDef.DEBUG_BREAK(); 
            return s_act_motion_enb_data[(int)ACT_MOTION_ENB.ENB_HOLD]; 
        } 
        ActMotionEnemyBossState st_data = GetActMotionEnemyBossState(state);
        ACT_MOTION_ENB mot_id = st_data.mot_id;
        return GetActMotionEnemyBossData(mot_id); 
    }

    public static ActMotionEnemyBossBukiData GetActMotionEnemyBossBukiData_state(ACT_MOTION_ENB_STATE state) { 
        if ((int)state < (int)ACT_MOTION_ENB_STATE.SF || (int)state >= (int)ACT_MOTION_ENB_STATE.MAX) { 
            ActDef.DEBUG_BREAK(); 
            return s_act_motion_enb_buki_data[(int)ACT_MOTION_ENB.ENB_HOLD]; 
        } 
        ActMotionEnemyBossState st_data = GetActMotionEnemyBossState(state); 
        ACT_MOTION_ENB mot_id = st_data.mot_id; 
        return GetActMotionEnemyBossBukiData(mot_id); 
    }

    /// <summary>
    /// NONE is mapped to NO_SET before the range test, so it returns the NO_SET record without
    /// DEBUG_BREAK. Any other out-of-range id also ends on NO_SET, after DEBUG_BREAK.
    /// </summary>
    public static ActPlayerSkillData GetActPlayerSkillData(ACT_PL_SKILL skill_id) { 
        if (skill_id == ACT_PL_SKILL.NONE) { 
            skill_id = ACT_PL_SKILL.NO_SET; 
        } 
        if ((int)skill_id < (int)ACT_PL_SKILL.AR_001_001_TA_ACTIVE || (int)skill_id >= (int)ACT_PL_SKILL.MAX) { 
            ActDef.DEBUG_BREAK(); 
            skill_id = ACT_PL_SKILL.NO_SET;
        } 
        return s_act_pl_skill_data[(int)skill_id]; 
    }

    /// <summary>
    /// Looks the simulation skill id up in the static dictionary; ids without an entry give NO_SET.
    /// A hit costs two lookups, ContainsKey and then the indexer.
    /// </summary>
    public static ACT_PL_SKILL GetSimSkillId2ActionSkillId(int sim_skill_id) {
        ACT_PL_SKILL res = ACT_PL_SKILL.NO_SET;
        if (CActPlayerSkillIdData.m_SkillIdToActSkillId.ContainsKey(sim_skill_id))
        {
            res = CActPlayerSkillIdData.m_SkillIdToActSkillId[sim_skill_id];
        }
        else
        {
            res = ACT_PL_SKILL.NO_SET;
        }
        return res;
    }
    //specialが正しく入っていないので、idを直接スキルアイコンタイプに変換しているが、sim_skill_id全てでは使えない
    public static ACT_SKILL_ICON_TYPE GetActPlayerSkillIconType(int sim_skill_id) {
        // Chains the two lookups. An unknown sim id becomes NO_SET, and the icon type of the
        // NO_SET record is returned.
        ACT_PL_SKILL skill_id = GetSimSkillId2ActionSkillId(sim_skill_id);
        ActPlayerSkillIconData skill_data = GetActPlayerSkillIconData(skill_id);
        return skill_data.skill_icon_type;
    }


    /// <summary>
    /// NONE is remapped to NO_SET, but nothing else is range-checked. Any other id outside the icon
    /// table throws IndexOutOfRangeException.
    /// </summary>
    public static ActPlayerSkillIconData GetActPlayerSkillIconData(ACT_PL_SKILL skill_id)
    {
        if (skill_id == ACT_PL_SKILL.NONE)
        {
            skill_id = ACT_PL_SKILL.NO_SET;
        }
        return CActPlayerSkillIconData.s_ActPlayerSkillIconData[(int)skill_id];
    }
    /// <summary>
    /// An out-of-range state falls back to the SF entry, the first state.
    /// </summary>
    public static ActMotionPlayerState GetActMotionPlayerState(ACT_MOTION_PL_STATE state) { 
        if ((int)state < (int)ACT_MOTION_PL_STATE.SF || (int)state >= (int)ACT_MOTION_PL_STATE.MAX) { 
            ActDef.DEBUG_BREAK(); 
            return s_act_motion_pl_state[(int)ACT_MOTION_PL_STATE.SF]; 
        } 
        return s_act_motion_pl_state[(int)state]; 
    }

    public static ActMotionPlayerFrameData GetActMotionPlayerFrameData(ACT_MOTION_PL mot_id) { 
        if ((int)mot_id < (int)ACT_MOTION_PL.PL_HOLD || (int)mot_id >= (int)ACT_MOTION_PL.MAX) { 
            ActDef.DEBUG_BREAK(); 
            return s_act_motion_pl_frame_data[(int)ACT_MOTION_PL.PL_HOLD]; 
        } 
        return s_act_motion_pl_frame_data[(int)mot_id]; 
    }

    /// <summary>
    /// Resolves a player state to its motion id, then returns that motion's frame data.
    /// </summary>
    public static ActMotionPlayerFrameData GetActMotionPlayerFrameData_state(ACT_MOTION_PL_STATE state) { 
        if ((int)state < (int)ACT_MOTION_PL_STATE.SF || (int)state >= (int)ACT_MOTION_PL_STATE.MAX) { 
            ActDef.DEBUG_BREAK(); 
            return s_act_motion_pl_frame_data[(int)ACT_MOTION_PL.PL_HOLD]; 
        } 
        ActMotionPlayerState st_data = GetActMotionPlayerState(state);
        ACT_MOTION_PL mot_id = st_data.mot_id;
        return GetActMotionPlayerFrameData(mot_id); 
    }

    /// <summary>
    /// Chooses the table by character type: PLAYER uses the player table, ENEMY and STAGE share the
    /// enemy table, and ENEMY_BOSS uses the boss table. Every other type, MY_* included, breaks and
    /// returns the first player record, so callers remap those types first, as SetEffectPlay does.
    /// eff_play_id is a plain int checked against the chosen table's enum range.
    /// </summary>
    public static ActEffectPlayData GetActEffectPlayData(ACT_CHARA_TYPE chara_type, int eff_play_id) {
        ActEffectPlayData eff_data = null;
        switch (chara_type) {
        case ACT_CHARA_TYPE.PLAYER:
            if (eff_play_id < (int)ACT_EFFECT_PLAY_PL.TA_ACTIVE_REMBO_END_FRONT_KIDS || eff_play_id >= (int)ACT_EFFECT_PLAY_PL.MAX) { 
                ActDef.DEBUG_BREAK(); 
                eff_data = s_act_effect_play_pl_data[(int)ACT_EFFECT_PLAY_PL.TA_ACTIVE_REMBO_END_FRONT_KIDS]; 
            } else { 
                eff_data = s_act_effect_play_pl_data[eff_play_id]; 
            }
            break;
        case ACT_CHARA_TYPE.ENEMY:
        case ACT_CHARA_TYPE.STAGE:
            if (eff_play_id < (int)ACT_EFFECT_PLAY_EN.KO_001_A1_1_KIDS || eff_play_id >= (int)ACT_EFFECT_PLAY_EN.MAX) { 
                ActDef.DEBUG_BREAK(); 
                eff_data = s_act_effect_play_en_data[(int)ACT_EFFECT_PLAY_EN.KO_001_A1_1_KIDS]; 
            } else { 
                eff_data = s_act_effect_play_en_data[eff_play_id]; 
            }
            break;
        case ACT_CHARA_TYPE.ENEMY_BOSS:
            if (eff_play_id < (int)ACT_EFFECT_PLAY_ENB.B102_FUDO_A1_1_KIDS || eff_play_id >= (int)ACT_EFFECT_PLAY_ENB.MAX) { 
                ActDef.DEBUG_BREAK(); 
                eff_data = s_act_effect_play_enb_data[(int)ACT_EFFECT_PLAY_ENB.B102_FUDO_A1_1_KIDS]; 
            } else { 
                eff_data = s_act_effect_play_enb_data[eff_play_id]; 
            }
            break;
        default:
            ActDef.DEBUG_BREAK(); 
            eff_data = s_act_effect_play_pl_data[(int)ACT_EFFECT_PLAY_PL.TA_ACTIVE_REMBO_END_FRONT_KIDS]; 
            break;
        }
        return eff_data;
    }

    /// <summary>
    /// Both status getters fall back to EN_DMG_POISUN, the first status. The passive table lives in
    /// CActStatusChangePassiveData rather than in this class.
    /// </summary>
    public static ActStatusChangeData GetActStatusChangeData(ACT_STATUS_CHANGE st_id)
    {
        if ((int)st_id < (int)ACT_STATUS_CHANGE.EN_DMG_POISUN || (int)st_id >= (int)ACT_STATUS_CHANGE.MAX)
        {
            ActDef.DEBUG_BREAK();
            return s_act_status_change_data[(int)ACT_STATUS_CHANGE.EN_DMG_POISUN];
        }
        return s_act_status_change_data[(int)st_id];
    }

    public static ActStatusChangePassiveData GetActStatusChangePassiveData(ACT_STATUS_CHANGE st_id)
    {
        if ((int)st_id < (int)ACT_STATUS_CHANGE.EN_DMG_POISUN || (int)st_id >= (int)ACT_STATUS_CHANGE.MAX)
        {
            ActDef.DEBUG_BREAK();
            return CActStatusChangePassiveData.s_ActStatusChangePassiveData[(int)ACT_STATUS_CHANGE.EN_DMG_POISUN];
        }
        return CActStatusChangePassiveData.s_ActStatusChangePassiveData[(int)st_id];
    }

    public static ActAiEnData GetActEnAiData(ACT_EN_AI act_en_ai) {
        if ((int)act_en_ai < (int)ACT_EN_AI.FU_001_001_KAKU_1 || (int)act_en_ai >= (int)ACT_EN_AI.MAX) { 
            ActDef.DEBUG_BREAK(); 
            return s_act_enemy_ai_data[(int)ACT_EN_AI.FU_001_001_KAKU_1]; 
        } 
        return s_act_enemy_ai_data[(int)act_en_ai];
    }

    /// <summary>
    /// Ex data falls back to FU_001_001_KAKU_1.
    /// </summary>
    public static ActAiExData GetActEnAiExData(ACT_EN_AI_EX act_en_ai) {
        if ((int)act_en_ai < (int)ACT_EN_AI_EX.FU_001_001_KAKU_1 || (int)act_en_ai >= (int)ACT_EN_AI_EX.MAX) { 
            ActDef.DEBUG_BREAK(); 
            return s_act_enemy_ai_ex_data[(int)ACT_EN_AI_EX.FU_001_001_KAKU_1]; 
        } 

        return s_act_enemy_ai_ex_data[(int)act_en_ai];
    }

    public static ActAiEnbData GetActEnbAiData(ACT_ENB_AI act_enb_ai) {
        if ((int)act_enb_ai < (int)ACT_ENB_AI.BO_004_001_KAKU_A1_1 || (int)act_enb_ai >= (int)ACT_ENB_AI.MAX) { 
            ActDef.DEBUG_BREAK(); 
            return s_act_enemy_boss_ai_data[(int)ACT_ENB_AI.BO_004_001_KAKU_A1_1]; 
        } 
        return s_act_enemy_boss_ai_data[(int)act_enb_ai];
    }

    /// <summary>
    /// Boss AI move and lock sets are indexed by their own enums and fall back to their first
    /// BO_004_001 entry.
    /// </summary>
    public static ActAiKyoriMoveSetData GetActAiKyoriMoveSetData(ACT_ENB_AI_MOVE act_enb_ai_move) {
        if ((int)act_enb_ai_move < (int)ACT_ENB_AI_MOVE.BO_004_001_KAKU_A1_1_MOVE || (int)act_enb_ai_move >= (int)ACT_ENB_AI_MOVE.MAX) {
            ActDef.DEBUG_BREAK();
            return s_act_enemy_boss_ai_move_data[(int)ACT_ENB_AI_MOVE.BO_004_001_KAKU_A1_1_MOVE];
        } 
        return s_act_enemy_boss_ai_move_data[(int)act_enb_ai_move];
    }

    public static ActAiKyoriLockSetData GetActAiKyoriLockSetData(ACT_ENB_AI_LOCK act_enb_ai_lock) {
        if ((int)act_enb_ai_lock < (int)ACT_ENB_AI_LOCK.BO_004_001_KAKU_A1_1_LOCK || (int)act_enb_ai_lock >= (int)ACT_ENB_AI_LOCK.MAX) { 
            ActDef.DEBUG_BREAK(); 
            return s_act_enemy_boss_ai_lock_data[(int)ACT_ENB_AI_LOCK.BO_004_001_KAKU_A1_1_LOCK]; 
        } 
        return s_act_enemy_boss_ai_lock_data[(int)act_enb_ai_lock];
    }

    public static ActAiExData GetActEnbAiExData(ACT_ENB_AI_EX act_enb_ai) {
        if ((int)act_enb_ai < (int)ACT_ENB_AI_EX.BO_004_001_KAKU_1 || (int)act_enb_ai >= (int)ACT_ENB_AI_EX.MAX) { 
            ActDef.DEBUG_BREAK(); 
            return s_act_enemy_boss_ai_ex_data[(int)ACT_ENB_AI_EX.BO_004_001_KAKU_1]; 
        } 
        return s_act_enemy_boss_ai_ex_data[(int)act_enb_ai];
    }

    public string GetEnemyName(ACT_EN_JOB act_en) { 
        if ((int)act_en < (int)ACT_EN_JOB.COCO_ORK_001 || (int)act_en >= (int)ACT_EN_JOB.MAX) { 
            ActDef.DEBUG_BREAK(); 
            string str2 = "over"; 
            return str2; 
        } 
        string str3 = "enemy_name"; 
        return str3; 
    }

    public string GetEnemyBossName(ACT_ENB_JOB act_enb) { 
            if ((int)act_enb < (int)ACT_ENB_JOB.COPL_TENMA || (int)act_enb >= (int)ACT_ENB_JOB.MAX) {
            ActDef.DEBUG_BREAK(); 
            string str2 = "over"; 
            return str2; 
        } 
        string str3 = "boss_name"; 
        return str3; 
    }

    //n~n+1の間でmot_stateとなるタイミングを判定する
    public bool GetFrameInMotion(int frame_s, int frame_e) {
        // Inclusive frame-window test against the model's current motion frame. -2 as frame_s
        // means no lower bound; -3 as frame_e means no upper bound. Examples: (10, -3) is true
        // from frame 10 on, (-2, 5) up to frame 5, and (-2, -3) always. Any other negative value,
        // such as -1, fails every branch and returns false.
        bool flag = false;
        float mf = m_model.GetMotionFrame();
        if (frame_s == -2 && frame_e == -3) {
            flag = true;
        } else if (frame_s == -2 && frame_e >= 0 && mf <= frame_e) {
            flag = true;
        } else if (frame_e == -3 && frame_s >= 0 && mf >= frame_s) {
            flag = true;
        } else if (frame_s <= mf && mf <= frame_e && frame_s >= 0 && frame_e >= 0) {
            flag = true;
        }
        return flag;
    }

    /// <summary>
    /// Falls back to LV_1.
    /// </summary>
    public static ActPlayerLvData GetActPlayerLvData(ACT_PL_LV lv) { 
        if ((int)lv < (int)ACT_PL_LV.LV_1 || (int)lv >= (int)ACT_PL_LV.MAX) { 
            ActDef.DEBUG_BREAK(); 
            return s_act_player_lv_data[(int)ACT_PL_LV.LV_1]; 
        } 
        return s_act_player_lv_data[(int)lv]; 
    }

    /// <summary>
    /// Sums per-level increments. out_param is cleared, then the job's entry of every level record
    /// from index 0 through lv inclusive is added. Example: lv 2 adds records 0, 1 and 2. A
    /// negative lv leaves out_param cleared. An index outside the level table adds the LV_1
    /// fallback record again.
    /// </summary>
    public static void GetActPlayerLvParamData(ref ActParamData out_param, int lv, ACT_PL_JOB _pl_job) { 
        int pl_job = (int)_pl_job; 
        out_param.Clear(); 
        for (int i = 0; i <= lv; i++) { 
            ActPlayerLvData lv_data = GetActPlayerLvData((ACT_PL_LV)i); 
            out_param.hp += lv_data.param[pl_job].hp; 
            out_param.sp += lv_data.param[pl_job].sp; 
            out_param.sp_rcv += lv_data.param[pl_job].sp_rcv; 
            out_param.physical_at += lv_data.param[pl_job].physical_at; 
            out_param.physical_df += lv_data.param[pl_job].physical_df; 
            out_param.beam_at += lv_data.param[pl_job].beam_at; 
            out_param.beam_df += lv_data.param[pl_job].beam_df; 
            out_param.hit += lv_data.param[pl_job].hit; 
            out_param.dodge += lv_data.param[pl_job].dodge; 
            out_param.critical += lv_data.param[pl_job].critical; 
            out_param.run_speed += lv_data.param[pl_job].run_speed; 
        } 
    }

    /// <summary>
    /// Same cumulative sum for the four attribute values, read from the [job, attribute] grid of
    /// each level. add_val is zeroed first, so earlier contents do not leak into the total.
    /// </summary>
    public static void GetActPlayerLvAttriData(ref ActAttributeData out_attribute, int lv, ACT_PL_JOB _pl_job) { 
        int pl_job = (int)_pl_job; 
        for (int i = 0; i < 4; i++) { 
            out_attribute.add_val[i] = 0; 
        } 
        for (int j = 0; j <= lv; j++) { 
            ActPlayerLvData lv_data = GetActPlayerLvData((ACT_PL_LV)j); 
            for (int k = 0; k < 4; k++) { 
                out_attribute.add_val[k] += lv_data.add_attri_val[pl_job, k]; 
            } 
        } 
    }

    /// <summary>
    /// Zeroes durability, recover and time for all 10 parameters, then sums only durability over
    /// levels 0..lv. Recover and time therefore come back as 0.
    /// </summary>
    public static void GetActPlayerLvStParamData(ref ActStParamData out_st_param, int lv, ACT_PL_JOB _pl_job) { 
        int pl_job = (int)_pl_job; 
        for (int i = 0; i < 10; i++) { 
            out_st_param.durability[i] = 0; 
            out_st_param.recover[i] = 0f; 
            out_st_param.time[i] = 0; 
        } 
        for (int j = 0; j <= lv; j++) { 
            ActPlayerLvData lv_data = GetActPlayerLvData((ACT_PL_LV)j); 
            for (int k = 0; k < 10; k++) { 
                out_st_param.durability[k] += lv_data.st_durability[pl_job, k]; 
            } 
        } 
    }

    /// <summary>
    /// Falls back to HOLD.
    /// </summary>
    public static ActPlDefenseData GetActPlDefenseData(ACT_PL_DEF pl_def) {
        if ((int)pl_def < (int)ACT_PL_DEF.HOLD || (int)pl_def >= (int)ACT_PL_DEF.MAX) { 
            ActDef.DEBUG_BREAK(); 
            return s_act_pl_defense_data[(int)ACT_PL_DEF.HOLD]; 
        } 
        return s_act_pl_defense_data[(int)pl_def];
    }

    public static UnityEngine.Matrix4x4 CalcMatrixOffsetPos(UnityEngine.Vector3 base_pos, float rot_y, UnityEngine.Vector3 offset_pos) {
        return default(UnityEngine.Matrix4x4);
    }

    /// <summary>
    /// Pushes one character out of a sphere measured by full 3D distance, but moves it only in x
    /// and z. Only p_chara1 moves, by the whole overlap times oidasi_ch1. Example: radii 0.5 and
    /// 0.5, centres 0.6 apart, factor 1 → overlap 0.4, so the character moves 0.4 away from
    /// fly_pos. An active STOP special sets the push to 0.
    /// </summary>
    public static void CalcCharaFlyCollision(CActCharaBase p_chara1, UnityEngine.Vector3 fly_pos, float fly_radius, float oidasi_ch1) {
        if (p_chara1 == null) {
            ActDef.DEBUG_BREAK();
            return;
        }
        if (p_chara1.m_st_change_time[(sbyte)ACT_ST_SPECIAL.STOP] > 0) {
            oidasi_ch1 = 0f;
        }
        float my_radius = p_chara1.m_radius;
        float tgt_radius = fly_radius;
        // Distance is measured from m_kosi_pos, not from the root position.
        UnityEngine.Vector3 my_pos = p_chara1.m_model.m_kosi_pos;
        UnityEngine.Vector3 tgt_pos = fly_pos;
        float keep_x = my_pos.x - tgt_pos.x;
        float keep_y = my_pos.y - tgt_pos.y;
        float keep_z = my_pos.z - tgt_pos.z;
        float length2 = keep_x * keep_x + keep_y * keep_y + keep_z * keep_z;
        float radius2 = (my_radius + tgt_radius) * (my_radius + tgt_radius);
        float length = ActDef.ActSqrt(length2);
        float radius = ActDef.ActSqrt(radius2);
        // Pushes only strictly inside; spheres that merely touch are not pushed. A distance of
        // exactly 0 is skipped because it gives no direction.
        if (length > 0 && length < radius) {
            float nx = keep_x / length;
            float nz = keep_z / length;
            float coli_ka = 1f;
            float sa = radius - length;
            float sa_speed = sa * coli_ka * oidasi_ch1;
            float new_x = sa_speed * nx;
            float new_z = sa_speed * nz;
            // m_move_speed is overwritten with the push and applied immediately, replacing any
            // value Move left there.
            p_chara1.m_move_speed.Set(new_x, 0f, new_z);
            p_chara1.m_model.Exec(p_chara1.m_move_speed);
        }
    }

    /// <summary>
    /// Separates two characters on the xz plane only, ignoring height. Each side is pushed in
    /// opposite directions by half the overlap times its own factor. Example: radii 0.5 and 0.5,
    /// centres 0.8 apart, both factors 1 → overlap 0.2, each moves 0.1, and they end exactly
    /// touching. A factor of 0 pins that side and leaves half the overlap. m_no_coli 1 on either
    /// side disables the pair.
    /// </summary>
    public static void CalcCharaCollision(CActCharaBase p_chara1, CActCharaBase p_chara2, float oidasi_ch1, float oidasi_ch2) {
        if (p_chara1 == null || p_chara2 == null) {
            ActDef.DEBUG_BREAK();
            return;
        }
        if (p_chara1.m_no_coli == 1 || p_chara2.m_no_coli == 1) {
            return;
        }
        float my_radius = p_chara1.m_radius;
        float tgt_radius = p_chara2.m_radius;
        UnityEngine.Vector3 my_pos = p_chara1.m_model.m_kosi_pos;
        UnityEngine.Vector3 tgt_pos = p_chara2.m_model.m_kosi_pos;
        float keep_x = my_pos.x - tgt_pos.x;
        float keep_z = my_pos.z - tgt_pos.z;
        float length2 = keep_x * keep_x + keep_z * keep_z;
        float radius2 = (my_radius + tgt_radius) * (my_radius + tgt_radius);
        float length = ActDef.ActSqrt(length2);
        float radius = ActDef.ActSqrt(radius2);
        if (length > 0 && length < radius) {
            float nx = keep_x / length;
            float nz = keep_z / length;
            float coli_ka = 0.5f;
            float sa = radius - length;
            float sa_speed1 = sa * coli_ka * oidasi_ch1;
            float sa_speed2 = sa * coli_ka * oidasi_ch2;
            float new_x = sa_speed1 * nx;
            float new_z = sa_speed1 * nz;
            float new_x2 = -sa_speed2 * nx;
            float new_z2 = -sa_speed2 * nz;
            p_chara1.m_move_speed.Set(new_x, 0f, new_z);
            p_chara1.m_model.Exec(p_chara1.m_move_speed);
            p_chara2.m_move_speed.Set(new_x2, 0f, new_z2);
            p_chara2.m_model.Exec(p_chara2.m_move_speed);
        }
    }

    /// <summary>
    /// Same half-and-half push as CalcCharaCollision, tested against each of the boss's push-out
    /// parts. Each oidasi entry whose node is not NONE is a circle at that node with the table
    /// radius, and every overlapping part applies its own push in the same call. Dead characters
    /// and m_no_coli 1 exit first. An active STOP special on either side zeroes that side's factor.
    /// </summary>
    public static void CalcCharaBossCollision(CActCharaBase p_chara1, CActEnemyBoss p_boss, float oidasi_ch1, float oidasi_ch2) {
        if (p_chara1 == null || p_boss == null) {
            ActDef.DEBUG_BREAK();
            return;
        }
        if (p_chara1.m_hp <= 0 || p_boss.m_hp <= 0) {
            return;
        }
        if (p_chara1.m_no_coli == 1 || p_boss.m_no_coli == 1) {
            return;
        }
        if (p_chara1.m_st_change_time[(sbyte)ACT_ST_SPECIAL.STOP] > 0) {
            oidasi_ch1 = 0f;
        }
        if (p_boss.m_st_change_time[(sbyte)ACT_ST_SPECIAL.STOP] > 0) {
            oidasi_ch2 = 0f;
        }
        // Part layout comes from the boss's table record selected by its m_job.
        ActEnemyBossData enb_data = GetActEnemyBossData((ACT_ENB_JOB)p_boss.m_job);
        for (int i = 0; i < ACT_ENB_PARTS_MAX; i++) {
            if (enb_data.oidasi[i].node != ACT_NODE.NONE) {
                float my_radius = p_chara1.m_radius;
                float tgt_radius = (float)enb_data.oidasi[i].radius;
                UnityEngine.Vector3 my_pos = p_chara1.m_model.m_kosi_pos;
                UnityEngine.Vector3 tgt_pos = p_boss.GetNodePos(enb_data.oidasi[i].node);
                float keep_x = my_pos.x - tgt_pos.x;
                float keep_z = my_pos.z - tgt_pos.z;
                float length2 = keep_x * keep_x + keep_z * keep_z;
                float radius2 = (my_radius + tgt_radius) * (my_radius + tgt_radius);
                float length = ActDef.ActSqrt(length2);
                float radius = ActDef.ActSqrt(radius2);
                if (length > 0 && length < radius) {
                    float nx = keep_x / length;
                    float nz = keep_z / length;
                    float coli_ka = 0.5f;
                    float sa = radius - length;
                    float sa_speed1 = sa * coli_ka * oidasi_ch1;
                    float sa_speed2 = sa * coli_ka * oidasi_ch2;
                    float new_x = sa_speed1 * nx;
                    float new_z = sa_speed1 * nz;
                    float new_x2 = -sa_speed2 * nx;
                    float new_z2 = -sa_speed2 * nz;
                    p_chara1.m_move_speed.Set(new_x, 0f, new_z);
                    p_chara1.m_model.Exec(p_chara1.m_move_speed);
                    p_boss.m_move_speed.Set(new_x2, 0f, new_z2);
                    p_boss.m_model.Exec(p_boss.m_move_speed);
                }
            }
        }
    }

    /// <summary>
    /// Signed yaw difference rot_y1 − rot_y2, wrapped by one turn toward the ±180 range. Examples:
    /// (170, −170) gives 340 → −20; (10, 20) gives −10 unchanged. Only one 360 is added or removed,
    /// so differences beyond ±540 stay out of range.
    /// </summary>
    public static float CalcKakudoGap(float rot_y1, float rot_y2) {
        float rot2 = rot_y1 - rot_y2;
        if (rot2 > 180f || rot2 < -180f) {
            if (rot2 >= 0f) {
                rot2 -= 360f;
            } else {
                rot2 += 360f;
            }
        }
        return rot2;
    }

    /// <summary>
    /// Returns the initial vertical speed that reaches tgt_pos's height when horizontal travel is
    /// speed per step and gravity grav acts per step. f is the step count, and vy = dy / f + grav ×
    /// f / 2. Example: distance 10, speed 2, same height, grav 0.5 → f 5, vy 1.25. Speed 0 breaks
    /// and returns 0. Identical horizontal positions give f 0, and the float division yields
    /// infinity or NaN.
    /// </summary>
    public static float CalcHoubutu(float speed, float grav, UnityEngine.Vector3 my_pos, UnityEngine.Vector3 tgt_pos) {
        if (speed == 0f) {
            ActDef.DEBUG_BREAK();
            return 0;
        } else {
            UnityEngine.Vector3 h_tgt_pos = tgt_pos;
            UnityEngine.Vector3 h_my_pos = my_pos;
            h_tgt_pos.y = 0f;
            h_my_pos.y = 0f;
            float dis = UnityEngine.Vector3.Distance(h_tgt_pos, h_my_pos);
            float f = dis / speed;
            float ret_speed = (tgt_pos.y - my_pos.y) / f + 0.5f * grav * f;
            return ret_speed;
        }
    }

    /// <summary>
    /// Circle-versus-rectangle test on two axes, for an axis-aligned rectangle with corners in the
    /// order CalcAttackColi builds them: 1 (min x, max y), 2 (min x, min y), 3 (max x, min y), 4
    /// (max x, max y). It hits when a corner lies strictly inside the circle, when the centre is
    /// inside, or when the centre is level with an edge and nearer than the radius. Example: box
    /// 0..2 on both axes, circle (3, 1) r 1.2 → corners miss, right-edge gap 1 &lt; 1.2 hits.
    /// </summary>
    public static bool CalcColiCircleBoxXY(float cx, float cy, float cr, float x1, float y1, float x2, float y2, float x3, float y3, float x4, float y4) {
        float dx = 0f;
        float dy = 0f;
        float tx = 0f;
        float ty = 0f;
        float[] x_cal = new float[] { x1, x2, x3, x4 };
        float[] y_cal = new float[] { y1, y2, y3, y4 };
        for (int i = 0; i < 4; i++) {
            dx = cx - x_cal[i];
            dy = cy - y_cal[i];
            tx = dx * dx + dy * dy;
            ty = cr * cr;
            if (tx < ty) {
                return true;
            }
        }
        // The inside test uses inclusive bounds; the edge-distance tests below use strict
        // comparisons.
        if (cx >= x1 && cx <= x3 && cy <= y1 && cy >= y2) {
            return true;
        }
        if (y1 > cy && y2 < cy && ActDef.ActAbsF(x1 - cx) < cr) {
            return true;
        }
        if (x2 < cx && x3 > cx && ActDef.ActAbsF(y2 - cy) < cr) {
            return true;
        }
        if (y4 > cy && y3 < cy && ActDef.ActAbsF(x3 - cx) < cr) {
            return true;
        }
        if (x1 < cx && x4 > cx && ActDef.ActAbsF(y1 - cy) < cr) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Tests one attack shape against a target circle on the xz plane, only while teki_frame is
    /// inside the hit's start..end frames (inclusive, widened by debug offsets). Sphere and capsule
    /// use radius × at_radius_rate plus debug padding; the box ignores both and the attack
    /// rotation. A sphere or capsule hit writes out_huki_rot_y, the angle in degrees from the
    /// attack point to the target; otherwise it keeps its input. out_huki_kyori_rate is reset to 1,
    /// and only the sphere refines it.
    /// </summary>
    public static bool CalcAttackColi(ref float out_huki_rot_y, ref float out_huki_kyori_rate, ActAttackHitData hit_data, float teki_frame, UnityEngine.Vector3 pos_attack_coli, UnityEngine.Quaternion rot_attack_coli, UnityEngine.Vector3 my_pos, float my_radius, float at_radius_rate) {
        bool hit = false;
        out_huki_kyori_rate = 1f;
        if (teki_frame >= hit_data.start_f + ActMainCore.DBGPRM.HIT_ADD_START_FRAME && teki_frame <= hit_data.end_f + ActMainCore.DBGPRM.HIT_ADD_END_FRAME) {
            if (hit_data.katati == ACT_ATTACK_COLI_TYPE.SPHERE) {
                float hit_radius = (hit_data.radius + ActMainCore.DBGPRM.HIT_ADD_RADIUS) * at_radius_rate;
                float keep_x = my_pos.x - pos_attack_coli.x;
                float keep_z = my_pos.z - pos_attack_coli.z;
                float length2 = keep_x * keep_x + keep_z * keep_z;
                float radius2 = (my_radius + hit_radius) * (my_radius + hit_radius);
                // The distance rate is distance over the combined radius: my_radius 0.5, hit
                // radius 1, distance 0.75 → rate 0.5. It runs from 0 at the centre to 1 at the
                // rim.
                if (length2 <= radius2) {
                    out_huki_rot_y = ActDef.RADtoDEG(ActDef.ActATan2(keep_x, keep_z));
                    out_huki_kyori_rate = ActDef.ActSqrt(length2) / ActDef.ActSqrt(radius2);
                    hit = true;
                } 
            } else if (hit_data.katati == ACT_ATTACK_COLI_TYPE.CAPSULE) {
                // The capsule axis is the attack rotation's forward vector. The target is
                // projected onto it. Within half the padded height on either side (exclusive), the
                // nearest axis point replaces the attack position for the circle test. Example:
                // height 4, projection 1.5 → inside, tested against the point 1.5 along the axis.
                // Height uses the full 3D projection; the circle test uses x and z only.
                UnityEngine.Matrix4x4 mat = UnityEngine.Matrix4x4.identity;
                mat.SetTRS(UnityEngine.Vector3.zero, rot_attack_coli, UnityEngine.Vector3.one);
                UnityEngine.Vector3 rot_vec = mat.MultiplyVector(UnityEngine.Vector3.forward);
                UnityEngine.Vector3 keep_vec = my_pos - pos_attack_coli;
                float length = UnityEngine.Vector3.Dot(keep_vec, rot_vec);
                float y_kabe = (hit_data.height + ActMainCore.DBGPRM.HIT_ADD_HEIGHT) * 0.5f;
                if (length < y_kabe && length > -y_kabe) {
                    pos_attack_coli += rot_vec * length;
                    float hit_radius = (hit_data.radius + ActMainCore.DBGPRM.HIT_ADD_RADIUS) * at_radius_rate;
                    float keep_x = my_pos.x - pos_attack_coli.x;
                    float keep_z = my_pos.z - pos_attack_coli.z;
                    float length2 = keep_x * keep_x + keep_z * keep_z;
                    float radius2 = (my_radius + hit_radius) * (my_radius + hit_radius);
                    if (length2 <= radius2) {
                        out_huki_rot_y = ActDef.RADtoDEG(ActDef.ActATan2(keep_x, keep_z));
                        hit = true;
                    } 
                }
            } else {
                //BOX
                float width = hit_data.width;
                float height = hit_data.height;
                // Builds a rectangle in x (width) and z (height) around the attack position,
                // passing z as the second coordinate, in the corner order CalcColiCircleBoxXY
                // expects. The vertical check instead compares the target's y with the table's
                // y_min and y_max.
                float x1 = pos_attack_coli.x - width * 0.5f;
                float y1 = pos_attack_coli.z + height * 0.5f;
                float x2 = pos_attack_coli.x - width * 0.5f;
                float y2 = pos_attack_coli.z - height * 0.5f;
                float x3 = pos_attack_coli.x + width * 0.5f;
                float y3 = pos_attack_coli.z - height * 0.5f;
                float x4 = pos_attack_coli.x + width * 0.5f;
                float y4 = pos_attack_coli.z + height * 0.5f;

                if (my_pos.y >= hit_data.y_min && my_pos.y <= hit_data.y_max) {
                    hit = CalcColiCircleBoxXY(my_pos.x, my_pos.z, my_radius, x1, y1, x2, y2, x3, y3, x4, y4);
                }
            }
            if (hit) {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Same inclusive frame window as CalcAttackColi, without any shape test.
    /// </summary>
    public static bool CalcAttackFrame(ActAttackHitData hit_data, float teki_frame) {
        if (teki_frame >= hit_data.start_f + ActMainCore.DBGPRM.HIT_ADD_START_FRAME && teki_frame <= hit_data.end_f + ActMainCore.DBGPRM.HIT_ADD_END_FRAME) {
            return true;
        }
        return false;
    }

    public static bool IsSkillItemType(ACT_SKILL_ICON_TYPE id, int count) {
        if (count >= 0) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Loads every static table in a fixed sequence from ActLoadData's binary data, each into the
    /// array named in its call. m_load_exit_flag is checked before every load, so setting it during
    /// loading abandons the rest; tables already loaded stay set.
    /// </summary>
    public static void CreateTable()
    {
        if (m_load_exit_flag)
        {
            return;
        }
        ActLoadData.s_instance.LoadFromBinaryFileTextReader<ActAttackData>(ref s_act_attack_pl_data, ACT_LOAD_DATA.ATTACK_PL_DATA);
        if (m_load_exit_flag)
        {
            return;
        }
        ActLoadData.s_instance.LoadFromBinaryFileTextReader<ActAttackData>(ref s_act_attack_en_data, ACT_LOAD_DATA.ATTACK_EN_DATA);
        if (m_load_exit_flag)
        {
            return;
        }
        ActLoadData.s_instance.LoadFromBinaryFileTextReader<ActAttackData>(ref s_act_attack_enb_data, ACT_LOAD_DATA.ATTACK_ENB_DATA);
        if (m_load_exit_flag)
        {
            return;
        }
        ActLoadData.s_instance.LoadFromBinaryFileTextReader<ActAttackPlJobData>(ref s_act_attack_pl_job_data, ACT_LOAD_DATA.ATTACK_PL_JOB_DATA);
        if (m_load_exit_flag)
        {
            return;
        }
        ActLoadData.s_instance.LoadFromBinaryFileTextReader<ActAttackEnJobData>(ref s_act_attack_en_job_data, ACT_LOAD_DATA.ATTACK_EN_JOB_DATA);
        if (m_load_exit_flag)
        {
            return;
        }
        ActLoadData.s_instance.LoadFromBinaryFileTextReader<ActAttackEnbJobData>(ref s_act_attack_enb_job_data, ACT_LOAD_DATA.ATTACK_ENB_JOB_DATA);
        if (m_load_exit_flag)
        {
            return;
        }
        ActLoadData.s_instance.LoadFromBinaryFileTextReader<ActAttackHitData>(ref s_act_attack_pl_hit_data, ACT_LOAD_DATA.ATTACK_PL_HIT_DATA);
        if (m_load_exit_flag)
        {
            return;
        }
        ActLoadData.s_instance.LoadFromBinaryFileTextReader<ActAttackHitData>(ref s_act_attack_en_hit_data, ACT_LOAD_DATA.ATTACK_EN_HIT_DATA);
        if (m_load_exit_flag)
        {
            return;
        }
        ActLoadData.s_instance.LoadFromBinaryFileTextReader<ActAttackHitData>(ref s_act_attack_enb_hit_data, ACT_LOAD_DATA.ATTACK_ENB_HIT_DATA);
        if (m_load_exit_flag)
        {
            return;
        }
        ActLoadData.s_instance.LoadFromBinaryFileTextReader<ActPlayerData>(ref s_act_pl_data, ACT_LOAD_DATA.PL_DATA);
        if (m_load_exit_flag)
        {
            return;
        }
        ActLoadData.s_instance.LoadFromBinaryFileTextReader<ActEnemyData>(ref s_act_en_data, ACT_LOAD_DATA.EN_DATA);
        if (m_load_exit_flag)
        {
            return;
        }
        ActLoadData.s_instance.LoadFromBinaryFileTextReader<ActEnemyBossData>(ref s_act_enb_data, ACT_LOAD_DATA.ENB_DATA);
        if (m_load_exit_flag)
        {
            return;
        }
        ActLoadData.s_instance.LoadFromBinaryFileTextReader<ActMotionPlayerData>(ref s_act_motion_pl_data, ACT_LOAD_DATA.MOTION_PL_DATA);
        if (m_load_exit_flag)
        {
            return;
        }
        ActLoadData.s_instance.LoadFromBinaryFileTextReader<ActMotionPlayerBukiData>(ref s_act_motion_pl_buki_data, ACT_LOAD_DATA.MOTION_PL_BUKI_DATA);
        if (m_load_exit_flag)
        {
            return;
        }
        ActLoadData.s_instance.LoadFromBinaryFileTextReader<ActMotionEnemyData>(ref s_act_motion_en_data, ACT_LOAD_DATA.MOTION_EN_DATA);
        if (m_load_exit_flag)
        {
            return;
        }
        ActLoadData.s_instance.LoadFromBinaryFileTextReader<ActMotionEnemyBukiData>(ref s_act_motion_en_buki_data, ACT_LOAD_DATA.MOTION_EN_BUKI_DATA);
        if (m_load_exit_flag)
        {
            return;
        }
        ActLoadData.s_instance.LoadFromBinaryFileTextReader<ActMotionEnemyBossData>(ref s_act_motion_enb_data, ACT_LOAD_DATA.MOTION_ENB_DATA);
        if (m_load_exit_flag)
        {
            return;
        }
        ActLoadData.s_instance.LoadFromBinaryFileTextReader<ActMotionEnemyBossBukiData>(ref s_act_motion_enb_buki_data, ACT_LOAD_DATA.MOTION_ENB_BUKI_DATA);
        if (m_load_exit_flag)
        {
            return;
        }
        ActLoadData.s_instance.LoadFromBinaryFileTextReader<ActMotionEnFrameData>(ref s_act_motion_en_armor_data, ACT_LOAD_DATA.MOTION_EN_ARMOR_DATA);
        if (m_load_exit_flag)
        {
            return;
        }
        ActLoadData.s_instance.LoadFromBinaryFileTextReader<ActMotionEnFrameData>(ref s_act_motion_en_ang_lock_data, ACT_LOAD_DATA.MOTION_EN_ANG_LOCK_DATA);
        if (m_load_exit_flag)
        {
            return;
        }
        ActLoadData.s_instance.LoadFromBinaryFileTextReader<ActMotionEnFrameData>(ref s_act_motion_en_attack_data, ACT_LOAD_DATA.MOTION_EN_ATTACK_DATA);
        if (m_load_exit_flag)
        {
            return;
        }
        ActLoadData.s_instance.LoadFromBinaryFileTextReader<ActMotionEnFrameData>(ref s_act_motion_en_muteki_data, ACT_LOAD_DATA.MOTION_EN_MUTEKI_DATA);
        if (m_load_exit_flag)
        {
            return;
        }
        ActLoadData.s_instance.LoadFromBinaryFileTextReader<ActMotionEnFrameData>(ref s_act_motion_en_cancel_data, ACT_LOAD_DATA.MOTION_EN_CANCEL_DATA);
        if (m_load_exit_flag)
        {
            return;
        }
        ActLoadData.s_instance.LoadFromBinaryFileTextReader<ActMotionEnColiData>(ref s_act_motion_en_coli_data, ACT_LOAD_DATA.MOTION_EN_COLI_DATA);
        if (m_load_exit_flag)
        {
            return;
        }
        ActLoadData.s_instance.LoadFromBinaryFileTextReader<ActMotionPlayerState>(ref s_act_motion_pl_state, ACT_LOAD_DATA.MOTION_PL_STATE);
        if (m_load_exit_flag)
        {
            return;
        }
        ActLoadData.s_instance.LoadFromBinaryFileTextReader<ActMotionEnemyState>(ref s_act_motion_en_state, ACT_LOAD_DATA.MOTION_EN_STATE);
        if (m_load_exit_flag)
        {
            return;
        }
        ActLoadData.s_instance.LoadFromBinaryFileTextReader<ActMotionEnemyBossState>(ref s_act_motion_enb_state, ACT_LOAD_DATA.MOTION_ENB_STATE);
        if (m_load_exit_flag)
        {
            return;
        }
        ActLoadData.s_instance.LoadFromBinaryFileTextReader<ActMotionEnLockData>(ref s_act_motion_en_lock_data, ACT_LOAD_DATA.MOTION_EN_LOCK_DATA);
        if (m_load_exit_flag)
        {
            return;
        }
        ActLoadData.s_instance.LoadFromBinaryFileTextReader<ActAiEnData>(ref s_act_enemy_ai_data, ACT_LOAD_DATA.ENEMY_AI_DATA);
        if (m_load_exit_flag)
        {
            return;
        }
        ActLoadData.s_instance.LoadFromBinaryFileTextReader<ActAiEnbData>(ref s_act_enemy_boss_ai_data, ACT_LOAD_DATA.ENEMY_BOSS_AI_DATA);
        if (m_load_exit_flag)
        {
            return;
        }
        ActLoadData.s_instance.LoadFromBinaryFileTextReader<ActAiKyoriMoveSetData>(ref s_act_enemy_boss_ai_move_data, ACT_LOAD_DATA.ENEMY_BOSS_AI_MOVE_DATA);
        if (m_load_exit_flag)
        {
            return;
        }
        ActLoadData.s_instance.LoadFromBinaryFileTextReader<ActAiKyoriLockSetData>(ref s_act_enemy_boss_ai_lock_data, ACT_LOAD_DATA.ENEMY_BOSS_AI_LOCK_DATA);
        if (m_load_exit_flag)
        {
            return;
        }
        ActLoadData.s_instance.LoadFromBinaryFileTextReader<ActAiExData>(ref s_act_enemy_ai_ex_data, ACT_LOAD_DATA.ENEMY_AI_EX_DATA);
        if (m_load_exit_flag)
        {
            return;
        }
        ActLoadData.s_instance.LoadFromBinaryFileTextReader<ActAiExData>(ref s_act_enemy_boss_ai_ex_data, ACT_LOAD_DATA.ENEMY_BOSS_AI_EX_DATA);
        if (m_load_exit_flag)
        {
            return;
        }
        ActLoadData.s_instance.LoadFromBinaryFileTextReader<ActStatusChangeData>(ref s_act_status_change_data, ACT_LOAD_DATA.STATUS_CHANGE_DATA);
        if (m_load_exit_flag)
        {
            return;
        }
        ActLoadData.s_instance.LoadFromBinaryFileTextReader<ActEnemyBossAtkData>(ref s_act_enb_atk_data, ACT_LOAD_DATA.ENB_ATK_DATA);
        if (m_load_exit_flag)
        {
            return;
        }
        ActLoadData.s_instance.LoadFromBinaryFileTextReader<ActPlayerSkillData>(ref s_act_pl_skill_data, ACT_LOAD_DATA.PL_SKILL_DATA);
        if (m_load_exit_flag)
        {
            return;
        }
        ActLoadData.s_instance.LoadFromBinaryFileTextReader<ActMotionPlayerFrameData>(ref s_act_motion_pl_frame_data, ACT_LOAD_DATA.MOTION_PL_FRAME_DATA);
        if (m_load_exit_flag)
        {
            return;
        }
        ActLoadData.s_instance.LoadFromBinaryFileTextReader<ActEffectPlayData>(ref s_act_effect_play_pl_data, ACT_LOAD_DATA.EFFECT_PLAY_PL_DATA);
        if (m_load_exit_flag)
        {
            return;
        }
        ActLoadData.s_instance.LoadFromBinaryFileTextReader<ActEffectPlayData>(ref s_act_effect_play_en_data, ACT_LOAD_DATA.EFFECT_PLAY_EN_DATA);
        if (m_load_exit_flag)
        {
            return;
        }
        ActLoadData.s_instance.LoadFromBinaryFileTextReader<ActEffectPlayData>(ref s_act_effect_play_enb_data, ACT_LOAD_DATA.EFFECT_PLAY_ENB_DATA);
        if (m_load_exit_flag)
        {
            return;
        }
        ActLoadData.s_instance.LoadFromBinaryFileTextReader<ActPlayerLvData>(ref s_act_player_lv_data, ACT_LOAD_DATA.PLAYER_LV_DATA);
        if (m_load_exit_flag)
        {
            return;
        }
        ActLoadData.s_instance.LoadFromBinaryFileTextReader<ActPlDefenseData>(ref s_act_pl_defense_data, ACT_LOAD_DATA.PL_DEFENSE_DATA);
    }

    /// <summary>
    /// Drops tables by nulling their fields. Getters on a nulled table throw NullReferenceException
    /// until CreateTable runs again.
    /// </summary>
    public static void ReleaseTable()
    {
        s_act_attack_pl_data = null;
        s_act_attack_en_data = null;
        s_act_attack_pl_job_data = null;
        s_act_attack_en_job_data = null;
        s_act_attack_enb_job_data = null;
        s_act_attack_pl_hit_data = null;
        s_act_attack_en_hit_data = null;
        s_act_pl_data = null;
        s_act_en_data = null;
        s_act_enb_data = null;
        s_act_motion_pl_data = null;
        s_act_motion_pl_buki_data = null;
        s_act_motion_en_buki_data = null;
        s_act_motion_enb_buki_data = null;
        s_act_motion_en_data = null;
        s_act_motion_enb_data = null;
        s_act_motion_en_armor_data = null;
        s_act_motion_en_ang_lock_data = null;
        s_act_motion_en_attack_data = null;
        s_act_motion_en_muteki_data = null;
        s_act_motion_en_cancel_data = null;
        s_act_motion_en_coli_data = null;
        s_act_motion_pl_state = null;
        s_act_motion_en_state = null;
        s_act_motion_enb_state = null;
        s_act_motion_en_lock_data = null;
        s_act_enemy_ai_data = null;
        s_act_enemy_boss_ai_data = null;
        s_act_enemy_ai_ex_data = null;
        s_act_enemy_boss_ai_ex_data = null;
        s_act_status_change_data = null;
        s_act_enb_atk_data = null;
        s_act_pl_skill_data = null;
        s_act_motion_pl_frame_data = null;
        s_act_effect_play_pl_data = null;
        s_act_effect_play_en_data = null;
        s_act_effect_play_enb_data = null;
        s_act_player_lv_data = null;
        s_act_pl_defense_data = null;
    }

    /// <summary>
    /// Per-spawn reset. Marks the character present, sets the default radii (0.5 push, 1 hit), and
    /// clears the collision, gravity and m_muteki_flag state. It also resets status rates to 1, a
    /// neutral multiplier, zeroes slot arrays and damage timers, and frees every effect slot.
    /// Status slots are not touched here.
    /// </summary>
    public void InitBase() {
        m_exist = ACT_EXIST.ON;
        m_radius = 0.5f;
        m_hit_radius = 1f;
        m_no_event_timer = 0;
        m_mot_stop_time = 0f;
        m_no_coli = 0;
        m_no_gravity = false;
        m_muteki_flag = false;
        m_kosi_add_rot_y = 0f;
        m_mune_add_rot_y = 0f;
        m_target_flag = false;
        for (int i = 0; i < 36; i++) {
            m_st_change_rate[i] = 1f;
        }
        for (int i = 0; i < 9; i++) {
            m_slot_data.killer_hosei[i] = 0;
        }
        for (int i = 0; i < 4; i++) {
            m_slot_data.enc_prob[i] = 0;
        }
        for (int i = 0; i < 7; i++) {
            m_slot_data.ability[i] = 0;
        }
        for (int i = 0; i < 2; i++) {
            m_damage_yuka_time[i] = 0f;
        }
        for (int i = 0; i < 10; i++) {
            m_st_param_damage[i] = 0f;
        }
        // Only eff_play_id is reset. The other slot fields keep old values until SetEffectPlay
        // reuses the slot and overwrites them.
        for (int i = 0; i < ACT_EFF_PLAY_CHARA_MAX; i++) {
            m_eff_stock[i].eff_play_id = ACT_EFFECT_PLAY_NONE;
        }
        m_draw_wait = 0;
    }

    /// <summary>
    /// Loads the body and shadow models, parents the shadow to the body so it follows every move,
    /// and records weapon objects. The body's m_mdl is read right after Load, so Load has to create
    /// it before returning.
    /// </summary>
    public void LoadBase(ACT_MDL_ID mdl_id, ACT_MDL_ID shadow_mdl_id) {
        UnityEngine.Debug.Log("__id:" + mdl_id + "  type:" + m_chara_type + "  idx:" + m_index);
        m_model.Load(mdl_id, m_chara_type, m_index);
        m_model_shadow.LoadNoCharaController(shadow_mdl_id, ACT_CHARA_TYPE.NONE, -1);
        m_model_shadow.m_mdl.transform.parent = m_model.m_mdl.transform;
        // Every descendant transform is checked against each of the 10 names in
        // ActDef.s_buki_name, after removing any "BONE:" text. A match stores that GameObject at
        // the same index; a later match for the same name replaces an earlier one.
        UnityEngine.Transform[] all_trs = m_model.m_mdl.GetComponentsInChildren<UnityEngine.Transform>(); 
        foreach (UnityEngine.Transform one_trs in all_trs) {
            for (int i = 0; i < 10; i++) {
                String trs_name = one_trs.name.Replace("BONE:", string.Empty);
                if (trs_name == ActDef.s_buki_name[i])
                {
                    m_buki_model_obj[i] = one_trs.gameObject;
                }
            }
        }

        // Debug helpers: five copies of the DEBUG_SPHERE model and three capsule primitives,
        // parented to the body with renderers disabled, so they stay invisible until something
        // enables them.
        if (ActMainCore.DBGPRM.DEBUG_SPHERE) {
            UnityEngine.GameObject sp_ori = ResourceLoader.Load(CActModelName.s_act_model_name_tbl[(int)ACT_MDL_ID.DEBUG_SPHERE]) as UnityEngine.GameObject;
            for (int i = 0; i < DEBUG_SPHERE_MAX; i++) {
                if (sp_ori != null) {
                    this.m_debug_sphere[i] = UnityEngine.Object.Instantiate(sp_ori) as UnityEngine.GameObject;
                    this.m_debug_sphere[i].transform.parent = this.m_model.m_mdl.transform;
                    this.m_debug_sphere[i].transform.position = UnityEngine.Vector3.zero;
                    this.m_debug_sphere[i].transform.rotation = UnityEngine.Quaternion.identity;
                    this.m_debug_sphere[i].renderer.enabled = false;
                }
            }
            sp_ori = null;
            for (int i = 0; i < DEBUG_CAPSULE_MAX; i++) {
                // Capsules are created without the resource check used for spheres, so every
                // capsule slot is filled whenever the debug flag is set.
                this.m_debug_capsule[i] = UnityEngine.GameObject.CreatePrimitive(UnityEngine.PrimitiveType.Capsule);
                this.m_debug_capsule[i].transform.parent = this.m_model.m_mdl.transform;
                this.m_debug_capsule[i].transform.Translate(2.0f, 1.0f, 0.0f);
                this.m_debug_capsule[i].transform.rotation = UnityEngine.Quaternion.Euler(90.0f, 0.0f, 0.0f);
                this.m_debug_capsule[i].renderer.enabled = false;
            }
        }
    }

    /// <summary>
    /// Both the body and the shadow must report finished. Derived classes can override this to wait
    /// for more.
    /// </summary>
    public virtual bool IsLoadFinish() {
        bool loaded = true;
        if (!this.m_model.IsLoadFinish()) {
            loaded = false;
        }
        if (!this.m_model_shadow.IsLoadFinish()) {
            loaded = false;
        }
        return loaded;
    }

    /// <summary>
    /// Cleans up both models, then destroys any debug objects. Null entries are skipped, which
    /// covers spheres whose resource was missing.
    /// </summary>
    public void ReleaseBase() {
        this.m_model.Cleanup();
        this.m_model_shadow.Cleanup();
        if (ActMainCore.DBGPRM.DEBUG_SPHERE) {
            for (int i = 0; i < DEBUG_SPHERE_MAX; i++) {
                if (this.m_debug_sphere[i] != null) {
                    UnityEngine.Object.Destroy(this.m_debug_sphere[i]);
                }
            }
            for (int i = 0; i < DEBUG_CAPSULE_MAX; i++) {
                if (this.m_debug_capsule[i] != null) {
                    UnityEngine.Object.Destroy(this.m_debug_capsule[i]);
                }
            }
        }
    }

    /// <summary>
    /// Starts a frame by taking the yaw from the model, so Move eases from the rotation actually
    /// shown, and counts down m_draw_wait.
    /// </summary>
    public virtual void ExecBaseBefore() {
        this.m_rot_y = this.m_model.m_rot_y;
        if (this.m_draw_wait > 0) {
            this.m_draw_wait--;
        }
    }

    /// <summary>
    /// The order is required. ExecStatus rebuilds m_st_change_time and m_st_change_rate from the
    /// status slots, then SetBuff copies them into m_buff, then ExecStParam drains build-up.
    /// ExecTransam reads both the TRANS_AM time and m_buff.trans_am_buff, so running it earlier
    /// would use the previous frame's values.
    /// </summary>
    public void ExecBaseAfter() {
        this.ExecStatus();
        this.SetBuff();
        this.ExecStParam();
        // Shadow visibility follows m_shadow_off every frame.
        this.m_model_shadow.m_renderer.enabled = !this.m_shadow_off;
        this.ExecTransam();
        UnityEngine.Vector3 p = this.m_model.m_mdl.transform.position;
        // Floor clamp, y only. A character below m_jimen_y is lifted to it and loses its vertical
        // speed, while horizontal motion continues.
        if (p.y < this.m_jimen_y) {
            this.m_speedv.y = 0;
            p.y = this.m_jimen_y;
            this.m_model.m_mdl.transform.position = p;
            this.m_model.m_pos = p;
        }
    }

    /// <summary>
    /// Extracts root motion from the animated BASE node: its local offset since the last call,
    /// rotated by the model's world rotation, becomes m_mot_speed (x and z only). The node's x and
    /// z are then zeroed, and the raw offset is stored so the next call measures only new motion.
    /// Finally the extra yaws are applied and ExeEffectPlay runs, so effects attach to this call's
    /// node positions.
    /// </summary>
    public virtual void LateExec() {
        // Vector4.one converts implicitly to a Vector3 scale of one.
        UnityEngine.Matrix4x4 mat = UnityEngine.Matrix4x4.TRS(UnityEngine.Vector3.zero, this.m_model.m_mdl.transform.rotation, UnityEngine.Vector4.one);
        UnityEngine.Vector3 pos = this.m_model.m_node_trans[(sbyte)ACT_NODE.BASE].localPosition;
        UnityEngine.Vector3 get_pos = mat.MultiplyVector(pos - this.m_model.m_mot_local_pos);
        // Without transform scaling, root motion is taken unscaled. BASE keeps its y, and BASE1's
        // y is shifted by old_y / scale − old_y. Example: scale 2, BASE y 1 → BASE1 y drops by
        // 0.5. With scaling, the motion is multiplied by m_chara_scale, and both nodes keep their
        // y.
        if (this.m_no_chara_scale_trans) {
            this.m_mot_speed = new UnityEngine.Vector3(get_pos.x, 0, get_pos.z);
            this.m_model.m_mot_local_pos = pos;
            float old_pos_y = this.m_model.m_node_trans[(sbyte)ACT_NODE.BASE].localPosition.y;
            float new_pos_y = old_pos_y / this.m_chara_scale;
            this.m_model.m_node_trans[(sbyte)ACT_NODE.BASE].localPosition = new UnityEngine.Vector3(0f, old_pos_y, 0f);
            this.m_model.m_node_trans[(sbyte)ACT_NODE.BASE1].localPosition = new UnityEngine.Vector3(0f, this.m_model.m_node_trans[(sbyte)ACT_NODE.BASE1].localPosition.y - old_pos_y + new_pos_y, 0f);
        } else {
            this.m_mot_speed = new UnityEngine.Vector3(get_pos.x * this.m_chara_scale, 0, get_pos.z * this.m_chara_scale);
            this.m_model.m_mot_local_pos = pos;
            this.m_model.m_node_trans[(sbyte)ACT_NODE.BASE].localPosition = new UnityEngine.Vector3(0f, this.m_model.m_node_trans[(sbyte)ACT_NODE.BASE].localPosition.y, 0f);
            this.m_model.m_node_trans[(sbyte)ACT_NODE.BASE1].localPosition = new UnityEngine.Vector3(0f, this.m_model.m_node_trans[(sbyte)ACT_NODE.BASE1].localPosition.y, 0f);
        }
        UnityEngine.Quaternion q = this.m_model.m_node_trans[(sbyte)ACT_NODE.BASE1].rotation;
        // Rebuilds BASE1's world rotation from its Euler angles, adding m_kosi_add_rot_y to yaw
        // and 0.0001 to pitch.
        this.m_model.m_node_trans[(sbyte)ACT_NODE.BASE1].rotation = UnityEngine.Quaternion.Euler(q.eulerAngles.x + 0.0001f, q.eulerAngles.y + this.m_kosi_add_rot_y, q.eulerAngles.z);
        float new_add_rot_y = this.m_mune_add_rot_y;
        // BASE2 is optional. When present, m_mune_add_rot_y is clamped to ±180 before being added
        // to its yaw.
        if (this.m_model.m_node_trans[(sbyte)ACT_NODE.BASE2] != null) {
            float kousin_rot_y = ActDef.Clampf(new_add_rot_y, -180f, 180f);
            new_add_rot_y -= kousin_rot_y;
            q = this.m_model.m_node_trans[(sbyte)ACT_NODE.BASE2].rotation;
            this.m_model.m_node_trans[(sbyte)ACT_NODE.BASE2].rotation = UnityEngine.Quaternion.Euler(q.eulerAngles.x + 0.0001f, q.eulerAngles.y + kousin_rot_y, q.eulerAngles.z);
        }
        this.ExeEffectPlay();
    }

    /// <summary>
    /// Afterimage effect while the TRANS_AM special is active. m_blur_timer collects frame time;
    /// each time it exceeds m_buff.trans_am_buff, the interval is removed, the three colours pulse,
    /// and the next blur copy in m_model.m_blur is posed and shown, round-robin. When the special
    /// ends, the timers reset and MaterialColorClear runs once.
    /// </summary>
    public void ExecTransam() {
        if (m_st_change_time[(sbyte)ACT_ST_SPECIAL.TRANS_AM] > 0) {
            if (m_model.m_blur_color != null) {
                m_delta += UnityEngine.Time.deltaTime;
                m_blur_timer += UnityEngine.Time.deltaTime;
                if (m_model.m_renderer != null) {
                    // trans_am_buff must be positive here, because the subtraction loop ends only
                    // when the remainder drops to the interval or below. Example: interval 0.1,
                    // timer 0.25 → 0.05, then 0.051 after the small bump below.
                    if (m_blur_timer > m_buff.trans_am_buff) {
                        while (m_blur_timer > m_buff.trans_am_buff) {
                            m_blur_timer -= m_buff.trans_am_buff;
                        }
                        m_blur_timer += 0.001f;
                        float keep_ko = 0f;
                        // The brightness offset is ±0.07 on a sine of elapsed time. With the
                        // model's colour timer set and m_color_time above 0, the frequency grows
                        // by m_delta² / m_color_time, so the pulse quickens over time.
                        if (m_model.m_color_timer && m_model.m_color_time > 0) {
                            keep_ko = ActDef.ActSin(m_delta * (2 + (m_delta * m_delta) / m_model.m_color_time)) * 0.07f; 
                        } else {
                            keep_ko = ActDef.ActSin(m_delta * 2) * 0.07f;
                        }
                        UnityEngine.Color color1 = m_model.m_blur_color[0];
                        color1.r += keep_ko;
                        color1.g += keep_ko;
                        color1.b += keep_ko;
                        UnityEngine.Color color2 = m_model.m_blur_color[1];
                        color2.r += keep_ko;
                        color2.g += keep_ko;
                        color2.b += keep_ko;
                        UnityEngine.Color color3 = m_model.m_blur_color[2];
                        color3.r += keep_ko;
                        color3.g += keep_ko;
                        color3.b += keep_ko;
                        // One property block holding all three colours is applied to every
                        // renderer of the model and then handed to the blur copy.
                        UnityEngine.MaterialPropertyBlock materialPropertyBlockTemp = new UnityEngine.MaterialPropertyBlock();
                        materialPropertyBlockTemp.Clear();
                        materialPropertyBlockTemp.AddColor("_Color", color1);
                        materialPropertyBlockTemp.AddColor("_HeightColor", color2);
                        materialPropertyBlockTemp.AddColor("_OutlineColor", color3);
                        m_model.m_renderer.ForEach(delegate (UnityEngine.Renderer t) {
                            if (t != null) {
                                t.SetPropertyBlock(materialPropertyBlockTemp);
                            }
                        });
                        if (m_model.m_blur != null) {
                            // Wraps m_blur_idx to 0 at the array length before indexing, then
                            // advances it after posing the copy.
                            if (m_model.m_blur.Length <= m_blur_idx) {
                                m_blur_idx = 0;
                            }
                            if (!m_model.m_blur[m_blur_idx].m_mdl.activeSelf) {
                                m_model.m_blur[m_blur_idx].m_mdl.SetActive(true);
                            }
                            m_model.m_blur[m_blur_idx].SetBlur(m_model.m_mdl.transform, m_model.m_node_trans[(sbyte)ACT_NODE.BASE1], m_model.m_animation, materialPropertyBlockTemp, m_model.m_renderer);
                            m_blur_idx++;
                        }
                    }
                } else {
                    // Missing renderers are logged, and Debug.Break pauses play mode in the
                    // editor.
                    UnityEngine.Debug.Log("ERROR : blur component not found. model:" + m_model.m_mdl.name);
                    UnityEngine.Debug.Break();
                }
            }
        } else {
            // A nonzero timer signals that colours were changed, so the reset and colour clear run
            // once after the special ends rather than every frame.
            if (m_blur_timer != 0) {
                m_delta = 0f;
                m_blur_timer = 0f;
                MaterialColorClear();
            }
        }
    }

    /// <summary>
    /// Undoes ExecTransam's colouring: writes black to all three colour properties on every
    /// renderer and deactivates every blur copy.
    /// </summary>
    public void MaterialColorClear() {
        UnityEngine.Color color1 = UnityEngine.Color.black;
        UnityEngine.MaterialPropertyBlock materialPropertyBlockTemp = new UnityEngine.MaterialPropertyBlock();
        materialPropertyBlockTemp.Clear();
        materialPropertyBlockTemp.AddColor("_Color", color1);
        materialPropertyBlockTemp.AddColor("_HeightColor", color1);
        materialPropertyBlockTemp.AddColor("_OutlineColor", color1);
        m_model.m_renderer.ForEach(delegate (UnityEngine.Renderer t) {
            if (t != null) {
                t.SetPropertyBlock(materialPropertyBlockTemp);
            }
        });
        if (m_model.m_blur != null) {
            for (int i = 0; i < m_model.m_blur.Length; i++) {
                m_model.m_blur[i].m_mdl.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Rebuilds the per-special summary from scratch each call: every time entry goes to 0 and
    /// every rate to 1, then the additive specials start from 0. Each active status then marks its
    /// special and folds in its table val. Status timers are only read here; this method does not
    /// count them down.
    /// </summary>
    public void ExecStatus() {
        for (int i = 0; i < 36; i++) {
            m_st_change_time[i] = 0;
            m_st_change_rate[i] = 1f;
        }
        // The ENC_* kinds, ARMOR_CHANGE and WEAPON_FLAG hold sums or plain values rather than
        // multipliers, so they start at 0. SetBuff later truncates them to int.
        m_st_change_rate[(int)ACT_ST_SPECIAL.ENC_POISON] = 0f;
        m_st_change_rate[(int)ACT_ST_SPECIAL.ENC_PARALYSIS] = 0f;
        m_st_change_rate[(int)ACT_ST_SPECIAL.ENC_FREEZE] = 0f;
        m_st_change_rate[(int)ACT_ST_SPECIAL.ENC_STUN] = 0f;
        m_st_change_rate[(int)ACT_ST_SPECIAL.ENC_SLEEP] = 0f;
        m_st_change_rate[(int)ACT_ST_SPECIAL.ENC_BURN] = 0f;
        m_st_change_rate[(int)ACT_ST_SPECIAL.ARMOR_CHANGE] = 0f;
        m_st_change_rate[(int)ACT_ST_SPECIAL.WEAPON_FLAG] = 0f;

        //キャラクタが持つ状態異常を適用する 好きなタイミングで計算していい
        for (int i = 0; i < ACT_STATUS_COUNT_MAX; i++) {
            // Multiplicative specials stack by product: two PHY_AT_CHANGE statuses with val 1.2
            // and bust_rate 1 give 1.44. ENC_* specials add val × bust_rate, so two poison
            // enchants of 10 give 20. ANGLE_SPEED, TRANS_AM and WEAPON_FLAG assign, and the last
            // slot scanned wins. KAIHUKU, SP_KEIGEN, SP_SPEED, HP and EN changes ignore bust_rate.
            if ((int)m_status_change[i].id != 0) {
                ActStatusChangeData st_data = GetActStatusChangeData(m_status_change[i].id);
                switch (st_data.special) {
                case ACT_ST_SPECIAL.NONE:
                    break;
                case ACT_ST_SPECIAL.STOP:
                    m_st_change_time[(sbyte)ACT_ST_SPECIAL.STOP] = 1;
                    break;
                case ACT_ST_SPECIAL.STUN:
                    m_st_change_time[(sbyte)ACT_ST_SPECIAL.STUN] = 1;
                    break;
                case ACT_ST_SPECIAL.SLEEP:
                    m_st_change_time[(sbyte)ACT_ST_SPECIAL.SLEEP] = 1;
                    break;
                case ACT_ST_SPECIAL.SLOW:
                    m_st_change_time[(sbyte)ACT_ST_SPECIAL.SLOW] = 1;
                    m_st_change_rate[(sbyte)ACT_ST_SPECIAL.SLOW] *= st_data.val * m_status_change[i].bust_rate;
                    break;
                case ACT_ST_SPECIAL.MUTEKI:
                    m_st_change_time[(sbyte)ACT_ST_SPECIAL.MUTEKI] = 1;
                    break;
                case ACT_ST_SPECIAL.IKARI:
                    break;
                case ACT_ST_SPECIAL.PHY_AT_CHANGE:
                    m_st_change_time[(sbyte)ACT_ST_SPECIAL.PHY_AT_CHANGE] = 1;
                    m_st_change_rate[(sbyte)ACT_ST_SPECIAL.PHY_AT_CHANGE] *= st_data.val * m_status_change[i].bust_rate;
                    break;
                case ACT_ST_SPECIAL.PHY_DF_CHANGE:
                    m_st_change_time[(sbyte)ACT_ST_SPECIAL.PHY_DF_CHANGE] = 1;
                    m_st_change_rate[(sbyte)ACT_ST_SPECIAL.PHY_DF_CHANGE] *= st_data.val * m_status_change[i].bust_rate;
                    break;
                case ACT_ST_SPECIAL.BEM_AT_CHANGE:
                    m_st_change_time[(sbyte)ACT_ST_SPECIAL.BEM_AT_CHANGE] = 1;
                    m_st_change_rate[(sbyte)ACT_ST_SPECIAL.BEM_AT_CHANGE] *= st_data.val * m_status_change[i].bust_rate;
                    break;
                case ACT_ST_SPECIAL.BEM_DF_CHANGE:
                    m_st_change_time[(sbyte)ACT_ST_SPECIAL.BEM_DF_CHANGE] = 1;
                    m_st_change_rate[(sbyte)ACT_ST_SPECIAL.BEM_DF_CHANGE] *= st_data.val * m_status_change[i].bust_rate;
                    break;
                case ACT_ST_SPECIAL.SPD_CHANGE:
                    m_st_change_time[(sbyte)ACT_ST_SPECIAL.SPD_CHANGE] = 1;
                    m_st_change_rate[(sbyte)ACT_ST_SPECIAL.SPD_CHANGE] *= st_data.val * m_status_change[i].bust_rate;
                    break;
                case ACT_ST_SPECIAL.CRITICAL_CHANGE:
                    m_st_change_time[(sbyte)ACT_ST_SPECIAL.CRITICAL_CHANGE] = 1;
                    m_st_change_rate[(sbyte)ACT_ST_SPECIAL.CRITICAL_CHANGE] *= st_data.val * m_status_change[i].bust_rate;
                    break;
                case ACT_ST_SPECIAL.S_ARMOR:
                    m_st_change_time[(sbyte)ACT_ST_SPECIAL.S_ARMOR] = 1;
                    break;
                case ACT_ST_SPECIAL.KAIHUKU_CHANGE:
                    m_st_change_time[(sbyte)ACT_ST_SPECIAL.KAIHUKU_CHANGE] = 1;
                    m_st_change_rate[(sbyte)ACT_ST_SPECIAL.KAIHUKU_CHANGE] *= st_data.val;
                    break;
                case ACT_ST_SPECIAL.SP_KEIGEN:
                    m_st_change_time[(sbyte)ACT_ST_SPECIAL.SP_KEIGEN] = 1;
                    m_st_change_rate[(sbyte)ACT_ST_SPECIAL.SP_KEIGEN] *= st_data.val;
                    break;
                case ACT_ST_SPECIAL.SP_SPEED:
                    m_st_change_time[(sbyte)ACT_ST_SPECIAL.SP_SPEED] = 1;
                    m_st_change_rate[(sbyte)ACT_ST_SPECIAL.SP_SPEED] *= st_data.val;
                    break;
                case ACT_ST_SPECIAL.ALL_AT_CHANGE:
                    m_st_change_time[(sbyte)ACT_ST_SPECIAL.ALL_AT_CHANGE] = 1;
                    m_st_change_rate[(sbyte)ACT_ST_SPECIAL.ALL_AT_CHANGE] *= st_data.val * m_status_change[i].bust_rate;
                    break;
                case ACT_ST_SPECIAL.ALL_DF_CHANGE:
                    m_st_change_time[(sbyte)ACT_ST_SPECIAL.ALL_DF_CHANGE] = 1;
                    m_st_change_rate[(sbyte)ACT_ST_SPECIAL.ALL_DF_CHANGE] *= st_data.val * m_status_change[i].bust_rate;
                    break;
                case ACT_ST_SPECIAL.ATTRI_CHANGE:
                    m_st_change_time[(sbyte)ACT_ST_SPECIAL.ATTRI_CHANGE] = 1;
                    m_st_change_rate[(sbyte)ACT_ST_SPECIAL.ATTRI_CHANGE] *= st_data.val * m_status_change[i].bust_rate;
                    break;
                case ACT_ST_SPECIAL.ENC_POISON:
                    m_st_change_time[(sbyte)ACT_ST_SPECIAL.ENC_POISON] = 1;
                    m_st_change_rate[(sbyte)ACT_ST_SPECIAL.ENC_POISON] += st_data.val * m_status_change[i].bust_rate;
                    break;
                case ACT_ST_SPECIAL.ENC_PARALYSIS:
                    m_st_change_time[(sbyte)ACT_ST_SPECIAL.ENC_PARALYSIS] = 1;
                    m_st_change_rate[(sbyte)ACT_ST_SPECIAL.ENC_PARALYSIS] += st_data.val * m_status_change[i].bust_rate;
                    break;
                case ACT_ST_SPECIAL.ENC_FREEZE:
                    m_st_change_time[(sbyte)ACT_ST_SPECIAL.ENC_FREEZE] = 1;
                    m_st_change_rate[(sbyte)ACT_ST_SPECIAL.ENC_FREEZE] += st_data.val * m_status_change[i].bust_rate;
                    break;
                case ACT_ST_SPECIAL.ENC_STUN:
                    m_st_change_time[(sbyte)ACT_ST_SPECIAL.ENC_STUN] = 1;
                    m_st_change_rate[(sbyte)ACT_ST_SPECIAL.ENC_STUN] += st_data.val * m_status_change[i].bust_rate;
                    break;
                case ACT_ST_SPECIAL.ENC_SLEEP:
                    m_st_change_time[(sbyte)ACT_ST_SPECIAL.ENC_SLEEP] = 1;
                    m_st_change_rate[(sbyte)ACT_ST_SPECIAL.ENC_SLEEP] += st_data.val * m_status_change[i].bust_rate;
                    break;
                case ACT_ST_SPECIAL.ENC_BURN:
                    m_st_change_time[(sbyte)ACT_ST_SPECIAL.ENC_BURN] = 1;
                    m_st_change_rate[(sbyte)ACT_ST_SPECIAL.ENC_BURN] += st_data.val * m_status_change[i].bust_rate;
                    break;
                case ACT_ST_SPECIAL.ARMOR_CHANGE:
                    m_st_change_time[(sbyte)ACT_ST_SPECIAL.ARMOR_CHANGE] = 1;
                    m_st_change_rate[(sbyte)ACT_ST_SPECIAL.ARMOR_CHANGE] += st_data.val;                //値を入れるだけ
                    break;
                case ACT_ST_SPECIAL.HP_CHANGE:
                    m_st_change_time[(sbyte)ACT_ST_SPECIAL.HP_CHANGE] = 1;
                    m_st_change_rate[(sbyte)ACT_ST_SPECIAL.HP_CHANGE] *= st_data.val;
                    break;
                case ACT_ST_SPECIAL.EN_CHANGE:
                    m_st_change_time[(sbyte)ACT_ST_SPECIAL.EN_CHANGE] = 1;
                    m_st_change_rate[(sbyte)ACT_ST_SPECIAL.EN_CHANGE] *= st_data.val;
                    break;
                case ACT_ST_SPECIAL.ANGLE_SPEED:
                    m_st_change_time[(sbyte)ACT_ST_SPECIAL.ANGLE_SPEED] = 1;
                    m_st_change_rate[(sbyte)ACT_ST_SPECIAL.ANGLE_SPEED] = st_data.val * m_status_change[i].bust_rate;
                    break;
                case ACT_ST_SPECIAL.TRANS_AM:
                    m_st_change_time[(sbyte)ACT_ST_SPECIAL.TRANS_AM] = 1;
                    m_st_change_rate[(sbyte)ACT_ST_SPECIAL.TRANS_AM] = st_data.val * m_status_change[i].bust_rate;
                    break;
                case ACT_ST_SPECIAL.WEAPON_FLAG:
                    m_st_change_time[(sbyte)ACT_ST_SPECIAL.WEAPON_FLAG] = 1;
                    m_st_change_rate[(sbyte)ACT_ST_SPECIAL.WEAPON_FLAG] = st_data.val;
                    break;
                // This case ends every WEAPON_FLAG and WEAPON_FLAG_CLEAR status, this one
                // included, while the loop is still running, so later slots are read in their
                // cleared state. A WEAPON_FLAG status in an earlier slot already set the rate,
                // which this case zeroes.
                case ACT_ST_SPECIAL.WEAPON_FLAG_CLEAR:
                    m_st_change_time[(sbyte)ACT_ST_SPECIAL.WEAPON_FLAG] = 0;
                    m_st_change_rate[(sbyte)ACT_ST_SPECIAL.WEAPON_FLAG] = 0f;
                    StatusChangeWeaponClear();
                    break;
                default:
                    ActDef.DEBUG_BREAK();
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Drains build-up at recover[i] per second and floors it at 0. Example: build-up 40, recover
    /// 10, a 0.5 s frame → 35. The loop runs to ACT_ST_PARAM.MAX while m_st_param_damage has 10
    /// entries, so MAX must not exceed 10.
    /// </summary>
    public void ExecStParam() {
        ActStParamData st_param = m_slot_data.st_param;
        for (int i = 0; i < (int)ACT_ST_PARAM.MAX; i++) {
            m_st_param_damage[i] -= st_param.recover[i] * UnityEngine.Time.deltaTime;
            if (m_st_param_damage[i] < 0f) {
                m_st_param_damage[i] = 0f;
            }
        }
    }

    /// <summary>
    /// Predicts whether val would trigger st_param_id, returning 1 or 0, without changing build-up.
    /// NONE, or an ailment already applied, returns 0. STAGGER, FLINCH and KB compare val, reduced
    /// by SUPER_ARMOR_STAGGER and m_buff.armor_buff, directly against durability. Other kinds add
    /// the durability-reduced val to current build-up and trigger at 300 for bosses or 100 for
    /// everyone else.
    /// </summary>
    public byte CalcStParam(ACT_ST_PARAM st_param_id, int val, bool s_armor, bool is_no_damage) {
        byte ret = 0;
        if (st_param_id == ACT_ST_PARAM.NONE) {
            return 0;
        }
        if (IsStParam(st_param_id)) {
            return 0;
        }
        ActStParamData st_param = m_slot_data.st_param;
        // Example: durability 30, val 50, armor_buff 10 → 40 > 30, so it triggers. is_no_damage
        // has no effect in this branch.
        if ((sbyte)st_param_id == (sbyte)ACT_ST_PARAM.STAGGER || st_param_id == ACT_ST_PARAM.FLINCH || st_param_id == ACT_ST_PARAM.KB) {
            if (s_armor && ActMainCore.CTLPRM != null) {
                val -= ActMainCore.CTLPRM.SUPER_ARMOR_STAGGER;
            }
            val -= m_buff.armor_buff;
            if (st_param.durability[(sbyte)st_param_id] < val) {
                ret = 1;
            }
        } else {
            // Durability is a percentage cut: build-up 60, durability 20, val 50 → 60 + 0.8 × 50 =
            // 100, which triggers for a non-boss.
            float effect_value = m_st_param_damage[(sbyte)st_param_id] + (1f - st_param.durability[(sbyte)st_param_id] * 0.01f) * val;
            if ((sbyte)m_chara_type == (sbyte)ACT_CHARA_TYPE.PLAYER) {
                //プレイヤの状態異常蓄積値は発動状態異常値より小さかったら状態異常を発動しない
                if (st_param.durability[(sbyte)st_param_id] > val) {
                    effect_value = 0f;
                }
            }
            if (is_no_damage) {
                effect_value = 0f;
            }
            if (m_chara_type == ACT_CHARA_TYPE.ENEMY_BOSS) {
                if (effect_value >= 300f) {
                    ret = 1;
                }
            } else {
                if (effect_value >= 100f) {
                    ret = 1;
                }
            }
        }
        return ret;
    }

    //バーストによってステータス異常が発生するか検査する
    public bool IsStParam(ACT_ST_PARAM st_param_id) {
        // Maps st_param_id to the status id for this character's type and reports whether any slot
        // holds it. STAGGER, FLINCH and KB have no status and return false. So does every
        // character type outside PLAYER, ENEMY and ENEMY_BOSS, since the id stays NONE.
        ACT_STATUS_CHANGE st_change_id = ACT_STATUS_CHANGE.NONE;
        switch (m_chara_type) {
        case ACT_CHARA_TYPE.PLAYER: {
                switch (st_param_id) {
                case ACT_ST_PARAM.STAGGER:
                    break;
                case ACT_ST_PARAM.POISON:
                    st_change_id = ACT_STATUS_CHANGE.PL_ST_DMG_POISUN;
                    break;
                case ACT_ST_PARAM.FLINCH:
                    break;
                case ACT_ST_PARAM.PARALYSIS:
                    st_change_id = ACT_STATUS_CHANGE.PL_ST_DMG_PARALYSIS;
                    break;
                case ACT_ST_PARAM.FREEZE:
                    st_change_id = ACT_STATUS_CHANGE.PL_ST_DMG_FREEZE;
                    break;
                case ACT_ST_PARAM.STUN:
                    st_change_id = ACT_STATUS_CHANGE.PL_ST_DMG_STUN;
                    break;
                case ACT_ST_PARAM.SLEEP:
                    st_change_id = ACT_STATUS_CHANGE.PL_ST_DMG_SLEEP;
                    break;
                case ACT_ST_PARAM.BURN:
                    st_change_id = ACT_STATUS_CHANGE.PL_ST_DMG_BURN;
                    break;
                case ACT_ST_PARAM.KB:
                    break;
                case ACT_ST_PARAM.CURSE:
                    st_change_id = ACT_STATUS_CHANGE.PL_ST_DMG_CURSE;
                    break;
                default:
                    ActDef.DEBUG_BREAK();
                    break;
                }
            }
            break;
        case ACT_CHARA_TYPE.ENEMY: {
                switch (st_param_id) {
                case ACT_ST_PARAM.STAGGER:
                    break;
                case ACT_ST_PARAM.POISON:
                    st_change_id = ACT_STATUS_CHANGE.EN_ST_DMG_POISUN;
                    break;
                case ACT_ST_PARAM.FLINCH:
                    break;
                case ACT_ST_PARAM.PARALYSIS:
                    st_change_id = ACT_STATUS_CHANGE.EN_ST_DMG_PARALYSIS;
                    break;
                case ACT_ST_PARAM.FREEZE:
                    st_change_id = ACT_STATUS_CHANGE.EN_ST_DMG_FREEZE;
                    break;
                case ACT_ST_PARAM.STUN:
                    st_change_id = ACT_STATUS_CHANGE.EN_ST_DMG_STUN;
                    break;
                case ACT_ST_PARAM.SLEEP:
                    st_change_id = ACT_STATUS_CHANGE.EN_ST_DMG_SLEEP;
                    break;
                case ACT_ST_PARAM.BURN:
                    st_change_id = ACT_STATUS_CHANGE.EN_ST_DMG_BURN;
                    break;
                case ACT_ST_PARAM.KB:
                    break;
                case ACT_ST_PARAM.CURSE:
                    st_change_id = ACT_STATUS_CHANGE.EN_ST_DMG_CURSE;
                    break;
                default:
                    ActDef.DEBUG_BREAK();
                    break;
                }
            }
            break;
        case ACT_CHARA_TYPE.ENEMY_BOSS: {
                switch (st_param_id) {
                case ACT_ST_PARAM.STAGGER:
                    break;
                case ACT_ST_PARAM.POISON:
                    st_change_id = ACT_STATUS_CHANGE.ENB_ST_DMG_POISUN;
                    break;
                case ACT_ST_PARAM.FLINCH:
                    break;
                case ACT_ST_PARAM.PARALYSIS:
                    st_change_id = ACT_STATUS_CHANGE.ENB_ST_DMG_PARALYSIS;
                    break;
                case ACT_ST_PARAM.FREEZE:
                    st_change_id = ACT_STATUS_CHANGE.ENB_ST_DMG_FREEZE;
                    break;
                case ACT_ST_PARAM.STUN:
                    st_change_id = ACT_STATUS_CHANGE.ENB_ST_DMG_STUN;
                    break;
                case ACT_ST_PARAM.SLEEP:
                    st_change_id = ACT_STATUS_CHANGE.ENB_ST_DMG_SLEEP;
                    break;
                case ACT_ST_PARAM.BURN:
                    st_change_id = ACT_STATUS_CHANGE.ENB_ST_DMG_BURN;
                    break;
                case ACT_ST_PARAM.KB:
                    break;
                case ACT_ST_PARAM.CURSE:
                    st_change_id = ACT_STATUS_CHANGE.ENB_ST_DMG_CURSE;
                    break;
                default:
                    ActDef.DEBUG_BREAK();
                    break;
                }
            }
            break;
        }
        if ((sbyte)st_change_id != (sbyte)ACT_STATUS_CHANGE.NONE) {
            for (int i = 0; i < ACT_STATUS_COUNT_MAX; i++) {
                if (st_change_id == m_status_change[i].id) {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Adds build-up for st_param_id and, when result_st_param_id is not NONE, applies the matching
    /// status. The amount added is val cut by the durability percent (durability 25, val 40 → 30),
    /// and its integer part is returned. For players, durability above val adds nothing. NONE, or
    /// an ailment already applied, returns 0 with no change.
    /// </summary>
    public int SetStParam(ACT_ST_PARAM result_st_param_id, ACT_ST_PARAM st_param_id, int val) {
        //特殊デバッグの入力
        if (ActMainCore.DBGPRM.HIT_FORCE_ST_PARAM != ACT_ST_PARAM.NONE) {
            // Forces both ids to the configured parameter, with val 200.
            result_st_param_id = ActMainCore.DBGPRM.HIT_FORCE_ST_PARAM;
            st_param_id = ActMainCore.DBGPRM.HIT_FORCE_ST_PARAM;
            val = 200;
        }

        int ret_val = 0;
        if (st_param_id == ACT_ST_PARAM.NONE) {
            return 0;
        }
        if (IsStParam(st_param_id)) {
            return 0;
        }
        ActStParamData st_param = m_slot_data.st_param;
        float effect_value = (1f - st_param.durability[(sbyte)st_param_id] * 0.01f) * val;
        if ((sbyte)m_chara_type == (sbyte)ACT_CHARA_TYPE.PLAYER) {
            //プレイヤの状態異常蓄積値は発動状態異常値より小さかったら状態異常を発動しない
            if (st_param.durability[(sbyte)st_param_id] > val) {
                effect_value = 0f;
            }
        }
        ret_val = (int)effect_value;
        m_st_param_damage[(sbyte)st_param_id] += effect_value;
        // Crossing the threshold (300 for bosses, 100 otherwise) resets build-up to 0 whether or
        // not a status is applied below. Whether a status is applied is decided by the caller's
        // result_st_param_id, not here.
        if (m_chara_type == ACT_CHARA_TYPE.ENEMY_BOSS) {
            if (m_st_param_damage[(sbyte)st_param_id] >= 300f) {
                m_st_param_damage[(sbyte)st_param_id] = 0f;
            }
        } else {
            if (m_st_param_damage[(sbyte)st_param_id] >= 100f) {
                m_st_param_damage[(sbyte)st_param_id] = 0f;
            }
        }
        // Applying a result zeroes build-up for st_param_id, not result_st_param_id. It then sets
        // the type-specific status with bust_rate 1 and the table duration. STAGGER, FLINCH and KB
        // results only zero build-up.
        if (result_st_param_id != ACT_ST_PARAM.NONE) {
            m_st_param_damage[(sbyte)st_param_id] = 0f;
            bool flag = false;
            float val_r = 0f;
            switch (m_chara_type) {
            case ACT_CHARA_TYPE.PLAYER: {
                    switch (result_st_param_id) {
                    case ACT_ST_PARAM.STAGGER:
                        break;
                    case ACT_ST_PARAM.POISON:
                        SetStatusChange(ACT_STATUS_CHANGE.PL_ST_DMG_POISUN, m_chara_type, 1f, flag, val_r);
                        break;
                    case ACT_ST_PARAM.FLINCH:
                        break;
                    case ACT_ST_PARAM.PARALYSIS:
                        SetStatusChange(ACT_STATUS_CHANGE.PL_ST_DMG_PARALYSIS, m_chara_type, 1f, flag, val_r);
                        break;
                    case ACT_ST_PARAM.FREEZE:
                        SetStatusChange(ACT_STATUS_CHANGE.PL_ST_DMG_FREEZE, m_chara_type, 1f, flag, val_r);
                        break;
                    case ACT_ST_PARAM.STUN:
                        SetStatusChange(ACT_STATUS_CHANGE.PL_ST_DMG_STUN, m_chara_type, 1f, flag, val_r);
                        break;
                    case ACT_ST_PARAM.SLEEP:
                        SetStatusChange(ACT_STATUS_CHANGE.PL_ST_DMG_SLEEP, m_chara_type, 1f, flag, val_r);
                        break;
                    case ACT_ST_PARAM.BURN:
                        SetStatusChange(ACT_STATUS_CHANGE.PL_ST_DMG_BURN, m_chara_type, 1f, flag, val_r);
                        break;
                    case ACT_ST_PARAM.KB:
                        break;
                    case ACT_ST_PARAM.CURSE:
                        SetStatusChange(ACT_STATUS_CHANGE.PL_ST_DMG_CURSE, m_chara_type, 1f, flag, val_r);
                        break;
                    default:
                        ActDef.DEBUG_BREAK();
                        break;
                    }
                }
                break;
            case ACT_CHARA_TYPE.ENEMY: {
                    switch (result_st_param_id) {
                    case ACT_ST_PARAM.STAGGER:
                        break;
                    case ACT_ST_PARAM.POISON:
                        SetStatusChange(ACT_STATUS_CHANGE.EN_ST_DMG_POISUN, m_chara_type, 1f, flag, val_r);
                        break;
                    case ACT_ST_PARAM.FLINCH:
                        break;
                    case ACT_ST_PARAM.PARALYSIS:
                        SetStatusChange(ACT_STATUS_CHANGE.EN_ST_DMG_PARALYSIS, m_chara_type, 1f, flag, val_r);
                        break;
                    case ACT_ST_PARAM.FREEZE:
                        SetStatusChange(ACT_STATUS_CHANGE.EN_ST_DMG_FREEZE, m_chara_type, 1f, flag, val_r);
                        break;
                    case ACT_ST_PARAM.STUN:
                        SetStatusChange(ACT_STATUS_CHANGE.EN_ST_DMG_STUN, m_chara_type, 1f, flag, val_r);
                        break;
                    case ACT_ST_PARAM.SLEEP:
                        SetStatusChange(ACT_STATUS_CHANGE.EN_ST_DMG_SLEEP, m_chara_type, 1f, flag, val_r);
                        break;
                    case ACT_ST_PARAM.BURN:
                        SetStatusChange(ACT_STATUS_CHANGE.EN_ST_DMG_BURN, m_chara_type, 1f, flag, val_r);
                        break;
                    case ACT_ST_PARAM.KB:
                        break;
                    case ACT_ST_PARAM.CURSE:
                        SetStatusChange(ACT_STATUS_CHANGE.EN_ST_DMG_CURSE, m_chara_type, 1f, flag, val_r);
                        break;
                    default:
                        ActDef.DEBUG_BREAK();
                        break;
                    }
                }
                break;
            case ACT_CHARA_TYPE.ENEMY_BOSS: {
                    switch (result_st_param_id) {
                    case ACT_ST_PARAM.STAGGER:
                        break;
                    case ACT_ST_PARAM.POISON:
                        SetStatusChange(ACT_STATUS_CHANGE.ENB_ST_DMG_POISUN, m_chara_type, 1f, flag, val_r);
                        break;
                    case ACT_ST_PARAM.FLINCH:
                        break;
                    case ACT_ST_PARAM.PARALYSIS:
                        SetStatusChange(ACT_STATUS_CHANGE.ENB_ST_DMG_PARALYSIS, m_chara_type, 1f, flag, val_r);
                        break;
                    case ACT_ST_PARAM.FREEZE:
                        SetStatusChange(ACT_STATUS_CHANGE.ENB_ST_DMG_FREEZE, m_chara_type, 1f, flag, val_r);
                        break;
                    case ACT_ST_PARAM.STUN:
                        SetStatusChange(ACT_STATUS_CHANGE.ENB_ST_DMG_STUN, m_chara_type, 1f, flag, val_r);
                        break;
                    case ACT_ST_PARAM.SLEEP:
                        SetStatusChange(ACT_STATUS_CHANGE.ENB_ST_DMG_SLEEP, m_chara_type, 1f, flag, val_r);
                        break;
                    case ACT_ST_PARAM.BURN:
                        SetStatusChange(ACT_STATUS_CHANGE.ENB_ST_DMG_BURN, m_chara_type, 1f, flag, val_r);
                        break;
                    case ACT_ST_PARAM.KB:
                        break;
                    case ACT_ST_PARAM.CURSE:
                        SetStatusChange(ACT_STATUS_CHANGE.ENB_ST_DMG_CURSE, m_chara_type, 1f, flag, val_r);
                        break;
                    default:
                        ActDef.DEBUG_BREAK();
                        break;
                    }
                }
                break;
            default:
                ActDef.DEBUG_BREAK();
                break;
            }
        }
        return ret_val;
    }

    /// <summary>
    /// Computes this step's displacement into m_move_speed and updates m_speedv and m_rot_y, but
    /// does not move the model. The result is SETTI on the call that lands an airborne character,
    /// and NONE otherwise, including on every STOP call. Steps are per-frame units scaled by
    /// deltaTime × 60, so at 60 fps one call adds exactly the table speed.
    /// </summary>
    public ACT_MOVE Move(int ang_lock, int move_lock, int kosi_coli, MANI_MOVE_TYPE move_type) {
        ACT_MOVE ret_move = ACT_MOVE.NONE;
        m_move_speed = UnityEngine.Vector3.zero;
        // Adds 5% of the gap to m_hosei_pos on every call, independent of move_lock.
        m_move_speed += (m_hosei_pos - m_model.m_mdl.transform.position) * 0.05f;
        if (move_lock == 0) {
            UnityEngine.Vector3 keep_vec = m_tgt_pos - m_model.m_mdl.transform.position;
            UnityEngine.Vector3 nkeep_vec = UnityEngine.Vector3.Normalize(keep_vec);
            // Distance is measured from m_model.m_pos, while the direction uses the transform
            // position.
            float dis = UnityEngine.Vector3.Distance(m_tgt_pos, m_model.m_pos);
            if (dis > 0) {
                // Vernier types accelerate: speed plus ADD_ACCEL_MOVE goes into the persistent
                // m_speedv, so it builds across calls and is reduced only by the brakes below.
                // LEFT, RIGHT and BACK turn the step with sin/cos pairs: forward (0, 0, 1) becomes
                // (1, 0, 0), (−1, 0, 0) and (0, 0, −1) respectively.
                if (move_type == MANI_MOVE_TYPE.VERNIER || move_type == MANI_MOVE_TYPE.VERNIER_BACK || move_type == MANI_MOVE_TYPE.VERNIER_LEFT || move_type == MANI_MOVE_TYPE.VERNIER_RIGHT) {
                    m_accel_pow = (float)(m_speed + ActMainCore.CTLPRM.ADD_ACCEL_MOVE);
                    UnityEngine.Vector3 keep_vec2 = nkeep_vec * (float)m_accel_pow;
                    if (m_accel_pow > 0f) {
                        if (move_type == MANI_MOVE_TYPE.VERNIER_LEFT) {
                            float keep_sin = -1f;
                            float keep_cos = 0;
                            float keep_speed_x_rot = keep_vec2.x * keep_cos - keep_vec2.z * keep_sin;
                            float keep_speed_z_rot = keep_vec2.x * keep_sin + keep_vec2.z * keep_cos;
                            keep_vec2.x = keep_speed_x_rot;
                            keep_vec2.z = keep_speed_z_rot;
                        } else if (move_type == MANI_MOVE_TYPE.VERNIER_RIGHT) {
                            float keep_sin = 1f;
                            float keep_cos = 0;
                            float keep_speed_x_rot = keep_vec2.x * keep_cos - keep_vec2.z * keep_sin;
                            float keep_speed_z_rot = keep_vec2.x * keep_sin + keep_vec2.z * keep_cos;
                            keep_vec2.x = keep_speed_x_rot;
                            keep_vec2.z = keep_speed_z_rot;
                        } else if (move_type == MANI_MOVE_TYPE.VERNIER_BACK) {
                            float keep_sin = 0f;
                            float keep_cos = -1f;
                            float keep_speed_x_rot = keep_vec2.x * keep_cos - keep_vec2.z * keep_sin;
                            float keep_speed_z_rot = keep_vec2.x * keep_sin + keep_vec2.z * keep_cos;
                            keep_vec2.x = keep_speed_x_rot;
                            keep_vec2.z = keep_speed_z_rot;
                        }
                        m_speedv.x += keep_vec2.x * UnityEngine.Time.deltaTime * 60f;
                        m_speedv.z += keep_vec2.z * UnityEngine.Time.deltaTime * 60f;
                    }
                } else if (dis >= m_speed) {
                    UnityEngine.Vector3 keep_vec2 = nkeep_vec * (float)m_speed;
                    if (move_type == MANI_MOVE_TYPE.WALK_LEFT) {
                        float keep_sin = -1f;
                        float keep_cos = 0;
                        float keep_speed_x_rot = keep_vec2.x * keep_cos - keep_vec2.z * keep_sin;
                        float keep_speed_z_rot = keep_vec2.x * keep_sin + keep_vec2.z * keep_cos;
                        keep_vec2.x = keep_speed_x_rot;
                        keep_vec2.z = keep_speed_z_rot;
                    } else if (move_type == MANI_MOVE_TYPE.WALK_RIGHT) {
                        float keep_sin = 1f;
                        float keep_cos = 0;
                        float keep_speed_x_rot = keep_vec2.x * keep_cos - keep_vec2.z * keep_sin;
                        float keep_speed_z_rot = keep_vec2.x * keep_sin + keep_vec2.z * keep_cos;
                        keep_vec2.x = keep_speed_x_rot;
                        keep_vec2.z = keep_speed_z_rot;
                    } else if (move_type == MANI_MOVE_TYPE.WALK_BACK) {
                        float keep_sin = 0f;
                        float keep_cos = -1f;
                        float keep_speed_x_rot = keep_vec2.x * keep_cos - keep_vec2.z * keep_sin;
                        float keep_speed_z_rot = keep_vec2.x * keep_sin + keep_vec2.z * keep_cos;
                        keep_vec2.x = keep_speed_x_rot;
                        keep_vec2.z = keep_speed_z_rot;
                    }
                    keep_vec2 *= m_st_change_rate[(sbyte)ACT_ST_SPECIAL.SLOW];
                    keep_vec2.y = 0;
                    m_move_speed += keep_vec2 * UnityEngine.Time.deltaTime * 60f;
                }
            }
        }
        // Airborne horizontal speed decays by ACCEL_BRAKE_RATE squared per call, grounded speed by
        // SPEED_BRAKE. Gravity applies in both states unless m_no_gravity is set. Falling speed is
        // zeroed when the controller reports ground.
        if (m_air == 1) {
            m_speedv.x *= ActMainCore.CTLPRM.ACCEL_BRAKE_RATE * ActMainCore.CTLPRM.ACCEL_BRAKE_RATE;
            m_speedv.z *= ActMainCore.CTLPRM.ACCEL_BRAKE_RATE * ActMainCore.CTLPRM.ACCEL_BRAKE_RATE;
            if (!m_no_gravity) {
                m_speedv.y = m_speedv.y - GRAVITY * UnityEngine.Time.deltaTime;
            }
        } else {
            if (!m_no_gravity) {
                m_speedv.y = m_speedv.y - GRAVITY * UnityEngine.Time.deltaTime;
            }
            m_speedv.x = m_speedv.x * SPEED_BRAKE;
            m_speedv.z = m_speedv.z * SPEED_BRAKE;
        }
        if (m_model.m_chara_controller.isGrounded && m_speedv.y < 0f) {
            m_speedv.y = 0f;
        }
        m_move_speed += m_speedv;
        m_move_speed += m_mot_speed;
        // Yaw easing. If the gap exceeds 180° either way, m_rot_y shifts by a full turn so easing
        // takes the short way. Example: rot 170, target −170 → rot becomes −190, the gap is 20,
        // and with rate 0.5 and angle_speed 1 the new yaw is −180. Each call closes that fraction
        // of the remaining gap.
        if (ang_lock == 0) {
            float keep_ang = m_tgt_rot_y - m_rot_y;
            if (keep_ang > 180f || keep_ang < -180f) {
                if (m_rot_y >= 0f) {
                    m_rot_y -= 360f;
                } else {
                    m_rot_y += 360f;
                }
            }
            m_rot_y += (m_tgt_rot_y - m_rot_y) * m_angle_hosei_rate * m_buff.angle_speed;
        }
        ret_move = ACT_MOVE.NONE;
        // Landing needs a grounded controller and no upward speed. During STOP it only kills
        // vertical speed and brakes the slide, keeping the air state. Otherwise it clears m_air,
        // sets the model's y to 0, brakes the slide by HANEKAERI_BRAKE and reports SETTI.
        if (m_air == 1) {
            bool is_bd = false;
            is_bd = m_model.m_chara_controller.isGrounded;
            if (m_speedv.y > 0f) {
                is_bd = false;
            }
            if (move_type == MANI_MOVE_TYPE.STOP) {
                if (is_bd) {
                    m_speedv.y = 0f;
                    m_speedv.x = m_speedv.x * HANEKAERI_BRAKE;
                    m_speedv.z = m_speedv.z * HANEKAERI_BRAKE;
                }
            } else {
                if (is_bd) {
                    m_air = 0;
                    m_model.m_pos.y = 0f;
                    m_speedv.y = 0f;
                    ret_move = ACT_MOVE.SETTI;
                    m_speedv.x = m_speedv.x * HANEKAERI_BRAKE;
                    m_speedv.z = m_speedv.z * HANEKAERI_BRAKE;
                }
            }
        }

        if (move_type == MANI_MOVE_TYPE.STOP) {
            ret_move = ACT_MOVE.NONE;
        }

        return ret_move;
    }

    /// <summary>
    /// Queues an effect into the first free slot and returns that slot, or -1 when all are busy.
    /// Nothing spawns yet: the slot starts READY at frame 0, and ExeEffectPlay spawns it once its
    /// start frame is reached. STAGE maps to the enemy table and MY_* types to this character's own
    /// type. Table force types replace mot_state with the ALL_OK or ALL_OK_DEAD markers, which keep
    /// the effect through clears.
    /// </summary>
    public int SetEffectPlay(int _eff_play, ACT_CHARA_TYPE chara_type, int mot_state, UnityEngine.Vector3 g_pos = default(UnityEngine.Vector3), ACT_NODE force_node = ACT_NODE.NONE, float _hit_rot_y = 0f) {
        int idx = -1;
        for (int i = 0; i < ACT_EFF_PLAY_CHARA_MAX; i++) {
            //定義されていないハンドルを取得する
            if (m_eff_stock[i].eff_play_id == ACT_EFFECT_PLAY_NONE) {
                if (chara_type == ACT_CHARA_TYPE.STAGE) {
                    chara_type = ACT_CHARA_TYPE.ENEMY;
                }
                if (chara_type == ACT_CHARA_TYPE.MY_PLAYER || chara_type == ACT_CHARA_TYPE.MY_ENEMY || chara_type == ACT_CHARA_TYPE.MY_ENEMY_BOSS) {
                    chara_type = m_chara_type;
                }
                ActEffectPlayData eff_data = GetActEffectPlayData(chara_type, _eff_play);
                ACT_EFFECT eff_id = eff_data.eff_id;

                m_eff_stock[i].eff_play_id = _eff_play;
                m_eff_stock[i].chara_type = chara_type;
                m_eff_stock[i].frame = 0f;
                m_eff_stock[i].state = ACT_EFF_PLAY_STATE.READY;
                m_eff_stock[i].eff_id = eff_id;
                m_eff_stock[i].eff_idx = -1;
                m_eff_stock[i].eff_uniq = -1;
                m_eff_stock[i].global_pos = g_pos;
                // ExeEffectPlay reads enchant and ench_sc_flag from the slot, so these defaults
                // can be changed through the returned index before the effect spawns.
                m_eff_stock[i].enchant = ACT_BUKI_ENC.FIRE;
                m_eff_stock[i].ench_sc_flag = 0;
                m_eff_stock[i].force_node = force_node;
                m_eff_stock[i].hit_rot_y = _hit_rot_y;
                if ((sbyte)eff_data.force == (sbyte)ACT_EFF_FORCE_TYPE.FORCE) {
                    m_eff_stock[i].mot_state = ACT_MOT_EFF_PLAY_ALL_OK;
                } else if ((sbyte)eff_data.force == (sbyte)ACT_EFF_FORCE_TYPE.FORCE_DEAD) {
                    m_eff_stock[i].mot_state = ACT_MOT_EFF_PLAY_ALL_OK_DEAD;
                } else {
                    m_eff_stock[i].mot_state = mot_state;
                }
                idx = i;
                break;
            }
        }
        if (idx == -1) {
            ActDef.DEBUG_BREAK();
        }
        return idx;
    }

    /// <summary>
    /// Position is base_pos plus offset_pos rotated by offset_qua. Rotation is base_qua, followed
    /// by the table's Euler rotation plus debug offsets when rot_type is FIX or force is
    /// FORCE_ROT_ON. Example: base (0, 1, 0), offset_qua a 90° yaw, offset_pos (0, 0, 1) → position
    /// (1, 1, 0).
    /// </summary>
    public void CalcEffectPlayMatrix(ref UnityEngine.Vector3 out_pos, ref UnityEngine.Quaternion out_qua, int eff_play_id, UnityEngine.Vector3 base_pos, UnityEngine.Quaternion base_qua, UnityEngine.Vector3 offset_pos, UnityEngine.Quaternion offset_qua, float rot_y, int force, ACT_CHARA_TYPE chara_type) {
        out_pos = UnityEngine.Vector3.zero;
        out_qua = UnityEngine.Quaternion.identity;
        ActEffectPlayData eff_data = GetActEffectPlayData(chara_type, eff_play_id);
        UnityEngine.Matrix4x4 matrix_res = UnityEngine.Matrix4x4.identity;
        UnityEngine.Matrix4x4 offset_mat = UnityEngine.Matrix4x4.TRS(offset_pos, UnityEngine.Quaternion.identity, UnityEngine.Vector3.one);
        UnityEngine.Matrix4x4 base_mat = UnityEngine.Matrix4x4.TRS(base_pos, offset_qua, UnityEngine.Vector3.one);
        UnityEngine.Quaternion rot = UnityEngine.Quaternion.identity;
        if ((sbyte)eff_data.rot_type == (sbyte)ACT_EFF_ROT_TYPE.FIX || force == FORCE_ROT_ON) {
            rot = UnityEngine.Quaternion.Euler(eff_data.rx + ActMainCore.DBGPRM.EFFPL_ADD_OFS_RX, eff_data.ry + ActMainCore.DBGPRM.EFFPL_ADD_OFS_RY, eff_data.rz + ActMainCore.DBGPRM.EFFPL_ADD_OFS_RZ);
        }

        // The translation column of base × offset holds the combined position.
        matrix_res = base_mat * offset_mat;
        UnityEngine.Quaternion calc_qua = base_qua * rot;

        out_pos = (UnityEngine.Vector3)matrix_res.GetColumn(3);
        out_qua = calc_qua;
    }
    /// <summary>
    /// Drives each busy slot through READY, then PLAY, then free. A slot whose node is inactive is
    /// skipped for the call, frame count included. READY slots spawn once their frame reaches the
    /// start frame. PLAY slots follow their node (except the _SET types), refresh play speed, and
    /// are freed when the end frame passes or the manager reports the effect ended. Frames advance
    /// unless stun, stop, sleep or hit stop is active.
    /// </summary>
    public void ExeEffectPlay() {
        for (int i = 0; i < ACT_EFF_PLAY_CHARA_MAX; i++) {
            //再生要求の出ている
            if (m_eff_stock[i].eff_play_id != ACT_EFFECT_PLAY_NONE) {
                ActEffectPlayData eff_data = GetActEffectPlayData(m_eff_stock[i].chara_type, m_eff_stock[i].eff_play_id);
                // This local m_speed hides the field of the same name. It holds the motion's
                // playback rate, stored in percent (100 → 1.0), and scales how fast the slot's
                // frame advances.
                float m_speed = 1f;
                float eff_scale = 1f;
                float eff_z = 0f;
                ACT_NODE eff_node = eff_data.eff_node;
                if (m_eff_stock[i].force_node != ACT_NODE.NONE) {
                    eff_node = m_eff_stock[i].force_node;
                }
                if (eff_node != ACT_NODE.NONE && !m_model.m_node_trans[(sbyte)eff_node].gameObject.activeSelf) {
                    continue;
                }
                if (eff_data.no_chara_scale == 0) {
                    switch (m_chara_type) {
                    case ACT_CHARA_TYPE.PLAYER:
                        ActPlayerData pl_data = GetActPlayerData((ACT_PL_JOB)m_job);
                        ActMotionPlayerData mot_state = GetActMotionPlayerData_state((ACT_MOTION_PL_STATE)m_motion_state);
                        //赤オーラ時のみ、エフェクトが大きくなる
                        if (m_eff_stock[i].ench_sc_flag == ACT_ENCH_SCALE_ON) {
                            eff_scale = pl_data.ench_scale;
                        }
                        else {
                            //通常もしくは青オーラのときの倍率
                            eff_scale = pl_data.eff_scale;
                        }
                        m_speed = mot_state.mot_speed[m_job] * 0.01f;
                        eff_z = pl_data.eff_z;
                        break;
                    case ACT_CHARA_TYPE.ENEMY:
                        ActEnemyData en_data = GetActEnemyData((ACT_EN_JOB)m_job);
                        eff_scale = en_data.eff_scale;
                        ActMotionEnemyData mot_state2 = GetActMotionEnemyData_state((ACT_MOTION_EN_STATE)m_motion_state);
                        m_speed = mot_state2.mot_speed[m_job] * 0.01f;
                        eff_z = en_data.eff_z;
                        break;
                    case ACT_CHARA_TYPE.ENEMY_BOSS:
                        ActEnemyBossData enb_data = GetActEnemyBossData((ACT_ENB_JOB)m_job);
                        eff_scale = enb_data.eff_scale;
                        ActMotionEnemyBossData mot_state3 = GetActMotionEnemyBossData_state((ACT_MOTION_ENB_STATE)m_motion_state);
                        m_speed = mot_state3.mot_speed[m_job] * 0.01f;
                        eff_z = enb_data.eff_z;
                        break;
                    }
                }
                if ((sbyte)m_eff_stock[i].state == (sbyte)ACT_EFF_PLAY_STATE.READY) {
                    float sc_tx = 1f;
                    int set_flag = 0;
                    // Under SLOW the play speed is scaled by the rate, and effects flagged
                    // slow_off are dropped without ever spawning. STOP or hit stop sets play speed
                    // to 0 instead.
                    if (m_st_change_rate[(sbyte)ACT_ST_SPECIAL.SLOW] < 1f) {
                        sc_tx = m_st_change_rate[(sbyte)ACT_ST_SPECIAL.SLOW];
                        if (eff_data.slow_off == 1) {
                            m_eff_stock[i].eff_play_id = ACT_EFFECT_PLAY_NONE;
                            m_eff_stock[i].frame = 0f;
                            m_eff_stock[i].state = ACT_EFF_PLAY_STATE.NONE;
                            m_eff_stock[i].eff_id = ACT_EFFECT.NONE;
                            m_eff_stock[i].eff_idx = -1;
                            m_eff_stock[i].eff_uniq = -1;
                            set_flag = 1;
                        }
                    }
                    if (m_st_change_time[(sbyte)ACT_ST_SPECIAL.STOP] > 0 || m_mot_stop_time > 0f) {
                        sc_tx = 0f;
                    }
                    if (set_flag == 0) {
                        bool end_type = false;
                        // end_type is true when the table end frame is 0. Such slots are freed
                        // only once IsEndEffect reports true.
                        if (eff_data.eff_end_frame == 0) {
                            end_type = true;
                        }
                        if (m_eff_stock[i].frame >= eff_data.eff_start_frame + ActMainCore.DBGPRM.EFFPL_ADD_START_FRAME) {
                            switch (eff_data.eff_node_type) {
                            case ACT_NODE_TYPE.GLOBAL: {
                                    UnityEngine.Vector3 hos_pos = UnityEngine.Vector3.zero;
                                    hos_pos.Set(m_eff_stock[i].global_pos.x + eff_data.off_x + ActMainCore.DBGPRM.EFFPL_ADD_OFS_X, m_eff_stock[i].global_pos.y + eff_data.off_y + ActMainCore.DBGPRM.EFFPL_ADD_OFS_Y, m_eff_stock[i].global_pos.z + eff_data.off_z + ActMainCore.DBGPRM.EFFPL_ADD_OFS_Z);
                                    UnityEngine.Vector3 calc_pos = UnityEngine.Vector3.zero;
                                    UnityEngine.Quaternion calc_qua = UnityEngine.Quaternion.identity;
                                    CalcEffectPlayMatrix(ref calc_pos, ref calc_qua, m_eff_stock[i].eff_play_id, UnityEngine.Vector3.zero, UnityEngine.Quaternion.identity, hos_pos, UnityEngine.Quaternion.identity, 0, FORCE_ROT_OFF, m_eff_stock[i].chara_type);
                                    m_eff_stock[i].eff_id = SetEnchantEffect(m_eff_stock[i].eff_id, m_eff_stock[i].enchant);
                                    CEffectManager.SetEffect(ref m_eff_stock[i].eff_idx, ref m_eff_stock[i].eff_uniq, m_eff_stock[i].eff_id, calc_pos, calc_qua, end_type);
                                    float keep_scale_x = eff_data.sx + ActMainCore.DBGPRM.EFFPL_ADD_OFS_SX;
                                    float keep_scale_y = eff_data.sy + ActMainCore.DBGPRM.EFFPL_ADD_OFS_SY;
                                    float keep_scale_z = eff_data.sz + ActMainCore.DBGPRM.EFFPL_ADD_OFS_SZ;
                                    UnityEngine.Vector3 keep_scale = new UnityEngine.Vector3(keep_scale_x * eff_scale, keep_scale_y * eff_scale, keep_scale_z * eff_scale);
                                    CEffectManager.SetOffsetScale(m_eff_stock[i].eff_id, m_eff_stock[i].eff_idx, m_eff_stock[i].eff_uniq, keep_scale);
                                    CEffectManager.SetPlaySpeed(m_eff_stock[i].eff_id, m_eff_stock[i].eff_idx, m_eff_stock[i].eff_uniq, eff_data.speed * sc_tx);
                                }
                                break;
                            case ACT_NODE_TYPE.POS:
                            case ACT_NODE_TYPE.POS_SET:
                            case ACT_NODE_TYPE.POS_ROT:
                            case ACT_NODE_TYPE.POS_SET_ROT:
                            // Node-attached spawn. The node position is pushed along the
                            // camera-to-node direction by global_z × eff_z. Offsets are rotated by
                            // the chosen yaw: the character's, the stored hit yaw for the _ROT
                            // types, or 0 for POS_NO_ROT. The effect's base facing is that yaw
                            // plus 180°.
                            case ACT_NODE_TYPE.POS_NO_ROT: {
                                    float calc_rot_y = m_rot_y;
                                    if ((sbyte)eff_data.eff_node_type == (sbyte)ACT_NODE_TYPE.POS_ROT || (sbyte)eff_data.eff_node_type == (sbyte)ACT_NODE_TYPE.POS_SET_ROT) {
                                        calc_rot_y = m_eff_stock[i].hit_rot_y;
                                    } else if ((sbyte)eff_data.eff_node_type == (sbyte)ACT_NODE_TYPE.POS_NO_ROT) {
                                        calc_rot_y = 0;
                                    }
                                    UnityEngine.Vector3 keep_node = GetNodePos(eff_node);
                                    UnityEngine.Vector3 keep_cam = keep_node - UnityEngine.Camera.main.transform.position;
                                    // Example: global_z 0.5 and eff_z 2 move the node point 1 unit
                                    // farther from the camera, whatever the distance.
                                    UnityEngine.Vector3 eff_add = keep_cam.normalized * (eff_data.global_z + ActMainCore.DBGPRM.EFF_ADD_GLOBAL_Z) * eff_z;
                                    keep_node += eff_add;
                                    UnityEngine.Vector3 hos_pos = UnityEngine.Vector3.zero;
                                    hos_pos.Set(m_eff_stock[i].global_pos.x + eff_data.off_x + ActMainCore.DBGPRM.EFFPL_ADD_OFS_X, m_eff_stock[i].global_pos.y + eff_data.off_y + ActMainCore.DBGPRM.EFFPL_ADD_OFS_Y, m_eff_stock[i].global_pos.z + eff_data.off_z + ActMainCore.DBGPRM.EFFPL_ADD_OFS_Z);
                                    UnityEngine.Quaternion keep_base_qua = UnityEngine.Quaternion.Euler(0.0001f, calc_rot_y, 0f);
                                    UnityEngine.Quaternion keep_rot_y = UnityEngine.Quaternion.Euler(0.0001f, 180f + calc_rot_y, 0f);
                                    UnityEngine.Vector3 calc_pos = UnityEngine.Vector3.zero;
                                    UnityEngine.Quaternion calc_qua = UnityEngine.Quaternion.identity;
                                    CalcEffectPlayMatrix(ref calc_pos, ref calc_qua, m_eff_stock[i].eff_play_id, keep_node, keep_rot_y, hos_pos, keep_base_qua, calc_rot_y, FORCE_ROT_OFF, m_eff_stock[i].chara_type);
                                    m_eff_stock[i].eff_id = SetEnchantEffect(m_eff_stock[i].eff_id, m_eff_stock[i].enchant);
                                    CEffectManager.SetEffect(ref m_eff_stock[i].eff_idx, ref m_eff_stock[i].eff_uniq, m_eff_stock[i].eff_id, calc_pos, calc_qua, end_type);
                                    UnityEngine.Vector3 keep_scale = UnityEngine.Vector3.zero;
                                    float keep_scale_x = eff_data.sx + ActMainCore.DBGPRM.EFFPL_ADD_OFS_SX;
                                    float keep_scale_y = eff_data.sy + ActMainCore.DBGPRM.EFFPL_ADD_OFS_SY;
                                    float keep_scale_z = eff_data.sz + ActMainCore.DBGPRM.EFFPL_ADD_OFS_SZ;
                                    keep_scale.Set(keep_scale_x * eff_scale, keep_scale_y * eff_scale, keep_scale_z * eff_scale);
                                    CEffectManager.SetOffsetScale(m_eff_stock[i].eff_id, m_eff_stock[i].eff_idx, m_eff_stock[i].eff_uniq, keep_scale);
                                    CEffectManager.SetPlaySpeed(m_eff_stock[i].eff_id, m_eff_stock[i].eff_idx, m_eff_stock[i].eff_uniq, eff_data.speed * sc_tx);
                                }
                                break;
                            case ACT_NODE_TYPE.MATRIX:
                            case ACT_NODE_TYPE.MATRIX_SET: {
                                    // MATRIX types take both position and rotation from the node,
                                    // so offsets turn with the node.
                                    UnityEngine.Vector3 keep_pos = GetNodePos(eff_node);
                                    UnityEngine.Vector3 keep_cam2 = keep_pos - UnityEngine.Camera.main.transform.position;
                                    UnityEngine.Vector3 eff_add2 = keep_cam2.normalized * (eff_data.global_z + ActMainCore.DBGPRM.EFF_ADD_GLOBAL_Z) * eff_z;
                                    keep_pos += eff_add2;
                                    UnityEngine.Quaternion keep_matrix_qua = GetNodeRotation(eff_node);
                                    UnityEngine.Vector3 hos_pos = UnityEngine.Vector3.zero;
                                    hos_pos.Set(m_eff_stock[i].global_pos.x + eff_data.off_x + ActMainCore.DBGPRM.EFFPL_ADD_OFS_X, m_eff_stock[i].global_pos.y + eff_data.off_y + ActMainCore.DBGPRM.EFFPL_ADD_OFS_Y, m_eff_stock[i].global_pos.z + eff_data.off_z + ActMainCore.DBGPRM.EFFPL_ADD_OFS_Z);
                                    UnityEngine.Vector3 calc_pos = UnityEngine.Vector3.zero;
                                    UnityEngine.Quaternion calc_qua = UnityEngine.Quaternion.identity;
                                    UnityEngine.Quaternion keep_base_qua = keep_matrix_qua;
                                    CalcEffectPlayMatrix(ref calc_pos, ref calc_qua, m_eff_stock[i].eff_play_id, keep_pos, keep_matrix_qua, hos_pos, keep_base_qua, 0, FORCE_ROT_OFF, m_eff_stock[i].chara_type);
                                    m_eff_stock[i].eff_id = SetEnchantEffect(m_eff_stock[i].eff_id, m_eff_stock[i].enchant);
                                    CEffectManager.SetEffect(ref m_eff_stock[i].eff_idx, ref m_eff_stock[i].eff_uniq, m_eff_stock[i].eff_id, calc_pos, calc_qua, end_type);
                                    UnityEngine.Vector3 keep_scale = UnityEngine.Vector3.zero;
                                    float keep_scale_x = eff_data.sx + ActMainCore.DBGPRM.EFFPL_ADD_OFS_SX;
                                    float keep_scale_y = eff_data.sy + ActMainCore.DBGPRM.EFFPL_ADD_OFS_SY;
                                    float keep_scale_z = eff_data.sz + ActMainCore.DBGPRM.EFFPL_ADD_OFS_SZ;
                                    keep_scale.Set(keep_scale_x * eff_scale, keep_scale_y * eff_scale, keep_scale_z * eff_scale);
                                    CEffectManager.SetOffsetScale(m_eff_stock[i].eff_id, m_eff_stock[i].eff_idx, m_eff_stock[i].eff_uniq, keep_scale);
                                    CEffectManager.SetPlaySpeed(m_eff_stock[i].eff_id, m_eff_stock[i].eff_idx, m_eff_stock[i].eff_uniq, eff_data.speed * sc_tx);
                                }
                                break;
                            default:
                                ActDef.DEBUG_BREAK();
                                break;
                            }
                            // The state becomes PLAY only after spawning. Until then the slot
                            // waits in READY while its frame advances.
                            m_eff_stock[i].state = ACT_EFF_PLAY_STATE.PLAY;
                        }
                    }
                }
                if ((sbyte)m_eff_stock[i].state == (sbyte)ACT_EFF_PLAY_STATE.PLAY) {
                    UnityEngine.Vector3 keep_pos;
                    UnityEngine.Vector3 calc_pos;
                    UnityEngine.Quaternion calc_qua;
                    // The _SET node types are never repositioned here, so after spawning they stay
                    // where they were placed. Their speed and lifetime are still handled below.
                    switch (eff_data.eff_node_type) {
                    case ACT_NODE_TYPE.GLOBAL:
                        UnityEngine.Vector3 hos_pos = UnityEngine.Vector3.zero;
                        hos_pos.Set(m_eff_stock[i].global_pos.x + eff_data.off_x + ActMainCore.DBGPRM.EFFPL_ADD_OFS_X, m_eff_stock[i].global_pos.y + eff_data.off_y + ActMainCore.DBGPRM.EFFPL_ADD_OFS_Y, m_eff_stock[i].global_pos.z + eff_data.off_z + ActMainCore.DBGPRM.EFFPL_ADD_OFS_Z);
                        calc_pos = UnityEngine.Vector3.zero;
                        calc_qua = UnityEngine.Quaternion.identity;
                        CalcEffectPlayMatrix(ref calc_pos, ref calc_qua, m_eff_stock[i].eff_play_id, UnityEngine.Vector3.zero, UnityEngine.Quaternion.identity, hos_pos, UnityEngine.Quaternion.identity, 0, FORCE_ROT_OFF, m_eff_stock[i].chara_type);
                        CEffectManager.SetPos(m_eff_stock[i].eff_id, m_eff_stock[i].eff_idx, m_eff_stock[i].eff_uniq, calc_pos);
                        break;
                    case ACT_NODE_TYPE.POS:
                    case ACT_NODE_TYPE.POS_ROT:
                    case ACT_NODE_TYPE.POS_NO_ROT:
                        float calc_rot_y = m_rot_y;
                        if ((sbyte)eff_data.eff_node_type == (sbyte)ACT_NODE_TYPE.POS_ROT) {
                            calc_rot_y = m_eff_stock[i].hit_rot_y;
                        }
                        else if ((sbyte)eff_data.eff_node_type == (sbyte)ACT_NODE_TYPE.POS_NO_ROT) {
                            calc_rot_y = 0;
                        }
                        keep_pos = GetNodePos(eff_node);
                        UnityEngine.Vector3 keep_cam = keep_pos - UnityEngine.Camera.main.transform.position;
                        UnityEngine.Vector3 eff_add = keep_cam.normalized * (eff_data.global_z + ActMainCore.DBGPRM.EFF_ADD_GLOBAL_Z) * eff_z;
                        keep_pos += eff_add;
                        hos_pos = UnityEngine.Vector3.zero;
                        hos_pos.Set(m_eff_stock[i].global_pos.x + eff_data.off_x + ActMainCore.DBGPRM.EFFPL_ADD_OFS_X, m_eff_stock[i].global_pos.y + eff_data.off_y + ActMainCore.DBGPRM.EFFPL_ADD_OFS_Y, m_eff_stock[i].global_pos.z + eff_data.off_z + ActMainCore.DBGPRM.EFFPL_ADD_OFS_Z);
                        UnityEngine.Quaternion keep_base_qua = UnityEngine.Quaternion.Euler(0.0001f, calc_rot_y, 0f);
                        UnityEngine.Quaternion keep_rot_y = UnityEngine.Quaternion.Euler(0.0001f, 180f + calc_rot_y, 0f);
                        calc_pos = UnityEngine.Vector3.zero;
                        calc_qua = UnityEngine.Quaternion.identity;
                        CalcEffectPlayMatrix(ref calc_pos, ref calc_qua, m_eff_stock[i].eff_play_id, keep_pos, keep_rot_y, hos_pos, keep_base_qua, calc_rot_y, FORCE_ROT_OFF, m_eff_stock[i].chara_type);
                        CEffectManager.SetPosRot(m_eff_stock[i].eff_id, m_eff_stock[i].eff_idx, m_eff_stock[i].eff_uniq, calc_pos, calc_qua);
                        break;
                    case ACT_NODE_TYPE.MATRIX:
                        keep_pos = GetNodePos(eff_node);
                        UnityEngine.Vector3 keep_cam2 = keep_pos - UnityEngine.Camera.main.transform.position;
                        UnityEngine.Vector3 eff_add2 = keep_cam2.normalized * (eff_data.global_z + ActMainCore.DBGPRM.EFF_ADD_GLOBAL_Z) * eff_z;
                        keep_pos += eff_add2;
                        UnityEngine.Quaternion keep_matrix_qua = GetNodeRotation(eff_node);
                        hos_pos = UnityEngine.Vector3.zero;
                        hos_pos.Set(m_eff_stock[i].global_pos.x + eff_data.off_x + ActMainCore.DBGPRM.EFFPL_ADD_OFS_X, m_eff_stock[i].global_pos.y + eff_data.off_y + ActMainCore.DBGPRM.EFFPL_ADD_OFS_Y, m_eff_stock[i].global_pos.z + eff_data.off_z + ActMainCore.DBGPRM.EFFPL_ADD_OFS_Z);
                        calc_pos = UnityEngine.Vector3.zero;
                        calc_qua = UnityEngine.Quaternion.identity;
                        UnityEngine.Quaternion keep_matrix_base_qua = keep_matrix_qua;
                        CalcEffectPlayMatrix(ref calc_pos, ref calc_qua, m_eff_stock[i].eff_play_id, keep_pos, keep_matrix_qua, hos_pos, keep_matrix_base_qua, 0, FORCE_ROT_OFF, m_eff_stock[i].chara_type);
                        CEffectManager.SetPosRot(m_eff_stock[i].eff_id, m_eff_stock[i].eff_idx, m_eff_stock[i].eff_uniq, calc_pos, calc_qua);
                        break;
                    case ACT_NODE_TYPE.POS_SET:
                        break;
                    case ACT_NODE_TYPE.POS_SET_ROT:
                        break;
                    case ACT_NODE_TYPE.MATRIX_SET:
                        break;
                    default:
                        ActDef.DEBUG_BREAK();
                        break;
                    }
                    // Play speed is recomputed on every call, so leaving SLOW or hit stop restores
                    // the table speed.
                    float sc_tx2 = 1f;
                    if (m_st_change_rate[(sbyte)ACT_ST_SPECIAL.SLOW] < 1f) {
                        sc_tx2 = m_st_change_rate[(sbyte)ACT_ST_SPECIAL.SLOW];
                    }
                    if (m_st_change_time[(sbyte)ACT_ST_SPECIAL.STOP] > 0 || m_mot_stop_time > 0f) {
                        sc_tx2 = 0f;
                    }
                    //スロー変化による中止機能はつけない
                    CEffectManager.SetPlaySpeed(m_eff_stock[i].eff_id, m_eff_stock[i].eff_idx, m_eff_stock[i].eff_uniq, eff_data.speed * sc_tx2);
                    int next_stock = 0;
                    // A nonzero end frame fades the effect out with the table fade once the frame
                    // passes it and frees the slot in the same call. Otherwise the slot is freed
                    // when the manager reports the effect finished.
                    if (eff_data.eff_end_frame != 0 && m_eff_stock[i].frame >= eff_data.eff_end_frame + ActMainCore.DBGPRM.EFFPL_ADD_END_FRAME) {
                        if (!CEffectManager.IsEndEffect(m_eff_stock[i].eff_id, m_eff_stock[i].eff_idx, m_eff_stock[i].eff_uniq)) {
                            CEffectManager.EndEffect(m_eff_stock[i].eff_id, m_eff_stock[i].eff_idx, m_eff_stock[i].eff_uniq, eff_data.fade);
                        }
                        next_stock = 1;
                    } else {
                        if (CEffectManager.IsEndEffect(m_eff_stock[i].eff_id, m_eff_stock[i].eff_idx, m_eff_stock[i].eff_uniq)) {
                            next_stock = 1;
                        }
                    }
                    if (next_stock == 1) {
                        m_eff_stock[i].eff_play_id = ACT_EFFECT_PLAY_NONE;
                        m_eff_stock[i].frame = 0f;
                        m_eff_stock[i].state = ACT_EFF_PLAY_STATE.NONE;
                        m_eff_stock[i].eff_id = ACT_EFFECT.NONE;
                        m_eff_stock[i].eff_idx = -1;
                        m_eff_stock[i].eff_uniq = -1;
                    }
                }
                if (m_eff_stock[i].eff_play_id != ACT_EFFECT_PLAY_NONE) {
                    //HIT停止で進むのを止める
                    if (m_st_change_time[(sbyte)ACT_ST_SPECIAL.STUN] <= 0 && m_st_change_time[(sbyte)ACT_ST_SPECIAL.STOP] <= 0 && m_st_change_time[(sbyte)ACT_ST_SPECIAL.SLEEP] <= 0 && m_mot_stop_time <= 0f) {
                        //スロー中は進むのを遅くする
                        float num = m_speed;
                        // Frames are counted at 30 per second. Example: motion rate 1, SLOW 0.5
                        // and a 1/60 s frame advance 1 × 0.5 × 30 / 60 = 0.25 frame.
                        if (m_st_change_rate[(sbyte)ACT_ST_SPECIAL.SLOW] < 1f) {
                            num = m_st_change_rate[(sbyte)ACT_ST_SPECIAL.SLOW] * m_speed;
                        }
                        m_eff_stock[i].frame += num * UnityEngine.Time.deltaTime * 30f;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Ends every slot holding eff_play_id, so all duplicates of one effect stop, fading with the
    /// table fade.
    /// </summary>
    public void EndEffectPlay(int eff_play_id) {
        for (int i = 0; i < ACT_EFF_PLAY_CHARA_MAX; i++) {
            if (m_eff_stock[i].eff_play_id == eff_play_id) {
                ActEffectPlayData effPlayData = GetActEffectPlayData(m_eff_stock[i].chara_type, m_eff_stock[i].eff_play_id);
                CEffectManager.EndEffect(m_eff_stock[i].eff_id, m_eff_stock[i].eff_idx, m_eff_stock[i].eff_uniq, effPlayData.fade);
                m_eff_stock[i].eff_play_id = ACT_EFFECT_PLAY_NONE;
                m_eff_stock[i].frame = 0f;
                m_eff_stock[i].state = ACT_EFF_PLAY_STATE.NONE;
                m_eff_stock[i].eff_id = ACT_EFFECT.NONE;
                m_eff_stock[i].eff_idx = -1;
            }
        }
    }

    /// <summary>
    /// Ends everything except effects marked ALL_OK_DEAD.
    /// </summary>
    public void EndEffectPlayAll() {
        for (int i = 0; i < ACT_EFF_PLAY_CHARA_MAX; i++) {
            if (m_eff_stock[i].eff_play_id != ACT_EFFECT_PLAY_NONE) {
                if (m_eff_stock[i].mot_state != ACT_MOT_EFF_PLAY_ALL_OK_DEAD) {
                    ActEffectPlayData effPlayData = GetActEffectPlayData(m_eff_stock[i].chara_type, m_eff_stock[i].eff_play_id);
                    CEffectManager.EndEffect(m_eff_stock[i].eff_id, m_eff_stock[i].eff_idx, m_eff_stock[i].eff_uniq, effPlayData.fade);
                    m_eff_stock[i].eff_play_id = ACT_EFFECT_PLAY_NONE;
                    m_eff_stock[i].frame = 0f;
                    m_eff_stock[i].state = ACT_EFF_PLAY_STATE.NONE;
                    m_eff_stock[i].eff_id = ACT_EFFECT.NONE;
                    m_eff_stock[i].eff_idx = -1;
                }
            }
        }
    }

    /// <summary>
    /// READY slots count too, so this is true from the moment of queuing, before the effect has
    /// spawned.
    /// </summary>
    public bool IsEffectPlay(int eff_play_id) {
        for (int i = 0; i < ACT_EFF_PLAY_CHARA_MAX; i++) {
            if (m_eff_stock[i].eff_play_id == eff_play_id) {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Ends every active status whose table special equals special, freeing its linked effect slot
    /// when one is recorded.
    /// </summary>
    public void EndStatusChangeType(ACT_ST_SPECIAL special) {
        for (int i = 0; i < ACT_STATUS_COUNT_MAX; i++) {
            if ((int)m_status_change[i].id != 0) {
                ActStatusChangeData st_data = GetActStatusChangeData(m_status_change[i].id);
                if ((sbyte)st_data.special == (sbyte)special) {
                    int eff_play_idx = m_status_change[i].eff_play_idx;
                    if (eff_play_idx != -1) {
                        if (m_eff_stock[eff_play_idx].eff_play_id != ACT_EFFECT_PLAY_NONE) {
                            ActEffectPlayData eff_play_data = GetActEffectPlayData(m_chara_type, m_eff_stock[eff_play_idx].eff_play_id);
                            CEffectManager.EndEffect(m_eff_stock[eff_play_idx].eff_id, m_eff_stock[eff_play_idx].eff_idx, m_eff_stock[eff_play_idx].eff_uniq, eff_play_data.fade);
                        }
                        m_eff_stock[eff_play_idx].eff_play_id = ACT_EFFECT_PLAY_NONE;
                        m_eff_stock[eff_play_idx].frame = 0f;
                        m_eff_stock[eff_play_idx].state = ACT_EFF_PLAY_STATE.NONE;
                        m_eff_stock[eff_play_idx].eff_id = ACT_EFFECT.NONE;
                        m_eff_stock[eff_play_idx].eff_idx = -1;
                    }
                    m_status_change[i].id = ACT_STATUS_CHANGE.NONE;
                    m_status_change[i].time = 0f;
                    m_status_change[i].wait_time = 0f;
                    m_status_change[i].gap_count = 0f;
                    m_status_change[i].eff_play_idx = -1;
                }
            }
        }
    }

    /// <summary>
    /// idx must lie in 0..ACT_STATUS_COUNT_MAX − 1; an empty slot is left as is. The linked effect
    /// is faded out if still busy, and its slot is freed.
    /// </summary>
    public void EndStatusChange(int idx) {
        if ((int)m_status_change[idx].id != 0) {
            int eff_play_idx = m_status_change[idx].eff_play_idx;
            if (eff_play_idx != -1) {
                if (m_eff_stock[eff_play_idx].eff_play_id != ACT_EFFECT_PLAY_NONE) {
                    ActEffectPlayData eff_play_data = GetActEffectPlayData(m_chara_type, m_eff_stock[eff_play_idx].eff_play_id);
                    CEffectManager.EndEffect(m_eff_stock[eff_play_idx].eff_id, m_eff_stock[eff_play_idx].eff_idx, m_eff_stock[eff_play_idx].eff_uniq, eff_play_data.fade);
                }
                m_eff_stock[eff_play_idx].eff_play_id = ACT_EFFECT_PLAY_NONE;
                m_eff_stock[eff_play_idx].frame = 0f;
                m_eff_stock[eff_play_idx].state = ACT_EFF_PLAY_STATE.NONE;
                m_eff_stock[eff_play_idx].eff_id = ACT_EFFECT.NONE;
                m_eff_stock[eff_play_idx].eff_idx = -1;
            }
            m_status_change[idx].id = ACT_STATUS_CHANGE.NONE;
            m_status_change[idx].time = 0f;
            m_status_change[idx].wait_time = 0f;
            m_status_change[idx].gap_count = 0f;
            m_status_change[idx].eff_play_idx = -1;
        }
    }

    /// <summary>
    /// Ends every status and neutralises the summary arrays at once, instead of waiting for the
    /// next ExecStatus.
    /// </summary>
    public void StatusChangeAllClear() {
        for (int i = 0; i < ACT_STATUS_COUNT_MAX; i++) {
            EndStatusChange(i);
        }
        for (int i = 0; i < 36; i++) {
            m_st_change_time[i] = 0;
            m_st_change_rate[i] = 1f;
        }
    }

    /// <summary>
    /// Ends ailment and debuff statuses: every icon type except NONE, AT_UP, DF_UP, MV_UP,
    /// HPSP_PLUS and DF_PLUS. It also resets the summary arrays, so the kept buffs are missing from
    /// m_st_change_rate until ExecStatus rebuilds it.
    /// </summary>
    public void StatusChangeDownClear() {
        for (int i = 0; i < ACT_STATUS_COUNT_MAX; i++) {
            if ((int)m_status_change[i].id != 0) {
                ActStatusChangeData st_data = GetActStatusChangeData(m_status_change[i].id);
                int change_flag = 0;
                switch (st_data.type) {
                case ACT_ST_ICON_TYPE.NONE:
                    break;
                case ACT_ST_ICON_TYPE.POISON:
                    change_flag = 1;
                    break;
                case ACT_ST_ICON_TYPE.PARALYSIS:
                    change_flag = 1;
                    break;
                case ACT_ST_ICON_TYPE.SLEEP:
                    change_flag = 1;
                    break;
                case ACT_ST_ICON_TYPE.FREEZE:
                    change_flag = 1;
                    break;
                case ACT_ST_ICON_TYPE.CURSE:
                    change_flag = 1;
                    break;
                case ACT_ST_ICON_TYPE.STUN:
                    change_flag = 1;
                    break;
                case ACT_ST_ICON_TYPE.BURN:
                    change_flag = 1;
                    break;
                case ACT_ST_ICON_TYPE.ANGER:
                    change_flag = 1;
                    break;
                case ACT_ST_ICON_TYPE.CAPTURE:
                    change_flag = 1;
                    break;
                case ACT_ST_ICON_TYPE.STOP:
                    change_flag = 1;
                    break;
                case ACT_ST_ICON_TYPE.AT_UP:
                    break;
                case ACT_ST_ICON_TYPE.DF_UP:
                    break;
                case ACT_ST_ICON_TYPE.MV_UP:
                    break;
                case ACT_ST_ICON_TYPE.AT_DOWN:
                    change_flag = 1;
                    break;
                case ACT_ST_ICON_TYPE.DF_DOWN:
                    change_flag = 1;
                    break;
                case ACT_ST_ICON_TYPE.MV_DOWN:
                    change_flag = 1;
                    break;
                case ACT_ST_ICON_TYPE.HPSP_PLUS:
                    break;
                case ACT_ST_ICON_TYPE.DF_PLUS:
                    break;
                default:
                    ActDef.DEBUG_BREAK();
                    break;
                }
                if (change_flag == 1) {
                    EndStatusChange(i);
                }
            }  
        }
        for (int i = 0; i < 36; i++) {
            m_st_change_time[i] = 0;
            m_st_change_rate[i] = 1f;
        }
    }

    /// <summary>
    /// Ends statuses whose special is WEAPON_FLAG or WEAPON_FLAG_CLEAR. ExecStatus calls it while
    /// it is still scanning the slots.
    /// </summary>
    public void StatusChangeWeaponClear() {
        for (int i = 0; i < ACT_STATUS_COUNT_MAX; i++) {
            if ((int)m_status_change[i].id != 0) {
                ActStatusChangeData st_data = GetActStatusChangeData(m_status_change[i].id);
                int change_flag = 0;
                switch (st_data.special) {
                case ACT_ST_SPECIAL.NONE:
                    break;
                case ACT_ST_SPECIAL.WEAPON_FLAG:
                    change_flag = 1;
                    break;
                case ACT_ST_SPECIAL.WEAPON_FLAG_CLEAR:
                    change_flag = 1;
                    break;
                default:
                    break;
                }
                if (change_flag == 1) {
                    EndStatusChange(i);
                }
            }  
        }
    }

    /// <summary>
    /// Adds or refreshes a status and returns its slot, or -1. A slot already holding the same id
    /// is refreshed and keeps its effect with the frame restarted; otherwise the first empty slot
    /// is used. change_flag replaces the table duration with change_time. STATUS_CLEAR
    /// does not take a slot; it runs StatusChangeDownClear.
    /// </summary>
    public int SetStatusChange(ACT_STATUS_CHANGE id, ACT_CHARA_TYPE chara_type, float bust_rate, bool change_flag, float change_time) {
        if (id == ACT_STATUS_CHANGE.NONE) {
            return -1;
        }
        int stock_e = -1;
        int already_flag = 0;
        int old_phy_idx = -1;
        ActStatusChangeData st_data = GetActStatusChangeData(id);
        // IKARI, and specials with values 18 and 19, are refused with DEBUG_BREAK and -1.
        if (st_data.special == ACT_ST_SPECIAL.IKARI || (sbyte)st_data.special == 18 || (sbyte)st_data.special == 19) {
            ActDef.DEBUG_BREAK();
        } else if (id == ACT_STATUS_CHANGE.STATUS_CLEAR) {
            StatusChangeDownClear();
        } else {
            // One pass finds an existing slot with this id, which ends the search, and also
            // remembers the first empty slot. An empty slot seen before the match is dropped once
            // the match appears.
            for (int i = 0; i < ACT_STATUS_COUNT_MAX; i++) {
                if (m_status_change[i].id == id) {
                    stock_e = i;
                    already_flag = 1;
                    old_phy_idx = m_status_change[stock_e].eff_play_idx;
                    break;
                }
                if ((int)m_status_change[i].id == 0 && stock_e == -1) {
                    stock_e = i;
                }
            }
            if (stock_e != -1) {
                m_status_change[stock_e].id = id;
                m_status_change[stock_e].time = st_data.time;
                m_status_change[stock_e].gap_count = 0f;
                m_status_change[stock_e].eff_play_idx = -1;
                m_status_change[stock_e].bust_rate = bust_rate;
                m_status_change[stock_e].wait_time = st_data.wait_time;
                if (change_flag) {
                    m_status_change[stock_e].time = change_time;
                }
                // A refresh reuses the old effect slot and rewinds its frame to 0. A new status
                // starts its own effect with ALL_OK, so motion clears leave it running.
                if (st_data.eff != ACT_EFFECT_PLAY_NONE) {
                    if (already_flag == 0) {
                        m_status_change[stock_e].eff_play_idx = SetEffectPlay(st_data.eff, chara_type, ACT_MOT_EFF_PLAY_ALL_OK, UnityEngine.Vector3.zero, ACT_NODE.NONE, 0f);
                    } else {
                        m_status_change[stock_e].eff_play_idx = old_phy_idx;
                        m_eff_stock[old_phy_idx].frame = 0f;
                    }
                }
            } else {
                ActDef.DEBUG_BREAK();
            }
        }
        return stock_e;
    }

    /// <summary>
    /// Ends motion-bound effects and skips slots marked ALL_OK or ALL_OK_DEAD. Free slots among the
    /// rest are reset as well.
    /// </summary>
    public void ClearEffectPlay() {
        for (int i = 0; i < ACT_EFF_PLAY_CHARA_MAX; i++) {
            if (m_eff_stock[i].mot_state != ACT_MOT_EFF_PLAY_ALL_OK && m_eff_stock[i].mot_state != ACT_MOT_EFF_PLAY_ALL_OK_DEAD) {
                if (m_eff_stock[i].eff_play_id != ACT_EFFECT_PLAY_NONE) {
                    ActEffectPlayData eff_play_data = GetActEffectPlayData(m_chara_type, m_eff_stock[i].eff_play_id);
                    CEffectManager.EndEffect(m_eff_stock[i].eff_id, m_eff_stock[i].eff_idx, m_eff_stock[i].eff_uniq, eff_play_data.fade);
                }
                m_eff_stock[i].eff_play_id = ACT_EFFECT_PLAY_NONE;
                m_eff_stock[i].frame = 0f;
                m_eff_stock[i].state = ACT_EFF_PLAY_STATE.NONE;
                m_eff_stock[i].eff_id = ACT_EFFECT.NONE;
                m_eff_stock[i].eff_idx = -1;
            }
        }
    }

    /// <summary>
    /// Computes damage or healing for one hit on this character and returns it through the out
    /// parameters: out_damage, a spread out_damage_rand to add to it, and the damage type. Steps
    /// run in order: facing rate, critical roll, hit check, attack and defence totals by damage
    /// type, base formula, ailment reduction, attribute bonus, ±9999 clamp, and a record in
    /// ActMainCore's last-attack fields.
    /// </summary>
    public void CalcDamagePoint(ref ACT_DAMAGE_TYPE out_damage_type, ref int out_damage, ref int out_damage_rand, ActDamageCalcAtData calc_at_data, ActDamageCalcDfData calc_df_data)
    {
        //通常ダメージや変動値合算の計算式
        out_damage = 0;
        out_damage_rand = 0;
        out_damage_type = ACT_DAMAGE_TYPE.MISS;

        ACT_AT_DAMAGE_TYPE dmg_type = calc_at_data.hit_data.at_damage_type;
        // The rate is the hit data's front or back damage, depending on fb_type. A DAMAGE skill in
        // RITU form scales it by percent, so 150 → 1.5.
        float ch_damage = calc_at_data.hit_data.front_damage;
        if ((sbyte)calc_at_data.fb_type == (sbyte)ACT_FB_TYPE.FRONT) {
            ch_damage = calc_at_data.hit_data.front_damage;
        } else {
            ch_damage = calc_at_data.hit_data.back_damage;
        }
        if (calc_at_data.skill_change_tgt == ACT_SKILL_CHANGE_TGT.DAMAGE && calc_at_data.skill_num_type == ACT_SKILL_NUM_TYPE.RITU) {
            ch_damage *= calc_at_data.skill_effect * 0.01f;
        }
        //攻撃倍率の取り出し
        float h_hosei = calc_at_data.skill_attack_power * 0.01f;
        float my_hit_new = calc_at_data.param.hit;
        float other_dodge_new = calc_df_data.param.dodge;
        // Critical chance in percent is critical × cr_buff, or the skill value itself for a
        // CRITICAL skill in SEISUU form.
        float critical_hosei = calc_at_data.param.critical * calc_at_data.buff_data.cr_buff;
        if (calc_at_data.skill_change_tgt == ACT_SKILL_CHANGE_TGT.CRITICAL && calc_at_data.skill_num_type == ACT_SKILL_NUM_TYPE.SEISUU) {
            critical_hosei = calc_at_data.skill_effect;
        }
        int my_keisan_kaihi_rand = ActDef.ACT_RAND_I() % 100;
        float critical_ka = 1f;
        bool critical_flag = false;
        // A roll below the chance gives ×2.5 damage. Hits whose hitter type is a MY_* type never
        // crit. Example: chance 20, roll 13 → critical.
        if (calc_at_data.hit_chara_type != ACT_CHARA_TYPE.MY_PLAYER && calc_at_data.hit_chara_type != ACT_CHARA_TYPE.MY_ENEMY && calc_at_data.hit_chara_type != ACT_CHARA_TYPE.MY_ENEMY_BOSS) {
            if (my_keisan_kaihi_rand < critical_hosei) {
                critical_ka = 2.5f;
                critical_flag = true;
            } else {
                critical_ka = 1f;
            }
        }
        // Hit chance is hit − dodge + 50, clamped to 5..100 when the hitter type is PLAYER and to
        // 50..100 otherwise. Example: hit 30, dodge 60 → 20, kept for a player, raised to 50
        // otherwise.
        float my_keisan_chk = my_hit_new - other_dodge_new + 50f;
        if ((int)calc_at_data.hit_chara_type == (int)ACT_CHARA_TYPE.PLAYER) {
            my_keisan_chk = ActDef.Clampf(my_keisan_chk, 5f, 100f);
        } else {
            my_keisan_chk = ActDef.Clampf(my_keisan_chk, 50f, 100f);
        }

        // The roll is then set to 0, so the hit test below passes whenever the chance is positive,
        // which the clamp guarantees.
        int my_keisan_rand = ActDef.ACT_RAND_I() % 100;
        my_hit_new = 100f;
        my_keisan_rand = 0;
        int my_keisan_rand_utugue = ActDef.ACT_RAND_I() % 100;
        int my_keisan_rand_utugue_sentaku = 0;
        float enemy_hosei = 1f;
        // Killer bonus in percent, chosen by calc_at_data.family: killer_hosei 20 → ×1.2. No bonus
        // applies when family is PLAYER.
        if (calc_at_data.family != ACT_EN_FAMILY.PLAYER) {
            enemy_hosei += calc_at_data.slot_data.killer_hosei[(int)calc_at_data.family] * 0.01f;
        }
        //属性によって攻撃と防御の計算するポイントは変わってくる
        float atk_all = 0f; //攻撃
        float dfn_all = 0f; //防御
        // KAWARIMI is chosen when its roll falls below the selection value and the hit allows it.
        // CONTINUE and FIXED hits bypass the hit check.
        if (my_keisan_rand_utugue < my_keisan_rand_utugue_sentaku && calc_at_data.hit_data.no_kawarimi == 0) {
            out_damage_type = ACT_DAMAGE_TYPE.KAWARIMI;
        } else if (my_keisan_rand < my_keisan_chk || (int)calc_at_data.hit_data.damage_hit == (int)ACT_DAMAGE_HIT.CONTINUE ||
                   calc_at_data.hit_data.damage_hit == ACT_DAMAGE_HIT.FIXED) {
            // Attack total is (stat + at_buki + at_soubi) × the type's attack buff × killer bonus
            // × bust_rate × all_at_buff. Defence total is (stat + df_tate + df_soubi) × the type's
            // defence buff × all_df_buff. PHYSICS and HP_3_RATE use physical stats, BEAM uses beam
            // stats, and HEAL uses beam attack with hl_buff and no defence.
            if ((int)dmg_type == (int)ACT_AT_DAMAGE_TYPE.PHYSICS) {
                atk_all = (calc_at_data.param.physical_at + calc_at_data.buff_data.at_buki + calc_at_data.buff_data.at_soubi) * calc_at_data.buff_data.phy_at_buff * enemy_hosei * calc_at_data.bust_rate * calc_at_data.buff_data.all_at_buff;
                dfn_all = (calc_df_data.param.physical_df + calc_df_data.buff_data.df_tate + calc_df_data.buff_data.df_soubi) * calc_df_data.buff_data.phy_df_buff * calc_df_data.buff_data.all_df_buff;
            } else if ((int)dmg_type == (int)ACT_AT_DAMAGE_TYPE.BEAM) {
                atk_all = (calc_at_data.param.beam_at + calc_at_data.buff_data.at_buki + calc_at_data.buff_data.at_soubi) * calc_at_data.buff_data.bem_at_buff * enemy_hosei * calc_at_data.bust_rate * calc_at_data.buff_data.all_at_buff;
                dfn_all = (calc_df_data.param.beam_df + calc_df_data.buff_data.df_tate + calc_df_data.buff_data.df_soubi) * calc_df_data.buff_data.bem_df_buff * calc_df_data.buff_data.all_df_buff;
            } else if ((int)dmg_type == (int)ACT_AT_DAMAGE_TYPE.HEAL) {
                atk_all = (calc_at_data.param.beam_at + calc_at_data.buff_data.at_buki + calc_at_data.buff_data.at_soubi) * calc_at_data.buff_data.hl_buff * calc_at_data.bust_rate;
                dfn_all = 0;
            } else if ((int)dmg_type == (int)ACT_AT_DAMAGE_TYPE.HP_3_RATE) {
                atk_all = (calc_at_data.param.physical_at + calc_at_data.buff_data.at_buki + calc_at_data.buff_data.at_soubi) * calc_at_data.buff_data.phy_at_buff * enemy_hosei * calc_at_data.bust_rate * calc_at_data.buff_data.all_at_buff;
                dfn_all = (calc_df_data.param.physical_df + calc_df_data.buff_data.df_tate + calc_df_data.buff_data.df_soubi) * calc_df_data.buff_data.phy_df_buff * calc_df_data.buff_data.all_df_buff;
            } else if (dmg_type != ACT_AT_DAMAGE_TYPE.HUNDOU_99 && dmg_type != ACT_AT_DAMAGE_TYPE.TIKEI) {
                ActDef.DEBUG_BREAK();
            }
            // Healing is atk × (1 − 0.9 × dfn / atk) × rate × (1 + hp_rcv %). With dfn 0 this
            // reduces to atk × rate × bonus; example atk 200, rate 1, hp_rcv 10 → 220.
            if ((int)dmg_type == (int)ACT_AT_DAMAGE_TYPE.HEAL) {
                float hp_rcv_hosei = 1f + calc_at_data.hp_rcv * 0.01f;
                out_damage = (int)(atk_all * (1f - dfn_all * 0.9f / atk_all) * ch_damage * hp_rcv_hosei);

                // The spread is a tenth of the amount minus a roll below a fifth, so for
                // non-negative rolls it stays within about ±10%. Example: 220 → 22 minus 0..43.
                int rand_d = (int)(out_damage * 0.2f);
                if (rand_d <= 0) {
                    rand_d = 1;
                }
                out_damage_rand = (int)(out_damage * 0.1f - ActDef.ACT_RAND_I() % rand_d);
                out_damage_type = ACT_DAMAGE_TYPE.NORMAL;
            } else if ((int)dmg_type == (int)ACT_AT_DAMAGE_TYPE.HUNDOU_99) {
                //出力はスキル倍率
                out_damage = (int)(ch_damage);

                // HUNDOU_99 returns the table rate itself as the amount, with the same ±10% spread
                // taken from the rate.
                int rand_d = (int)(ch_damage * 0.2f);
                if (rand_d <= 0) {
                    rand_d = 1;
                }
                out_damage_rand = (int)(ch_damage * 0.1f - ActDef.ACT_RAND_I() % rand_d);
                out_damage_type = ACT_DAMAGE_TYPE.NORMAL;
            } else if ((int)dmg_type == (int)ACT_AT_DAMAGE_TYPE.TIKEI) {
                //出力はスキル倍率 敵のHPを参照する
                out_damage = (int)(calc_df_data.param.hp * ch_damage * 0.01f);
                // TIKEI deals rate percent of the defender's max HP (hp 1000, rate 5 → 50) with no
                // spread.
                out_damage_rand = 0;
                out_damage_type = ACT_DAMAGE_TYPE.NORMAL;
            } else {
                // When attack is below defence, damage is 5% of attack × rate × skill power ×
                // critical: atk 40, def 100, all ×1 → 2. Otherwise damage is atk − 0.9 × def times
                // the same factors: atk 100, def 50 → 55, with spread 5.5 minus a roll below 11,
                // truncated. An attack total of 0 or less leaves damage 0.
                if (atk_all < dfn_all) {
                    out_damage = (int)(atk_all * ch_damage * h_hosei * critical_ka * 0.05f);
                    int rand_d = (int)(atk_all * ch_damage * critical_ka * 0.05f * 0.2f);
                    if (rand_d <= 0) {
                        rand_d = 1;
                    }
                    out_damage_rand = (int)(atk_all * ch_damage * 0.05f * 0.1f - ActDef.ACT_RAND_I() % rand_d);
                    out_damage_type = ACT_DAMAGE_TYPE.NORMAL;
                    
                } else {
                    if (atk_all > 0) {
                        out_damage = (int)(atk_all * (1f - dfn_all * 0.9f / atk_all) * ch_damage * h_hosei * critical_ka);
                        int rand_d = (int)(out_damage * 0.2f);
                        if (rand_d <= 0) {
                            rand_d = 1;
                        }
                        out_damage_rand = (int)(out_damage * 0.1f - ActDef.ACT_RAND_I() % rand_d);
                    }
                    out_damage_type = ACT_DAMAGE_TYPE.NORMAL;
                }
                // HP_3_RATE multiplies by one plus the number of distinct status icon types on
                // this character; with poison and stun present, that is ×3.
                if ((int)dmg_type == (int)ACT_AT_DAMAGE_TYPE.HP_3_RATE) {
                    int num = GetStatusIconTypeCount();
                    out_damage = out_damage * (num + 1);
                }
                // The critical type is reported only when the roll succeeded and damage is
                // nonzero.
                if (critical_flag && out_damage != 0) {
                    out_damage_type = ACT_DAMAGE_TYPE.CRITICAL;
                }
            }
            // Any positive rate deals at least 1.
            if (ch_damage > 0 && out_damage <= 0) {
                out_damage = 1;
            }

            {
                // When the hitter type is a MY_* type and the hit carries poison (checked first)
                // or burn, damage and spread are cut by the defender's durability for that
                // ailment, in percent: durability 30 → ×0.7.
                float div_rate = 0;
                if (calc_at_data.hit_chara_type == ACT_CHARA_TYPE.MY_PLAYER || calc_at_data.hit_chara_type == ACT_CHARA_TYPE.MY_ENEMY || calc_at_data.hit_chara_type == ACT_CHARA_TYPE.MY_ENEMY_BOSS) {
                    if (calc_at_data.hit_data.status1 == ACT_ST_PARAM.POISON || calc_at_data.hit_data.status2 == ACT_ST_PARAM.POISON) {
                        div_rate = calc_df_data.slot_data.st_param.durability[(sbyte)ACT_ST_PARAM.POISON];
                    } else if (calc_at_data.hit_data.status1 == ACT_ST_PARAM.BURN || calc_at_data.hit_data.status2 == ACT_ST_PARAM.BURN) {
                        div_rate = calc_df_data.slot_data.st_param.durability[(sbyte)ACT_ST_PARAM.BURN];
                    }
                }
                float new_div_rate = (100 - div_rate) / 100;
                out_damage = (int)(out_damage * new_div_rate);
                out_damage_rand =(int)(out_damage_rand * new_div_rate);
            }
        }

        int new_d_hosei = 0;
        // For a hit with an attribute, bonus = damage × (attacker add_val × attri_buff + defender
        // week_val + hit attri_val × attri_buff) / 200. Example: damage 100, add 20, week 30, hit
        // 50, buff 1 → 100 × 100 / 200 = 50. A positive week_val upgrades NORMAL to WEEK and
        // CRITICAL to WEEK_CRITICAL.
        if (calc_at_data.hit_data.attri != ACT_ATTRIBUTE.NONE) {
            int attri = (int)calc_at_data.hit_data.attri;
            //攻撃した属性レベル
            int new_atk_ap = (int)(calc_at_data.hit_data.attri_val * calc_at_data.buff_data.attri_buff);
            new_d_hosei = (int)(out_damage * (calc_at_data.slot_data.attribute.add_val[attri] * calc_at_data.buff_data.attri_buff + calc_df_data.slot_data.attribute.week_val[attri] + new_atk_ap) / 200f);
            if (calc_df_data.slot_data.attribute.week_val[attri] > 0) {
                if ((sbyte)out_damage_type == (sbyte)ACT_DAMAGE_TYPE.CRITICAL) {
                    out_damage_type = ACT_DAMAGE_TYPE.WEEK_CRITICAL;
                } else if ((sbyte)out_damage_type == (sbyte)ACT_DAMAGE_TYPE.NORMAL) {
                    out_damage_type = ACT_DAMAGE_TYPE.WEEK;
                }
            }
        } else {
            // For a hit without an attribute, the bonus is computed only if the attacker has any
            // positive add_val. Each of the four attributes is then scored the same way without
            // the hit term, and the largest score is used (the first on ties). That attribute's
            // week_val decides the weak upgrade.
            bool flag_z = false;
            int new_attri = -1;
            int save_attri = 0;
            for (int i = 0; i < 4; i++) {
                if (calc_at_data.slot_data.attribute.add_val[i] > 0) {
                    flag_z = true;
                    if (new_attri == -1 || save_attri < calc_at_data.slot_data.attribute.add_val[i] * calc_at_data.buff_data.attri_buff) {
                        new_attri = i;
                        save_attri = (int)(calc_at_data.slot_data.attribute.add_val[i] * calc_at_data.buff_data.attri_buff);
                    }
                }
            }
            if (flag_z) {
                int[] keep_attri = new int[4];
                for (int i = 0; i < 4; i++) {
                    keep_attri[i] = (int)(out_damage * (calc_at_data.slot_data.attribute.add_val[i] * calc_at_data.buff_data.attri_buff + calc_df_data.slot_data.attribute.week_val[i]) / 200f);
                }
                new_d_hosei = keep_attri[0];
                bool equal_flag = true;
                int new_week_attri = -1;
                int week_d_hosei = 0;
                for (int i = 0; i < 4; i++) {
                    if (new_week_attri == -1 || week_d_hosei < keep_attri[i]) {
                        new_week_attri = i;
                        week_d_hosei = keep_attri[i];
                    }
                    if (new_d_hosei != keep_attri[i]) {
                        equal_flag = false;
                    }
                }
                if (equal_flag) {
                    new_d_hosei = week_d_hosei;
                } else {
                    new_d_hosei = week_d_hosei;
                }
                if (calc_df_data.slot_data.attribute.week_val[new_week_attri] > 0) {
                    if ((sbyte)out_damage_type == (sbyte)ACT_DAMAGE_TYPE.CRITICAL) {
                        out_damage_type = ACT_DAMAGE_TYPE.WEEK_CRITICAL;
                    } else if ((sbyte)out_damage_type == (sbyte)ACT_DAMAGE_TYPE.NORMAL) {
                        out_damage_type = ACT_DAMAGE_TYPE.WEEK;
                    }
                }
            }
        }
        // The bonus is scaled by 0.90 to 1.09 from a roll modulo 20 (for non-negative rolls) and
        // added to damage. On MISS or KAWARIMI the damage is 0, so the bonus is 0 too.
        new_d_hosei = (int)(new_d_hosei * (0.9f + ActDef.ACT_RAND_I() % 20 * 0.01f));
        out_damage += new_d_hosei;

        // The clamp applies to damage plus spread. When it triggers, the whole amount moves into
        // out_damage and the spread is dropped.
        if(out_damage + out_damage_rand > 9999) {
            out_damage = 9999; out_damage_rand = 0;
        } else if(out_damage + out_damage_rand < -9999) {
            out_damage = -9999; out_damage_rand = 0;
        }

        // Records inputs and result in ActMainCore's static last-attack fields. The defence type
        // field stores the attack's damage type, and the recorded damage includes the spread.
        ActMainCore.m_last_atk_attack_chara_type = calc_at_data.hit_chara_type;
        ActMainCore.m_last_atk_attack_chara_idx = calc_at_data.hit_chara_idx;
        ActMainCore.m_last_atk_attack_type = calc_at_data.hit_data.at_damage_type;
        ActMainCore.m_last_atk_attack_pow = atk_all;
        ActMainCore.m_last_atk_attack_hit_rate = ch_damage;
        ActMainCore.m_last_atk_defense_chara_type = m_chara_type;
        ActMainCore.m_last_atk_defense_chara_idx = m_index;
        ActMainCore.m_last_atk_defense_type = calc_at_data.hit_data.at_damage_type;
        ActMainCore.m_last_atk_defense_pow = dfn_all;
        ActMainCore.m_last_atk_damage = out_damage + out_damage_rand;
    }

    public ACT_EFFECT SetEnchantEffect(ACT_EFFECT eff_id, ACT_BUKI_ENC enchant) {
        return eff_id;
    }

    /// <summary>
    /// Resets the equipment additions to 0 and copies every rate from the summary ExecStatus just
    /// built, so it must run after ExecStatus. Multipliers stay floats, where 1 means unchanged.
    /// The ENC_* sums, armor and weapon flag are truncated toward zero to int, so an enchant total
    /// of 12.7 becomes 12.
    /// </summary>
    public void SetBuff() {
        m_buff.at_buki = 0;
        m_buff.at_soubi = 0;
        m_buff.df_tate = 0;
        m_buff.df_soubi = 0;
        m_buff.phy_at_buff = m_st_change_rate[(int)ACT_ST_SPECIAL.PHY_AT_CHANGE];        //小数点の値を返している
        m_buff.phy_df_buff = m_st_change_rate[(int)ACT_ST_SPECIAL.PHY_DF_CHANGE];       //小数の値をそのまま返している
        m_buff.bem_at_buff = m_st_change_rate[(int)ACT_ST_SPECIAL.BEM_AT_CHANGE];        //小数点の値を返している
        m_buff.bem_df_buff = m_st_change_rate[(int)ACT_ST_SPECIAL.BEM_DF_CHANGE];        //小数点の値を返している
        m_buff.spd_buff = m_st_change_rate[(int)ACT_ST_SPECIAL.SPD_CHANGE];             //小数点の値を返している
        m_buff.cr_buff = m_st_change_rate[(int)ACT_ST_SPECIAL.CRITICAL_CHANGE];         //小数点の値を返している
        m_buff.hl_buff = m_st_change_rate[(int)ACT_ST_SPECIAL.KAIHUKU_CHANGE];          //小数点の値を返している
        m_buff.sp_speed = m_st_change_rate[(int)ACT_ST_SPECIAL.SP_SPEED];                //小数点の値を返している
        m_buff.sp_keigen = m_st_change_rate[(int)ACT_ST_SPECIAL.SP_KEIGEN];              //小数点の値を返している
        m_buff.all_at_buff = m_st_change_rate[(int)ACT_ST_SPECIAL.ALL_AT_CHANGE];        //小数点の値を返している
        m_buff.all_df_buff = m_st_change_rate[(int)ACT_ST_SPECIAL.ALL_DF_CHANGE];        //小数点の値を返している
        m_buff.attri_buff = m_st_change_rate[(int)ACT_ST_SPECIAL.ATTRI_CHANGE];         //小数点の値を返している
        m_buff.angle_speed = m_st_change_rate[(int)ACT_ST_SPECIAL.ANGLE_SPEED];         //小数点の値を返している
        m_buff.trans_am_buff = m_st_change_rate[(int)ACT_ST_SPECIAL.TRANS_AM];           //小数点の値を返している

        m_buff.enc_poison = (int)m_st_change_rate[(int)ACT_ST_SPECIAL.ENC_POISON];       //倍率ではないので、直接値が入っている
        m_buff.enc_paralysis = (int)m_st_change_rate[(int)ACT_ST_SPECIAL.ENC_PARALYSIS];      //倍率ではないので、直接値が入っている
        m_buff.enc_sleep = (int)m_st_change_rate[(int)ACT_ST_SPECIAL.ENC_SLEEP];        //倍率ではないので、直接値が入っている
        m_buff.enc_freeze = (int)m_st_change_rate[(int)ACT_ST_SPECIAL.ENC_FREEZE];       //倍率ではないので、直接値が入っている
        m_buff.enc_stun = (int)m_st_change_rate[(int)ACT_ST_SPECIAL.ENC_STUN];           //倍率ではないので、直接値が入っている
        m_buff.enc_burn = (int)m_st_change_rate[(int)ACT_ST_SPECIAL.ENC_BURN];           //倍率ではないので、直接値が入っている

        m_buff.armor_buff = (int)m_st_change_rate[(int)ACT_ST_SPECIAL.ARMOR_CHANGE];
        m_buff.weapon_flag = (int)m_st_change_rate[(int)ACT_ST_SPECIAL.WEAPON_FLAG];


    }

    /// <summary>
    /// Counts how many of the icon type values 0 to 17 have at least one active status, so several
    /// statuses of one type count once; two poison and one stun give 2. Each call makes up to 18
    /// scans of the 30 slots.
    /// </summary>
    public int GetStatusIconTypeCount() {
        int ret_count = 0;
        for (int i = 0; i < 18; i++) {
            if (GetStatusIconCount((ACT_ST_ICON_TYPE)i) > 0) {
                ret_count++;
            }
        }
        return ret_count;
    }

    /// <summary>
    /// Empty slots (id 0) are skipped, so they are never counted as any icon type.
    /// </summary>
    public int GetStatusIconCount(ACT_ST_ICON_TYPE icon_type) {
        int ret_count = 0;
        for (int i = 0; i < ACT_STATUS_COUNT_MAX; i++) {
            if ((int)m_status_change[i].id == 0) {
                continue;
            }
            ActStatusChangeData st_data = GetActStatusChangeData(m_status_change[i].id);
            if ((sbyte)st_data.type == (sbyte)icon_type) {
                ret_count++;
            }
        }
        return ret_count;
    }

    public bool IsZenmetuEnemy() {
        return false;
    }

    public bool IsZenmetuEnemyBoss() {
        return false;
    }

    public bool IsZenmetuEnemyAll() {
        bool e_ret = IsZenmetuEnemy();
        bool b_ret = IsZenmetuEnemyBoss();
        if (e_ret && b_ret) {
            return true;
        }
        return false;
    }

    public bool IsAllDead() {
        return false;
    }

    /// <summary>
    /// The owner type selects the table: ENEMY, STAGE and MY_ENEMY use enemy attacks, ENEMY_BOSS
    /// and MY_ENEMY_BOSS use boss attacks, and PLAYER and MY_PLAYER use player attacks. Any other
    /// type breaks and is read as an enemy attack id.
    /// </summary>
    public static ActAttackData GetActAttackData(ACT_CHARA_TYPE owner_type, int at_id) {
        if (owner_type == ACT_CHARA_TYPE.ENEMY || owner_type == ACT_CHARA_TYPE.STAGE || owner_type == ACT_CHARA_TYPE.MY_ENEMY) {
            return GetActAttackEnemyData((ACT_ATTACK_EN)at_id);
        }
        if (owner_type == ACT_CHARA_TYPE.ENEMY_BOSS || owner_type == ACT_CHARA_TYPE.MY_ENEMY_BOSS) {
            return GetActAttackEnemyBossData((ACT_ATTACK_ENB)at_id);
        }
        if ((int)owner_type == (int)ACT_CHARA_TYPE.PLAYER || owner_type == ACT_CHARA_TYPE.MY_PLAYER) {
            return GetActAttackPlayerData((ACT_ATTACK_PL)at_id);
        }
        ActDef.DEBUG_BREAK();
        return GetActAttackEnemyData((ACT_ATTACK_EN)at_id);
    }

    /// <summary>
    /// Same owner-type mapping, for hit records.
    /// </summary>
    public static ActAttackHitData GetActAttackHitData(ACT_CHARA_TYPE owner_type, int at_hit_id) {
        if (owner_type == ACT_CHARA_TYPE.ENEMY || owner_type == ACT_CHARA_TYPE.STAGE || owner_type == ACT_CHARA_TYPE.MY_ENEMY) {
            return GetActAttackEnHitData((ACT_ATTACK_EN_HIT)at_hit_id);
        }
        if (owner_type == ACT_CHARA_TYPE.ENEMY_BOSS || owner_type == ACT_CHARA_TYPE.MY_ENEMY_BOSS) {
            return GetActAttackEnbHitData((ACT_ATTACK_ENB_HIT)at_hit_id);
        }
        if ((int)owner_type == (int)ACT_CHARA_TYPE.PLAYER || owner_type == ACT_CHARA_TYPE.MY_PLAYER) {
            return GetActAttackPlHitData((ACT_ATTACK_PL_HIT)at_hit_id);
        }
        ActDef.DEBUG_BREAK();
        return GetActAttackEnHitData((ACT_ATTACK_EN_HIT)at_hit_id);
    }

    /// <summary>
    /// Updates the record for the attacker of one hit. The same attack_uniq as last time increments
    /// count; a different one restarts it at 1. The timer is set to the attack's hit_gap; three
    /// hits of one attack give count 3. STAGE attackers always use m_damage_stg[0], and every MY_*
    /// type shares m_damage_my, so damage_chara_idx is ignored for them.
    /// </summary>
    public void SetDamageUniq(ActAttackData at_data, ActAttackHitData hit_data, ACT_CHARA_TYPE damage_chara_type, int damage_chara_idx, int attack_uniq) {
        switch (damage_chara_type) {
        case ACT_CHARA_TYPE.PLAYER:
            if (m_damage_pl[damage_chara_idx].attack_uniq == attack_uniq) {
                m_damage_pl[damage_chara_idx].count++;
            } else {
                m_damage_pl[damage_chara_idx].count = 1;
            }
            m_damage_pl[damage_chara_idx].attack_uniq = attack_uniq;
            m_damage_pl[damage_chara_idx].timer = at_data.hit_gap;
            break;
        case ACT_CHARA_TYPE.ENEMY:
            if (m_damage_en[damage_chara_idx].attack_uniq == attack_uniq) {
                m_damage_en[damage_chara_idx].count++;
            } else {
                m_damage_en[damage_chara_idx].count = 1;
            }
            m_damage_en[damage_chara_idx].attack_uniq = attack_uniq;
            m_damage_en[damage_chara_idx].timer = at_data.hit_gap;
            break;
        case ACT_CHARA_TYPE.ENEMY_BOSS:
            if (m_damage_enb[damage_chara_idx].attack_uniq == attack_uniq) {
                m_damage_enb[damage_chara_idx].count++;
            } else {
                m_damage_enb[damage_chara_idx].count = 1;
            }
            m_damage_enb[damage_chara_idx].attack_uniq = attack_uniq;
            m_damage_enb[damage_chara_idx].timer = at_data.hit_gap;
            break;
        case ACT_CHARA_TYPE.STAGE:
            if (m_damage_stg[0].attack_uniq == attack_uniq) {
                m_damage_stg[0].count++;
            } else {
                m_damage_stg[0].count = 1;
            }
            m_damage_stg[0].attack_uniq = attack_uniq;
            m_damage_stg[0].timer = at_data.hit_gap;
            break;
        case ACT_CHARA_TYPE.MY_PLAYER:
        case ACT_CHARA_TYPE.MY_ENEMY:
        case ACT_CHARA_TYPE.MY_ENEMY_BOSS:
            if (m_damage_my.attack_uniq == attack_uniq) {
                m_damage_my.count++;
            } else {
                m_damage_my.count = 1;
            }
            m_damage_my.attack_uniq = attack_uniq;
            m_damage_my.timer = at_data.hit_gap;
            break;
        default:
            ActDef.DEBUG_BREAK();
            break;
        }
    }

    public void SetEnchantDamage(ACT_BUKI_ENC enchant, ACT_CHARA_TYPE at_chara_type, int at_chara_idx, ACT_CHARA_TYPE df_chara_type, int df_chara_idx) {
    }

    public void SetEnchantHitEffect(UnityEngine.Matrix4x4 mat, ACT_CHARA_TYPE chara_type, int chara_idx, ACT_DAMAGE_TYPE damage_type, UnityEngine.Vector3 scale_vec) {
    }

    //SELF_CURE_PROB＋
    public float AddSelfCureProb() {
        // Returns the ability value as stored, not as a fraction.
        return m_slot_data.ability[(int)ACT_PASSIVE.SELF_CURE_PROB];
    }

    //使用エナジー量を１に近づける
    public float GetEnagySaveRate() {
        // An ability percent of 25 gives a multiplier of 0.75; 100 or more gives 0 or less.
        return 1f - m_slot_data.ability[(int)ACT_PASSIVE.ENAGY_SAVE_HOSEI] * 0.01f;
    }

    /// <summary>
    /// Each burst helper converts the stored percent to a fraction: 15 → 0.15.
    /// </summary>
    public float AddBaseBustRate() {
        return m_slot_data.ability[(int)ACT_PASSIVE.BURST_BASE_UP] * 0.01f;
    }

    public float AddExtraBustRate() {
        return m_slot_data.ability[(int)ACT_PASSIVE.BURST_EXTRA_FRAME_UP] * 0.01f;
    }

    public float AddPassiveBustRate() {
        return m_slot_data.ability[(int)ACT_PASSIVE.BURST_PASSIVE_BONUS] * 0.01f;
    }

    //SABOTAGE_PROB＋
    public float AddSabotageProb() {
        return m_slot_data.ability[(int)ACT_PASSIVE.SABOTAGE_PROB];
    }

    /// <summary>
    /// Returns BACK when the push angle lies strictly within 90° of this character's yaw, and FRONT
    /// otherwise. Example: yaw 0 with push 30 gives a gap of −30 → BACK; push 180 gives −180 →
    /// FRONT.
    /// </summary>
    public ACT_FB_TYPE GetFrontBackType(float my_rot_y, float hukitobi_rot_y) {
        float kakudo_gap = CalcKakudoGap(my_rot_y, hukitobi_rot_y);
        if (kakudo_gap < 90f && kakudo_gap > -90f) {
            return ACT_FB_TYPE.BACK;
        } else {
            return ACT_FB_TYPE.FRONT;
        }
    }

    /// <summary>
    /// Pre-increments and returns the new value. In C#'s default unchecked arithmetic it wraps to
    /// int.MinValue after int.MaxValue.
    /// </summary>
    public int SetAttackUniqInc() {
        m_attack_uniq++;
        return m_attack_uniq;
    }

    /// <summary>
    /// Teleport. Resets this step's displacement, places the model and transform, and sets
    /// m_hosei_pos, m_tgt_rot_y and m_rot_y to the new pose, so Move neither pulls back toward the
    /// old point nor turns away.
    /// </summary>
    public virtual void Event_SET_POS(ActEventBase ev_base, ActEvent_SET_POS data) {
        m_move_speed = UnityEngine.Vector3.zero;
        m_model.m_pos = data.pos;
        m_model.m_mdl.transform.position = data.pos;
        m_model.m_rot_y = data.rot_y;
        m_hosei_pos = data.pos;
        m_tgt_rot_y = data.rot_y;
        m_rot_y = data.rot_y;
    }

    /// <summary>
    /// Starts hit stop on this character and on the character it hit; for other types only this one
    /// stops. The index must be within the ActMainCore array, and null entries are skipped.
    /// </summary>
    public void SetHitStop(float stop_time, ACT_CHARA_TYPE damage_chara_type, int damage_chara_idx) {
        m_mot_stop_time = stop_time;
        switch (damage_chara_type) {
        case ACT_CHARA_TYPE.PLAYER:
            if (ActMainCore.m_player[damage_chara_idx] != null) {
                ActMainCore.m_player[damage_chara_idx].m_mot_stop_time = stop_time;
            }
            break;
        case ACT_CHARA_TYPE.ENEMY:
            if (ActMainCore.m_enemy[damage_chara_idx] != null) {
                ActMainCore.m_enemy[damage_chara_idx].m_mot_stop_time = stop_time;
            }
            break;
        case ACT_CHARA_TYPE.ENEMY_BOSS:
            if (ActMainCore.m_boss[damage_chara_idx] != null) {
                ActMainCore.m_boss[damage_chara_idx].m_mot_stop_time = stop_time;
            }
            break;
        }
    }

    /// <summary>
    /// One-to-one mapping; an unknown value breaks and gives NONE.
    /// </summary>
    public ACT_CHANCE_BOSS_ID ChangeStatus2ChanceId(ACT_ST_PARAM st_param) {
        ACT_CHANCE_BOSS_ID ret = ACT_CHANCE_BOSS_ID.NONE;
        switch (st_param) {
        case ACT_ST_PARAM.NONE:
            break;
        case ACT_ST_PARAM.STAGGER:
            ret = ACT_CHANCE_BOSS_ID.STAGGER;
            break;
        case ACT_ST_PARAM.POISON:
            ret = ACT_CHANCE_BOSS_ID.POISON;
            break;
        case ACT_ST_PARAM.FLINCH:
            ret = ACT_CHANCE_BOSS_ID.FLINCH;
            break;
        case ACT_ST_PARAM.PARALYSIS:
            ret = ACT_CHANCE_BOSS_ID.PARALYSIS;
            break;
        case ACT_ST_PARAM.FREEZE:
            ret = ACT_CHANCE_BOSS_ID.FREEZE;
            break;
        case ACT_ST_PARAM.STUN:
            ret = ACT_CHANCE_BOSS_ID.STUN;
            break;
        case ACT_ST_PARAM.SLEEP:
            ret = ACT_CHANCE_BOSS_ID.SLEEP;
            break;
        case ACT_ST_PARAM.BURN:
            ret = ACT_CHANCE_BOSS_ID.BURN;
            break;
        case ACT_ST_PARAM.KB:
            ret = ACT_CHANCE_BOSS_ID.KB;
            break;
        case ACT_ST_PARAM.CURSE:
            ret = ACT_CHANCE_BOSS_ID.CURSE;
            break;
        default:
            ActDef.DEBUG_BREAK();
            break;
        }
        return ret;
    }

    /// <summary>
    /// The four attributes map to their chance ids; NONE gives NONE without a break.
    /// </summary>
    public ACT_CHANCE_BOSS_ID ChangeAttribute2ChanceId(ACT_ATTRIBUTE attri) {
        ACT_CHANCE_BOSS_ID ret = ACT_CHANCE_BOSS_ID.NONE;
        switch (attri) {
        case ACT_ATTRIBUTE.NONE:
            break;
        case ACT_ATTRIBUTE.FIRE:
            ret = ACT_CHANCE_BOSS_ID.FIRE;
            break;
        case ACT_ATTRIBUTE.WATER:
            ret = ACT_CHANCE_BOSS_ID.WATER;
            break;
        case ACT_ATTRIBUTE.WIND:
            ret = ACT_CHANCE_BOSS_ID.WIND;
            break;
        case ACT_ATTRIBUTE.THUNDER:
            ret = ACT_CHANCE_BOSS_ID.THUNDER;
            break;
        default:
            ActDef.DEBUG_BREAK();
            break;
        }
        return ret;
    }

    /// <summary>
    /// Only the RITU form changes anything. When the skill targets the same ailment as st_param,
    /// the rate is the skill effect in percent (150 → 1.5); every other case returns 1.
    /// </summary>
    public float CalcSkillChangeStParamRate(ACT_ST_PARAM st_param, ACT_SKILL_CHANGE_TGT skill_change_tgt, ACT_SKILL_NUM_TYPE skill_num_type, int skill_effect) {
        float rate = 1f;
        if ((int)skill_num_type == (int)ACT_SKILL_NUM_TYPE.RITU) {
            switch (skill_change_tgt) {
            case ACT_SKILL_CHANGE_TGT.STAGGER:
                if (st_param == ACT_ST_PARAM.STAGGER) {
                    rate = skill_effect * 0.01f;
                }
                break;
            case ACT_SKILL_CHANGE_TGT.POISON:
                if (st_param == ACT_ST_PARAM.POISON) {
                    rate = skill_effect * 0.01f;
                }
                break;
            case ACT_SKILL_CHANGE_TGT.FLINCH:
                if (st_param == ACT_ST_PARAM.FLINCH) {
                    rate = skill_effect * 0.01f;
                }
                break;
            case ACT_SKILL_CHANGE_TGT.PARALYSIS:
                if (st_param == ACT_ST_PARAM.PARALYSIS) {
                    rate = skill_effect * 0.01f;
                }
                break;
            case ACT_SKILL_CHANGE_TGT.FREEZE:
                if (st_param == ACT_ST_PARAM.FREEZE) {
                    rate = skill_effect * 0.01f;
                }
                break;
            case ACT_SKILL_CHANGE_TGT.STUN:
                if (st_param == ACT_ST_PARAM.STUN) {
                    rate = skill_effect * 0.01f;
                }
                break;
            case ACT_SKILL_CHANGE_TGT.SLEEP:
                if (st_param == ACT_ST_PARAM.SLEEP) {
                    rate = skill_effect * 0.01f;
                }
                break;
            case ACT_SKILL_CHANGE_TGT.BURN:
                if (st_param == ACT_ST_PARAM.BURN) {
                    rate = skill_effect * 0.01f;
                }
                break;
            case ACT_SKILL_CHANGE_TGT.KB:
                if (st_param == ACT_ST_PARAM.KB) {
                    rate = skill_effect * 0.01f;
                }
                break;
            case ACT_SKILL_CHANGE_TGT.CURSE:
                if (st_param == ACT_ST_PARAM.CURSE) {
                    rate = skill_effect * 0.01f;
                }
                break;
            }
        }
        return rate;
    }

    /// <summary>
    /// Total ailment strength of one hit: the attacker's slot attack value for st_param, plus the
    /// hit data's matching status values, plus the attacker's enchant buff for the six ailments
    /// that have one. Example: slot 10, status_val1 20, enc_poison 5 → 35. A player hitting a
    /// player adds no slot or enchant value, and attackers outside the three character types add
    /// only hit values.
    /// </summary>
    public static int CalcAttackStParamVal(ACT_CHARA_TYPE my_chara_type, ACT_ST_PARAM st_param, ACT_CHARA_TYPE atk_chara_type, int atk_chara_idx, ActAttackHitData hit_data) {
        int val = 0;
        CActCharaBase chara = null;
        switch (atk_chara_type) {
        case ACT_CHARA_TYPE.PLAYER:
            if ((int)my_chara_type != (int)ACT_CHARA_TYPE.PLAYER) {
                val += ActMainCore.m_player[atk_chara_idx].m_slot_data.st_param.attack[(int)st_param];
                chara = ActMainCore.m_player[atk_chara_idx];

            }
            break;
        case ACT_CHARA_TYPE.ENEMY:
            chara = ActMainCore.m_enemy[atk_chara_idx];
            val += ActMainCore.m_enemy[atk_chara_idx].m_slot_data.st_param.attack[(int)st_param];
            break;
        case ACT_CHARA_TYPE.ENEMY_BOSS:
            chara = ActMainCore.m_boss[atk_chara_idx];
            val += ActMainCore.m_boss[atk_chara_idx].m_slot_data.st_param.attack[(int)st_param];
            break;
        }
        if (hit_data.status1 == st_param) {
            val += (int)hit_data.status_val1;
        }
        if (hit_data.status2 == st_param) {
            val += (int)hit_data.status_val2;
        }
        if (chara != null) {
            switch (st_param) {
            case ACT_ST_PARAM.POISON:
                val += chara.m_buff.enc_poison;
                break;
            case ACT_ST_PARAM.PARALYSIS:
                val += chara.m_buff.enc_paralysis;
                break;
            case ACT_ST_PARAM.FREEZE:
                val += chara.m_buff.enc_freeze;
                break;
            case ACT_ST_PARAM.STUN:
                val += chara.m_buff.enc_stun;
                break;
            case ACT_ST_PARAM.SLEEP:
                val += chara.m_buff.enc_sleep;
                break;
            case ACT_ST_PARAM.BURN:
                val += chara.m_buff.enc_burn;
                break;
            }
        }
        return val;
    }

    /// <summary>
    /// Above a kosi height of 2, the shadow grows 0.01 per unit, clamped to base_scale..4, and
    /// fades 0.05 per unit until it reaches alpha 0 at height 22. Example: height 12 → scale base +
    /// 0.1, alpha 0.5. At 2 or below nothing is written, so the last scale and alpha remain.
    /// </summary>
    public void SetShadowScaleAlpha(float base_scale) { 
        if (m_model.m_kosi_pos.y >= 2.0f) { 
            float new_y = base_scale + (m_model.m_kosi_pos.y - 2.0f) * 0.01f; 
            new_y = ActDef.Clampf(new_y, base_scale, 4f); 
            m_model_shadow.m_mdl.transform.localScale = new UnityEngine.Vector3(new_y, new_y, new_y); 
            float keep_alpha = 1f - (m_model.m_kosi_pos.y - 2.0f) * 0.05f; 
            keep_alpha = ActDef.Clampf(keep_alpha, 0f, 1f); 
            UnityEngine.Color col = new UnityEngine.Color(1f, 1f, 1f, keep_alpha); 
            UnityEngine.Renderer trender = m_model_shadow.m_renderer; 
            // sharedMaterial changes the material asset itself, which every renderer sharing that
            // material sees.
            trender.sharedMaterial.SetColor("_Color", col); 
        } 
    }

	//何もしないイベント受信
	public void Event_IDLE(ActEvent_IDLE data){
		
	}
	//移動イベント受信
	public void Event_MOVE(ActEvent_MOVE data){
		// Copies the request into m_mani_move and restarts the no-event timer.
		m_mani_move.type = data.move_type;
		m_mani_move.tgt_pos = data.tgt_pos;
		m_mani_move.speed = data.speed;
		m_mani_move.rot_y = data.rot_y;
		m_mani_move.hosei_pos = data.hosei_pos;
		m_no_event_timer = 0;
	}
	//無しを入れる
	public void ExecAiNone(){
		// Resets both manipulation requests to their Init state.
		m_mani_move.Init();
		m_mani_attack.Init();
	}

	//今の位置でidleを強制する
	public void ExecAiForceIdle(){
		// Init runs first, so fields not set below return to their defaults. The idle request
		// targets the current position and yaw at speed 0.
		m_mani_move.Init();
		
		m_mani_move.type = MANI_MOVE_TYPE.FORCE_IDLE;
		m_mani_move.speed = 0f;
		m_mani_move.tgt_pos = m_model.m_pos;
		m_mani_move.rot_y = m_rot_y;
		m_mani_move.hosei_pos = m_model.m_pos;
		
		m_mani_attack.Init();
	}

	//ダメージ時受付ユニークを進めて、ヒットした時のイベントで書き換えるのを待つ
	public void ExecDamage(){
		// Counts each hit timer down by one per call, stopping at 0; IsDamageHitCount allows a new
		// hit only at 0. The loop bounds come from ActDef and must not exceed the 40 enemy and 5
		// boss records. Stage and MY_* records are not counted down here.
		for(int i=0;i<CActCharaBase.ACT_CHARA_PLAY_COUNT_MAX_6;i++){
			//フレーム数カウントはモーションの速さに依存
			if(m_damage_pl[i].timer > 0){
				m_damage_pl[i].timer--;
			}
		}
		for(int i=0;i<ActDef.ACT_ENEMY_MAX;i++){
			//フレーム数カウントはモーションの速さに依存
			if(m_damage_en[i].timer > 0){
				m_damage_en[i].timer--;
			}
		}
		
		for(int i=0;i<ActDef.ACT_ENEMY_BOSS_MAX;i++){
			//フレーム数カウントはモーションの速さに依存
			if(m_damage_enb[i].timer > 0){
				m_damage_enb[i].timer--;
			}
		}	
	}

	//HP割合取得(HPが390で最大HPが500なら 78 が帰ってくる)
	public int GetHpFrame(){
		// A zero maximum HP breaks and returns 0 instead of dividing. The result is truncated
		// toward zero, and HP above the maximum gives a value above the full rate.
		if(m_param.hp == 0){
			ActDef.DEBUG_BREAK();
			return 0;
		}
		float rate = ((float)m_hp/(float)m_param.hp);
		return (int)(rate*ActDef.ACT_HUNDRED);
	}

	//ターゲットから指定距離手前の位置を取得
	public Vector3 CalcTgtPosRange(Vector3 start_pos , Vector3 end_pos , float range){
		
		// Only the xz heading between start_pos and end_pos is used. out_pos keeps end_pos's
		// height and is offset from end_pos by range.
		Vector3 out_pos;
		
		float dis_x = end_pos.x - start_pos.x;
		float dis_z = end_pos.z - start_pos.z;
		
		float tgt_r = range;
		
		float tan_ang =(ActDef. ActATan2(dis_x, dis_z));
		float dis_x_tmp = (ActDef.ActSin(tan_ang));
		float dis_z_tmp = (ActDef.ActCos(tan_ang));
		
		out_pos.x = end_pos.x - dis_z_tmp*tgt_r;
		out_pos.y = end_pos.y;
		out_pos.z = end_pos.z - dis_x_tmp*tgt_r;
		
		return out_pos;
	}

	//無敵でなければ、このアタックのヒット回数と時間経過でダメージを与えられるか
	public bool IsDamageHitCount(ACT_CHARA_TYPE chara_type , int ch_idx , int attack_uniq , int at_id){
		// Picks the record and attack table by attacker type. MY_ENEMY reads the shared
		// m_damage_my record with enemy attack data. STAGE, MY_PLAYER, MY_ENEMY_BOSS and any other
		// type break and return false.
		ActDamageData damage = null;
		ActAttackData attack_data = null;
		switch(chara_type){
		case ACT_CHARA_TYPE.PLAYER:
			damage = m_damage_pl[ch_idx];
			attack_data = GetActAttackPlayerData((ACT_ATTACK_PL)at_id);
			break;
		case ACT_CHARA_TYPE.ENEMY:
			damage = m_damage_en[ch_idx];
			attack_data = GetActAttackEnemyData((ACT_ATTACK_EN)at_id);
			break;
		case ACT_CHARA_TYPE.ENEMY_BOSS:
			damage = m_damage_enb[ch_idx];
			attack_data = GetActAttackEnemyBossData((ACT_ATTACK_ENB)at_id);
			break;
		case ACT_CHARA_TYPE.MY_ENEMY:
			damage = m_damage_my;
			attack_data = GetActAttackEnemyData((ACT_ATTACK_EN)at_id);
			break;
		default:
			ActDef.DEBUG_BREAK();
			return false;
		}

		// A different attack needs only the timer to have run out. The same attack also needs
		// count below the table's hit_count, so hit_count 3 allows at most three hits even as each
		// timer expires.
		if(damage.attack_uniq != attack_uniq){
			//新規ヒット
			return damage.timer <= 0;
		}
		//ヒット回数と時間経過
		return damage.count < attack_data.hit_count && damage.timer <= 0;
	}

	//キャラが使用するエフェクト数をロード時の数に加算する(持続数の3倍か今の数までの上限付き)
	public static void AddUseEffectCount(int[] out_eff_count , int[] use_effect){
		// For each effect, the new total is capped at the larger of three times this character's
		// use count and the existing total. Example: total 5, use 4 → cap 12, total 9. Total 10,
		// use 2 → cap 10, so 12 is clamped to 10. Both arrays need ACT_EFFECT.MAX entries.
		for(int i=0;i<(int)ACT_EFFECT.MAX;i++){
			//超えそうだった場合の上限
			int new_eff_counter = use_effect[i]*3;
			if(new_eff_counter < out_eff_count[i]){
				new_eff_counter = out_eff_count[i];
			}
			out_eff_count[i] += use_effect[i];
			if(out_eff_count[i] > new_eff_counter){
				out_eff_count[i] = new_eff_counter;
			}
		}
	}
}

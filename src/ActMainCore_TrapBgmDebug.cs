/*
 * Handles several parts of the action game's main class: damage from stage traps, skill-set
 * switching, defeat checks, BGM fade-in and debug aids. ColliStageWana, SetSkillChange and
 * SetSendDebugSkillChange share one sending pattern. Each fills an ActEventBase and a payload
 * struct, marshals the payload into an unmanaged buffer sized from
 * CActEventMgr.s_act_event_size_tbl, and hands it to CActEventMgr.PushEvent. Each then frees the
 * buffer and applies the same event locally through the matching Event_ handler. IsPlayerAllDead
 * and IsDefenseFailure read the shared m_player array and the stage data to report defeat
 * conditions. ExecBgm, DebugControl and DebugDrawCharaColi are instance methods meant to run each
 * frame; the latter two are driven by keys and DBGPRM debug switches.
 */
using System;
using UnityEngine;
using System.Runtime.InteropServices;

// アクションゲーム　メインクラス
public partial class ActMainCore : MonoBehaviour
{
    // ステージ足場とプレイヤーの当たり判定
    public static void ColliStageWana(CActPlayer player, int send_player_id, ACT_YUKA_TYPE yuka_type, ACT_ATTACK_EN at_id)
    {
        // Time spent on this floor type is accumulated per player in m_damage_yuka_time, indexed
        // by the yuka type cast to byte, so different trap floors time out independently of each
        // other.
        player.m_damage_yuka_time[(byte)yuka_type] += Time.deltaTime;
        // A hit fires only once the total exceeds DAMAGE_YUKA_TIME, so a player staying on the
        // trap is hit about once per interval; for example, with a threshold of 0.5 at 60 fps
        // (deltaTime about 0.0167), the 31st frame fires.
        if (player.m_damage_yuka_time[(byte)yuka_type] > ActDef.DAMAGE_YUKA_TIME)
        {
            // The counter is reset to zero rather than reduced by the threshold, so any time past
            // the limit is dropped.
            player.m_damage_yuka_time[(byte)yuka_type] = 0.0f;

            // The stage's attack counter is bumped before it is copied into attack_uniq below, so
            // each trap hit carries a fresh value.
            m_stage.m_attack_uniq++;

            // Only hit[0] of this attack's data is used, as the hit id below.
            ActAttackData at_data = CActCharaBase.GetActAttackEnemyData(at_id);

            // 順番に入ってくるのが一番理想的だが、ほぼ同じタイミングで入ってくるのでユニークIDはなし
            ActEventBase ev_base = new ActEventBase();
            ev_base.id = ACT_EVENT.DAMAGE;
            ev_base.flag = ACT_EVENT_FLAG.SEND;
            ev_base.send_player_id = send_player_id;
            // A fixed unique id is used, the same value as the other senders in this class.
            ev_base.unique_id = 10;

            // データサイズ
            int size = CActEventMgr.s_act_event_size_tbl[(byte)ev_base.id];
            // 送信バッファ
            System.IntPtr send_buf = Marshal.AllocHGlobal(size);

            // The buffer allocated above is sized from s_act_event_size_tbl for this event id.
            // That entry must be at least the marshalled size of ActEvent_DAMAGE, because
            // StructureToPtr writes the whole struct into it.
            ActEvent_DAMAGE ev_data = new ActEvent_DAMAGE();
            ev_data.chara_type = ACT_CHARA_TYPE.PLAYER;
            ev_data.chara_idx = player.m_index;
            // The damage source is recorded as the stage itself with index 0, and this pair is
            // also what the hit data and status lookups below use.
            ev_data.damage_chara_type = ACT_CHARA_TYPE.STAGE;
            ev_data.damage_chara_idx = 0;
            ev_data.attack_uniq = m_stage.m_attack_uniq; // ユニークID
            ev_data.attack_char_id = (int)at_id;       // 攻撃したキャラ
            ev_data.attack_hit_id = at_data.hit[0]; // 攻撃で使用したHIT情報
            ev_data.hukitobi_rot_y = 0.0f;               // 力の向きY
            ev_data.force_zero = false;                  // ダメージ計算は常に0
            ev_data.damage_type = ACT_DAMAGE_TYPE.NORMAL;
            // Both damage values are zero here, so what this event carries from this method is the
            // hit id and the status values below.
            ev_data.damage = 0;
            ev_data.damage_rand = 0;

            // スーパーアーマー
            ev_data.s_armor = false;

            // 状態異常蓄積は攻撃側データから
            ActAttackHitData hit_data = CActCharaBase.GetActAttackHitData(ev_data.damage_chara_type, ev_data.attack_hit_id);

            // bad_st_flag is always false here and passed unchanged to every CalcStParam call.
            bool bad_st_flag = false;
            // Each status value is computed in two steps. CalcAttackStParamVal gets the attack's
            // raw amount for that status from the stage hit data. The player's CalcStParam then
            // turns it into what this player receives, given the super-armor flag set above. The
            // ten calls differ only in the ACT_ST_PARAM they pass.
            ev_data.st_param_stagger = player.CalcStParam(ACT_ST_PARAM.STAGGER, CActCharaBase.CalcAttackStParamVal(ACT_CHARA_TYPE.PLAYER, ACT_ST_PARAM.STAGGER, ev_data.damage_chara_type, ev_data.damage_chara_idx, hit_data), ev_data.s_armor, bad_st_flag);
            ev_data.st_param_poison = player.CalcStParam(ACT_ST_PARAM.POISON, CActCharaBase.CalcAttackStParamVal(ACT_CHARA_TYPE.PLAYER, ACT_ST_PARAM.POISON, ev_data.damage_chara_type, ev_data.damage_chara_idx, hit_data), ev_data.s_armor, bad_st_flag);
            ev_data.st_param_flinch = player.CalcStParam(ACT_ST_PARAM.FLINCH, CActCharaBase.CalcAttackStParamVal(ACT_CHARA_TYPE.PLAYER, ACT_ST_PARAM.FLINCH, ev_data.damage_chara_type, ev_data.damage_chara_idx, hit_data), ev_data.s_armor, bad_st_flag);
            ev_data.st_param_paralysis = player.CalcStParam(ACT_ST_PARAM.PARALYSIS, CActCharaBase.CalcAttackStParamVal(ACT_CHARA_TYPE.PLAYER, ACT_ST_PARAM.PARALYSIS, ev_data.damage_chara_type, ev_data.damage_chara_idx, hit_data), ev_data.s_armor, bad_st_flag);
            ev_data.st_param_freeze = player.CalcStParam(ACT_ST_PARAM.FREEZE, CActCharaBase.CalcAttackStParamVal(ACT_CHARA_TYPE.PLAYER, ACT_ST_PARAM.FREEZE, ev_data.damage_chara_type, ev_data.damage_chara_idx, hit_data), ev_data.s_armor, bad_st_flag);
            ev_data.st_param_stun = player.CalcStParam(ACT_ST_PARAM.STUN, CActCharaBase.CalcAttackStParamVal(ACT_CHARA_TYPE.PLAYER, ACT_ST_PARAM.STUN, ev_data.damage_chara_type, ev_data.damage_chara_idx, hit_data), ev_data.s_armor, bad_st_flag);
            ev_data.st_param_sleep = player.CalcStParam(ACT_ST_PARAM.SLEEP, CActCharaBase.CalcAttackStParamVal(ACT_CHARA_TYPE.PLAYER, ACT_ST_PARAM.SLEEP, ev_data.damage_chara_type, ev_data.damage_chara_idx, hit_data), ev_data.s_armor, bad_st_flag);
            ev_data.st_param_burn = player.CalcStParam(ACT_ST_PARAM.BURN, CActCharaBase.CalcAttackStParamVal(ACT_CHARA_TYPE.PLAYER, ACT_ST_PARAM.BURN, ev_data.damage_chara_type, ev_data.damage_chara_idx, hit_data), ev_data.s_armor, bad_st_flag);
            ev_data.st_param_kb = player.CalcStParam(ACT_ST_PARAM.KB, CActCharaBase.CalcAttackStParamVal(ACT_CHARA_TYPE.PLAYER, ACT_ST_PARAM.KB, ev_data.damage_chara_type, ev_data.damage_chara_idx, hit_data), ev_data.s_armor, bad_st_flag);
            ev_data.st_param_curse = player.CalcStParam(ACT_ST_PARAM.CURSE, CActCharaBase.CalcAttackStParamVal(ACT_CHARA_TYPE.PLAYER, ACT_ST_PARAM.CURSE, ev_data.damage_chara_type, ev_data.damage_chara_idx, hit_data), ev_data.s_armor, bad_st_flag);

            // fDeleteOld is false because the buffer was just allocated and holds no earlier
            // structure to release.
            Marshal.StructureToPtr(ev_data, send_buf, false);

            // The event is queued and the unmanaged buffer is released right after, so PushEvent
            // must be done reading it by the time it returns.
            CActEventMgr.PushEvent(ev_base, send_buf);
            if (IntPtr.Zero != send_buf)
            {
                Marshal.FreeHGlobal(send_buf);
            }

            // The sender applies the damage to its own player directly, using the same header and
            // payload that were queued.
            player.Event_DAMAGE(ev_base, ev_data);
        }
    }

    // スキルセットを変更するメソッド
    public static void SetSkillChange()
    {
        // 順番に入ってくるのが一番理想的だが、ほぼ同じタイミングで入ってくるのでユニークIDはなし
        ActEventBase ev_base = new ActEventBase();
        // Follows the same send pattern as the trap damage: header, payload, marshal, push, free,
        // then apply locally.
        ev_base.id = ACT_EVENT.SKILL_CHANGE;
        ev_base.flag = ACT_EVENT_FLAG.SEND;
        ev_base.send_player_id = ActDef.m_self_id;
        ev_base.unique_id = 10;

        // データサイズ
        int size = CActEventMgr.s_act_event_size_tbl[(byte)ev_base.id];
        // 送信バッファ
        System.IntPtr send_buf = Marshal.AllocHGlobal(size);

        // The payload holds only the new skill-set type.
        ActEvent_SKILL_CHANGE ev_data = new ActEvent_SKILL_CHANGE();

        // スキルセットをトグルで変更
        if (m_player[ActDef.m_self_id].m_skill_set_type == ACT_SKILL_SET_TYPE.TYPE_1)
        {
            // Toggle: TYPE_1 becomes TYPE_2, and any other current type becomes TYPE_1.
            ev_data.skill_set_type = ACT_SKILL_SET_TYPE.TYPE_2;
        }
        else
        {
            ev_data.skill_set_type = ACT_SKILL_SET_TYPE.TYPE_1;
        }

        Marshal.StructureToPtr(ev_data, send_buf, false);

        CActEventMgr.PushEvent(ev_base, send_buf);
        if (IntPtr.Zero != send_buf)
        {
            Marshal.FreeHGlobal(send_buf);
        }

        // The local player switches immediately with the same header and payload that were sent.
        m_player[ActDef.m_self_id].Event_SKILL_CHANGE(ev_base, ev_data);
        // ゴーストだけ特別処理
        for (int i = 0; i < ActDef.ACT_PL_MAX; i++)
        {
            // Ghost slots other than the local one, as flagged in act_load_param, are switched
            // together with the local player.
            if (ActDef.m_self_id != i && ActDef.act_load_param.player[i].ghost == true)
            {
                m_player[i].Event_SKILL_CHANGE(ev_base, ev_data);
            }
        }
    }

    // プレイヤー全滅しているか
    public static bool IsPlayerAllDead()
    {
        // Starts as true and is cleared by the first live player, so when every slot is null the
        // result is true.
        bool flag = true;

        for (int i = 0; i < ActDef.ACT_PL_MAX; i++)
        {
            // Empty slots are skipped and count as not alive.
            if (m_player[i] != null)
            {
                if (m_player[i].IsCalc_live() == true)
                {
                    // 1体でもhpがあったらfalse
                    flag = false;
                    // One live player is enough to decide the result, so the scan stops here.
                    break;
                }
            }
        }
        return flag;
    }

    // BGM演出
    private void ExecBgm()
    {
        // While the delay timer is positive, only the timer counts down; the fade-in starts on the
        // frame after it reaches zero or below.
        if (m_bgm_volume_timer > 0.0f)
        {
            // BGM演出遅延中
            m_bgm_volume_timer -= Time.deltaTime;
        }
        else
        {
            // volume制限なし
            if (m_bgm_volume < 1.0f)
            {
                // The volume rises by deltaTime, so a fade from 0 to 1 takes about one second
                // whatever the frame rate. The value sent to CriAtom is the fade level times the
                // BGM option as a fraction of VOLUME_MAX; for example, a fade of 0.5 with the
                // option at half of VOLUME_MAX gives 0.25.
                m_bgm_volume += Time.deltaTime;
                if (m_bgm_volume > 1.0f)
                {
                    // Clamped at 1.0. From then on the outer check fails, and this method no
                    // longer calls SetBGMVolume.
                    m_bgm_volume = 1.0f;
                }
                // volumeセット
                CriAtomWrapper.SetBGMVolume(m_bgm_volume * OptionContext.volumeBGM / OptionContext.VOLUME_MAX);
            }
        }
    }

    // ディフェンス失敗したかを調べる
    public static bool IsDefenseFailure()
    {
        // Looks up the current mission to find how many floors (kaisou) it has.
        ActMissionData mission = CActStage.GetActMissionData(m_stage_set.m_mission_id);

        // The floor index is clamped into 0 to kaisou-1 and written back into m_stage_set, so this
        // check also corrects an out-of-range index for later readers.
        m_stage_set.m_kaisou = ActDef.Clampi(m_stage_set.m_kaisou, 0, mission.kaisou - 1);
        // Mission, floor set, floor and placement data are resolved in this order, each lookup
        // using the previous result for the clamped floor.
        ActFloorSetData floor_set = CActStage.GetActFloorSetData_kaisou(mission, m_stage_set, m_stage_set.m_kaisou);
        ActFloorData floor = CActStage.GetActFloorData_kaisou(floor_set, m_stage_set, m_stage_set.m_kaisou);
        ActPlacementData placement = CActStage.GetActPlacementData_kaisou(floor, m_stage_set, m_stage_set.m_kaisou);

        for (int i = 0; i < ActDef.ACT_PL_DEF_MAX; i++)
        {
            // Only the defense slots that the placement actually uses are checked.
            if (placement.pl_def[i] != ACT_PL_DEF.NONE)
            {
                // Defense players sit after the attack players in m_player; for example, if
                // ACT_PL_ATK_MAX were 4, defense slot 0 would be player index 4.
                int pl_idx = ActDef.ACT_PL_ATK_MAX + i;

                if (m_player[pl_idx] != null)
                {
                    // Any placed defense player in the dead-wait state means the defense has
                    // failed, so the method returns at the first one found.
                    if (m_player[pl_idx].IsCalc_dead_wait() == true)
                    {
                        return true;
                    }
                }
            }
        }

        // Reached when no placed defense player is in dead-wait, including when the placement uses
        // no defense slots.
        return false;
    }

    // デバッグ用：スキルセットを変更する
    public static void SetSendDebugSkillChange()
    {
        // 順番に入ってくるのが一番理想的だが、ほぼ同じタイミングで入ってくるのでユニークIDはなし
        ActEventBase ev_base = new ActEventBase();
        ev_base.id = ACT_EVENT.DEBUG_SKILL_CHANGE;
        ev_base.flag = ACT_EVENT_FLAG.SEND;
        ev_base.send_player_id = ActDef.m_self_id;
        ev_base.unique_id = 10;

        // データサイズ
        int size = CActEventMgr.s_act_event_size_tbl[(byte)ev_base.id];
        // 送信バッファ
        System.IntPtr send_buf = Marshal.AllocHGlobal(size);

        // The payload copies all seven entries of the local player's skill stock, indices 0 to 6.
        ActEvent_DEBUG_SKILL_CHANGE ev_data = new ActEvent_DEBUG_SKILL_CHANGE();

        ev_data.skill_stock_0 = m_player[ActDef.m_self_id].m_skill_stock[0];
        ev_data.skill_stock_1 = m_player[ActDef.m_self_id].m_skill_stock[1];
        ev_data.skill_stock_2 = m_player[ActDef.m_self_id].m_skill_stock[2];
        ev_data.skill_stock_3 = m_player[ActDef.m_self_id].m_skill_stock[3];
        ev_data.skill_stock_4 = m_player[ActDef.m_self_id].m_skill_stock[4];
        ev_data.skill_stock_5 = m_player[ActDef.m_self_id].m_skill_stock[5];
        ev_data.skill_stock_6 = m_player[ActDef.m_self_id].m_skill_stock[6];

        Marshal.StructureToPtr(ev_data, send_buf, false);

        CActEventMgr.PushEvent(ev_base, send_buf);
        if (IntPtr.Zero != send_buf)
        {
            Marshal.FreeHGlobal(send_buf);
        }

        // Applied locally through the same handler that receives this event, with send_player_id
        // set to the local id.
        Event_DEBUG_SKILL_CHANGE(ev_base, ev_data);
    }

    // 半妖イベント（ボスへ通知）
    public static void Event_HANYOU(ActEventBase ev_base, ActEvent_HANYOU data)
    {
        // Only the HAIDO type is handled, and only the first boss slot receives it; other types,
        // or an empty boss slot, do nothing.
        if (data.type == ACT_EVENT_HANYOU_TYPE.HAIDO && m_boss[0] != null)
        {
            m_boss[0].Event_HANYOU(ev_base, data);
        }
    }

    // デバッグ用：スキルセットを変更する
    public static void Event_DEBUG_SKILL_CHANGE(ActEventBase ev_base, ActEvent_DEBUG_SKILL_CHANGE data)
    {
        // The stock is overwritten only when the sender's player exists.
        if (m_player[ev_base.send_player_id] != null)
        {
            m_player[ev_base.send_player_id].m_skill_stock[0] = data.skill_stock_0;
            m_player[ev_base.send_player_id].m_skill_stock[1] = data.skill_stock_1;
            m_player[ev_base.send_player_id].m_skill_stock[2] = data.skill_stock_2;
            m_player[ev_base.send_player_id].m_skill_stock[3] = data.skill_stock_3;
            m_player[ev_base.send_player_id].m_skill_stock[4] = data.skill_stock_4;
            m_player[ev_base.send_player_id].m_skill_stock[5] = data.skill_stock_5;
            m_player[ev_base.send_player_id].m_skill_stock[6] = data.skill_stock_6;
        }

        // Active skill slot 0 always takes stock 0. Slots 1 to 3 come from stock 1 to 3 for
        // TYPE_1, and from stock 4 to 6 for any other set type.
        m_player[ev_base.send_player_id].m_skill_id[0] = m_player[ev_base.send_player_id].m_skill_stock[0];
        if (m_player[ev_base.send_player_id].m_skill_set_type == ACT_SKILL_SET_TYPE.TYPE_1)
        {
            for (int i = 1; i < 4; i++)
            {
                m_player[ev_base.send_player_id].m_skill_id[i] = m_player[ev_base.send_player_id].m_skill_stock[i];
            }
        }
        else
        {
            for (int i = 4; i < 7; i++)
            {
                // i - 4 + 1 maps stock 4, 5 and 6 to active slots 1, 2 and 3.
                m_player[ev_base.send_player_id].m_skill_id[i - 4 + 1] = m_player[ev_base.send_player_id].m_skill_stock[i];
            }
        }

    }

    // デバッグ用キー操作
    private void DebugControl()
    {
        // 敵を全員倒す
        if (Input.GetKeyDown(KeyCode.N) == true)
        {
            EnemyAllDeath();
        }

        // 敵を全員HPを1にする
        if (Input.GetKeyDown(KeyCode.M) == true)
        {
            AllHp1();
        }


        // 選択キャラを切り替える
        if (Input.GetKeyDown(KeyCode.H) == true)
        {
            // 元に戻す
            if (m_debug_camera_tgt_en == true)
            {
                // Pressing H while a debug target is being followed returns the camera to the
                // local player's model.
                m_camera.m_targetTransform = m_player[ActDef.m_self_id].m_model.m_mdl.transform;
                m_debug_camera_tgt_en = false;
            }
            else
            {
                // ボスを対象にする
                if (DBGPRM.DEBUG_ENB_CONTROL == true)
                {
                    // 生成されていたら
                    if (m_boss[DBGPRM.DEBUG_ENB_CONTROL_IDX] != null)
                    {
                        // The boss switch is checked first, so when both debug switches are on,
                        // the enemy branch is never reached.
                        m_camera.m_targetTransform = m_boss[DBGPRM.DEBUG_ENB_CONTROL_IDX].m_model.m_mdl.transform;
                        // The flag is set only when the target exists. Pressing H with no such
                        // character leaves the camera on the player, and the next press tries
                        // again.
                        m_debug_camera_tgt_en = true;
                    }
                }
                // 敵を対象にする
                else if (DBGPRM.DEBUG_EN_CONTROL == true)
                {
                    // 生成されていたら
                    if (m_enemy[DBGPRM.DEBUG_EN_CONTROL_IDX] != null)
                    {
                        m_camera.m_targetTransform = m_enemy[DBGPRM.DEBUG_EN_CONTROL_IDX].m_model.m_mdl.transform;
                        m_debug_camera_tgt_en = true;
                    }
                }
            }
        }
    }

    // キャラ当たり判定デバッグ表示
    private void DebugDrawCharaColi()
    {
        // If any of the three character arrays, or the local player, is null, the method ends
        // without drawing.
        if (m_player == null)
        {
            return;
        }
        if (m_enemy == null)
        {
            return;
        }
        if (m_boss == null)
        {
            return;
        }

        CActPlayer player = m_player[ActDef.m_self_id];
        if (player == null)
        {
            return;
        }

        // スフィア
        if (DBGPRM.DEBUG_SPHERE == true)
        {
            // プレイヤー
            for (int i = 0; i < ActDef.ACT_PL_MAX; i++)
            {
                if (m_player[i] != null)
                {
                    if (m_player[i].IsCalc() == true)
                    {
                        // k picks which debug sphere to use. Players and enemies draw one sphere
                        // each, so only sphere 0 is set for them.
                        int k = 0;

                        ActPlayerData act_data = CActCharaBase.GetActPlayerData((ACT_PL_JOB)m_player[i].m_job);

                        // モデルKOSI位置から
                        Vector3 ofs_kosi_pos = m_player[i].m_model.m_kosi_pos;

                        Vector3 pos = Vector3.zero;
                        // mat0 is the identity with no offset, so mat1 * mat0 equals mat1, and the
                        // extracted column 3 is just the KOSI position.
                        Matrix4x4 mat0 = Matrix4x4.identity;
                        Matrix4x4 mat1 = Matrix4x4.identity;
                        Vector3 scale = Vector3.zero;

                        // 半径
                        float radius = act_data.hit_r * 2 / act_data.scale;

                        // ローカル回転は無視する
                        Quaternion mdl_qrot = Quaternion.identity;

                        // The sphere's scale is the hit radius doubled and then divided by the
                        // character's data scale; for example, hit_r 0.5 with scale 2 gives 0.5 on
                        // each axis.
                        scale.Set(radius, radius, radius);

                        // ローカル変換SRTをセット
                        mat0.SetTRS(pos, Quaternion.identity, Vector3.one);

                        // 全体
                        mat1.SetTRS(ofs_kosi_pos, mdl_qrot, Vector3.one);

                        // 合成
                        Matrix4x4 trn_mat = mat1 * mat0;

                        // トランスレーションのみ抽出
                        Vector4 trn = trn_mat.GetColumn(3);

                        // 表示固定0
                        m_player[i].m_debug_sphere[k].renderer.enabled = true;
                        // Column 3 holds the translation; assigning the Vector4 to position drops
                        // its w component.
                        m_player[i].m_debug_sphere[k].transform.position = trn;
                        m_player[i].m_debug_sphere[k].transform.localScale = scale;
                        k++;
                        // k is held at the last sphere index so it cannot run past
                        // DEBUG_SPHERE_MAX - 1.
                        if (k >= CActCharaBase.DEBUG_SPHERE_MAX)
                        {
                            k = (CActCharaBase.DEBUG_SPHERE_MAX - 1);
                        }
                    }
                }
            }

            // 敵
            for (int i = 0; i < ActDef.ACT_ENEMY_MAX; i++)
            {
                // Enemies are drawn the same way as players, with radius and scale taken from
                // ActEnemyData.
                if (m_enemy[i] != null)
                {
                    if (m_enemy[i].IsCalc() == true)
                    {
                        int k = 0;

                        ActEnemyData act_data = CActCharaBase.GetActEnemyData((ACT_EN_JOB)m_enemy[i].m_job);

                        // モデルKOSI位置から
                        Vector3 ofs_kosi_pos = m_enemy[i].m_model.m_kosi_pos;

                        Vector3 pos = Vector3.zero;
                        Matrix4x4 mat0 = Matrix4x4.identity;
                        Matrix4x4 mat1 = Matrix4x4.identity;
                        Vector3 scale = Vector3.zero;

                        // ローカル回転は無視する
                        Quaternion mdl_qrot = Quaternion.identity;

                        // 半径
                        float radius = act_data.hit_r * 2 / act_data.scale;
                        scale.Set(radius, radius, radius);

                        // ローカル変換SRTをセット
                        mat0.SetTRS(pos, Quaternion.identity, Vector3.one);

                        // 全体
                        mat1.SetTRS(ofs_kosi_pos, mdl_qrot, Vector3.one);

                        // 合成
                        Matrix4x4 trn_mat = mat1 * mat0;

                        // トランスレーションのみ抽出
                        Vector4 trn = trn_mat.GetColumn(3);

                        // 表示固定0
                        m_enemy[i].m_debug_sphere[k].renderer.enabled = true;
                        m_enemy[i].m_debug_sphere[k].transform.position = trn;
                        m_enemy[i].m_debug_sphere[k].transform.localScale = scale;
                        k++;
                        if (k >= CActCharaBase.DEBUG_SPHERE_MAX)
                        {
                            k = (CActCharaBase.DEBUG_SPHERE_MAX - 1);
                        }
                    }
                }
            }

            // 大ボス

            for (int i = 0; i < ActDef.ACT_ENEMY_BOSS_MAX; i++)
            {
                if (m_boss[i] != null)
                {
                    if (m_boss[i].IsCalc() == true)
                    {
                        int k = 0;

                        // Bosses draw one sphere per hit part whose node is set, placed at that
                        // node's position and sized from that part's radius.
                        ActEnemyBossData act_data = CActCharaBase.GetActEnemyBossData((ACT_ENB_JOB)m_boss[i].m_job);

                        // ボスは指定したノード分のみ計算
                        for (int j = 0; j < CActCharaBase.ACT_ENB_PARTS_MAX; j++)
                        {
                            // Parts whose node is NONE are skipped and do not use up a sphere.
                            if (act_data.hit[j].node != ACT_NODE.NONE)
                            {
                                Vector3 node_pos = m_boss[i].GetNodePos(act_data.hit[j].node);

                                // 半径
                                float radius = act_data.hit[j].radius * 2 / act_data.scale;

                                Vector3 pos = Vector3.zero;
                                Matrix4x4 mat0 = Matrix4x4.identity;
                                Matrix4x4 mat1 = Matrix4x4.identity;
                                Vector3 scale = Vector3.zero;
                                Quaternion mdl_qrot = Quaternion.identity;

                                scale.Set(radius, radius, radius);

                                // ローカル変換SRTをセット
                                mat0.SetTRS(pos, Quaternion.identity, Vector3.one);

                                // 全体
                                mat1.SetTRS(node_pos, mdl_qrot, Vector3.one);

                                // 合成
                                Matrix4x4 trn_mat = mat1 * mat0;

                                // トランスレーションのみ抽出
                                Vector4 trn = trn_mat.GetColumn(3);

                                // 表示固定
                                m_boss[i].m_debug_sphere[k].renderer.enabled = true;
                                m_boss[i].m_debug_sphere[k].transform.position = trn;
                                m_boss[i].m_debug_sphere[k].transform.localScale = scale;
                                // k advances for each drawn part and stops at DEBUG_SPHERE_MAX -
                                // 1. If a boss has more active parts than spheres, the remaining
                                // parts all overwrite the last sphere.
                                k++;
                                if (k >= CActCharaBase.DEBUG_SPHERE_MAX)
                                {
                                    k = (CActCharaBase.DEBUG_SPHERE_MAX - 1);
                                }
                            }
                        }
                    }
                }
            }

        }
    }
}

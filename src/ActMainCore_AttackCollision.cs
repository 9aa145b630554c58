/*
 * Resolves every attack overlap for one call in four passes: player body attacks, enemy attacks,
 * enemy boss attacks, then each live flying object in CActFlyManager.m_fly_data. Each pass walks
 * an attacker's attack sets and their four hit slots and turns each hit entry's node position,
 * node rotation and offset into a world point. CActCharaBase.CalcAttackColi then decides whether a
 * target's point and radius are touched. A touch counts only if the target's IsDamage agrees; the
 * target's SetDamage then runs before the attacker's SetHit. Flying-object hits also push
 * FLY_HIT_COUNT events through CActEventMgr and apply them locally.
 */
using UnityEngine;

public partial class ActMainCore : MonoBehaviour
{
    //攻撃コリジョン
    private void AttackCollision()
    {
        //プレイヤー攻撃
        for (int p = 0; p < 6; p++)
        {
            // Six player slots are scanned. A slot takes part only when it is non-null and IsCalc
            // returns true, and every target loop below uses the same two tests, so an empty or
            // inactive slot neither attacks nor is hit.
            if (m_player[p] != null && m_player[p].IsCalc() == true)
            {
                // 通常時はCPU、ゴースト用はプレイヤーも！
                if ((p == ActDef.m_self_id) || (ActDef.m_self_id == m_player[p].m_think_player_id) || (ActDef.act_load_param.player[p].ghost))
                {
                    // Only players that pass the test above attack here: the slot at
                    // ActDef.m_self_id, any slot whose m_think_player_id equals that index, and
                    // any slot flagged ghost in act_load_param. Every other slot is skipped whole.
                    // Each attack set a, from 0 to ACT_ATTACK_JOB_SET_COUNT_MAX - 1, is read on
                    // its own, so one player can have several attacks checked in the same call.
                    for (int a = 0; a < CActCharaBase.ACT_ATTACK_JOB_SET_COUNT_MAX; a++)
                    {
                        // attack_plr starts as null and is filled by ref. A set with no attack
                        // behind it leaves the value null, and the check below skips that set.
                        ActAttackData attack_plr = null;
                        m_player[p].GetPlayerActAttackPlayerData(ref attack_plr, a);
                        if (attack_plr != null)
                        {
                            // Every attack carries four hit slots. A value of 0 marks a slot as
                            // unused; any other value is an id into the player hit table, so one
                            // attack can test up to four separate hit shapes per call.
                            for (int i = 0; i < 4; i++)
                            {
                                if (attack_plr.hit[i] != 0)
                                {
                                    // The hit entry supplies the node, the offsets, hit_target and
                                    // huki_rot_type used below. It is also passed whole to
                                    // CalcAttackColi together with frame_no, the attacker's
                                    // current motion frame.
                                    ActAttackHitData attack_hit_data = CActCharaBase.GetActAttackHitData(ACT_CHARA_TYPE.PLAYER, attack_plr.hit[i]);
                                    float frame_no = m_player[p].m_model.GetMotionFrame();
                                    // base_pos is the world position of the node named by the hit
                                    // entry, and it anchors the hit shape before the offset is
                                    // applied.
                                    Vector3 base_pos = m_player[p].GetNodePos(attack_hit_data.node);
                                    Vector3 ofs_pos = Vector3.zero;
                                    // The offset is off_x, off_y and off_z cast to float, each
                                    // plus the matching DBGPRM.HIT_ADD_OFS value. It is given in
                                    // the node's local frame and is rotated by the node rotation
                                    // below.
                                    ofs_pos.Set((float)attack_hit_data.off_x + DBGPRM.HIT_ADD_OFS_X, (float)attack_hit_data.off_y + DBGPRM.HIT_ADD_OFS_Y, (float)attack_hit_data.off_z + DBGPRM.HIT_ADD_OFS_Z);

                                    // rot_y is the yaw handed to SetDamage. It starts as the
                                    // attacker's m_rot_y, becomes 0 for a GLOBAL node, and is
                                    // replaced by hit_rot after any CIRCLE hit. It is declared
                                    // once per hit slot, so such a replacement carries over to
                                    // every later target checked for the same slot.
                                    float rot_y = m_player[p].m_rot_y;
                                    if (attack_hit_data.node == ACT_NODE.GLOBAL)
                                    {
                                        rot_y = 0.0f;
                                    }
                                    // nodeRot serves twice: it rotates the offset when the world
                                    // point is built, and it is handed to CalcAttackColi for each
                                    // target.
                                    Quaternion nodeRot = m_player[p].GetNodeRotation(attack_hit_data.node);

                                    // 当たり判定はノードの向きに合わせて回転する
                                    Matrix4x4 poseOffset = Matrix4x4.identity;
                                    // Both matrices are set with unit scale, so their product is a
                                    // pure rotation plus translation and the offset keeps its
                                    // length.
                                    Matrix4x4 poseNode = Matrix4x4.identity;
                                    poseOffset.SetTRS(ofs_pos, Quaternion.identity, Vector3.one);
                                    poseNode.SetTRS(base_pos, nodeRot, Vector3.one);
                                    // poseNode * poseOffset applies the offset first, then the
                                    // node rotation and position, so column 3 holds base_pos +
                                    // nodeRot * ofs_pos. Example: base_pos (1,0,0), a node yaw of
                                    // 90 degrees and an offset of (0,0,2) give a point of (3,0,0).
                                    Matrix4x4 mtx_view = poseNode * poseOffset;
                                    // The point is stored on the attacker as m_hit_coli_pos, and
                                    // every target test for this slot reads it back from there.
                                    // The TGT_MIKATA_MYSELF and TGT_TEKI branches overwrite it
                                    // with a lock-on position before they test anything.
                                    m_player[p].m_hit_coli_pos = mtx_view.GetColumn(3);


                                    //当たり判定を取るエネミーを作る
                                    ACT_ATTACK_PL attack_p = m_player[p].GetPlayerActAttackPlayerId(a);

                                    // These five locals are filled by ref by GetNowSkillInfo for
                                    // the attacker's current m_motion_state. The defaults NONE,
                                    // -1, NONE, NONE and NORMAL stay in place for any value the
                                    // call does not write.
                                    ACT_SKILL_WAKU waku_type = ACT_SKILL_WAKU.NONE;
                                    int skill_kosuu = -1;
                                    ACT_PL_SKILL skill_idx = ACT_PL_SKILL.NONE;
                                    ACT_SKILL_STOCK stock_idx = ACT_SKILL_STOCK.NONE;
                                    ACT_MOVE_ATK_TYPE atk_type = ACT_MOVE_ATK_TYPE.NORMAL;
                                    m_player[p].GetNowSkillInfo(ref waku_type, ref skill_kosuu, ref skill_idx, ref stock_idx, ref atk_type, (ACT_MOTION_PL_STATE)m_player[p].m_motion_state);

                                    // mul starts at 1.0 and changes only in one case: a skill
                                    // frame and a stock slot are both set, the skill's
                                    // skill_change_tgt is RANGE, and m_skill_num_type for that
                                    // stock is 0. It then becomes m_skill_effect times 0.01, so an
                                    // effect of 150 gives 1.5 and 80 gives 0.8.
                                    float mul = 1.0f;
                                    if (waku_type != ACT_SKILL_WAKU.NONE && stock_idx != ACT_SKILL_STOCK.NONE)
                                    {
                                        // The skill table row is looked up by skill_idx. The RANGE
                                        // test reads skill_change_tgt from this row, while the
                                        // stock arrays are indexed by stock_idx cast to int.
                                        ActPlayerSkillData psd = CActCharaBase.GetActPlayerSkillData(skill_idx);
                                        if (psd.skill_change_tgt == ACT_SKILL_CHANGE_TGT.RANGE && m_player[p].m_skill_num_type[(int)stock_idx] == 0)
                                        {
                                            mul *= (float)m_player[p].m_skill_effect[(int)stock_idx] * 0.01f;
                                        }
                                    }

                                    // hit_target is compared with the literal 0, which C# converts
                                    // to the enum's zero value. In this branch the targets are
                                    // every enemy, then each part of every boss, then other
                                    // players, but the players only in player-battle mode.
                                    if (attack_hit_data.hit_target == 0)
                                    {
                                        //エネミー
                                        for (int e = 0; e < 40; e++)
                                        {
                                            // There are 40 enemy slots. Each live enemy is tested
                                            // as a sphere centred on its model's m_kosi_pos, using
                                            // its m_hit_radius.
                                            if (m_enemy[e] != null && m_enemy[e].IsCalc() == true)
                                            {
                                                Vector3 hit_pos = m_enemy[e].m_model.m_kosi_pos;
                                                float size = m_enemy[e].m_hit_radius;
                                                float hit_rot = 0.0f;
                                                float hit_pow = 0.0f;

                                                // CalcAttackColi reports whether the shapes touch
                                                // and also returns hit_rot and hit_pow by ref. Both
                                                // are reset to 0 for each target, so a value found
                                                // for one enemy never reaches the next.
                                                if (CActCharaBase.CalcAttackColi(ref hit_rot, ref hit_pow, attack_hit_data, frame_no, m_player[p].m_hit_coli_pos, nodeRot, hit_pos, size, mul) == true)
                                                {
                                                    //ダメージ可能かどうか
                                                    if (m_enemy[e].IsDamage(ACT_CHARA_TYPE.PLAYER, p, m_player[p].m_attack_uniq_set[a], (int)attack_p, attack_hit_data) == true)
                                                    {
                                                        // With huki_rot_type CIRCLE, the yaw sent to
                                                        // SetDamage is the hit_rot found for this target
                                                        // instead of the attacker's facing. The change stays
                                                        // in rot_y for the later targets of this slot.
                                                        if (attack_hit_data.huki_rot_type == ACT_HUKI_MUKI_TYPE.CIRCLE)
                                                        {
                                                            rot_y = hit_rot;
                                                        }
                                                        //ダメージ処理呼ぶよ！
                                                        ACT_DAMAGE_TYPE dmg_type = ACT_DAMAGE_TYPE.NORMAL;
                                                        // plr_rot_y is read straight from the attacker's
                                                        // m_rot_y. It ignores the GLOBAL and CIRCLE changes
                                                        // made to rot_y, so SetDamage receives both the
                                                        // chosen yaw and the attacker's real facing.
                                                        float plr_rot_y = m_player[p].m_rot_y;
                                                        // SetDamage takes dmg_type by ref and runs first, so
                                                        // SetHit on the next line receives whatever the
                                                        // damage call left in it. Swapping the two calls
                                                        // would hand SetHit the NORMAL default even when
                                                        // SetDamage would have changed it.
                                                        // m_attack_uniq_set[a] goes to both IsDamage and
                                                        // SetDamage.
                                                        m_enemy[e].SetDamage(ref dmg_type, p, ACT_CHARA_TYPE.PLAYER, p, (int)attack_p, attack_plr.hit[i], m_player[p].m_attack_uniq_set[a], rot_y, waku_type, skill_idx, plr_rot_y, hit_pow);
                                                        // The attacker records this hit with the target kind
                                                        // ENEMY and the enemy's slot index e, along with the
                                                        // attack, the hit entry and the resulting dmg_type.
                                                        m_player[p].SetHit(ACT_CHARA_TYPE.ENEMY, e, attack_plr, attack_hit_data, dmg_type);
                                                    }
                                                }
                                            }
                                        }
                                        //エネミーボス
                                        for (int e = 0; e < 5; e++)
                                        {
                                            // There are five boss slots. A boss has no single hit
                                            // sphere; the part table below supplies its hit shapes
                                            // instead.
                                            if (m_boss[e] != null && m_boss[e].IsCalc() == true)
                                            {
                                                // The part shapes come from the boss data for m_job.
                                                // Each of the ACT_ENB_PARTS_MAX entries names a node
                                                // and a radius, and entries with node NONE are
                                                // skipped. One hit slot can therefore touch several
                                                // parts of the same boss in one call, and IsDamage
                                                // judges each part separately.
                                                ActEnemyBossData pData = CActCharaBase.GetActEnemyBossData((ACT_ENB_JOB)m_boss[e].m_job);
                                                for (int b = 0; b < CActCharaBase.ACT_ENB_PARTS_MAX; b++)
                                                {
                                                    if (pData.hit[b].node != ACT_NODE.NONE)
                                                    {
                                                        // The part centre is the boss node's world position,
                                                        // and its radius is taken from the table unscaled.
                                                        Vector3 hit_pos = m_boss[e].GetNodePos(pData.hit[b].node);
                                                        float size = pData.hit[b].radius;
                                                        float hit_rot = 0.0f;
                                                        float hit_pow = 0.0f;

                                                        if (CActCharaBase.CalcAttackColi(ref hit_rot, ref hit_pow, attack_hit_data, frame_no, m_player[p].m_hit_coli_pos, nodeRot, hit_pos, size, mul) == true)
                                                        {
                                                            //ダメージ可能かどうか
                                                            if (m_boss[e].IsDamage(ACT_CHARA_TYPE.PLAYER, p, m_player[p].m_attack_uniq_set[a], (int)attack_p, attack_hit_data) == true)
                                                            {
                                                                if (attack_hit_data.huki_rot_type == ACT_HUKI_MUKI_TYPE.CIRCLE)
                                                                {
                                                                    rot_y = hit_rot;
                                                                }
                                                                //ダメージ処理呼ぶよ！
                                                                ACT_DAMAGE_TYPE dmg_type = ACT_DAMAGE_TYPE.NORMAL;
                                                                float plr_rot_y = m_player[p].m_rot_y;
                                                                // The boss SetDamage takes the extra part index b,
                                                                // which the enemy SetDamage does not, so the touched
                                                                // part travels with the damage.
                                                                m_boss[e].SetDamage(ref dmg_type, p, ACT_CHARA_TYPE.PLAYER, p, (int)attack_p, attack_plr.hit[i], m_player[p].m_attack_uniq_set[a], rot_y, b, waku_type, skill_idx, plr_rot_y, hit_pow);
                                                                // The attacker's SetHit receives the kind ENEMY_BOSS
                                                                // together with the index 0.
                                                                m_player[p].SetHit(ACT_CHARA_TYPE.ENEMY_BOSS, 0, attack_plr, attack_hit_data, dmg_type);
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }

                                        //マルチ対戦モードのときはプレイヤーとの当たり判定を取る
                                        if (m_is_player_battle == true)
                                        {
                                            // In player-battle mode the attacker also tests every
                                            // other live player slot; the attacker itself is
                                            // excluded by p != e. The player SetDamage takes false
                                            // in the argument where enemy attacks pass
                                            // hinshi_flag.
                                            for (int e = 0; e < 6; e++)
                                            {
                                                if (m_player[e] != null && m_player[e].IsCalc() == true)
                                                {
                                                    if (p != e)
                                                    {
                                                        Vector3 hit_pos = m_player[e].m_model.m_kosi_pos;
                                                        float size = m_player[e].m_hit_radius;
                                                        float hit_rot = 0.0f;
                                                        float hit_pow = 0.0f;

                                                        if (CActCharaBase.CalcAttackColi(ref hit_rot, ref hit_pow, attack_hit_data, frame_no, m_player[p].m_hit_coli_pos, nodeRot, hit_pos, size, mul) == true)
                                                        {
                                                            //ダメージ可能かどうか
                                                            if (m_player[e].IsDamage(ACT_CHARA_TYPE.PLAYER, p, m_player[p].m_attack_uniq_set[a], (int)attack_p, attack_hit_data) == true)
                                                            {
                                                                if (attack_hit_data.huki_rot_type == ACT_HUKI_MUKI_TYPE.CIRCLE)
                                                                {
                                                                    rot_y = hit_rot;
                                                                }
                                                                //ダメージ処理呼ぶよ！
                                                                ACT_DAMAGE_TYPE dmg_type = ACT_DAMAGE_TYPE.NORMAL;
                                                                float plr_rot_y = m_player[p].m_rot_y;
                                                                m_player[e].SetDamage(ref dmg_type, ACT_CHARA_TYPE.PLAYER, p, (int)attack_p, attack_plr.hit[i], m_player[p].m_attack_uniq_set[a], rot_y, false, waku_type, skill_idx, plr_rot_y, hit_pow);
                                                                m_player[p].SetHit(ACT_CHARA_TYPE.PLAYER, e, attack_plr, attack_hit_data, dmg_type);
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else if (attack_hit_data.hit_target == ACT_HIT_TGT.MIKATA)
                                    {
                                        //プレイヤー
                                        for (int e = 0; e < 6; e++)
                                        {
                                            // This branch tests all six player slots and runs
                                            // whether or not m_is_player_battle is set. No p != e
                                            // check is made, so the attacking player is a
                                            // candidate too and IsDamage decides.
                                            if (m_player[e] != null && m_player[e].IsCalc() == true)
                                            {
                                                Vector3 hit_pos = m_player[e].m_model.m_kosi_pos;
                                                float size = m_player[e].m_hit_radius;
                                                float hit_rot = 0.0f;
                                                float hit_pow = 0.0f;

                                                if (CActCharaBase.CalcAttackColi(ref hit_rot, ref hit_pow, attack_hit_data, frame_no, m_player[p].m_hit_coli_pos, nodeRot, hit_pos, size, mul) == true)
                                                {
                                                    //ダメージ可能かどうか
                                                    if (m_player[e].IsDamage(ACT_CHARA_TYPE.PLAYER, p, m_player[p].m_attack_uniq_set[a], (int)attack_p, attack_hit_data) == true)
                                                    {
                                                        if (attack_hit_data.huki_rot_type == ACT_HUKI_MUKI_TYPE.CIRCLE)
                                                        {
                                                            rot_y = hit_rot;
                                                        }

                                                        //ダメージ処理呼ぶよ！
                                                        ACT_DAMAGE_TYPE dmg_type = ACT_DAMAGE_TYPE.NORMAL;
                                                        float plr_rot_y = m_player[p].m_rot_y;
                                                        m_player[e].SetDamage(ref dmg_type, ACT_CHARA_TYPE.PLAYER, p, (int)attack_p, attack_plr.hit[i], m_player[p].m_attack_uniq_set[a], rot_y, false, waku_type, skill_idx, plr_rot_y, hit_pow);
                                                        m_player[p].SetHit(ACT_CHARA_TYPE.PLAYER, e, attack_plr, attack_hit_data, dmg_type);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else if (attack_hit_data.hit_target == ACT_HIT_TGT.MYSELF)    //自分
                                    {
                                        //自分と当たり判定を取る
                                        int myid = ActDef.m_self_id;
                                        // The target is always the slot at ActDef.m_self_id rather
                                        // than the attacker p. When p is a CPU slot or a ghost
                                        // slot, the hit therefore lands on the local player's
                                        // slot.
                                        if (m_player[myid] != null && m_player[myid].IsCalc() == true)
                                        {
                                            Vector3 hit_pos = m_player[myid].m_model.m_kosi_pos;
                                            float size = m_player[myid].m_hit_radius;
                                            float hit_rot = 0.0f;
                                            float hit_pow = 0.0f;

                                            if (CActCharaBase.CalcAttackColi(ref hit_rot, ref hit_pow, attack_hit_data, frame_no, m_player[p].m_hit_coli_pos, nodeRot, hit_pos, size, mul) == true)
                                            {
                                                //ダメージ可能かどうか
                                                if (m_player[myid].IsDamage(ACT_CHARA_TYPE.PLAYER, p, m_player[p].m_attack_uniq_set[a], (int)attack_p, attack_hit_data) == true)
                                                {
                                                    if (attack_hit_data.huki_rot_type == ACT_HUKI_MUKI_TYPE.CIRCLE)
                                                    {
                                                        rot_y = hit_rot;
                                                    }
                                                    //ダメージ処理呼ぶよ！
                                                    ACT_DAMAGE_TYPE dmg_type = ACT_DAMAGE_TYPE.NORMAL;
                                                    float plr_rot_y = m_player[p].m_rot_y;
                                                    m_player[myid].SetDamage(ref dmg_type, ACT_CHARA_TYPE.PLAYER, p, (int)attack_p, attack_plr.hit[i], m_player[p].m_attack_uniq_set[a], rot_y, false, waku_type, skill_idx, plr_rot_y, hit_pow);
                                                    // SetHit reports the kind PLAYER and index myid,
                                                    // which is the slot that was tested, not necessarily
                                                    // p.
                                                    m_player[p].SetHit(ACT_CHARA_TYPE.PLAYER, myid, attack_plr, attack_hit_data, dmg_type);
                                                }
                                            }
                                        }
                                    }
                                    else if (attack_hit_data.hit_target == ACT_HIT_TGT.TGT_MIKATA_MYSELF)
                                    {
                                        //味方に当てる場合
                                        //自分に当てるか、ロックオン味方に当てるか
                                        bool lock_flag = false;
                                        // A lock-on counts here only when the camera's target
                                        // character is live, its type is PLAYER, and m_player at
                                        // m_target_chara_idx is also non-null and live. Any other
                                        // camera state leaves lock_flag false.
                                        if (m_camera.m_target_chara != null && m_camera.m_target_chara.IsCalc() == true)
                                        {
                                            int t_id = m_camera.m_target_chara_idx;
                                            if (m_camera.m_target_chara_type == ACT_CHARA_TYPE.PLAYER)
                                            {
                                                if (m_player[t_id] != null && m_player[t_id].IsCalc() == true)
                                                {
                                                    lock_flag = true;
                                                    // The node-built point from above is discarded: the
                                                    // test point becomes the locked player's m_kosi_pos.
                                                    // nodeRot is still the one passed to CalcAttackColi.
                                                    m_player[p].m_hit_coli_pos = m_player[t_id].m_model.m_kosi_pos;
                                                }
                                            }
                                        }
                                        if (lock_flag == false)
                                        {
                                            // With no usable player lock-on, the test point is the
                                            // attacker's own m_kosi_pos. Example: a camera locked
                                            // on a live player 2 gives m_player[2].m_kosi_pos;
                                            // otherwise m_player[p].m_kosi_pos is used.
                                            m_player[p].m_hit_coli_pos = m_player[p].m_model.m_kosi_pos;
                                        }

                                        // All six slots are then tested from the chosen point, the
                                        // attacker included. There is no p != e check in this
                                        // loop.
                                        for (int e = 0; e < 6; e++)
                                        {
                                            if (m_player[e] != null && m_player[e].IsCalc() == true)
                                            {
                                                Vector3 hit_pos = m_player[e].m_model.m_kosi_pos;
                                                float size = m_player[e].m_hit_radius;
                                                float hit_rot = 0.0f;
                                                float hit_pow = 0.0f;

                                                if (CActCharaBase.CalcAttackColi(ref hit_rot, ref hit_pow, attack_hit_data, frame_no, m_player[p].m_hit_coli_pos, nodeRot, hit_pos, size, mul) == true)
                                                {
                                                    //ダメージ可能かどうか
                                                    if (m_player[e].IsDamage(ACT_CHARA_TYPE.PLAYER, p, m_player[p].m_attack_uniq_set[a], (int)attack_p, attack_hit_data) == true)
                                                    {
                                                        if (attack_hit_data.huki_rot_type == ACT_HUKI_MUKI_TYPE.CIRCLE)
                                                        {
                                                            rot_y = hit_rot;
                                                        }

                                                        //ダメージ処理呼ぶよ！
                                                        ACT_DAMAGE_TYPE dmg_type = ACT_DAMAGE_TYPE.NORMAL;
                                                        float plr_rot_y = m_player[p].m_rot_y;
                                                        m_player[e].SetDamage(ref dmg_type, ACT_CHARA_TYPE.PLAYER, p, (int)attack_p, attack_plr.hit[i], m_player[p].m_attack_uniq_set[a], rot_y, false, waku_type, skill_idx, plr_rot_y, hit_pow);
                                                        m_player[p].SetHit(ACT_CHARA_TYPE.PLAYER, e, attack_plr, attack_hit_data, dmg_type);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else if (attack_hit_data.hit_target == ACT_HIT_TGT.TGT_TEKI)
                                    {
                                        //敵に当てる場合
                                        //ロックオン敵に当てるか
                                        bool lock_flag = false;
                                        // The first choice is the camera's lock-on target when it
                                        // is live and its type is ENEMY or ENEMY_BOSS. The test
                                        // point becomes that character's m_kosi_pos, read through
                                        // m_camera.m_target_chara.
                                        if (m_camera.m_target_chara != null && m_camera.m_target_chara.IsCalc() == true)
                                        {
                                            if (m_camera.m_target_chara_type == ACT_CHARA_TYPE.ENEMY || m_camera.m_target_chara_type == ACT_CHARA_TYPE.ENEMY_BOSS)
                                            {
                                                if (m_camera.m_target_chara != null && m_camera.m_target_chara.IsCalc() == true)
                                                {
                                                    lock_flag = true;
                                                    m_player[p].m_hit_coli_pos = m_camera.m_target_chara.m_model.m_kosi_pos;
                                                }
                                            }
                                        }
                                        // When there is no usable lock-on, the camera's mark is
                                        // tried next. m_target_chara_mark_idx of -1 means no mark,
                                        // and otherwise it indexes m_enemy or m_boss according to
                                        // m_target_chara_mark_type.
                                        if (lock_flag == false)
                                        {
                                            //最接近の敵に当てに行く
                                            if (m_camera.m_target_chara_mark_idx != -1)
                                            {
                                                if (m_camera.m_target_chara_mark_type == ACT_CHARA_TYPE.ENEMY)
                                                {
                                                    if (m_enemy[m_camera.m_target_chara_mark_idx] != null && m_enemy[m_camera.m_target_chara_mark_idx].IsCalc() == true)
                                                    {
                                                        lock_flag = true;
                                                        m_player[p].m_hit_coli_pos = m_enemy[m_camera.m_target_chara_mark_idx].m_model.m_kosi_pos;
                                                    }
                                                }
                                                else if (m_camera.m_target_chara_mark_type == ACT_CHARA_TYPE.ENEMY_BOSS)
                                                {
                                                    if (m_boss[m_camera.m_target_chara_mark_idx] != null && m_boss[m_camera.m_target_chara_mark_idx].IsCalc() == true)
                                                    {
                                                        lock_flag = true;
                                                        m_player[p].m_hit_coli_pos = m_boss[m_camera.m_target_chara_mark_idx].m_model.m_kosi_pos;
                                                    }
                                                }
                                            }
                                        }

                                        // If neither the lock-on nor the mark gives a live target,
                                        // lock_flag stays false and nothing is tested for this
                                        // slot, so the attack reaches no one. Otherwise all
                                        // enemies and all boss parts are tested from the chosen
                                        // point.
                                        if (lock_flag == true)
                                        {
                                            //エネミー
                                            for (int e = 0; e < 40; e++)
                                            {
                                                if (m_enemy[e] != null && m_enemy[e].IsCalc() == true)
                                                {
                                                    // The enemy sphere again uses m_kosi_pos and
                                                    // m_hit_radius, while the attack point is the
                                                    // lock-on position set above.
                                                    Vector3 hit_pos = m_enemy[e].m_model.m_kosi_pos;
                                                    float size = m_enemy[e].m_hit_radius;
                                                    float hit_rot = 0.0f;
                                                    float hit_pow = 0.0f;

                                                    if (CActCharaBase.CalcAttackColi(ref hit_rot, ref hit_pow, attack_hit_data, frame_no, m_player[p].m_hit_coli_pos, nodeRot, hit_pos, size, mul) == true)
                                                    {
                                                        //ダメージ可能かどうか
                                                        if (m_enemy[e].IsDamage(ACT_CHARA_TYPE.PLAYER, p, m_player[p].m_attack_uniq_set[a], (int)attack_p, attack_hit_data) == true)
                                                        {
                                                            if (attack_hit_data.huki_rot_type == ACT_HUKI_MUKI_TYPE.CIRCLE)
                                                            {
                                                                rot_y = hit_rot;
                                                            }
                                                            //ダメージ処理呼ぶよ！
                                                            ACT_DAMAGE_TYPE dmg_type = ACT_DAMAGE_TYPE.NORMAL;
                                                            float plr_rot_y = m_player[p].m_rot_y;
                                                            m_enemy[e].SetDamage(ref dmg_type, p, ACT_CHARA_TYPE.PLAYER, p, (int)attack_p, attack_plr.hit[i], m_player[p].m_attack_uniq_set[a], rot_y, waku_type, skill_idx, plr_rot_y, hit_pow);
                                                            m_player[p].SetHit(ACT_CHARA_TYPE.ENEMY, e, attack_plr, attack_hit_data, dmg_type);
                                                        }
                                                    }
                                                }
                                            }

                                            //エネミーボス
                                            for (int e = 0; e < 5; e++)
                                            {
                                                if (m_boss[e] != null && m_boss[e].IsCalc() == true)
                                                {
                                                    // The boss part loop is the same as the one in the
                                                    // hit_target 0 branch. The only difference is that
                                                    // m_hit_coli_pos now holds the lock-on point instead
                                                    // of the node-built point.
                                                    ActEnemyBossData pData = CActCharaBase.GetActEnemyBossData((ACT_ENB_JOB)m_boss[e].m_job);
                                                    for (int b = 0; b < CActCharaBase.ACT_ENB_PARTS_MAX; b++)
                                                    {
                                                        if (pData.hit[b].node != ACT_NODE.NONE)
                                                        {
                                                            Vector3 hit_pos = m_boss[e].GetNodePos(pData.hit[b].node);
                                                            float size = pData.hit[b].radius;
                                                            float hit_rot = 0.0f;
                                                            float hit_pow = 0.0f;

                                                            if (CActCharaBase.CalcAttackColi(ref hit_rot, ref hit_pow, attack_hit_data, frame_no, m_player[p].m_hit_coli_pos, nodeRot, hit_pos, size, mul) == true)
                                                            {
                                                                //ダメージ可能かどうか
                                                                if (m_boss[e].IsDamage(ACT_CHARA_TYPE.PLAYER, p, m_player[p].m_attack_uniq_set[a], (int)attack_p, attack_hit_data) == true)
                                                                {
                                                                    if (attack_hit_data.huki_rot_type == ACT_HUKI_MUKI_TYPE.CIRCLE)
                                                                    {
                                                                        rot_y = hit_rot;
                                                                    }
                                                                    //ダメージ処理呼ぶよ！
                                                                    ACT_DAMAGE_TYPE dmg_type = ACT_DAMAGE_TYPE.NORMAL;
                                                                    float plr_rot_y = m_player[p].m_rot_y;
                                                                    m_boss[e].SetDamage(ref dmg_type, p, ACT_CHARA_TYPE.PLAYER, p, (int)attack_p, attack_plr.hit[i], m_player[p].m_attack_uniq_set[a], rot_y, b, waku_type, skill_idx, plr_rot_y, hit_pow);
                                                                    m_player[p].SetHit(ACT_CHARA_TYPE.ENEMY_BOSS, 0, attack_plr, attack_hit_data, dmg_type);
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }


        //エネミー攻撃
        for (int e = 0; e < 40; e++)
        {
            // Enemy attack pass. Every live enemy in the 40 slots attacks; unlike the player pass,
            // no ownership test is made on the attacker itself.
            if (m_enemy[e] != null && m_enemy[e].IsCalc() == true)
            {
                for (int a = 0; a < CActCharaBase.ACT_ATTACK_JOB_SET_COUNT_MAX; a++)
                {
                    ActAttackData attack_plr = null;
                    // GetEnemyActAttackEnemyData fills attack_plr by ref for set a; it stays null
                    // for an empty set, which the next check skips.
                    m_enemy[e].GetEnemyActAttackEnemyData(ref attack_plr, a);
                    if (attack_plr != null)
                    {
                        for (int i = 0; i < 4; i++)
                        {
                            if (attack_plr.hit[i] != 0)
                            {
                                // Hit ids are looked up in the enemy hit table, so the same
                                // numeric id can mean a different entry from the one in the player
                                // table.
                                ActAttackHitData attack_hit_data = CActCharaBase.GetActAttackHitData(ACT_CHARA_TYPE.ENEMY, attack_plr.hit[i]);
                                float frame_no = m_enemy[e].m_model.GetMotionFrame();
                                Vector3 base_pos = m_enemy[e].GetNodePos(attack_hit_data.node);
                                Vector3 ofs_pos = Vector3.zero;
                                ofs_pos.Set((float)attack_hit_data.off_x + DBGPRM.HIT_ADD_OFS_X, (float)attack_hit_data.off_y + DBGPRM.HIT_ADD_OFS_Y, (float)attack_hit_data.off_z + DBGPRM.HIT_ADD_OFS_Z);

                                // As in the player pass, rot_y starts at the attacker's facing, is
                                // 0 for a GLOBAL node, and is later replaced by hit_rot after a
                                // CIRCLE hit.
                                float rot_y = m_enemy[e].m_rot_y;
                                if (attack_hit_data.node == ACT_NODE.GLOBAL)
                                {
                                    rot_y = 0.0f;
                                }
                                Quaternion nodeRot = m_enemy[e].GetNodeRotation(attack_hit_data.node);

                                // 当たり判定はエネミーのノードの向きに合わせて回転する
                                Matrix4x4 poseOffset = Matrix4x4.identity;
                                Matrix4x4 poseNode = Matrix4x4.identity;
                                poseOffset.SetTRS(ofs_pos, Quaternion.identity, Vector3.one);
                                poseNode.SetTRS(base_pos, nodeRot, Vector3.one);
                                Matrix4x4 mtx_view = poseNode * poseOffset;
                                // The computed point is stored on the enemy as m_hit_coli_pos, and
                                // each target test for this slot reads it from there.
                                m_enemy[e].m_hit_coli_pos = mtx_view.GetColumn(3);

                                // attack_e is the attack id for set a. It is cast to int for
                                // IsDamage and SetDamage, matching how player attacks pass
                                // attack_p.
                                ACT_ATTACK_EN attack_e = m_enemy[e].GetEnemyActAttackEnemyId(a);

                                // Enemy attacks get no skill scaling, so mul stays 1.0 for every
                                // target in this pass.
                                float mul = 1.0f;
                                //当たり判定を取るプレイヤーを作る
                                if (attack_hit_data.hit_target == 0)
                                {
                                    //プレイヤー
                                    for (int p = 0; p < 6; p++)
                                    {
                                        // Player targets pass the same ownership filter as player
                                        // attackers: the local slot, slots whose m_think_player_id
                                        // is the local index, and ghost slots. Any other player is
                                        // never tested here.
                                        if (m_player[p] != null && m_player[p].IsCalc() == true)
                                        {
                                            // 通常時はCPU、ゴースト用はプレイヤーも！
                                            if ((p == ActDef.m_self_id) || (ActDef.m_self_id == m_player[p].m_think_player_id) || (ActDef.act_load_param.player[p].ghost))
                                            {
                                                Vector3 hit_pos = m_player[p].m_model.m_kosi_pos;
                                                float size = m_player[p].m_hit_radius;
                                                float hit_rot = 0.0f;
                                                float hit_pow = 0.0f;

                                                if (CActCharaBase.CalcAttackColi(ref hit_rot, ref hit_pow, attack_hit_data, frame_no, m_enemy[e].m_hit_coli_pos, nodeRot, hit_pos, size, mul) == true)
                                                {
                                                    //ダメージ可能かどうか
                                                    if (m_player[p].IsDamage(ACT_CHARA_TYPE.ENEMY, e, m_enemy[e].m_attack_uniq_set[a], (int)attack_e, attack_hit_data) == true)
                                                    {
                                                        //瀕死予告
                                                        bool hinshi_flag = false;
                                                        // hinshi_flag is true only when the attacking
                                                        // enemy's m_hp is exactly 0 at the moment of the
                                                        // hit, and it goes to the player's SetDamage.
                                                        if (m_enemy[e].m_hp == 0)
                                                        {
                                                            hinshi_flag = true;
                                                        }
                                                        if (attack_hit_data.huki_rot_type == ACT_HUKI_MUKI_TYPE.CIRCLE)
                                                        {
                                                            rot_y = hit_rot;
                                                        }
                                                        //ダメージ処理呼ぶよ！
                                                        ACT_GUARD_FLAG guard_flag = m_player[p].IsGuard(m_player[p].m_rot_y, rot_y);
                                                        // IsGuard compares the player's facing with rot_y as
                                                        // it stands after any CIRCLE change. Its result is
                                                        // not given to SetDamage; the enemy's SetHit
                                                        // receives it instead.
                                                        ACT_DAMAGE_TYPE dmg_type = ACT_DAMAGE_TYPE.NORMAL;
                                                        // plr_rot_y here holds the attacking enemy's facing,
                                                        // not a player's, and it fills the same argument in
                                                        // which player attacks pass the attacker's yaw.
                                                        float plr_rot_y = m_enemy[e].m_rot_y;
                                                        // The enemy attack carries no skill, so the player's
                                                        // SetDamage receives ACT_SKILL_WAKU.NONE and
                                                        // ACT_PL_SKILL.NONE.
                                                        m_player[p].SetDamage(ref dmg_type, ACT_CHARA_TYPE.ENEMY, e, (int)attack_e, attack_plr.hit[i], m_enemy[e].m_attack_uniq_set[a], rot_y, hinshi_flag, ACT_SKILL_WAKU.NONE, ACT_PL_SKILL.NONE, plr_rot_y, hit_pow);
                                                        // SetHit takes attack_plr by ref, along with the hit
                                                        // entry and the guard result, so the enemy learns
                                                        // whether the player guarded.
                                                        m_enemy[e].SetHit(ref attack_plr, attack_hit_data, guard_flag);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                else if (attack_hit_data.hit_target == ACT_HIT_TGT.MIKATA)
                                {
                                    //エネミー
                                    for (int ee = 0; ee < 40; ee++)
                                    {
                                        // In the MIKATA branch an enemy tests all 40 enemy slots.
                                        // ee == e is not skipped, so IsDamage decides whether the
                                        // attacker itself can be hit.
                                        if (m_enemy[ee] != null && m_enemy[ee].IsCalc() == true)
                                        {
                                            Vector3 hit_pos = m_enemy[ee].m_model.m_kosi_pos;
                                            float size = m_enemy[ee].m_hit_radius;
                                            float hit_rot = 0.0f;
                                            float hit_pow = 0.0f;

                                            if (CActCharaBase.CalcAttackColi(ref hit_rot, ref hit_pow, attack_hit_data, frame_no, m_enemy[e].m_hit_coli_pos, nodeRot, hit_pos, size, mul) == true)
                                            {
                                                //ダメージ可能かどうか
                                                if (m_enemy[ee].IsDamage(ACT_CHARA_TYPE.ENEMY, e, m_enemy[e].m_attack_uniq_set[a], (int)attack_e, attack_hit_data) == true)
                                                {
                                                    //ダメージ処理呼ぶよ！
                                                    ACT_DAMAGE_TYPE dmg_type = ACT_DAMAGE_TYPE.NORMAL;
                                                    if (attack_hit_data.huki_rot_type == ACT_HUKI_MUKI_TYPE.CIRCLE)
                                                    {
                                                        rot_y = hit_rot;
                                                    }
                                                    float plr_rot_y = m_enemy[e].m_rot_y;
                                                    // The enemy SetDamage takes the attacker index e as
                                                    // both its first argument and its source index, with
                                                    // ACT_CHARA_TYPE.ENEMY as the source kind.
                                                    m_enemy[ee].SetDamage(ref dmg_type, e, ACT_CHARA_TYPE.ENEMY, e, (int)attack_e, attack_plr.hit[i], m_enemy[e].m_attack_uniq_set[a], rot_y, ACT_SKILL_WAKU.NONE, ACT_PL_SKILL.NONE, plr_rot_y, hit_pow);
                                                    // Between enemies, no guard is computed; SetHit
                                                    // always receives ACT_GUARD_FLAG.OFF.
                                                    ACT_GUARD_FLAG guard_flag = ACT_GUARD_FLAG.OFF;
                                                    m_enemy[e].SetHit(ref attack_plr, attack_hit_data, guard_flag);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        //エネミーボス攻撃
        for (int e = 0; e < 5; e++)
        {
            // Boss attack pass. Each live boss in the five slots runs its attack sets the same way
            // enemies do, but with the boss data getter and the ENEMY_BOSS hit table.
            if (m_boss[e] != null && m_boss[e].IsCalc() == true)
            {
                for (int a = 0; a < CActCharaBase.ACT_ATTACK_JOB_SET_COUNT_MAX; a++)
                {
                    ActAttackData attack_plr = null;
                    m_boss[e].GetEnemyBossActAttackEnemyBossData(ref attack_plr, a);
                    if (attack_plr != null)
                    {
                        for (int i = 0; i < 4; i++)
                        {
                            if (attack_plr.hit[i] != 0)
                            {
                                ActAttackHitData attack_hit_data = CActCharaBase.GetActAttackHitData(ACT_CHARA_TYPE.ENEMY_BOSS, attack_plr.hit[i]);
                                float frame_no = m_boss[e].m_model.GetMotionFrame();
                                Vector3 base_pos = m_boss[e].GetNodePos(attack_hit_data.node);
                                Vector3 ofs_pos = Vector3.zero;
                                ofs_pos.Set((float)attack_hit_data.off_x + DBGPRM.HIT_ADD_OFS_X, (float)attack_hit_data.off_y + DBGPRM.HIT_ADD_OFS_Y, (float)attack_hit_data.off_z + DBGPRM.HIT_ADD_OFS_Z);

                                float rot_y = m_boss[e].m_rot_y;
                                if (attack_hit_data.node == ACT_NODE.GLOBAL)
                                {
                                    rot_y = 0.0f;
                                }
                                Quaternion nodeRot = m_boss[e].GetNodeRotation(attack_hit_data.node);

                                // 当たり判定はエネミーのノードの向きに合わせて回転する
                                Matrix4x4 poseOffset = Matrix4x4.identity;
                                Matrix4x4 poseNode = Matrix4x4.identity;
                                poseOffset.SetTRS(ofs_pos, Quaternion.identity, Vector3.one);
                                poseNode.SetTRS(base_pos, nodeRot, Vector3.one);
                                Matrix4x4 mtx_view = poseNode * poseOffset;
                                // The boss's own m_hit_coli_pos holds the point, built from
                                // base_pos + nodeRot * ofs_pos as above.
                                m_boss[e].m_hit_coli_pos = mtx_view.GetColumn(3);

                                ACT_ATTACK_ENB attack_e = m_boss[e].GetEnemyBossActAttackEnemyBossId(a);

                                // Boss attacks also keep mul at 1.0, since no skill scaling exists
                                // on this side.
                                float mul = 1.0f;
                                //当たり判定を取るプレイヤーを作る
                                if (attack_hit_data.hit_target == 0)
                                {
                                    //プレイヤー
                                    for (int p = 0; p < 6; p++)
                                    {
                                        if (m_player[p] != null && m_player[p].IsCalc() == true)
                                        {
                                            // 通常時はCPU、ゴースト用はプレイヤーも！
                                            if ((p == ActDef.m_self_id) || (ActDef.m_self_id == m_player[p].m_think_player_id) || (ActDef.act_load_param.player[p].ghost))
                                            {
                                                Vector3 hit_pos = m_player[p].m_model.m_kosi_pos;
                                                float size = m_player[p].m_hit_radius;
                                                float hit_rot = 0.0f;
                                                float hit_pow = 0.0f;

                                                if (CActCharaBase.CalcAttackColi(ref hit_rot, ref hit_pow, attack_hit_data, frame_no, m_boss[e].m_hit_coli_pos, nodeRot, hit_pos, size, mul) == true)
                                                {
                                                    //ダメージ可能かどうか
                                                    if (m_player[p].IsDamage(ACT_CHARA_TYPE.ENEMY_BOSS, e, m_boss[e].m_attack_uniq_set[a], (int)attack_e, attack_hit_data) == true)
                                                    {
                                                        //瀕死予告
                                                        bool hinshi_flag = false;
                                                        // hinshi_flag becomes true only when the attacking
                                                        // boss's m_hp is exactly 0.
                                                        if (m_boss[e].m_hp == 0)
                                                        {
                                                            hinshi_flag = true;
                                                        }
                                                        if (attack_hit_data.huki_rot_type == ACT_HUKI_MUKI_TYPE.CIRCLE)
                                                        {
                                                            rot_y = hit_rot;
                                                        }
                                                        //ダメージ処理呼ぶよ！
                                                        ACT_GUARD_FLAG guard_flag = m_player[p].IsGuard(m_player[p].m_rot_y, rot_y);
                                                        ACT_DAMAGE_TYPE dmg_type = ACT_DAMAGE_TYPE.NORMAL;
                                                        float plr_rot_y = m_boss[e].m_rot_y;
                                                        m_player[p].SetDamage(ref dmg_type, ACT_CHARA_TYPE.ENEMY_BOSS, e, (int)attack_e, attack_plr.hit[i], m_boss[e].m_attack_uniq_set[a], rot_y, hinshi_flag, ACT_SKILL_WAKU.NONE, ACT_PL_SKILL.NONE, plr_rot_y, hit_pow);
                                                        // The boss SetHit receives the guard result that
                                                        // IsGuard computed before the damage call.
                                                        m_boss[e].SetHit(ref attack_plr, attack_hit_data, guard_flag);

                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                else if (attack_hit_data.hit_target == ACT_HIT_TGT.MIKATA)
                                {
                                    //エネミー
                                    for (int ee = 0; ee < 40; ee++)
                                    {
                                        // In the MIKATA branch a boss tests all 40 enemies first
                                        // and then every part of every boss, including its own,
                                        // since ee == e is not excluded.
                                        if (m_enemy[ee] != null && m_enemy[ee].IsCalc() == true)
                                        {
                                            Vector3 hit_pos = m_enemy[ee].m_model.m_kosi_pos;
                                            float size = m_enemy[ee].m_hit_radius;
                                            float hit_rot = 0.0f;
                                            float hit_pow = 0.0f;

                                            if (CActCharaBase.CalcAttackColi(ref hit_rot, ref hit_pow, attack_hit_data, frame_no, m_boss[e].m_hit_coli_pos, nodeRot, hit_pos, size, mul) == true)
                                            {
                                                //ダメージ可能かどうか
                                                if (m_enemy[ee].IsDamage(ACT_CHARA_TYPE.ENEMY_BOSS, e, m_boss[e].m_attack_uniq_set[a], (int)attack_e, attack_hit_data) == true)
                                                {
                                                    //ダメージ処理呼ぶよ！
                                                    ACT_DAMAGE_TYPE dmg_type = ACT_DAMAGE_TYPE.NORMAL;
                                                    if (attack_hit_data.huki_rot_type == ACT_HUKI_MUKI_TYPE.CIRCLE)
                                                    {
                                                        rot_y = hit_rot;
                                                    }
                                                    float plr_rot_y = m_boss[e].m_rot_y;
                                                    // The enemy SetDamage receives e, the boss slot, as
                                                    // both its first argument and its source index, with
                                                    // ENEMY_BOSS as the source kind.
                                                    m_enemy[ee].SetDamage(ref dmg_type, e, ACT_CHARA_TYPE.ENEMY_BOSS, e, (int)attack_e, attack_plr.hit[i], m_boss[e].m_attack_uniq_set[a], rot_y, ACT_SKILL_WAKU.NONE, ACT_PL_SKILL.NONE, plr_rot_y, hit_pow);
                                                    ACT_GUARD_FLAG guard_flag = ACT_GUARD_FLAG.OFF;
                                                    m_boss[e].SetHit(ref attack_plr, attack_hit_data, guard_flag);
                                                }
                                            }
                                        }
                                    }
                                    //エネミーボス
                                    for (int ee = 0; ee < 5; ee++)
                                    {
                                        if (m_boss[ee] != null && m_boss[ee].IsCalc() == true)
                                        {
                                            ActEnemyBossData pData = CActCharaBase.GetActEnemyBossData((ACT_ENB_JOB)m_boss[ee].m_job);
                                            for (int b = 0; b < CActCharaBase.ACT_ENB_PARTS_MAX; b++)
                                            {
                                                if (pData.hit[b].node != ACT_NODE.NONE)
                                                {
                                                    Vector3 hit_pos = m_boss[ee].GetNodePos(pData.hit[b].node);
                                                    // Here the part radius is multiplied by 0.01 before
                                                    // the test, so a table radius of 150 becomes 1.5.
                                                    float hit_size = pData.hit[b].radius * 0.01f;
                                                    float hit_rot = 0.0f;
                                                    float hit_pow = 0.0f;

                                                    if (CActCharaBase.CalcAttackColi(ref hit_rot, ref hit_pow, attack_hit_data, frame_no, m_boss[e].m_hit_coli_pos, nodeRot, hit_pos, hit_size, mul) == true)
                                                    {
                                                        //ダメージ可能かどうか
                                                        if (m_boss[ee].IsDamage(ACT_CHARA_TYPE.ENEMY_BOSS, e, m_boss[e].m_attack_uniq_set[a], (int)attack_e, attack_hit_data) == true)
                                                        {
                                                            if (attack_hit_data.huki_rot_type == ACT_HUKI_MUKI_TYPE.CIRCLE)
                                                            {
                                                                rot_y = hit_rot;
                                                            }
                                                            //ダメージ処理呼ぶよ！
                                                            ACT_GUARD_FLAG guard_flag = ACT_GUARD_FLAG.OFF;
                                                            ACT_DAMAGE_TYPE dmg_type = ACT_DAMAGE_TYPE.NORMAL;
                                                            float plr_rot_y = m_boss[e].m_rot_y;
                                                            // The touched boss receives the part index b, and
                                                            // the attacking boss's SetHit receives a guard flag
                                                            // of OFF.
                                                            m_boss[ee].SetDamage(ref dmg_type, e, ACT_CHARA_TYPE.ENEMY_BOSS, e, (int)attack_e, attack_plr.hit[i], m_boss[e].m_attack_uniq_set[a], rot_y, b, ACT_SKILL_WAKU.NONE, ACT_PL_SKILL.NONE, plr_rot_y, hit_pow);
                                                            m_boss[e].SetHit(ref attack_plr, attack_hit_data, guard_flag);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        //飛び道具
        for (int i = 0; i < CActFlyManager.ACT_FLY_COUNT_MAX; i++)
        {
            // Flying-object pass. Only entries whose flag is PLAY are processed; all other entries
            // in the ACT_FLY_COUNT_MAX slots are ignored.
            if (CActFlyManager.m_fly_data[i].flag == ACT_FLY_FLAG.PLAY)
            {
                // rot_y is declared once per object, so the changes made below carry over across
                // its four hit slots and into its projectile-versus-projectile checks.
                float rot_y = CActFlyManager.m_fly_data[i].rot_y;

                // Objects owned by ENEMY, ENEMY_BOSS or STAGE use the generic attack table.
                // PLAYER-owned objects are handled by the separate if further down, so an object
                // takes at most one of the two paths.
                if (CActFlyManager.m_fly_data[i].owner_type == ACT_CHARA_TYPE.ENEMY || CActFlyManager.m_fly_data[i].owner_type == ACT_CHARA_TYPE.ENEMY_BOSS || CActFlyManager.m_fly_data[i].owner_type == ACT_CHARA_TYPE.STAGE)
                {
                    // The attack data is found from the owner type and the object's attack_id, not
                    // from any character's current attack set.
                    ActAttackData attack_plr = CActCharaBase.GetActAttackData(CActFlyManager.m_fly_data[i].owner_type, CActFlyManager.m_fly_data[i].attack_id);
                    for (int j = 0; j < 4; j++)
                    {
                        if (attack_plr.hit[j] != 0)
                        {
                            ActAttackHitData attack_hit_data = CActCharaBase.GetActAttackHitData(CActFlyManager.m_fly_data[i].owner_type, attack_plr.hit[j]);
                            // frame_no is the object's own frame counter rather than a model
                            // motion frame, and base_pos is its current position.
                            float frame_no = CActFlyManager.m_fly_data[i].frame;
                            Vector3 base_pos = CActFlyManager.m_fly_data[i].pos;
                            Vector3 ofs_pos = Vector3.zero;
                            ofs_pos.Set((float)attack_hit_data.off_x + DBGPRM.HIT_ADD_OFS_X, (float)attack_hit_data.off_y + DBGPRM.HIT_ADD_OFS_Y, (float)attack_hit_data.off_z + DBGPRM.HIT_ADD_OFS_Z);
                            // A yaw of exactly 0 is replaced by 0.01 degrees before fly_rot is
                            // built. The write lands in rot_y itself, so later slots, dmg_rot_y
                            // and this object's projectile checks all see 0.01 as well.
                            if (rot_y == 0) rot_y = 0.01f;
                            // fly_rot is a yaw of rot_y degrees with a 0.0001 degree tilt on x. It
                            // rotates the offset and is passed to CalcAttackColi where body
                            // attacks pass the node rotation.
                            Quaternion fly_rot = Quaternion.Euler(0.0001f, rot_y, 0.0f);
                            Matrix4x4 pose1 = Matrix4x4.identity;
                            Matrix4x4 pose2 = Matrix4x4.identity;
                            pose1.SetTRS(ofs_pos, Quaternion.identity, Vector3.one);
                            pose2.SetTRS(base_pos, fly_rot, Vector3.one);
                            // As with node hits, column 3 is base_pos + fly_rot * ofs_pos.
                            // Example: a position of (0,1,5), a yaw of 180 and an offset of
                            // (0,0,1) give about (0,1,4).
                            Matrix4x4 mtx_view = pose2 * pose1;
                            // The point stays in a local and is never written to any character's
                            // m_hit_coli_pos.
                            Vector3 hit_coli_pos = mtx_view.GetColumn(3);

                            //当たり判定を取るプレイヤーを作る
                            int attack_p_idx = CActFlyManager.m_fly_data[i].attack_id;
                            float mul = 1.0f;
                            // For hit_target 0, player targets use the same ownership filter on
                            // the target slot as the enemy body attacks do.
                            if (attack_hit_data.hit_target == 0)
                            {
                                //プレイヤー
                                for (int p = 0; p < 6; p++)
                                {
                                    if (m_player[p] != null && m_player[p].IsCalc() == true)
                                    {
                                        // 通常時はCPU、ゴースト用はプレイヤーも！
                                        if ((p == ActDef.m_self_id) || (ActDef.m_self_id == m_player[p].m_think_player_id) || (ActDef.act_load_param.player[p].ghost))
                                        {
                                            Vector3 hit_pos = m_player[p].m_model.m_kosi_pos;
                                            float size = m_player[p].m_hit_radius;
                                            float hit_rot = 0.0f;
                                            float hit_pow = 0.0f;

                                            if (CActCharaBase.CalcAttackColi(ref hit_rot, ref hit_pow, attack_hit_data, frame_no, hit_coli_pos, fly_rot, hit_pos, size, mul) == true)
                                            {
                                                //ダメージ可能かどうか
                                                if (m_player[p].IsDamage(CActFlyManager.m_fly_data[i].owner_type, CActFlyManager.m_fly_data[i].owner_idx, CActFlyManager.m_fly_data[i].attack_uniq, attack_p_idx, attack_hit_data) == true)
                                                {
                                                    //瀕死予告
                                                    bool hinshi_flag = false;
                                                    //ダメージ処理呼ぶよ！
                                                    ACT_DAMAGE_TYPE dmg_type = ACT_DAMAGE_TYPE.NORMAL;
                                                    // dmg_rot_y is a copy, so a CIRCLE hit_rot changes
                                                    // only this target's damage yaw. rot_y itself keeps
                                                    // the object's yaw, which may be the substituted
                                                    // 0.01.
                                                    float dmg_rot_y = rot_y;
                                                    if (attack_hit_data.huki_rot_type == ACT_HUKI_MUKI_TYPE.CIRCLE)
                                                    {
                                                        dmg_rot_y = hit_rot;
                                                    }
                                                    // The guard test uses dmg_rot_y, which is the yaw
                                                    // actually sent to SetDamage for this target.
                                                    ACT_GUARD_FLAG guard_flag = m_player[p].IsGuard(m_player[p].m_rot_y, dmg_rot_y);
                                                    // mag_rot_y is computed by ActDef.CalcDeg from the x
                                                    // and z of the object's speed. It fills the argument
                                                    // in which body attacks pass the attacker's m_rot_y.
                                                    float mag_rot_y = ActDef.CalcDeg(CActFlyManager.m_fly_data[i].speed.x, CActFlyManager.m_fly_data[i].speed.z);
                                                    m_player[p].SetDamage(ref dmg_type, CActFlyManager.m_fly_data[i].owner_type, CActFlyManager.m_fly_data[i].owner_idx, attack_p_idx, attack_plr.hit[j], CActFlyManager.m_fly_data[i].attack_uniq, dmg_rot_y, hinshi_flag, ACT_SKILL_WAKU.NONE, ACT_PL_SKILL.NONE, mag_rot_y, hit_pow);
                                                    int owner_idx = CActFlyManager.m_fly_data[i].owner_idx;
                                                    // Only ENEMY and ENEMY_BOSS owners have SetHit
                                                    // called on them, indexed by owner_idx; a
                                                    // STAGE-owned object reports its hit to no one.
                                                    if (CActFlyManager.m_fly_data[i].owner_type == ACT_CHARA_TYPE.ENEMY)
                                                    {
                                                        m_enemy[owner_idx].SetHit(ref attack_plr, attack_hit_data, guard_flag);
                                                    }
                                                    else if (CActFlyManager.m_fly_data[i].owner_type == ACT_CHARA_TYPE.ENEMY_BOSS)
                                                    {
                                                        m_boss[owner_idx].SetHit(ref attack_plr, attack_hit_data, guard_flag);
                                                    }

                                                    //HIT　UP処理
                                                    {
                                                        // Each accepted hit builds a FLY_HIT_COUNT event
                                                        // marked SEND, with the local index as
                                                        // send_player_id, ACTION_BATTLE as unique_id and
                                                        // object i as its payload.
                                                        ActEventBase aeb = new ActEventBase();
                                                        aeb.id = ACT_EVENT.FLY_HIT_COUNT;
                                                        aeb.flag = ACT_EVENT_FLAG.SEND;
                                                        aeb.send_player_id = ActDef.m_self_id;
                                                        aeb.unique_id = (int)ACT_MY_UNIQ_ID.ACTION_BATTLE;
                                                        //パケット作成
                                                        int packet_length = CActEventMgr.s_act_event_size_tbl[(byte)aeb.id];
                                                        // AllocHGlobal returns unmanaged memory that the
                                                        // collector does not reclaim. It is freed right
                                                        // after PushEvent, so PushEvent has to be finished
                                                        // with pb by the time it returns.
                                                        System.IntPtr pb = System.Runtime.InteropServices.Marshal.AllocHGlobal(packet_length);

                                                        ActEvent_FLY_HIT_COUNT aev = new ActEvent_FLY_HIT_COUNT();
                                                        aev.fly_idx = i;
                                                        // fDeleteOld is false because the block is freshly
                                                        // allocated and holds no earlier structure whose
                                                        // contents would need releasing.
                                                        System.Runtime.InteropServices.Marshal.StructureToPtr(aev, pb, false);
                                                        CActEventMgr.PushEvent(aeb, pb);
                                                        if (System.IntPtr.Zero != pb)
                                                        {
                                                            System.Runtime.InteropServices.Marshal.FreeHGlobal(pb);
                                                        }
                                                        // The event is then applied on this side with the
                                                        // managed aeb and aev, after pb has already been
                                                        // freed, so this call never touches the unmanaged
                                                        // copy.
                                                        CActFlyManager.Event_FLY_HIT_COUNT(aeb, aev);
                                                    }

                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else if (attack_hit_data.hit_target == ACT_HIT_TGT.MIKATA)
                            {
                                //エネミー
                                for (int e = 0; e < 40; e++)
                                {
                                    // In the MIKATA branch, objects owned by enemies, bosses or
                                    // the stage test the 40 enemy slots only; bosses are not
                                    // tested here.
                                    if (m_enemy[e] != null && m_enemy[e].IsCalc() == true)
                                    {
                                        Vector3 hit_pos = m_enemy[e].m_model.m_kosi_pos;
                                        float size = m_enemy[e].m_hit_radius;
                                        float hit_rot = 0.0f;
                                        float hit_pow = 0.0f;

                                        if (CActCharaBase.CalcAttackColi(ref hit_rot, ref hit_pow, attack_hit_data, frame_no, hit_coli_pos, fly_rot, hit_pos, size, mul) == true)
                                        {
                                            //ダメージ可能かどうか
                                            if (m_enemy[e].IsDamage(CActFlyManager.m_fly_data[i].owner_type, CActFlyManager.m_fly_data[i].owner_idx, CActFlyManager.m_fly_data[i].attack_uniq, attack_p_idx, attack_hit_data) == true)
                                            {
                                                //ダメージ処理呼ぶよ！
                                                ACT_DAMAGE_TYPE dmg_type = ACT_DAMAGE_TYPE.NORMAL;
                                                float dmg_rot_y = rot_y;
                                                if (attack_hit_data.huki_rot_type == ACT_HUKI_MUKI_TYPE.CIRCLE)
                                                {
                                                    dmg_rot_y = hit_rot;
                                                }
                                                float mag_rot_y = ActDef.CalcDeg(CActFlyManager.m_fly_data[i].speed.x, CActFlyManager.m_fly_data[i].speed.z);
                                                // The enemy SetDamage receives the object index i as
                                                // its first argument and ACT_CHARA_TYPE.ENEMY as the
                                                // source kind whatever the owner type is, with
                                                // owner_idx as the source index.
                                                m_enemy[e].SetDamage(ref dmg_type, i, ACT_CHARA_TYPE.ENEMY, CActFlyManager.m_fly_data[i].owner_idx, attack_p_idx, attack_plr.hit[j], CActFlyManager.m_fly_data[i].attack_uniq, dmg_rot_y, ACT_SKILL_WAKU.NONE, ACT_PL_SKILL.NONE, mag_rot_y, hit_pow);
                                                int owner_idx = CActFlyManager.m_fly_data[i].owner_idx;
                                                // The owner's SetHit gets a guard flag of OFF, and
                                                // again only ENEMY and ENEMY_BOSS owners receive it.
                                                ACT_GUARD_FLAG guard_flag = ACT_GUARD_FLAG.OFF;
                                                if (CActFlyManager.m_fly_data[i].owner_type == ACT_CHARA_TYPE.ENEMY)
                                                {
                                                    m_enemy[owner_idx].SetHit(ref attack_plr, attack_hit_data, guard_flag);
                                                }
                                                else if (CActFlyManager.m_fly_data[i].owner_type == ACT_CHARA_TYPE.ENEMY_BOSS)
                                                {
                                                    m_boss[owner_idx].SetHit(ref attack_plr, attack_hit_data, guard_flag);
                                                }

                                                //HIT　UP処理
                                                {
                                                    // As in the player branch, the hit sends and locally
                                                    // applies one FLY_HIT_COUNT event for object i.
                                                    ActEventBase aeb = new ActEventBase();
                                                    aeb.id = ACT_EVENT.FLY_HIT_COUNT;
                                                    aeb.flag = ACT_EVENT_FLAG.SEND;
                                                    aeb.send_player_id = ActDef.m_self_id;
                                                    aeb.unique_id = (int)ACT_MY_UNIQ_ID.ACTION_BATTLE;
                                                    //パケット作成
                                                    int packet_length = CActEventMgr.s_act_event_size_tbl[(byte)aeb.id];
                                                    System.IntPtr pb = System.Runtime.InteropServices.Marshal.AllocHGlobal(packet_length);

                                                    ActEvent_FLY_HIT_COUNT aev = new ActEvent_FLY_HIT_COUNT();
                                                    aev.fly_idx = i;
                                                    System.Runtime.InteropServices.Marshal.StructureToPtr(aev, pb, false);
                                                    CActEventMgr.PushEvent(aeb, pb);
                                                    if (System.IntPtr.Zero != pb)
                                                    {
                                                        System.Runtime.InteropServices.Marshal.FreeHGlobal(pb);
                                                    }
                                                    CActFlyManager.Event_FLY_HIT_COUNT(aeb, aev);
                                                }

                                            }
                                        }
                                    }
                                }

                            }

                            //プレイヤーの飛び道具との当たり判定
                            for (int f = 0; f < CActFlyManager.ACT_FLY_COUNT_MAX; f++)
                            {
                                // This projectile-versus-projectile block sits inside the
                                // non-empty slot check for j, so it runs once for each used hit
                                // slot of object i. Every other live object f is a candidate.
                                if (f != i && CActFlyManager.m_fly_data[f].flag == ACT_FLY_FLAG.PLAY)
                                {
                                    // The fly data for f, looked up by its owner type and fly_id,
                                    // decides whether f takes part: coli must be 1 and the owner
                                    // must be PLAYER.
                                    ActAttackFlyData attack_scf_data = CActFlyManager.GetActAttackFlyData(CActFlyManager.m_fly_data[f].owner_type, CActFlyManager.m_fly_data[f].fly_id);
                                    if (attack_scf_data.coli == 1 && CActFlyManager.m_fly_data[f].owner_type == ACT_CHARA_TYPE.PLAYER)
                                    {
                                        ActAttackData attack_scf = CActCharaBase.GetActAttackData(CActFlyManager.m_fly_data[f].owner_type, CActFlyManager.m_fly_data[f].attack_id);
                                        // Each of f's four hit slots with a non-zero id is checked
                                        // on its own, so one pair of objects can match more than
                                        // once per call.
                                        for (int k = 0; k < 4; k++)
                                        {
                                            if (attack_scf.hit[k] != 0)
                                            {
                                                ActAttackHitData attack_hit_data_scf = CActCharaBase.GetActAttackHitData(CActFlyManager.m_fly_data[f].owner_type, attack_scf.hit[k]);
                                                // f's own frame, position and offset define where
                                                // its hit shape sits and whether it is active.
                                                float frame_no_scf = CActFlyManager.m_fly_data[f].frame;
                                                Vector3 base_pos_scf = CActFlyManager.m_fly_data[f].pos;
                                                Vector3 ofs_pos_scf = Vector3.zero;
                                                ofs_pos_scf.Set((float)attack_hit_data_scf.off_x + DBGPRM.HIT_ADD_OFS_X, (float)attack_hit_data_scf.off_y + DBGPRM.HIT_ADD_OFS_Y, (float)attack_hit_data_scf.off_z + DBGPRM.HIT_ADD_OFS_Z);

                                                // The yaw used to rotate f's offset is rot_y of
                                                // object i, after the 0 to 0.01 substitution, rather
                                                // than f's stored yaw.
                                                if (rot_y == 0) rot_y = 0.01f;
                                                Quaternion scf_rot = Quaternion.Euler(0.0001f, rot_y, 0.0f);

                                                Matrix4x4 pose_scf1 = Matrix4x4.identity;
                                                Matrix4x4 pose_scf2 = Matrix4x4.identity;
                                                pose_scf1.SetTRS(ofs_pos_scf, Quaternion.identity, Vector3.one);
                                                pose_scf2.SetTRS(base_pos_scf, scf_rot, Vector3.one);

                                                Matrix4x4 mtx_view2 = pose_scf2 * pose_scf1;
                                                // hit_coli_pos_scf is f's point, computed as f's
                                                // position plus the rotated offset, like the other
                                                // fly points.
                                                Vector3 hit_coli_pos_scf = mtx_view2.GetColumn(3);

                                                // f's target radius comes straight from its hit
                                                // entry's radius, unscaled.
                                                float size_scf = attack_hit_data_scf.radius;
                                                float hit_rot_scf = 0.0f;
                                                float hit_pow_scf = 0.0f;

                                                // There are two gates. f's frame must lie inside its
                                                // entry's start_f to end_f range inclusive, so
                                                // start_f 3 and end_f 10 accept frames 3 to 10. Then
                                                // CalcAttackColi must report a touch, using object
                                                // i's hit entry, frame, point and rotation against
                                                // f's point and radius. The && short-circuits, so
                                                // nothing is tested outside f's range.
                                                if (attack_hit_data_scf.start_f <= frame_no_scf && frame_no_scf <= attack_hit_data_scf.end_f && CActCharaBase.CalcAttackColi(ref hit_rot_scf, ref hit_pow_scf, attack_hit_data, frame_no, hit_coli_pos, fly_rot, hit_coli_pos_scf, size_scf, mul))
                                                {
                                                    //飛び道具削除
                                                    {
                                                        // On contact two FLY_HIT_COUNT events are sent and
                                                        // applied, the first with fly_idx i and the second
                                                        // with fly_idx f, so both objects are counted.
                                                        ActEventBase aeb = new ActEventBase();
                                                        aeb.id = ACT_EVENT.FLY_HIT_COUNT;
                                                        aeb.flag = ACT_EVENT_FLAG.SEND;
                                                        aeb.send_player_id = ActDef.m_self_id;
                                                        aeb.unique_id = (int)ACT_MY_UNIQ_ID.ACTION_BATTLE;
                                                        //パケット作成
                                                        int packet_length = CActEventMgr.s_act_event_size_tbl[(byte)aeb.id];
                                                        System.IntPtr pb = System.Runtime.InteropServices.Marshal.AllocHGlobal(packet_length);

                                                        ActEvent_FLY_HIT_COUNT aev = new ActEvent_FLY_HIT_COUNT();
                                                        aev.fly_idx = i;
                                                        System.Runtime.InteropServices.Marshal.StructureToPtr(aev, pb, false);
                                                        CActEventMgr.PushEvent(aeb, pb);
                                                        if (System.IntPtr.Zero != pb)
                                                        {
                                                            System.Runtime.InteropServices.Marshal.FreeHGlobal(pb);
                                                        }
                                                        CActFlyManager.Event_FLY_HIT_COUNT(aeb, aev);
                                                    }

                                                    //HIT　UP処理
                                                    {
                                                        ActEventBase aeb = new ActEventBase();
                                                        aeb.id = ACT_EVENT.FLY_HIT_COUNT;
                                                        aeb.flag = ACT_EVENT_FLAG.SEND;
                                                        aeb.send_player_id = ActDef.m_self_id;
                                                        aeb.unique_id = (int)ACT_MY_UNIQ_ID.ACTION_BATTLE;
                                                        //パケット作成
                                                        int packet_length = CActEventMgr.s_act_event_size_tbl[(byte)aeb.id];
                                                        System.IntPtr pb = System.Runtime.InteropServices.Marshal.AllocHGlobal(packet_length);

                                                        ActEvent_FLY_HIT_COUNT aev = new ActEvent_FLY_HIT_COUNT();
                                                        // This second event names f, the player-owned object
                                                        // that was touched.
                                                        aev.fly_idx = f;
                                                        System.Runtime.InteropServices.Marshal.StructureToPtr(aev, pb, false);
                                                        CActEventMgr.PushEvent(aeb, pb);
                                                        if (System.IntPtr.Zero != pb)
                                                        {
                                                            System.Runtime.InteropServices.Marshal.FreeHGlobal(pb);
                                                        }
                                                        CActFlyManager.Event_FLY_HIT_COUNT(aeb, aev);
                                                    }

                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                }
                // PLAYER-owned objects take this path. Their attack data comes from the player
                // attack table, indexed by attack_id cast to ACT_ATTACK_PL.
                if (CActFlyManager.m_fly_data[i].owner_type == ACT_CHARA_TYPE.PLAYER)
                {
                    ActAttackData attack_plr = CActCharaBase.GetActAttackPlayerData((ACT_ATTACK_PL)CActFlyManager.m_fly_data[i].attack_id);
                    for (int j = 0; j < 4; j++)
                    {
                        if (attack_plr.hit[j] != 0)
                        {
                            // Hit ids here are looked up in the PLAYER hit table regardless of
                            // what the generic table would hold for the same id.
                            ActAttackHitData attack_hit_data = CActCharaBase.GetActAttackHitData(ACT_CHARA_TYPE.PLAYER, attack_plr.hit[j]);
                            float frame_no = CActFlyManager.m_fly_data[i].frame;
                            Vector3 base_pos = CActFlyManager.m_fly_data[i].pos;
                            Vector3 ofs_pos = Vector3.zero;
                            ofs_pos.Set((float)attack_hit_data.off_x + DBGPRM.HIT_ADD_OFS_X, (float)attack_hit_data.off_y + DBGPRM.HIT_ADD_OFS_Y, (float)attack_hit_data.off_z + DBGPRM.HIT_ADD_OFS_Z);
                            // The same 0 to 0.01 yaw substitution is applied, and it persists in
                            // rot_y across the object's slots.
                            if (rot_y == 0) rot_y = 0.01f;
                            // A yaw that is NaN or infinite calls ActDef.DEBUG_BREAK and is
                            // replaced with 0. That 0 is not bumped for the current slot, but the
                            // check above turns it into 0.01 on the next used slot.
                            if (float.IsNaN(rot_y) || float.IsNegativeInfinity(rot_y) || float.IsPositiveInfinity(rot_y))
                            {
                                ActDef.DEBUG_BREAK();
                                rot_y = 0f;
                            }

                            // fly_rot is built from the cleaned yaw, so Quaternion.Euler never
                            // receives NaN or infinity here.
                            Quaternion fly_rot = Quaternion.Euler(0.0001f, rot_y, 0.0f);
                            Matrix4x4 pose1 = Matrix4x4.identity;
                            Matrix4x4 pose2 = Matrix4x4.identity;
                            pose1.SetTRS(ofs_pos, Quaternion.identity, Vector3.one);
                            pose2.SetTRS(base_pos, fly_rot, Vector3.one);
                            Matrix4x4 mtx_view = pose2 * pose1;
                            // As in the enemy-owned branch, the point is the object's position
                            // plus fly_rot times the offset and is kept in a local.
                            Vector3 hit_coli_pos = mtx_view.GetColumn(3);

                            //当たり判定を取るプレイヤーを作る
                            int attack_p_idx = CActFlyManager.m_fly_data[i].attack_id;

                            // waku_type stays NONE on this path; it is set to NONE again a few
                            // lines down, and both the enemy and player SetDamage calls receive
                            // NONE.
                            ACT_SKILL_WAKU waku_type = ACT_SKILL_WAKU.NONE;
                            // owner_idx indexes m_player and act_load_param.player below. A value
                            // outside 0 to 5 calls DEBUG_BREAK and falls back to 0, so 7 or -1
                            // turns into slot 0.
                            int owner_idx = CActFlyManager.m_fly_data[i].owner_idx;
                            if (owner_idx < 0 || owner_idx >= 6)
                            {
                                ActDef.DEBUG_BREAK();
                                owner_idx = 0;
                            }
                            waku_type = ACT_SKILL_WAKU.NONE;
                            // The skill id is kept on the fly data. It is passed to the enemy and
                            // boss SetDamage calls and to the MYSELF and MIKATA players.
                            ACT_PL_SKILL skill_idx = CActFlyManager.m_fly_data[i].skill_id;

                            // mul stays 1.0 for projectiles; the skill RANGE scaling applies only
                            // to body attacks.
                            float mul = 1.0f;

                            // For hit_target 0 the targets are all enemies, all boss parts, and
                            // other players in player-battle mode, each tested from the object's
                            // point.
                            if (attack_hit_data.hit_target == 0)
                            {
                                //エネミーに当てる場合、自分が本体なら判定を取る
                                for (int e = 0; e < 40; e++)
                                {
                                    // The ownership test here looks at the owner slot, not the
                                    // target. It gives the same answer for every enemy, so when
                                    // the owner fails it no enemy is tested.
                                    if (m_enemy[e] != null && m_enemy[e].IsCalc() == true)
                                    {
                                        // 通常時はCPU、ゴースト用はプレイヤーも！
                                        if ((owner_idx == ActDef.m_self_id) || (ActDef.m_self_id == m_player[owner_idx].m_think_player_id) || (ActDef.act_load_param.player[owner_idx].ghost))
                                        {
                                            Vector3 hit_pos = m_enemy[e].m_model.m_kosi_pos;
                                            float size = m_enemy[e].m_hit_radius;
                                            float hit_rot = 0.0f;
                                            float hit_pow = 0.0f;

                                            if (CActCharaBase.CalcAttackColi(ref hit_rot, ref hit_pow, attack_hit_data, frame_no, hit_coli_pos, fly_rot, hit_pos, size, mul) == true)
                                            {
                                                //ダメージ可能かどうか
                                                if (m_enemy[e].IsDamage(CActFlyManager.m_fly_data[i].owner_type, owner_idx, CActFlyManager.m_fly_data[i].attack_uniq, attack_p_idx, attack_hit_data) == true)
                                                {
                                                    //ダメージ処理呼ぶよ！
                                                    ACT_DAMAGE_TYPE dmg_type = ACT_DAMAGE_TYPE.NORMAL;
                                                    // dmg_rot_y starts from the stored rot_y of the fly
                                                    // data, the value before the 0 to 0.01 and NaN
                                                    // changes, and a CIRCLE hit replaces it with
                                                    // hit_rot.
                                                    float dmg_rot_y = CActFlyManager.m_fly_data[i].rot_y;
                                                    if (attack_hit_data.huki_rot_type == ACT_HUKI_MUKI_TYPE.CIRCLE)
                                                    {
                                                        dmg_rot_y = hit_rot;
                                                    }
                                                    float mag_rot_y = ActDef.CalcDeg(CActFlyManager.m_fly_data[i].speed.x, CActFlyManager.m_fly_data[i].speed.z);
                                                    // The enemy SetDamage gets owner_idx as both its
                                                    // first argument and its source index, together with
                                                    // the owner type and the object's attack_uniq.
                                                    m_enemy[e].SetDamage(ref dmg_type, owner_idx, CActFlyManager.m_fly_data[i].owner_type, owner_idx, attack_p_idx, attack_plr.hit[j], CActFlyManager.m_fly_data[i].attack_uniq, dmg_rot_y, waku_type, skill_idx, mag_rot_y, hit_pow);
                                                    // The owning player's SetHit records the kind ENEMY
                                                    // and index e, so hits made by the projectile count
                                                    // as the owner's.
                                                    m_player[owner_idx].SetHit(ACT_CHARA_TYPE.ENEMY, e, attack_plr, attack_hit_data, dmg_type);

                                                    //HIT　UP処理
                                                    {
                                                        ActEventBase aeb = new ActEventBase();
                                                        aeb.id = ACT_EVENT.FLY_HIT_COUNT;
                                                        aeb.flag = ACT_EVENT_FLAG.SEND;
                                                        // Here send_player_id is the owner's slot rather
                                                        // than the local index.
                                                        aeb.send_player_id = owner_idx;
                                                        aeb.unique_id = (int)ACT_MY_UNIQ_ID.ACTION_BATTLE;
                                                        //パケット作成
                                                        int packet_length = CActEventMgr.s_act_event_size_tbl[(byte)aeb.id];
                                                        System.IntPtr pb = System.Runtime.InteropServices.Marshal.AllocHGlobal(packet_length);

                                                        ActEvent_FLY_HIT_COUNT aev = new ActEvent_FLY_HIT_COUNT();
                                                        aev.fly_idx = i;
                                                        System.Runtime.InteropServices.Marshal.StructureToPtr(aev, pb, false);
                                                        CActEventMgr.PushEvent(aeb, pb);
                                                        if (System.IntPtr.Zero != pb)
                                                        {
                                                            System.Runtime.InteropServices.Marshal.FreeHGlobal(pb);
                                                        }
                                                        CActFlyManager.Event_FLY_HIT_COUNT(aeb, aev);
                                                    }

                                                }
                                            }
                                        }
                                    }
                                }

                                //エネミーボス
                                for (int e = 0; e < 5; e++)
                                {
                                    if (m_boss[e] != null && m_boss[e].IsCalc() == true)
                                    {
                                        // 通常時はCPU、ゴースト用はプレイヤーも！
                                        if ((owner_idx == ActDef.m_self_id) || (ActDef.m_self_id == m_player[owner_idx].m_think_player_id) || (ActDef.act_load_param.player[owner_idx].ghost))
                                        {
                                            // Boss parts are scanned as in the body attack pass,
                                            // and the ownership test on the owner gates the whole
                                            // boss.
                                            for (int b = 0; b < CActCharaBase.ACT_ENB_PARTS_MAX; b++)
                                            {
                                                // The boss data is fetched again on each part
                                                // iteration. It gives the same row for every b,
                                                // since m_job does not change inside the loop.
                                                ActEnemyBossData pData = CActCharaBase.GetActEnemyBossData((ACT_ENB_JOB)m_boss[e].m_job);
                                                if (pData.hit[b].node != ACT_NODE.NONE)
                                                {
                                                    Vector3 hit_pos = m_boss[e].GetNodePos(pData.hit[b].node);
                                                    float size = pData.hit[b].radius;
                                                    float hit_rot = 0.0f;
                                                    float hit_pow = 0.0f;

                                                    if (CActCharaBase.CalcAttackColi(ref hit_rot, ref hit_pow, attack_hit_data, frame_no, hit_coli_pos, fly_rot, hit_pos, size, mul) == true)
                                                    {
                                                        //ダメージ可能かどうか
                                                        if (m_boss[e].IsDamage(CActFlyManager.m_fly_data[i].owner_type, owner_idx, CActFlyManager.m_fly_data[i].attack_uniq, attack_p_idx, attack_hit_data) == true)
                                                        {
                                                            //ダメージ処理呼ぶよ！
                                                            ACT_DAMAGE_TYPE dmg_type = ACT_DAMAGE_TYPE.NORMAL;
                                                            float dmg_rot_y = CActFlyManager.m_fly_data[i].rot_y;
                                                            if (attack_hit_data.huki_rot_type == ACT_HUKI_MUKI_TYPE.CIRCLE)
                                                            {
                                                                dmg_rot_y = hit_rot;
                                                            }
                                                            float mag_rot_y = ActDef.CalcDeg(CActFlyManager.m_fly_data[i].speed.x, CActFlyManager.m_fly_data[i].speed.z);
                                                            // The boss SetDamage gets the part index b, and the
                                                            // owner's SetHit below gets the boss slot e.
                                                            m_boss[e].SetDamage(ref dmg_type, owner_idx, CActFlyManager.m_fly_data[i].owner_type, owner_idx, attack_p_idx, attack_plr.hit[j], CActFlyManager.m_fly_data[i].attack_uniq, dmg_rot_y, b, waku_type, skill_idx, mag_rot_y, hit_pow);
                                                            m_player[owner_idx].SetHit(ACT_CHARA_TYPE.ENEMY_BOSS, e, attack_plr, attack_hit_data, dmg_type);

                                                            //HIT　UP処理
                                                            {
                                                                ActEventBase aeb = new ActEventBase();
                                                                aeb.id = ACT_EVENT.FLY_HIT_COUNT;
                                                                aeb.flag = ACT_EVENT_FLAG.SEND;
                                                                aeb.send_player_id = owner_idx;
                                                                aeb.unique_id = (int)ACT_MY_UNIQ_ID.ACTION_BATTLE;
                                                                //パケット作成
                                                                int packet_length = CActEventMgr.s_act_event_size_tbl[(byte)aeb.id];
                                                                System.IntPtr pb = System.Runtime.InteropServices.Marshal.AllocHGlobal(packet_length);

                                                                ActEvent_FLY_HIT_COUNT aev = new ActEvent_FLY_HIT_COUNT();
                                                                aev.fly_idx = i;
                                                                System.Runtime.InteropServices.Marshal.StructureToPtr(aev, pb, false);
                                                                CActEventMgr.PushEvent(aeb, pb);
                                                                if (System.IntPtr.Zero != pb)
                                                                {
                                                                    System.Runtime.InteropServices.Marshal.FreeHGlobal(pb);
                                                                }
                                                                CActFlyManager.Event_FLY_HIT_COUNT(aeb, aev);
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                                //マルチ対戦モードのときはプレイヤーに当たり判定する
                                if (m_is_player_battle == true)
                                {
                                    //プレイヤー
                                    for (int e = 0; e < 6; e++)
                                    {
                                        // In player-battle mode the owner is excluded by e !=
                                        // owner_idx. The ownership test then applies to the target
                                        // slot e, unlike the enemy and boss loops above, which
                                        // test the owner.
                                        if (m_player[e] != null && e != owner_idx && m_player[e].IsCalc() == true)
                                        {
                                            // 通常時はCPU、ゴースト用はプレイヤーも！
                                            if ((e == ActDef.m_self_id) || (ActDef.m_self_id == m_player[e].m_think_player_id) || (ActDef.act_load_param.player[e].ghost))
                                            {
                                                Vector3 hit_pos = m_player[e].m_model.m_kosi_pos;
                                                float size = m_player[e].m_hit_radius;
                                                float hit_rot = 0.0f;
                                                float hit_pow = 0.0f;

                                                if (CActCharaBase.CalcAttackColi(ref hit_rot, ref hit_pow, attack_hit_data, frame_no, hit_coli_pos, fly_rot, hit_pos, size, mul) == true)
                                                {
                                                    //ダメージ可能かどうか
                                                    if (m_player[e].IsDamage(CActFlyManager.m_fly_data[i].owner_type, CActFlyManager.m_fly_data[i].owner_idx, CActFlyManager.m_fly_data[i].attack_uniq, attack_p_idx, attack_hit_data) == true)
                                                    {
                                                        //ダメージ処理呼ぶよ！
                                                        bool hinshi_flag = false;
                                                        ACT_DAMAGE_TYPE dmg_type = ACT_DAMAGE_TYPE.NORMAL;
                                                        // Here dmg_rot_y starts from rot_y, which may be the
                                                        // substituted 0.01, and not from the fly data's
                                                        // stored yaw.
                                                        float dmg_rot_y = rot_y;
                                                        if (attack_hit_data.huki_rot_type == ACT_HUKI_MUKI_TYPE.CIRCLE)
                                                        {
                                                            dmg_rot_y = hit_rot;
                                                        }
                                                        float mag_rot_y = ActDef.CalcDeg(CActFlyManager.m_fly_data[i].speed.x, CActFlyManager.m_fly_data[i].speed.z);
                                                        // Player targets in player-battle mode get
                                                        // hinshi_flag false and no skill information, even
                                                        // though skill_idx is known on this path.
                                                        m_player[e].SetDamage(ref dmg_type, CActFlyManager.m_fly_data[i].owner_type, CActFlyManager.m_fly_data[i].owner_idx, attack_p_idx, attack_plr.hit[j], CActFlyManager.m_fly_data[i].attack_uniq, dmg_rot_y, hinshi_flag, ACT_SKILL_WAKU.NONE, ACT_PL_SKILL.NONE, mag_rot_y, hit_pow);
                                                        m_player[owner_idx].SetHit(ACT_CHARA_TYPE.PLAYER, e, attack_plr, attack_hit_data, dmg_type);

                                                        //HIT　UP処理
                                                        {
                                                            ActEventBase aeb = new ActEventBase();
                                                            aeb.id = ACT_EVENT.FLY_HIT_COUNT;
                                                            aeb.flag = ACT_EVENT_FLAG.SEND;
                                                            // The event for a player-battle hit carries the
                                                            // local index as send_player_id.
                                                            aeb.send_player_id = ActDef.m_self_id;
                                                            aeb.unique_id = (int)ACT_MY_UNIQ_ID.ACTION_BATTLE;
                                                            //パケット作成
                                                            int packet_length = CActEventMgr.s_act_event_size_tbl[(byte)aeb.id];
                                                            System.IntPtr pb = System.Runtime.InteropServices.Marshal.AllocHGlobal(packet_length);

                                                            ActEvent_FLY_HIT_COUNT aev = new ActEvent_FLY_HIT_COUNT();
                                                            aev.fly_idx = i;
                                                            System.Runtime.InteropServices.Marshal.StructureToPtr(aev, pb, false);
                                                            CActEventMgr.PushEvent(aeb, pb);
                                                            if (System.IntPtr.Zero != pb)
                                                            {
                                                                System.Runtime.InteropServices.Marshal.FreeHGlobal(pb);
                                                            }
                                                            CActFlyManager.Event_FLY_HIT_COUNT(aeb, aev);
                                                        }

                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else if (attack_hit_data.hit_target == ACT_HIT_TGT.MYSELF)
                            {
                                //自分
                                int attack_p = ActDef.m_self_id;
                                // 通常時はCPU、ゴースト用はプレイヤーも！
                                if ((CActFlyManager.m_fly_data[i].owner_idx == ActDef.m_self_id) || (ActDef.m_self_id == m_player[attack_p].m_think_player_id) || (ActDef.act_load_param.player[attack_p].ghost))
                                {
                                    // The target is m_player[ActDef.m_self_id], and attack_p names
                                    // that slot, not an attack id. It is accepted when the
                                    // object's owner is the local index, when that slot's
                                    // m_think_player_id equals the local index, or when that slot
                                    // is a ghost.
                                    Vector3 hit_pos = m_player[attack_p].m_model.m_kosi_pos;
                                    float size = m_player[attack_p].m_hit_radius;
                                    float hit_rot = 0.0f;
                                    float hit_pow = 0.0f;

                                    if (CActCharaBase.CalcAttackColi(ref hit_rot, ref hit_pow, attack_hit_data, frame_no, hit_coli_pos, fly_rot, hit_pos, size, mul) == true)
                                    {
                                        //ダメージ可能かどうか
                                        if (m_player[attack_p].IsDamage(CActFlyManager.m_fly_data[i].owner_type, owner_idx, CActFlyManager.m_fly_data[i].attack_uniq, attack_p_idx, attack_hit_data) == true)
                                        {
                                            //ダメージ処理呼ぶよ！
                                            ACT_DAMAGE_TYPE dmg_type = ACT_DAMAGE_TYPE.NORMAL;
                                            bool hinshi_flag = false;
                                            float dmg_rot_y = CActFlyManager.m_fly_data[i].rot_y;
                                            if (attack_hit_data.huki_rot_type == ACT_HUKI_MUKI_TYPE.CIRCLE)
                                            {
                                                dmg_rot_y = hit_rot;
                                            }
                                            float mag_rot_y = ActDef.CalcDeg(CActFlyManager.m_fly_data[i].speed.x, CActFlyManager.m_fly_data[i].speed.z);
                                            // The local player receives PLAYER as the source kind
                                            // with owner_idx, and waku_type and skill_idx are
                                            // passed through.
                                            m_player[attack_p].SetDamage(ref dmg_type, ACT_CHARA_TYPE.PLAYER, owner_idx, attack_p_idx, attack_plr.hit[j], CActFlyManager.m_fly_data[i].attack_uniq, dmg_rot_y, hinshi_flag, waku_type, skill_idx, mag_rot_y, hit_pow);
                                            // The owner's SetHit names the local slot attack_p as
                                            // the target.
                                            m_player[owner_idx].SetHit(ACT_CHARA_TYPE.PLAYER, attack_p, attack_plr, attack_hit_data, dmg_type);

                                            //HIT　UP処理
                                            {
                                                ActEventBase aeb = new ActEventBase();
                                                aeb.id = ACT_EVENT.FLY_HIT_COUNT;
                                                aeb.flag = ACT_EVENT_FLAG.SEND;
                                                // send_player_id is the owner's slot, the same as in
                                                // the enemy and boss hits of this path.
                                                aeb.send_player_id = owner_idx;
                                                aeb.unique_id = (int)ACT_MY_UNIQ_ID.ACTION_BATTLE;
                                                //パケット作成
                                                int packet_length = CActEventMgr.s_act_event_size_tbl[(byte)aeb.id];
                                                System.IntPtr pb = System.Runtime.InteropServices.Marshal.AllocHGlobal(packet_length);

                                                ActEvent_FLY_HIT_COUNT aev = new ActEvent_FLY_HIT_COUNT();
                                                aev.fly_idx = i;
                                                System.Runtime.InteropServices.Marshal.StructureToPtr(aev, pb, false);
                                                CActEventMgr.PushEvent(aeb, pb);
                                                if (System.IntPtr.Zero != pb)
                                                {
                                                    System.Runtime.InteropServices.Marshal.FreeHGlobal(pb);
                                                }
                                                CActFlyManager.Event_FLY_HIT_COUNT(aeb, aev);
                                            }

                                        }
                                    }
                                }
                            }
                            else if (attack_hit_data.hit_target == ACT_HIT_TGT.MIKATA)
                            {
                                //プレイヤーに当てる場合
                                for (int e = 0; e < 6; e++)
                                {
                                    // In the MIKATA branch every live player is a candidate,
                                    // including the owner. A slot passes when the owner is local,
                                    // or when the target slot is think-controlled by the local
                                    // index or is a ghost.
                                    if (m_player[e] != null && m_player[e].IsCalc() == true)
                                    {
                                        // 通常時はCPU、ゴースト用はプレイヤーも！
                                        if ((CActFlyManager.m_fly_data[i].owner_idx == ActDef.m_self_id) || (ActDef.m_self_id == m_player[e].m_think_player_id) || (ActDef.act_load_param.player[e].ghost))
                                        {
                                            Vector3 hit_pos = m_player[e].m_model.m_kosi_pos;
                                            float size = m_player[e].m_hit_radius;
                                            float hit_rot = 0.0f;
                                            float hit_pow = 0.0f;

                                            if (CActCharaBase.CalcAttackColi(ref hit_rot, ref hit_pow, attack_hit_data, frame_no, hit_coli_pos, fly_rot, hit_pos, size, mul) == true)
                                            {
                                                //ダメージ可能かどうか
                                                if (m_player[e].IsDamage(CActFlyManager.m_fly_data[i].owner_type, owner_idx, CActFlyManager.m_fly_data[i].attack_uniq, attack_p_idx, attack_hit_data) == true)
                                                {
                                                    //ダメージ処理呼ぶよ！
                                                    ACT_DAMAGE_TYPE dmg_type = ACT_DAMAGE_TYPE.NORMAL;
                                                    bool hinshi_flag = false;
                                                    float dmg_rot_y = CActFlyManager.m_fly_data[i].rot_y;
                                                    if (attack_hit_data.huki_rot_type == ACT_HUKI_MUKI_TYPE.CIRCLE)
                                                    {
                                                        dmg_rot_y = hit_rot;
                                                    }
                                                    float mag_rot_y = ActDef.CalcDeg(CActFlyManager.m_fly_data[i].speed.x, CActFlyManager.m_fly_data[i].speed.z);
                                                    // Each touched player receives the object's
                                                    // skill_idx along with owner_idx as the source
                                                    // index.
                                                    m_player[e].SetDamage(ref dmg_type, ACT_CHARA_TYPE.PLAYER, owner_idx, attack_p_idx, attack_plr.hit[j], CActFlyManager.m_fly_data[i].attack_uniq, dmg_rot_y, hinshi_flag, waku_type, skill_idx, mag_rot_y, hit_pow);
                                                    m_player[owner_idx].SetHit(ACT_CHARA_TYPE.PLAYER, e, attack_plr, attack_hit_data, dmg_type);

                                                    //HIT　UP処理
                                                    {
                                                        ActEventBase aeb = new ActEventBase();
                                                        aeb.id = ACT_EVENT.FLY_HIT_COUNT;
                                                        aeb.flag = ACT_EVENT_FLAG.SEND;
                                                        aeb.send_player_id = owner_idx;
                                                        aeb.unique_id = (int)ACT_MY_UNIQ_ID.ACTION_BATTLE;
                                                        //パケット作成
                                                        int packet_length = CActEventMgr.s_act_event_size_tbl[(byte)aeb.id];
                                                        System.IntPtr pb = System.Runtime.InteropServices.Marshal.AllocHGlobal(packet_length);

                                                        ActEvent_FLY_HIT_COUNT aev = new ActEvent_FLY_HIT_COUNT();
                                                        aev.fly_idx = i;
                                                        System.Runtime.InteropServices.Marshal.StructureToPtr(aev, pb, false);
                                                        CActEventMgr.PushEvent(aeb, pb);
                                                        if (System.IntPtr.Zero != pb)
                                                        {
                                                            System.Runtime.InteropServices.Marshal.FreeHGlobal(pb);
                                                        }
                                                        CActFlyManager.Event_FLY_HIT_COUNT(aeb, aev);
                                                    }

                                                }
                                            }
                                        }
                                    }
                                }

                            }
                            //飛び道具対飛び道具の攻撃判定
                            {
                                //判定ループ
                                for (int j_e = 0; j_e < CActFlyManager.ACT_FLY_COUNT_MAX; j_e++)
                                {
                                    //自分と違う　かつ　飛び道具であれば
                                    if (j_e != i && CActFlyManager.m_fly_data[j_e].flag == ACT_FLY_FLAG.PLAY)
                                    {
                                        // The second projectile pairing runs for each used slot j,
                                        // whatever hit_target is. It looks at other live objects
                                        // owned by ENEMY, ENEMY_BOSS or STAGE whose fly data has
                                        // coli 1. The same pair is also reached from the other
                                        // side, when the enemy-side object is the outer index, and
                                        // there its own hit entry does the testing.
                                        ActAttackFlyData at_scf_data = CActFlyManager.GetActAttackFlyData(CActFlyManager.m_fly_data[j_e].owner_type, CActFlyManager.m_fly_data[j_e].fly_id);
                                        //コリジョンONなら
                                        if (at_scf_data.coli == 1)
                                        {
                                            if (CActFlyManager.m_fly_data[j_e].owner_type == ACT_CHARA_TYPE.ENEMY || CActFlyManager.m_fly_data[j_e].owner_type == ACT_CHARA_TYPE.ENEMY_BOSS || CActFlyManager.m_fly_data[j_e].owner_type == ACT_CHARA_TYPE.STAGE)
                                            {
                                                // The other object's attack data comes from the
                                                // generic table by its owner type and attack_id, and
                                                // each used slot of it is tried.
                                                ActAttackData attack_scf = CActCharaBase.GetActAttackData(CActFlyManager.m_fly_data[j_e].owner_type, CActFlyManager.m_fly_data[j_e].attack_id);
                                                for (int k = 0; k < 4; k++)
                                                {
                                                    if (attack_scf.hit[k] != 0)
                                                    {
                                                        ActAttackHitData attack_hit_data_scf = CActCharaBase.GetActAttackHitData(CActFlyManager.m_fly_data[j_e].owner_type, attack_scf.hit[k]);
                                                        float frame_no_scf = CActFlyManager.m_fly_data[j_e].frame;
                                                        Vector3 base_pos_scf = CActFlyManager.m_fly_data[j_e].pos;
                                                        Vector3 ofs_pos_scf = Vector3.zero;
                                                        ofs_pos_scf.Set((float)attack_hit_data_scf.off_x + DBGPRM.HIT_ADD_OFS_X, (float)attack_hit_data_scf.off_y + DBGPRM.HIT_ADD_OFS_Y, (float)attack_hit_data_scf.off_z + DBGPRM.HIT_ADD_OFS_Z);

                                                        // As in the first pairing, the other object's offset
                                                        // is rotated by rot_y of object i.
                                                        if (rot_y == 0) rot_y = 0.01f;
                                                        Quaternion scf_rot = Quaternion.Euler(0.0001f, rot_y, 0.0f);

                                                        Matrix4x4 pose_scf1 = Matrix4x4.identity;
                                                        Matrix4x4 pose_scf2 = Matrix4x4.identity;
                                                        pose_scf1.SetTRS(ofs_pos_scf, Quaternion.identity, Vector3.one);
                                                        pose_scf2.SetTRS(base_pos_scf, scf_rot, Vector3.one);
                                                        Matrix4x4 mtx_view2 = pose_scf2 * pose_scf1;
                                                        Vector3 hit_coli_pos_scf = mtx_view2.GetColumn(3);

                                                        // The other object's hit entry radius is used
                                                        // unscaled as the size of the target sphere.
                                                        float size_scf = attack_hit_data_scf.radius;
                                                        float hit_rot_scf = 0.0f;
                                                        float hit_pow_scf = 0.0f;

                                                        // The gate is the same as before: j_e's frame must
                                                        // lie inside its start_f to end_f range, and object
                                                        // i's entry, frame, point and rotation must touch
                                                        // j_e's point and radius.
                                                        if (attack_hit_data_scf.start_f <= frame_no_scf && frame_no_scf <= attack_hit_data_scf.end_f && CActCharaBase.CalcAttackColi(ref hit_rot_scf, ref hit_pow_scf, attack_hit_data, frame_no, hit_coli_pos, fly_rot, hit_coli_pos_scf, size_scf, mul))
                                                        {
                                                            //飛び道具削除
                                                            {
                                                                // A contact sends and applies a FLY_HIT_COUNT for
                                                                // object i, with the local index as send_player_id.
                                                                ActEventBase aeb = new ActEventBase();
                                                                aeb.id = ACT_EVENT.FLY_HIT_COUNT;
                                                                aeb.flag = ACT_EVENT_FLAG.SEND;
                                                                aeb.send_player_id = ActDef.m_self_id;
                                                                aeb.unique_id = (int)ACT_MY_UNIQ_ID.ACTION_BATTLE;
                                                                //パケット作成
                                                                int packet_length = CActEventMgr.s_act_event_size_tbl[(byte)aeb.id];
                                                                System.IntPtr pb = System.Runtime.InteropServices.Marshal.AllocHGlobal(packet_length);

                                                                ActEvent_FLY_HIT_COUNT aev = new ActEvent_FLY_HIT_COUNT();
                                                                aev.fly_idx = i;
                                                                System.Runtime.InteropServices.Marshal.StructureToPtr(aev, pb, false);
                                                                CActEventMgr.PushEvent(aeb, pb);
                                                                if (System.IntPtr.Zero != pb)
                                                                {
                                                                    System.Runtime.InteropServices.Marshal.FreeHGlobal(pb);
                                                                }
                                                                CActFlyManager.Event_FLY_HIT_COUNT(aeb, aev);
                                                            }


                                                            //HIT　UP処理
                                                            {
                                                                // A second FLY_HIT_COUNT is then sent and applied
                                                                // for j_e, so both objects in the pair are counted
                                                                // once per matching slot.
                                                                ActEventBase aeb = new ActEventBase();
                                                                aeb.id = ACT_EVENT.FLY_HIT_COUNT;
                                                                aeb.flag = ACT_EVENT_FLAG.SEND;
                                                                aeb.send_player_id = ActDef.m_self_id;
                                                                aeb.unique_id = (int)ACT_MY_UNIQ_ID.ACTION_BATTLE;
                                                                //パケット作成
                                                                int packet_length = CActEventMgr.s_act_event_size_tbl[(byte)aeb.id];
                                                                System.IntPtr pb = System.Runtime.InteropServices.Marshal.AllocHGlobal(packet_length);

                                                                ActEvent_FLY_HIT_COUNT aev = new ActEvent_FLY_HIT_COUNT();
                                                                aev.fly_idx = j_e;
                                                                System.Runtime.InteropServices.Marshal.StructureToPtr(aev, pb, false);
                                                                CActEventMgr.PushEvent(aeb, pb);
                                                                if (System.IntPtr.Zero != pb)
                                                                {
                                                                    System.Runtime.InteropServices.Marshal.FreeHGlobal(pb);
                                                                }
                                                                CActFlyManager.Event_FLY_HIT_COUNT(aeb, aev);
                                                            }

                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}

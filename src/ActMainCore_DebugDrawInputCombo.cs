/*
 * Draws debug shapes for the attack hit zones that are live on the current frame, feeds keyboard
 * and on-screen stick input into the shared pad state in ActDef, keeps the combo counter, and
 * swaps the character in slot 0 for testing. The attack drawing reads each character's motion
 * frame and looks up its attack and hit data. It then turns each live zone's node position and
 * offset into a world position and places a pooled sphere or capsule there, leaving character
 * sphere slot 0 to DebugDrawCharaColiOff. Combo state lives in ActDef.act_sim_data: SetCombo
 * raises it and restarts the timer, ExecCombo runs the timer down each frame, and InitCombo clears
 * it. The debug change methods release the old occupant of slot 0 before building, loading and
 * initialising a new one, and then point the camera at its model.
 */
using UnityEngine;

public partial class ActMainCore : MonoBehaviour
{
	/// <summary>
	/// Draws the attack hit zones active on the current motion frame for players, enemies, bosses
	/// and projectiles. Each character's pool is hidden first and then only live zones are shown
	/// again.
	/// </summary>
	void DebugDrawAttackColi()
	{
		// If any of the three character arrays is null, the whole method returns, so projectile
		// zones are not drawn either.
		if (ActMainCore.m_player == null)
		{
			return;
		}
		if (ActMainCore.m_enemy == null)
		{
			return;
		}
		if (ActMainCore.m_boss == null)
		{
			return;
		}
		// Returns early when the local player slot is empty, so nothing is drawn for anyone in
		// that case.
		CActPlayer actPlayer = ActMainCore.m_player[ActDef.m_self_id];
		if (actPlayer == null)
		{
			return;
		}

		// When DEBUG_SPHERE is off, no renderer is touched at all, so shapes enabled on an earlier
		// call keep whatever state they had.
		if (DBGPRM.DEBUG_SPHERE)
		{
			// Only the six player slots are scanned. A slot that is null or not calculating is
			// skipped entirely, so its pool is not hidden on this call.
			for (int i = 0; i < 6; i++)
			{
				if (ActMainCore.m_player[i] != null && ActMainCore.m_player[i].IsCalc() == true)
				{
					// Sphere 0 is skipped here and starts the fill index at 1.
					// DebugDrawCharaColiOff is what turns that sphere off.
					for (int j = 1; j < CActCharaBase.DEBUG_SPHERE_MAX; j++)
					{
						ActMainCore.m_player[i].m_debug_sphere[j].renderer.enabled = false;
					}
					// Capsules have no reserved slot, so the whole capsule pool is hidden and
					// filled from index 0.
					for (int k = 0; k < CActCharaBase.DEBUG_CAPSULE_MAX; k++)
					{
						ActMainCore.m_player[i].m_debug_capsule[k].renderer.enabled = false;
					}
					// Both indexes run across every attack set and hit entry of this character in
					// this call. Each drawn zone takes the next free slot in its pool.
					int sphere_idx = 1;
					int capsule_idx = 0;
					// The job's scale is used only to turn the sphere radius into a local
					// diameter.
					ActPlayerData pl_data = CActCharaBase.GetActPlayerData((ACT_PL_JOB)ActMainCore.m_player[i].m_job);
					// Every attack set index is tried, and only the sets for which the lookup
					// returns true are drawn.
					for (int l = 0; l < CActCharaBase.ACT_ATTACK_JOB_SET_COUNT_MAX; l++)
					{
						ActAttackData atk_job = default(ActAttackData);
						if (ActMainCore.m_player[i].GetPlayerActAttackPlayerData(ref atk_job, l) == true)
						{
							// Each attack holds up to four hit entries. An entry of 0 is empty and
							// is skipped.
							for (int m = 0; m < 4; m++)
							{
								if (atk_job.hit[m] != 0)
								{
									ActAttackHitData atk_hit = CActCharaBase.GetActAttackHitData(ACT_CHARA_TYPE.PLAYER, (int)atk_job.hit[m]);
									// The window is inclusive at both ends. For example, start_f
									// 10 and end_f 14 with zero offsets draw on frames 10 to 14,
									// and HIT_ADD_START_FRAME -2 moves the start to 8.
									int now_frame = ActMainCore.m_player[i].m_model.GetMotionFrame();
									// The DBGPRM frame offsets widen or shift the shown window
									// without changing the hit data itself.
									if (now_frame >= atk_hit.start_f + DBGPRM.HIT_ADD_START_FRAME &&
										now_frame <= atk_hit.end_f + DBGPRM.HIT_ADD_END_FRAME)
									{
										// Hit shapes other than sphere and capsule are skipped and
										// take no pool slot.
										if (atk_hit.katati == ACT_ATTACK_COLI_TYPE.SPHERE ||
											atk_hit.katati == ACT_ATTACK_COLI_TYPE.CAPSULE)
										{
											// Diameter is divided by the model scale. For example,
											// radius 0.5 at scale 2 gives 0.5 * 2 / 2 = 0.5.
											float rad = (atk_hit.radius + DBGPRM.HIT_ADD_RADIUS) * 2.0f / pl_data.scale;
											Vector3 n_pos = ActMainCore.m_player[i].GetNodePos(atk_hit.node);
											Vector3 l_pos = Vector3.zero;
											l_pos.Set(atk_hit.off_x + DBGPRM.HIT_ADD_OFS_X, atk_hit.off_y + DBGPRM.HIT_ADD_OFS_Y, atk_hit.off_z + DBGPRM.HIT_ADD_OFS_Z);
											Quaternion r_node = Quaternion.identity;
											// For a GLOBAL node the rotation stays identity, so
											// the offset is applied along world axes instead of
											// turning with a bone.
											if (atk_hit.node == ACT_NODE.GLOBAL)
											{
												r_node = Quaternion.identity;
											}
											else
											{
												r_node = ActMainCore.m_player[i].GetNodeRotation(atk_hit.node);
											}

											// offScale starts as the uniform diameter. Spheres use
											// it as is, and capsules overwrite all three
											// components further down.
											Matrix4x4 offsetM = Matrix4x4.identity;
											Matrix4x4 nodeM = Matrix4x4.identity;
											Vector3 offScale = Vector3.one;
											offScale.Set(rad, rad, rad);
											offsetM.SetTRS(l_pos, Quaternion.identity, Vector3.one);
											nodeM.SetTRS(n_pos, r_node, Vector3.one);
											// Node times offset puts the offset in the node's
											// local space, so it turns with the node. Column 3 of
											// the product is the world position.
											Matrix4x4 mulM = nodeM * offsetM;

											// For example, a node at (1, 0, 0) turned 90 degrees
											// about Y with offset (0, 0, 1) gives a world position
											// of (2, 0, 0).
											Vector3 p_pos = mulM.GetColumn(3);

											// Hits aimed at the camera target are drawn at that
											// player's waist. If the target is not a live player,
											// they fall back to this player's waist.
											if (atk_hit.hit_target == ACT_HIT_TGT.TO_TARGET_MASTER)
											{
												bool is_pos_update = false;
												if (ActMainCore.m_camera.m_target_chara != null && ActMainCore.m_camera.m_target_chara.IsCalc() == true)
												{
													int n = ActMainCore.m_camera.m_target_chara_idx;
													if (ActMainCore.m_camera.m_target_chara_type == ACT_CHARA_TYPE.PLAYER &&
														ActMainCore.m_player[n] != null && ActMainCore.m_player[n].IsCalc() == true)
													{
														is_pos_update = true;
														p_pos = ActMainCore.m_player[n].m_model.m_kosi_pos;
													}
												}
												if (is_pos_update == false)
												{
													p_pos = ActMainCore.m_player[i].m_model.m_kosi_pos;
												}
											}
											// The node position and offset are discarded here as
											// well, and the zone is drawn at this player's own
											// waist.
											if (atk_hit.hit_target == ACT_HIT_TGT.MYSELF)
											{
												p_pos = ActMainCore.m_player[i].m_model.m_kosi_pos;
											}

											if (atk_hit.katati == ACT_ATTACK_COLI_TYPE.SPHERE)
											{
												ActMainCore.m_player[i].m_debug_sphere[sphere_idx].renderer.enabled = true;
												ActMainCore.m_player[i].m_debug_sphere[sphere_idx].transform.position = p_pos;
												ActMainCore.m_player[i].m_debug_sphere[sphere_idx].transform.localScale = offScale;
												// Position was fixed above, so this rotation only
												// orients the sphere mesh. It uses the node rotation
												// even for GLOBAL, tipped 90 degrees about X.
												ActMainCore.m_player[i].m_debug_sphere[sphere_idx].transform.rotation = ActMainCore.m_player[i].GetNodeRotation(atk_hit.node) * Quaternion.AngleAxis(90.0f, Vector3.right);
												sphere_idx++;
												// Once the pool is full, the last slot keeps being
												// overwritten, so extra zones replace one another
												// instead of running past the array.
												if (sphere_idx >= CActCharaBase.DEBUG_SPHERE_MAX)
												{
													sphere_idx = (CActCharaBase.DEBUG_SPHERE_MAX - 1);
												}
											}
											else
											{
												// カプセル
												ActMainCore.m_player[i].m_debug_capsule[capsule_idx].renderer.enabled = true;
												ActMainCore.m_player[i].m_debug_capsule[capsule_idx].transform.position = p_pos;
												// Tipping 90 degrees about X turns the local Y axis,
												// which the height scale stretches, onto the node's
												// Z axis before the node rotation is applied.
												ActMainCore.m_player[i].m_debug_capsule[capsule_idx].transform.rotation = ActMainCore.m_player[i].GetNodeRotation(atk_hit.node) * Quaternion.AngleAxis(90.0f, Vector3.right);
												// Capsule scale uses the raw radius and half the
												// height, without the model-scale division the
												// sphere uses.
												offScale.x = (atk_hit.radius + DBGPRM.HIT_ADD_RADIUS);
												// For example, radius 0.3 and height 2 with zero
												// debug additions give a capsule scale of (0.3, 1.0,
												// 0.3).
												offScale.y = (atk_hit.height + DBGPRM.HIT_ADD_HEIGHT) * 0.5f;
												offScale.z = (atk_hit.radius + DBGPRM.HIT_ADD_RADIUS);
												ActMainCore.m_player[i].m_debug_capsule[capsule_idx].transform.localScale = offScale;
												capsule_idx++;
												if (capsule_idx >= CActCharaBase.DEBUG_CAPSULE_MAX)
												{
													capsule_idx = (CActCharaBase.DEBUG_CAPSULE_MAX - 1);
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

			// The 40 enemy slots follow the player steps but have no hit-target handling. A zone
			// aimed at a target or at the enemy itself is still drawn at its node offset.
			for (int i = 0; i < 40; i++)
			{
				if (ActMainCore.m_enemy[i] != null && ActMainCore.m_enemy[i].IsCalc() == true)
				{
					for (int j = 1; j < CActCharaBase.DEBUG_SPHERE_MAX; j++)
					{
						ActMainCore.m_enemy[i].m_debug_sphere[j].renderer.enabled = false;
					}
					for (int k = 0; k < CActCharaBase.DEBUG_CAPSULE_MAX; k++)
					{
						ActMainCore.m_enemy[i].m_debug_capsule[k].renderer.enabled = false;
					}
					int sphere_idx = 1;
					int capsule_idx = 0;
					// Enemy data comes from the enemy table, and its scale divides the sphere
					// diameter just as the player scale does.
					ActEnemyData en_data = CActCharaBase.GetActEnemyData((ACT_EN_JOB)ActMainCore.m_enemy[i].m_job);
					for (int j = 0; j < CActCharaBase.ACT_ATTACK_JOB_SET_COUNT_MAX; j++)
					{
						ActAttackData atk_job = default(ActAttackData);
						if (ActMainCore.m_enemy[i].GetEnemyActAttackEnemyData(ref atk_job, j) == true)
						{
							for (int k = 0; k < 4; k++)
							{
								if (atk_job.hit[k] != 0)
								{
									ActAttackHitData atk_hit = CActCharaBase.GetActAttackHitData(ACT_CHARA_TYPE.ENEMY, (int)atk_job.hit[k]);
									int now_frame = ActMainCore.m_enemy[i].m_model.GetMotionFrame();
									if (now_frame >= atk_hit.start_f + DBGPRM.HIT_ADD_START_FRAME &&
										now_frame <= atk_hit.end_f + DBGPRM.HIT_ADD_END_FRAME)
									{
										if (atk_hit.katati == ACT_ATTACK_COLI_TYPE.SPHERE ||
											atk_hit.katati == ACT_ATTACK_COLI_TYPE.CAPSULE)
										{
											// Same diameter rule as for players. For example,
											// radius 1 at enemy scale 4 gives 1 * 2 / 4 = 0.5.
											float rad = (atk_hit.radius + DBGPRM.HIT_ADD_RADIUS) * 2.0f / en_data.scale;
											Vector3 n_pos = ActMainCore.m_enemy[i].GetNodePos(atk_hit.node);
											Vector3 l_pos = Vector3.zero;
											l_pos.Set(atk_hit.off_x + DBGPRM.HIT_ADD_OFS_X, atk_hit.off_y + DBGPRM.HIT_ADD_OFS_Y, atk_hit.off_z + DBGPRM.HIT_ADD_OFS_Z);
											Quaternion r_node = Quaternion.identity;
											if (atk_hit.node == ACT_NODE.GLOBAL)
											{
												r_node = Quaternion.identity;
											}
											else
											{
												r_node = ActMainCore.m_enemy[i].GetNodeRotation(atk_hit.node);
											}

											Matrix4x4 offsetM = Matrix4x4.identity;
											Matrix4x4 nodeM = Matrix4x4.identity;
											Vector3 offScale = Vector3.one;
											offScale.Set(rad, rad, rad);
											offsetM.SetTRS(l_pos, Quaternion.identity, Vector3.one);
											nodeM.SetTRS(n_pos, r_node, Vector3.one);
											Matrix4x4 mulM = nodeM * offsetM;

											Vector3 p_pos = mulM.GetColumn(3);
											if (atk_hit.katati == ACT_ATTACK_COLI_TYPE.SPHERE)
											{
												ActMainCore.m_enemy[i].m_debug_sphere[sphere_idx].renderer.enabled = true;
												ActMainCore.m_enemy[i].m_debug_sphere[sphere_idx].transform.position = p_pos;
												ActMainCore.m_enemy[i].m_debug_sphere[sphere_idx].transform.localScale = offScale;
												ActMainCore.m_enemy[i].m_debug_sphere[sphere_idx].transform.rotation = ActMainCore.m_enemy[i].GetNodeRotation(atk_hit.node) * Quaternion.AngleAxis(90.0f, Vector3.right);
												sphere_idx++;
												if (sphere_idx >= CActCharaBase.DEBUG_SPHERE_MAX)
												{
													sphere_idx = (CActCharaBase.DEBUG_SPHERE_MAX - 1);
												}
											}
											else
											{
												ActMainCore.m_enemy[i].m_debug_capsule[capsule_idx].renderer.enabled = true;
												ActMainCore.m_enemy[i].m_debug_capsule[capsule_idx].transform.position = p_pos;
												ActMainCore.m_enemy[i].m_debug_capsule[capsule_idx].transform.rotation = ActMainCore.m_enemy[i].GetNodeRotation(atk_hit.node) * Quaternion.AngleAxis(90.0f, Vector3.right);
												offScale.x = (atk_hit.radius + DBGPRM.HIT_ADD_RADIUS);
												offScale.y = (atk_hit.height + DBGPRM.HIT_ADD_HEIGHT) * 0.5f;
												offScale.z = (atk_hit.radius + DBGPRM.HIT_ADD_RADIUS);
												ActMainCore.m_enemy[i].m_debug_capsule[capsule_idx].transform.localScale = offScale;
												capsule_idx++;
												if (capsule_idx >= CActCharaBase.DEBUG_CAPSULE_MAX)
												{
													capsule_idx = (CActCharaBase.DEBUG_CAPSULE_MAX - 1);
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
			// Boss positions come back as Vector4 and are narrowed to Vector3 when they are
			// assigned to the transform.
			for (int i = 0; i < 5; i++)
			{
				// The five boss slots follow the enemy steps, with boss table data and the
				// ENEMY_BOSS hit table.
				if (ActMainCore.m_boss[i] != null && ActMainCore.m_boss[i].IsCalc() == true)
				{
					for (int j = 1; j < CActCharaBase.DEBUG_SPHERE_MAX; j++)
					{
						ActMainCore.m_boss[i].m_debug_sphere[j].renderer.enabled = false;
					}
					for (int k = 0; k < CActCharaBase.DEBUG_CAPSULE_MAX; k++)
					{
						ActMainCore.m_boss[i].m_debug_capsule[k].renderer.enabled = false;
					}
					int sphere_idx = 1;
					int capsule_idx = 0;
					// The boss job is read from m_job, and its scale divides the sphere diameter.
					ActEnemyBossData en_data = CActCharaBase.GetActEnemyBossData((ACT_ENB_JOB)ActMainCore.m_boss[i].m_job);
					for (int j = 0; j < CActCharaBase.ACT_ATTACK_JOB_SET_COUNT_MAX; j++)
					{
						ActAttackData atk_job = default(ActAttackData);
						if (ActMainCore.m_boss[i].GetEnemyBossActAttackEnemyBossData(ref atk_job, j) == true)
						{
							for (int k = 0; k < 4; k++)
							{
								if (atk_job.hit[k] != 0)
								{
									ActAttackHitData atk_hit = CActCharaBase.GetActAttackHitData(ACT_CHARA_TYPE.ENEMY_BOSS, (int)atk_job.hit[k]);
									int now_frame = ActMainCore.m_boss[i].m_model.GetMotionFrame();
									if (now_frame >= atk_hit.start_f + DBGPRM.HIT_ADD_START_FRAME &&
										now_frame <= atk_hit.end_f + DBGPRM.HIT_ADD_END_FRAME)
									{
										if (atk_hit.katati == ACT_ATTACK_COLI_TYPE.SPHERE ||
											atk_hit.katati == ACT_ATTACK_COLI_TYPE.CAPSULE)
										{
											float rad = (atk_hit.radius + DBGPRM.HIT_ADD_RADIUS) * 2.0f / en_data.scale;
											Vector3 n_pos = ActMainCore.m_boss[i].GetNodePos(atk_hit.node);
											Vector3 l_pos = Vector3.zero;
											l_pos.Set(atk_hit.off_x + DBGPRM.HIT_ADD_OFS_X, atk_hit.off_y + DBGPRM.HIT_ADD_OFS_Y, atk_hit.off_z + DBGPRM.HIT_ADD_OFS_Z);
											Quaternion r_node = Quaternion.identity;
											if (atk_hit.node == ACT_NODE.GLOBAL)
											{
												r_node = Quaternion.identity;
											}
											else
											{
												r_node = ActMainCore.m_boss[i].GetNodeRotation(atk_hit.node);
											}

											Matrix4x4 offsetM = Matrix4x4.identity;
											Matrix4x4 nodeM = Matrix4x4.identity;
											Vector3 offScale = Vector3.one;
											offScale.Set(rad, rad, rad);
											offsetM.SetTRS(l_pos, Quaternion.identity, Vector3.one);
											nodeM.SetTRS(n_pos, r_node, Vector3.one);
											Matrix4x4 mulM = nodeM * offsetM;

											Vector4 p_pos = mulM.GetColumn(3);

											if (atk_hit.katati == ACT_ATTACK_COLI_TYPE.SPHERE)
											{
												ActMainCore.m_boss[i].m_debug_sphere[sphere_idx].renderer.enabled = true;
												ActMainCore.m_boss[i].m_debug_sphere[sphere_idx].transform.position = p_pos;
												ActMainCore.m_boss[i].m_debug_sphere[sphere_idx].transform.localScale = offScale;
												ActMainCore.m_boss[i].m_debug_sphere[sphere_idx].transform.rotation = ActMainCore.m_boss[i].GetNodeRotation(atk_hit.node) * Quaternion.AngleAxis(90.0f, Vector3.right);
												sphere_idx++;
												if (sphere_idx >= CActCharaBase.DEBUG_SPHERE_MAX)
												{
													sphere_idx = (CActCharaBase.DEBUG_SPHERE_MAX - 1);
												}
											}
											else
											{
												// カプセル
												ActMainCore.m_boss[i].m_debug_capsule[capsule_idx].renderer.enabled = true;
												ActMainCore.m_boss[i].m_debug_capsule[capsule_idx].transform.position = p_pos;
												ActMainCore.m_boss[i].m_debug_capsule[capsule_idx].transform.rotation = ActMainCore.m_boss[i].GetNodeRotation(atk_hit.node) * Quaternion.AngleAxis(90.0f, Vector3.right);
												offScale.x = (atk_hit.radius + DBGPRM.HIT_ADD_RADIUS);
												offScale.y = (atk_hit.height + DBGPRM.HIT_ADD_HEIGHT) * 0.5f;
												offScale.z = (atk_hit.radius + DBGPRM.HIT_ADD_RADIUS);
												ActMainCore.m_boss[i].m_debug_capsule[capsule_idx].transform.localScale = offScale;
												capsule_idx++;
												if (capsule_idx >= CActCharaBase.DEBUG_CAPSULE_MAX)
												{
													capsule_idx = (CActCharaBase.DEBUG_CAPSULE_MAX - 1);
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

			//フライデータ
			for (int i = 0; i < CActFlyManager.ACT_FLY_COUNT_MAX; i++)
			{
				// The pools of every projectile slot are hidden, whatever its state, so a
				// projectile that has stopped playing loses its zones on the next call.
				for (int j = 0; j < CActFlyManager.DEBUG_SPHERE_MAX; j++)
				{
					// Projectile pool entries may be null, so every slot is checked before it is
					// hidden.
					if (CActFlyManager.m_fly_data[i].m_debug_sphere[j] != null)
					{
						CActFlyManager.m_fly_data[i].m_debug_sphere[j].renderer.enabled = false;
					}
				}
				for (int j = 0; j < CActFlyManager.DEBUG_CAPSULE_MAX; j++)
				{
					if (CActFlyManager.m_fly_data[i].m_debug_capsule[j] != null)
					{
						CActFlyManager.m_fly_data[i].m_debug_capsule[j].renderer.enabled = false;
					}
				}
				// Only projectiles in the PLAY state draw new zones.
				if (CActFlyManager.m_fly_data[i].flag == ACT_FLY_FLAG.PLAY)
				{
					// Projectile pools have no reserved slot, so both indexes start at 0.
					int sphere_idx = 0;
					int capsule_idx = 0;
					// The yaw is read once per projectile. The zero nudge below changes this local
					// copy, so later hit entries of the same projectile also see 0.01.
					float rot = CActFlyManager.m_fly_data[i].rot_y;
					// A projectile has a single attack, looked up from its owner type and attack
					// id, so there is no loop over attack sets here.
					ActAttackData atk_job = CActCharaBase.GetActAttackData(CActFlyManager.m_fly_data[i].owner_type, CActFlyManager.m_fly_data[i].attack_id);
					for (int j = 0; j < 4; j++)
					{
						if (atk_job.hit[j] != 0)
						{
							ActAttackHitData atk_hit = CActCharaBase.GetActAttackHitData(CActFlyManager.m_fly_data[i].owner_type, (int)atk_job.hit[j]);
							// The projectile frame is a float and is compared directly against the
							// hit's start and end frames.
							float now_frame = CActFlyManager.m_fly_data[i].frame;
							// Projectiles that are still waiting show no zones, even inside their
							// frame window.
							if (CActFlyManager.m_fly_data[i].wait_time <= 0.0f)
							{
								if (now_frame >= atk_hit.start_f + DBGPRM.HIT_ADD_START_FRAME &&
									now_frame <= atk_hit.end_f + DBGPRM.HIT_ADD_END_FRAME)
								{
									if (atk_hit.katati == ACT_ATTACK_COLI_TYPE.SPHERE ||
										atk_hit.katati == ACT_ATTACK_COLI_TYPE.CAPSULE)
									{
										// The projectile's own position takes the place of a node.
										// With yaw only, the offset turns with the heading, so yaw
										// 90 and offset (0, 0, 1) place the zone about one unit
										// along world +X from pos.
										Vector3 n_pos = CActFlyManager.m_fly_data[i].pos;
										Vector3 l_pos = Vector3.zero;
										l_pos.Set(atk_hit.off_x + DBGPRM.HIT_ADD_OFS_X, atk_hit.off_y + DBGPRM.HIT_ADD_OFS_Y, atk_hit.off_z + DBGPRM.HIT_ADD_OFS_Z);
										// A yaw of exactly zero is nudged to 0.01, and pitch gets
										// 0.0001, so the rotation is never exact identity.
										if( rot == 0.0f )
										{
											rot = 0.01f;
										}
										Quaternion r_node = Quaternion.Euler(0.0001f, rot, 0.0f);

										Matrix4x4 offsetM = Matrix4x4.identity;
										Matrix4x4 nodeM = Matrix4x4.identity;
										Vector3 offScale = Vector3.one;
										// Projectile spheres are not divided by any model scale,
										// so the diameter is twice the radius.
										float fltRad = (atk_hit.radius + DBGPRM.HIT_ADD_RADIUS) * 2.0f;
										offScale.Set(fltRad, fltRad, fltRad);
										offsetM.SetTRS(l_pos, Quaternion.identity, Vector3.one);
										nodeM.SetTRS(n_pos, r_node, Vector3.one);
										Matrix4x4 mulM = nodeM * offsetM;

										Vector4 p_pos = mulM.GetColumn(3);
										// Projectile spheres get a position and scale but no
										// rotation.
										if (atk_hit.katati == ACT_ATTACK_COLI_TYPE.SPHERE)
										{
											CActFlyManager.m_fly_data[i].m_debug_sphere[sphere_idx].renderer.enabled = true;
											CActFlyManager.m_fly_data[i].m_debug_sphere[sphere_idx].transform.position = p_pos;
											CActFlyManager.m_fly_data[i].m_debug_sphere[sphere_idx].transform.localScale = offScale;
											sphere_idx++;
											if (sphere_idx >= CActFlyManager.DEBUG_SPHERE_MAX)
											{
												// This clamp uses the character sphere maximum, not
												// the projectile one.
												sphere_idx = (CActCharaBase.DEBUG_SPHERE_MAX - 1);
											}
										}
										else
										{
											// カプセル
											CActFlyManager.m_fly_data[i].m_debug_capsule[capsule_idx].renderer.enabled = true;
											CActFlyManager.m_fly_data[i].m_debug_capsule[capsule_idx].transform.position = p_pos;
											// The capsule rotation uses the raw rot_y, not the
											// nudged rot, and has no pitch nudge.
											CActFlyManager.m_fly_data[i].m_debug_capsule[capsule_idx].transform.rotation = Quaternion.Euler(90.0f, CActFlyManager.m_fly_data[i].rot_y, 0.0f);
											offScale.x = (atk_hit.radius + DBGPRM.HIT_ADD_RADIUS);
											offScale.y = (atk_hit.height + DBGPRM.HIT_ADD_HEIGHT) * 0.5f;
											offScale.z = (atk_hit.radius + DBGPRM.HIT_ADD_RADIUS);
											CActFlyManager.m_fly_data[i].m_debug_capsule[capsule_idx].transform.localScale = offScale;
											capsule_idx++;
											if (capsule_idx >= CActCharaBase.DEBUG_CAPSULE_MAX)
											{
												capsule_idx = (CActCharaBase.DEBUG_CAPSULE_MAX - 1);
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

	/// <summary>
	/// Hides only sphere 0 on each live character, which is the slot the attack drawing leaves
	/// alone.
	/// </summary>
	void DebugDrawCharaColiOff()
	{
		if (ActMainCore.m_player == null)
		{
			return;
		}
		if (ActMainCore.m_enemy == null)
		{
			return;
		}
		if (ActMainCore.m_boss == null)
		{
			return;
		}

		// Uses the same slot ranges and the same live check as the attack drawing, so only
		// characters drawn there have sphere 0 turned off here.
		if (DBGPRM.DEBUG_SPHERE)
		{
			for (int i = 0; i < 6; i++)
			{
				if (ActMainCore.m_player[i] != null && ActMainCore.m_player[i].IsCalc() == true)
				{
					// Sphere 0 is hidden whatever the character is doing; nothing in this method
					// turns it back on.
					ActMainCore.m_player[i].m_debug_sphere[0].renderer.enabled = false;
				}
			}

			for (int i = 0; i < 40; i++)
			{
				if (ActMainCore.m_enemy[i] != null && ActMainCore.m_enemy[i].IsCalc() == true)
				{
					ActMainCore.m_enemy[i].m_debug_sphere[0].renderer.enabled = false;
				}
			}
			for (int i = 0; i < 5; i++)
			{
				if (ActMainCore.m_boss[i] != null && ActMainCore.m_boss[i].IsCalc() == true)
				{
					ActMainCore.m_boss[i].m_debug_sphere[0].renderer.enabled = false;
				}
			}
		}
	}

	/// <summary>
	/// True in every mode except INIT and RELEASE.
	/// </summary>
	public static bool isPlaying
	{
		get
		{
			if (ActMainCore.m_mode == ACT_MODE.INIT)
			{
				return false;
			}
			if (ActMainCore.m_mode == ACT_MODE.RELEASE)
			{
				return false;
			}
			return true;
		}
	}

	/// <summary>
	/// Clears taps and pushes every call, then merges keyboard axes with the on-screen stick. The
	/// stick is scaled by 0.01, so for example 50 becomes 0.5. The sum is not clamped.
	/// </summary>
	static void ExecKey()
	{
		if (m_ui == null)
		{
			return;
		}
		// The pad's tap and push state is cleared before the axes are read, each time ExecKey
		// runs.
		ActDef.m_act_pad.TapClear();
		ActDef.m_act_pad.ButtonPushClear();
		// The vertical axis goes to Z, and Y stays 0. For example, a full right key (1) plus stick
		// x 50 gives x = 1 + 0.5 = 1.5.
		Vector3 vec = new Vector3(Input.GetAxis("Horizontal"), 0.0f, Input.GetAxis("Vertical"));
		Vector2 consoll_pos = m_ui.DControlPos;
		consoll_pos *= 0.01f;
		vec += new Vector3(consoll_pos.x, 0.0f, consoll_pos.y);
		// The controller vector is rebuilt with Y forced to 0 before it is handed to ActDef.
		ActDef.SetControler(new Vector3(vec.x, 0.0f, vec.z));
	}
	/// <summary>
	/// Writes is_press into both the push and now entries for the button, so both mirror the last
	/// reported state. The button id is cast to an array index.
	/// </summary>
	public static void PressAttack(ACT_BUTTON btn_id, bool is_press)
	{
		if (is_press == true)
		{
			ActDef.m_act_pad.push[(int)btn_id] = true;
			ActDef.m_act_pad.now[(int)btn_id] = true;
		}
		else
		{
			ActDef.m_act_pad.push[(int)btn_id] = false;
			ActDef.m_act_pad.now[(int)btn_id] = false;
		}
	}
	/// <summary>
	/// Only move_flag is cleared. The stick position that ExecKey reads from the UI is not touched
	/// here.
	/// </summary>
	public static void DragEnd()
	{
		ActDef.m_act_pad.move_flag = false;
	}
	/// <summary>
	/// Casts a ray from the main camera through the screen point, at unlimited range, against the
	/// "Action Fly" layer only. It returns Vector3.zero when nothing is hit.
	/// </summary>
	public static Vector3 GetTouchPos(Vector2 touch_pos)
	{
		RaycastHit hit;
		Ray ray = Camera.main.ScreenPointToRay(touch_pos);
		Vector3 pos = Vector3.zero;

		if (Physics.Raycast(ray, out hit, Mathf.Infinity, 1 << LayerMask.NameToLayer("Action Fly")))
		{
			pos = hit.point;
		}
		return pos;
	}
	/// <summary>
	/// The current combo only ever rises here, and max_combo tracks the highest value seen. Each
	/// call restarts the 3 second timer.
	/// </summary>
	public static void SetCombo(int combo)
	{
		// A smaller count never lowers the stored combo. For example, with now_combo 5,
		// SetCombo(3) keeps 5, while the UI is still sent 3 because it receives the argument.
		if (ActDef.act_sim_data.now_combo < combo)
		{
			ActDef.act_sim_data.now_combo = combo;
		}

		if (ActDef.act_sim_data.max_combo < ActDef.act_sim_data.now_combo)
		{
			ActDef.act_sim_data.max_combo = ActDef.act_sim_data.now_combo;
		}

		// The timer is reset to 3 seconds even when the combo did not rise.
		ActDef.act_sim_data.combo_timer = 3.0f;

		m_ui.SetComboCount(combo);
	}

	/// <summary>
	/// max_combo is left as is, so the best combo survives a reset.
	/// </summary>
	public static void InitCombo()
	{
		ActDef.act_sim_data.now_combo = 0;
		ActDef.act_sim_data.combo_timer = 0.0f;
	}


	/// <summary>
	/// The UI combo ends once 1 second is left, and the count resets to zero when the timer runs
	/// out.
	/// </summary>
	public static void ExecCombo()
	{
		// For example, a timer of 3.0 falls by deltaTime each frame. EndComboCount is then called
		// on every frame from 1.0 down, and the frame that reaches 0 zeroes now_combo and stops
		// the countdown.
		if (ActDef.act_sim_data.combo_timer > 0.0f)
		{
			ActDef.act_sim_data.combo_timer -= Time.deltaTime;
			if (ActDef.act_sim_data.combo_timer <= 1.0f)
			{
				m_ui.EndComboCount();
			}
			if (ActDef.act_sim_data.combo_timer <= 0.0f)
			{
				ActDef.act_sim_data.combo_timer = 0.0f;
				ActDef.act_sim_data.now_combo = 0;
			}
		}
	}

	/// <summary>
	/// The value drops back to 0 once ExecCombo runs the timer out or InitCombo is called.
	/// </summary>
	public static int GetNowCombo()
	{
		return ActDef.act_sim_data.now_combo;
	}

	public static void SetOperatorEnd()
	{
		// Nothing in this file sets the flag back to false.
		m_is_operator_end = true;
	}

	public static void SetDeadWait_Dead()
	{
		// Acts only when the local player's continue-wait entry is exactly 1.
		if (m_continue_wait[ActDef.m_self_id] == 1)
		{
			PushResurrectionNG();
		}
	}

	/// <summary>
	/// Counts live players outside the defense slots.
	/// </summary>
	public static int CalcFloorStartPlayerCount()
	{
		int cnt = 0;
		// Scans the same six player slots as the drawing code, skipping the defense slots before
		// the live check.
		for (int i = 0; i < 6; i++)
		{
			if (ActDef.IsPlayerDefenseIdx(i) == false)
			{
				if (ActMainCore.m_player[i] != null && ActMainCore.m_player[i].IsCalc() == true)
				{
					cnt++;
				}
			}
		}
		return cnt;
	}

	/// <summary>
	/// Only slot 0 is replaced. Its seven skills are copied from the job table with cooldowns
	/// cleared, and the new model spawns at the old position facing 0.
	/// </summary>
	public static void DebugChangePlayer(ACT_PL_JOB pl_job)
	{
		ActPlayerData pl_data = CActCharaBase.GetActPlayerData(pl_job);

		// The skill id, effect level and SP cost are copied for each of the seven skills, and the
		// cooldown is zeroed.
		for (int i = 0; i < 7; i++)
		{
			ActDef.act_load_param.player[0].skill_id[i] = pl_data.skill[i];
			ActDef.act_load_param.player[0].skill_eff_lv[i] = pl_data.skill_eff_lv[i];
			ActDef.act_load_param.player[0].skill_use_sp[i] = pl_data.skill_sp[i];
			ActDef.act_load_param.player[0].skill_cool_down[i] = 0;
		}

		// The position is read before Release, since the old model is gone afterwards.
		Vector3 pos = ActMainCore.m_player[0].m_model.m_mdl.transform.position;
		ActMainCore.m_player[0].Release();
		// A new self player object replaces the released one in slot 0. Load must run before Init,
		// and the camera is retargeted last because it needs the new model's transform.
		ActMainCore.m_player[0] = new CActPlayerSelf(0);
		ActMainCore.m_player[0].Load(pl_job);
		ActMainCore.m_player[0].Init(pos.x, pos.y, pos.z, 0.0f);
		m_camera.m_targetTransform = ActMainCore.m_player[0].m_model.m_mdl.transform;
	}

	public static void DebugChangeEnemy(ACT_EN_AI en_ai)
	{
		// Slot 0 is released only if it holds an enemy. The slot is overwritten whether or not it
		// was empty.
		if (ActMainCore.m_enemy[0] != null)
		{
			ActMainCore.m_enemy[0].Release();
		}

		ActMissionData m_data = CActStage.GetActMissionData(m_stage_set.m_mission_id);
		// Clamps the floor index into 0 to kaisou minus 1 before the floor data is looked up.
		m_stage_set.m_kaisou = ActDef.Clampi(m_stage_set.m_kaisou, 0, m_data.kaisou - 1);
		// With m_data.kaisou 3 and a stored index of 5, the clamp leaves 2. Because the value is
		// written back into m_stage_set, it stays clamped after this call.
		ActFloorSetData floor_set = CActStage.GetActFloorSetData_kaisou(m_data, m_stage_set, m_stage_set.m_kaisou);
		ActFloorData floor_data = CActStage.GetActFloorData_kaisou(floor_set, m_stage_set, m_stage_set.m_kaisou);
		ActPlacementData placement_data = CActStage.GetActPlacementData_kaisou(floor_data, m_stage_set, m_stage_set.m_kaisou);
		ActPlaceStageData place_stage = placement_data.place_stage[0];
		// The enemy entry comes from the first placement stage of the clamped floor's placement
		// data.
		ActPlacementEnData this_en = CActStage.GetActPlacementEnData(place_stage.place_en);

		ActMainCore.m_enemy[0] = new CActEnemy(0);
		ActMainCore.m_enemy[0].Load(en_ai);
		// The replacement enemy uses the first placement stage and the first enemy entry of that
		// placement.
		ActMainCore.m_enemy[0].Init(placement_data, place_stage, 0, 0, this_en.enemy[0]);
		m_camera.m_targetTransform = ActMainCore.m_enemy[0].m_model.m_mdl.transform;
	}

	public static void DebugChangeEnemyBoss(ACT_ENB_AI enb_ai)
	{
		// pos stays at zero and is only used for the Init position.
		Vector3 pos;
		pos = Vector3.zero;

		if (ActMainCore.m_boss[0] != null)
		{
			ActMainCore.m_boss[0].Release();
		}

		ActMissionData m_data = CActStage.GetActMissionData(m_stage_set.m_mission_id);
		m_stage_set.m_kaisou = ActDef.Clampi(m_stage_set.m_kaisou, 0, m_data.kaisou - 1);

		// The AI entry supplies the job id, and the boss table entry for that job supplies the
		// model id used by Load.
		ActAiEnbData enb_ai_data = CActCharaBase.GetActEnbAiData(enb_ai);
		ActEnemyBossData en_data = CActCharaBase.GetActEnemyBossData((ACT_ENB_JOB)enb_ai_data.job_id);

		// An unlisted job hits the debug break and leaves the old, already released boss in slot
		// 0.
		switch ((ACT_ENB_JOB)enb_ai_data.job_id)
		{
			case ACT_ENB_JOB.BGZ_1:
				m_boss[0] = new CActEnemyBossBygZam(enb_ai, 0);
				break;
			case ACT_ENB_JOB.BOSS_APS:
				m_boss[0] = new CActEnemyBossAPS(enb_ai, 0);
				break;
			case ACT_ENB_JOB.ADZ_1:
				m_boss[0] = new CActEnemyBossAdz(enb_ai, 0);
				break;
			case ACT_ENB_JOB.GP2_1:
				m_boss[0] = new CActEnemyBossGp2(enb_ai, 0);
				break;
			case ACT_ENB_JOB.PRV_1:
				m_boss[0] = new CActEnemyBossPrv(enb_ai, 0);
				break;
			case ACT_ENB_JOB.PSY_1:
				m_boss[0] = new CActEnemyBossPsy(enb_ai, 0);
				break;
			case ACT_ENB_JOB.DST_1:
				m_boss[0] = new CActEnemyBossDst(enb_ai, 0);
				break;
			case ACT_ENB_JOB.QUB_1:
				m_boss[0] = new CActEnemyBossQub(enb_ai, 0);
				break;
			case ACT_ENB_JOB.SZB_1:
				m_boss[0] = new CActEnemyBossSzb(enb_ai, 0);
				break;
			case ACT_ENB_JOB.WZE_1:
				m_boss[0] = new CActEnemyBossWze(enb_ai, 0);
				break;
			case ACT_ENB_JOB.TNX_1:
				m_boss[0] = new CActEnemyBossTnx(enb_ai, 0);
				break;
			default:
				ActDef.DEBUG_BREAK();
				break;
		}
		// The check covers an unlisted job when slot 0 was already empty, so Load and Init are not
		// called on null.
		if (m_boss[0] != null)
		{
			m_boss[0].Load(en_data.model_id);
			// The boss spawns at the origin.
			m_boss[0].Init(0, pos.x, pos.y, pos.z, 0.0f, 0, -1);
			m_camera.m_targetTransform = m_boss[0].m_model.m_mdl.transform;
		}
	}

	/// <summary>
	/// Sets the load flag whether or not the load succeeded.
	/// </summary>
	void loadCallbackAssetBandleData(bool success)
	{
		// Once set, this flag stays true until unloadAssetBandleData clears it.
		m_ActionLoadComplete = true;
	}

	void unloadAssetBandleData()
	{
		// Clears the flag that loadCallbackAssetBandleData sets.
		m_ActionLoadComplete = false;
	}
}

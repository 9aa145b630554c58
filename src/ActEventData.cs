/*
 * Declares one event payload container in which every member sits at byte offset 0 under explicit
 * layout, so all members overlay the same storage and only one of them is meaningful at a time.
 * Writing through one member changes what every other member reads. Nothing in the class records
 * which member currently holds valid data, so whoever reads it must already know the event kind
 * before choosing a member.
 */
using UnityEngine;
using System.Runtime.InteropServices;


/// <summary>
/// FieldOffset is only valid under explicit layout, so this attribute must stay as long as any
/// member carries an offset.
/// </summary>
[StructLayout(LayoutKind.Explicit)]
public class ActEventData
{
	/// <summary>
	/// Under explicit layout every instance field needs its own FieldOffset, so a new event member
	/// added here must also be given FieldOffset(0) to join the overlay.
	/// </summary>
	[FieldOffset(0)]
	public ActEvent_NONE data_NONE;
	[FieldOffset(0)]
	public ActEvent_SYNC_INIT data_SYNC_INIT;
	[FieldOffset(0)]
	public ActEvent_SYNC_INIT_ALL data_SYNC_INIT_ALL;
	[FieldOffset(0)]
	public ActEvent_SYNC_START data_SYNC_START;
	[FieldOffset(0)]
	public ActEvent_IDLE data_IDLE;
	[FieldOffset(0)]
	public ActEvent_MOVE data_MOVE;
	[FieldOffset(0)]
	public ActEvent_ATTACK data_ATTACK;
	[FieldOffset(0)]
	public ActEvent_EN_AI data_EN_AI;
	[FieldOffset(0)]
	public ActEvent_DAMAGE data_DAMAGE;
	[FieldOffset(0)]
	public ActEvent_DAMAGE_BOSS data_DAMAGE_BOSS;
	[FieldOffset(0)]
	public ActEvent_DEAD data_DEAD;
	[FieldOffset(0)]
	public ActEvent_DEAD_WAIT data_DEAD_WAIT;
	[FieldOffset(0)]
	public ActEvent_ALIVE data_ALIVE;
	[FieldOffset(0)]
	public ActEvent_CHANGE_TGT data_CHANGE_TGT;
	[FieldOffset(0)]
	public ActEvent_CHANGE_TGT_YOYAKU data_CHANGE_TGT_YOYAKU;
	[FieldOffset(0)]
	public ActEvent_CLEAR_MAHOU data_CLEAR_MAHOU;
	[FieldOffset(0)]
	public ActEvent_CLEAR_OK data_CLEAR_OK;
	[FieldOffset(0)]
	public ActEvent_TAKARA_GET data_TAKARA_GET;
	[FieldOffset(0)]
	public ActEvent_ATTACK_BOSS data_ATTACK_BOSS;
	[FieldOffset(0)]
	public ActEvent_ATTACK_BOSS_SYNC data_ATTACK_BOSS_SYNC;
	[FieldOffset(0)]
	public ActEvent_ATTACK_BOSS_SYNC_OK data_ATTACK_BOSS_SYNC_OK;
	[FieldOffset(0)]
	public ActEvent_ATTACK_BOSS_SYNC_END_OK data_ATTACK_BOSS_SYNC_END_OK;
	[FieldOffset(0)]
	public ActEvent_ATTACK_BOSS_SKIP data_ATTACK_BOSS_SKIP;
	[FieldOffset(0)]
	public ActEvent_ATTACK_BOSS_CHECK data_ATTACK_BOSS_CHECK;
	[FieldOffset(0)]
	public ActEvent_GMK_SWITCH data_GMK_SWITCH;
	[FieldOffset(0)]
	public ActEvent_IKARI data_IKARI;
	[FieldOffset(0)]
	public ActEvent_CHAT data_CHAT;
	[FieldOffset(0)]
	public ActEvent_EXIT data_EXIT;
	[FieldOffset(0)]
	public ActEvent_CONTINUE_FRIEND_SEND data_CONTINUE_FRIEND_SEND;
	[FieldOffset(0)]
	public ActEvent_CONTINUE_FRIEND_RECV data_CONTINUE_FRIEND_RECV;
	[FieldOffset(0)]
	public ActEvent_HELP_CALL data_HELP_CALL;
	[FieldOffset(0)]
	public ActEvent_COMBO_SKILL data_COMBO_SKILL;
	[FieldOffset(0)]
	public ActEvent_FLY_HIT_COUNT data_FLY_HIT_COUNT;
	[FieldOffset(0)]
	public ActEvent_DOOR_IN_OPEN data_DOOR_IN_OPEN;
	[FieldOffset(0)]
	public ActEvent_SET_POS data_SET_POS;
	[FieldOffset(0)]
	public ActEvent_NEXT_IN data_NEXT_IN;
	[FieldOffset(0)]
	public ActEvent_SKILL_CHANGE data_SKILL_CHANGE;
	[FieldOffset(0)]
	public ActEvent_GAME_OVER data_GAME_OVER;
	[FieldOffset(0)]
	public ActEvent_HEAL_STONE_GET data_HEAL_STONE_GET;
	[FieldOffset(0)]
	public ActEvent_ITEM_BOX_GET data_ITEM_BOX_GET;
	[FieldOffset(0)]
	public ActEvent_ITEM_BOX_PL data_ITEM_BOX_PL;
	[FieldOffset(0)]
	public ActEvent_HANYOU data_HANYOU;
	[FieldOffset(0)]
	public ActEvent_RAID_DEAD_OK data_RAID_DEAD_OK;
	[FieldOffset(0)]
	public ActEvent_START_TIME data_START_TIME;
	[FieldOffset(0)]
	public ActEvent_FORCE_FLOOR_CLEAR data_FORCE_FLOOR_CLEAR;
	[FieldOffset(0)]
	public ActEvent_PL_AI data_PL_AI;
	[FieldOffset(0)]
	public ActEvent_TGT_POS_ARRIVE data_TGT_POS_ARRIVE;
	[FieldOffset(0)]
	public ActEvent_CATCH_LOCK data_CATCH_LOCK;
	/// <summary>
	/// This member is typed as ActEvent_CATCH_LOCK, the same type as data_CATCH_LOCK, and sits at
	/// the same offset, so both names read and write one identical value.
	/// </summary>
	[FieldOffset(0)]
	public ActEvent_CATCH_LOCK data_CATCH_UNLOCK;
}

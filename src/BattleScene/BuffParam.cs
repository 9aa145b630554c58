/*
 * Applies a parameter rise or fall to a group. Start records the buff data under its index in the
 * group's Param and applies the playback rate, and Done holds the sequence until the group stops
 * acting.
 */
using UnityEngine;

namespace BattleScene
{
    /// <summary>
    /// 機体のパラメータに上下変動をつける
    /// </summary>
	public class BuffParam : ActionBase
	{
        // 変動を実行する機体
		private BattleSceneGroupMobileSuit m_Group = null;
        // 同時に複数種必要になる場合があるため、パラメータ紐付け一意性担保のためのインデックス(0から順次連番で呼び出す事)
		private int m_Index = -1;
        // バフ・デバフのデータ(パラメータを対象に戦闘演出シーンテーブルより取り込まれる)
		private BattleSceneScript.BuffData m_Data = null;

		public BuffParam(BattleSceneGroupMobileSuit group, int index, BattleSceneScript.BuffData data)
		{
            this.m_Group = group;
			this.m_Index = index;
			this.m_Data = data;
		}

		public override void Start()
		{
            this.m_Group.Param.Add(this.m_Index, this.m_Data);
            this.ApplayPlaybackRate(this.m_Group);
		}

		public override bool Done()
		{
			return !this.m_Group.IsActing;
		}
	}
}

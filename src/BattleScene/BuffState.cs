/*
 * Applies a status change other than a numeric rise or fall to a group in Start, then waits in
 * Done until the group stops acting.
 */
using UnityEngine;

namespace BattleScene
{
    /// <summary>
    /// 機体のパラメータに上下変動以外のパラメータを適用する(無敵、解禁など)
    /// </summary>
	public class BuffState : ActionBase
	{
        // 変更を適用する機体
		private BattleSceneGroupMobileSuit m_Group = null;
        // 同時に複数種必要になる場合があるため、パラメータ紐付け一意性担保のためのインデックス(0から順次連番で呼び出す事)
		private int m_Index = -1;
        // バフ・デバフのデータ(パラメータを対象に戦闘演出シーンテーブルより取り込まれる)
		private BattleSceneScript.BuffData m_Data = null;

		public BuffState(BattleSceneGroupMobileSuit group, int index, BattleSceneScript.BuffData data)
		{
            this.m_Group = group;
			this.m_Index = index;
			this.m_Data = data;
		}

		public override void Start()
		{
			// Add, Sub and IconAdd register the data in both Param and Status; In calls Status.In;
			// any other kind deletes the status type, so an unlisted kind acts as a removal.
			switch (this.m_Data.Kind)
			{
			case BattleSceneScript.BuffKind.Add:
			case BattleSceneScript.BuffKind.Sub:
			case BattleSceneScript.BuffKind.IconAdd:
				this.m_Group.Param.Add(this.m_Index, this.m_Data);
				this.m_Group.Status.Add(this.m_Data.Type);
				break;
			case BattleSceneScript.BuffKind.In:
				this.m_Group.Status.In(this.m_Data.Type);
				break;
			default:
				this.m_Group.Status.Delete(this.m_Data.Type);
                break;
            }

            this.ApplayPlaybackRate(this.m_Group);
		}

		public override bool Done()
		{
			return !this.m_Group.IsActing;
		}
	}
}

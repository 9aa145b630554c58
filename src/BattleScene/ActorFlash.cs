/*
 * Puts a group into its flash motion through ActionBaseMotion, which waits for the motion to stop
 * before returning the group to Idle.
 */
using UnityEngine;

namespace BattleScene
{
    /// <summary>
    /// 機体を閃光状態にするモーションを設定する
    /// </summary>
	public class ActorFlash : ActionBaseMotion
	{
		public ActorFlash(BattleSceneGroupMobileSuit group) : base(group) { }

        /// <summary>
        /// 閃光状態にする処理を登録する
        /// グループは親子関係でつながっているため、グループ起点に状態を変更可能
        /// </summary>
		protected override void Motion(BattleSceneGroupMobileSuit group)
		{
			group.Flash();
		}
	}
}

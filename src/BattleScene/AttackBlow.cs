/*
 * Specializes DamageHit for a slash. The group plays its blow attack, the effect is parented to
 * the group's blow transform, and the side is reported opposite to what DamageHit would choose.
 */
using UnityEngine;

namespace BattleScene
{
    /// <summary>
    /// スラッシュ攻撃を実行する
    /// </summary>
    public class AttackBlow : DamageHit
    {
        public AttackBlow(BattleSceneGroupMobileSuit group, BattleSceneScript.TeamSide side, BattleSceneScript.AttackType attackType)
            : base(group, side, attackType, 1.0f, false, false) { }

        protected override void CallGroupAction(BattleSceneGroupMobileSuit group)
        {
            if (group != null)
            {
                group.AttackBlow();
            }
        }

        /// <summary>
        /// スラッシュは斬撃中心なので向きを反対にする
        /// </summary>
        protected override bool IsRightSide()
        {
            // Flips whatever side DamageHit computes, so for a given team the slash faces the
            // other way.
            return !base.IsRightSide();
        }

        protected override Transform GetParentTransform(BattleSceneGroupMobileSuit group)
        {
            // A null group produces no group action and a null parent transform.
            if (group != null)
            {
                return group.GetAttackBlowTransform();
            }
            return null;
        }
    }
}

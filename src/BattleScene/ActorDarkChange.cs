/*
 * Switches a group's darkened state in Start; because Done keeps the base default of true, the
 * action completes right after Start. The group must be non-null.
 */
using UnityEngine;

namespace BattleScene
{
    /// <summary>
    /// 機体の暗転解除・暗転を開始する
    /// </summary>
    public class ActorDarkChange : ActionBase
    {
        private BattleSceneGroupMobileSuit m_Group = null;
        private bool m_Change = false;

        public ActorDarkChange(BattleSceneGroupMobileSuit group, bool change)
        {
            this.m_Group = group;
            this.m_Change = change;
        }

        public override void Start()
        {
            this.m_Group.DarkChange(this.m_Change);
        }
    }
}

/*
 * Starts the group's damage reaction and then waits until the group stops acting. It passes
 * whether the side is the opponent's, along with the attack type, the damage, the remaining hit
 * points and the barrier and guard flags.
 */
using UnityEngine;

namespace BattleScene
{
	public class DamageReaction : ActionBase
	{
		private BattleSceneGroupMobileSuit m_Group;
		private BattleSceneScript.TeamSide m_Side;
		private BattleSceneScript.AttackType m_AttackType;
		private int m_Damage;
		private int m_HitPoint;
		private bool m_IsBarrier;
		private bool m_IsGuard;
		public DamageReaction(BattleSceneGroupMobileSuit group, BattleSceneScript.TeamSide side, BattleSceneScript.AttackType attackType, int damage, int hitPoint, bool isBarrier, bool isGuard)
		{
			this.m_Group = group;
			this.m_Side = side;
			this.m_AttackType = attackType;
			this.m_Damage = damage;
			this.m_HitPoint = hitPoint;
			this.m_IsBarrier = isBarrier;
			this.m_IsGuard = isGuard;
		}
		public override void Start()
		{
			this.m_Group.DamageReaction(this.m_Side != Component.PlayerTeamSide, this.m_AttackType, this.m_Damage, this.m_HitPoint, this.m_IsBarrier, this.m_IsGuard);
			base.ApplayPlaybackRate(this.m_Group);
		}
		/// <summary>
		/// There is no Update or Clear override, so completion depends entirely on the group's own
		/// motion.
		/// </summary>
		public override bool Done()
		{
			return !this.m_Group.IsActing;
		}
	}
}

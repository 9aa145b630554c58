/*
 * Walks a group to a target position. Start begins the walk motion and a mover found among the
 * group's children. Every Update copies the mover's current position onto the group until the
 * mover reports its end, then idles and releases the group.
 */
using UnityEngine;

namespace BattleScene
{
	public class MoveTo : ActionBase
	{
		private BattleSceneGroupMobileSuit m_Group;
		private BattleSceneGroupMover m_Mover;
		private Vector3 m_Target = Vector3.zero;
		public MoveTo(BattleSceneGroupMobileSuit group, Vector3 target)
		{
			this.m_Group = group;
			this.m_Target = target;
		}
		public override void Start()
		{
			if (this.m_Group != null)
			{
				this.m_Group.Walk();
				this.m_Mover = this.m_Group.GetComponentInChildren<BattleSceneGroupMover>();
				// The move starts from the group's world position as it is when Start runs.
				this.m_Mover.StartMove(BattleSceneGroupMover.MoveType.AttackReturn, this.m_Group.transform.position, this.m_Target);
				base.ApplayPlaybackRate(this.m_Group);
				base.ApplayPlaybackRate(this.m_Mover.gameObject);
			}
		}
		public override void Update()
		{
			if (this.m_Group != null)
			{
				this.m_Group.transform.position = this.m_Mover.GetCurrentPosition();
				if (this.m_Mover.IsEnd())
				{
					this.m_Group.Idle();
					this.m_Group = null;
				}
			}
		}
		public override bool Done()
		{
			return !(this.m_Group != null) || !this.m_Group.IsActing;
		}
	}
}

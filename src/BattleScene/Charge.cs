/*
 * Walks a group a fixed distance toward a target. Start plays Walk, sets up the group's mover to
 * carry it 32 scaled units in the target's x direction, and applies the playback rate to the group
 * and the mover. Update copies the mover's position onto the group and, when the move ends,
 * returns the group to Idle and releases it.
 */
using UnityEngine;

namespace BattleScene
{
    /// <summary>
    /// 実効距離まで移動するアクション
    /// </summary>
    public class Charge : ActionBase
	{
		private BattleSceneGroupMobileSuit m_Group = null;
		private BattleSceneGroupMover m_Mover = null;
		private Vector3 m_Target = Vector3.zero;

		public Charge(BattleSceneGroupMobileSuit group, Vector3 target, float radius, float rate)
		{
			this.m_Group = group;
			this.m_Target = target;
		}

		public override void Start()
		{
			if (this.m_Group != null)
			{
				this.m_Group.Walk();

				float sign = 0.0f;
				// A target level with the group in x counts as rightward. Example: with scale 2
				// and a target to the left, the goal x is start.x − 64.
				if (m_Target.x >= this.m_Group.transform.position.x)
				{
					sign = 1.0f;
				}
				else
				{
					sign = -1.0f;
				}

				float scale = Component.RootScale;

				Vector3 start = this.m_Group.transform.position;
				Vector3 goal = new Vector3(start.x + (32.0f * sign * scale), start.y, start.z);
				this.m_Mover = this.m_Group.GetComponentInChildren<BattleSceneGroupMover>();
				this.m_Mover.StartMove(BattleSceneGroupMover.MoveType.AttackGo, this.m_Group.transform.position, goal);

				this.ApplayPlaybackRate(this.m_Group);
				Utility.ApplayPlaybackRate(this.m_Mover.gameObject, this.PlaybackRate);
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
			// While the group is held, Done follows the group's IsActing; once Update has released
			// it, Done is true.
			if (this.m_Group != null)
			{
				return !this.m_Group.IsActing;
			}
			return true;
		}
	}
}

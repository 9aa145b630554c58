/*
 * Runs one motion on a mobile-suit group and finishes once the group stops acting. Start registers
 * the motion through the subclass's Motion and applies the playback rate; Update returns the group
 * to Idle when IsActing turns false and drops the reference; Done reports that the reference is
 * gone. A null group makes the action finish at once.
 */
using UnityEngine;

namespace BattleScene
{
	/// <summary>
	/// モーションを実行するアクションのための基底クラス
	/// </summary>
	public abstract class ActionBaseMotion : ActionBase
	{
		// モーションを実行対象とする機体
		private BattleSceneGroupMobileSuit m_Group = null;

		public ActionBaseMotion(BattleSceneGroupMobileSuit group)
		{
			this.m_Group = group;
		}

		// モーションを登録する
		protected abstract void Motion(BattleSceneGroupMobileSuit group);

		public override void Start()
		{
			if (this.m_Group != null)
			{
				this.Motion(this.m_Group);
				this.ApplayPlaybackRate(this.m_Group);
			}
		}

		public override void Update()
		{
			if (this.m_Group != null && !this.m_Group.IsActing)
			{
				this.m_Group.Idle();
				this.m_Group = null;
			}
		}

		public override bool Done()
		{
			return (this.m_Group == null);
		}

		public override void Clear()
		{
			// Drops the group without calling Idle.
			this.m_Group = null;
		}
	}
}

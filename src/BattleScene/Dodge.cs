/*
 * Plays a dodge. Start triggers the group's dodge motion, attaches a side-specific effect, applies
 * playback rates and plays a sound. Update returns the group to idle as soon as it stops acting
 * and, separately, destroys the effect when it stops playing. Done waits for both.
 */
using UnityEngine;

namespace BattleScene
{
	public class Dodge : ActionBase
	{
		private BattleSceneGroupMobileSuit m_Group;
		private BattleSceneScript.TeamSide m_Side;
		private GameObject m_Instance;
		public Dodge(BattleSceneGroupMobileSuit group, BattleSceneScript.TeamSide side)
		{
			this.m_Group = group;
			this.m_Side = side;
		}
		public override void Start()
		{
			if (this.m_Group != null)
			{
				this.m_Group.Dodge();
				this.m_Instance = base.InstantiateEffect((this.m_Side == Component.PlayerTeamSide) ? "Effects/Others/dodge_l" : "Effects/Others/dodge_r");
				this.m_Instance.transform.parent = this.m_Group.transform;
				// The effect is placed at the group's own origin.
				this.m_Instance.transform.localPosition = Vector3.zero;
				base.ApplayPlaybackRate(this.m_Group);
				base.ApplayPlaybackRate(this.m_Instance);
				SeManager.PlaySE(45);
			}
		}
		public override void Update()
		{
			if (this.m_Group != null && !this.m_Group.IsActing)
			{
				// Idle is called only once, because the group reference is dropped right after.
				this.m_Group.Idle();
				this.m_Group = null;
			}
			if (this.m_Instance != null && !Utility.IsPlaying(this.m_Instance))
			{
				Object.Destroy(this.m_Instance);
				this.m_Instance = null;
			}
		}
		public override bool Done()
		{
			return this.m_Group == null && this.m_Instance == null;
		}
		/// <summary>
		/// Removes only the effect and leaves the group as it is.
		/// </summary>
		public override void Clear()
		{
			if (this.m_Instance != null)
			{
				Object.Destroy(this.m_Instance);
				this.m_Instance = null;
			}
		}
	}
}

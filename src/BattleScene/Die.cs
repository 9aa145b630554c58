/*
 * Plays a group's death. Start triggers the die motion, attaches a side-specific effect at the
 * group's effect position, applies playback rates and plays a sound chosen by the group's Size.
 * The action finishes only after both the motion and the effect have ended, in either order.
 */
using UnityEngine;

namespace BattleScene
{
	public class Die : ActionBase
	{
		private BattleSceneGroupMobileSuit m_Group;
		private BattleSceneScript.TeamSide m_Side;
		private GameObject m_Instance;
		public Die(BattleSceneGroupMobileSuit group, BattleSceneScript.TeamSide side)
		{
			this.m_Group = group;
			this.m_Side = side;
		}
		public override void Start()
		{
			if (this.m_Group != null)
			{
				this.m_Group.Die();
				this.m_Instance = base.InstantiateEffect((this.m_Side == Component.PlayerTeamSide) ? "Effects/Others/die_l" : "Effects/Others/die_r");
				this.m_Instance.transform.parent = this.m_Group.transform;
				this.m_Instance.transform.localPosition = this.m_Group.GetEffectPosition(true);
				base.ApplayPlaybackRate(this.m_Group);
				base.ApplayPlaybackRate(this.m_Instance);
				// A Size of 0 plays one sound id, and any other size plays the other.
				SeManager.PlaySE((this.m_Group.Size == 0) ? 47 : 46);
			}
		}
		public override void Update()
		{
			if (this.m_Group != null && !this.m_Group.IsActing)
			{
				// The group is released here without an Idle call.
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

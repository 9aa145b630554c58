/*
 * Shows a supporter's skill cut-in on the skill prefab chosen by side, with the clairsentience
 * variant always off. It is filled with the supporter texture and with the skill name from base
 * data. Update destroys the cut-in when it stops playing, Done is true once it is gone, and Clear
 * destroys it early.
 */
using UnityEngine;

namespace BattleScene
{
	public class CutInSupporterSkill : ActionBase
	{
		private int m_SupporterId;
		private int m_SkillId;
		private BattleSceneScript.TeamSide m_Side;
		private GameObject m_Instance;
		public CutInSupporterSkill(int id, int skillId, BattleSceneScript.TeamSide side)
		{
			this.m_SupporterId = id;
			this.m_SkillId = skillId;
			this.m_Side = side;
		}
		public override void Start()
		{
			this.m_Instance = base.InstantiateCutin(PrefabName.GetCutinSkillName(this.m_Side == Component.PlayerTeamSide, false));
			BattleSceneEffectCutin component = this.m_Instance.GetComponent<BattleSceneEffectCutin>();
			if (component != null)
			{
				// The texture name uses the same nine-digit zero padding as the supporter speech
				// cut-in, so id 7 gives "bs_sp_000000007".
				component.Initialize(TextureUtil.Path.BATTLE_SP, string.Format("bs_sp_{0:000000000}", this.m_SupporterId), this.getSkillName());
			}
			base.ApplayPlaybackRate(this.m_Instance);
			SeManager.PlaySE(79);
		}
		public override void Update()
		{
			if (!Utility.IsPlaying(this.m_Instance))
			{
				Object.Destroy(this.m_Instance);
				this.m_Instance = null;
			}
		}
		public override bool Done()
		{
			return this.m_Instance == null;
		}
		public override void Clear()
		{
			if (this.m_Instance != null)
			{
				Object.Destroy(this.m_Instance);
				this.m_Instance = null;
			}
		}
		private string getSkillName()
		{
			return BattleSceneScript.BaseData.GetSkillName(this.m_SkillId);
		}
	}
}

/*
 * Shows a skill cut-in for a mobile-suit group. Start picks the cut-in prefab by whether the side
 * is the player's and by the clairsentience flag. It fills the cut-in with the suit and pilot
 * textures and the skill name, applies the playback rate to both the group and the cut-in, and
 * plays a sound. Update destroys the cut-in once it stops playing, which is what makes Done true,
 * and Clear destroys it early.
 */
using UnityEngine;

namespace BattleScene
{
	public class CutInMobileSuit : ActionBase
	{
		private BattleSceneGroupMobileSuit m_Group;
		private int m_SkillId;
		private BattleSceneScript.TeamSide m_Side;
		private GameObject m_Instance;
		private bool m_Clairsentience;
		public CutInMobileSuit(BattleSceneGroupMobileSuit group, int skillId, BattleSceneScript.TeamSide side, bool clairsentience)
		{
			this.m_Group = group;
			this.m_SkillId = skillId;
			this.m_Side = side;
			this.m_Clairsentience = clairsentience;
		}
		public override void Start()
		{
			// The returned object is dereferenced on the next line, so this prefab must
			// instantiate.
			this.m_Instance = base.InstantiateCutin(PrefabName.GetCutinSkillName(this.m_Side == Component.PlayerTeamSide, this.m_Clairsentience));
			BattleSceneEffectCutin component = this.m_Instance.GetComponent<BattleSceneEffectCutin>();
			if (component != null)
			{
				component.Initialize(TextureUtil.Path.BATTLE_MS, this.m_Group.GetMobileSuitFilename(), TextureUtil.Path.BATTLE_PL, this.m_Group.GetPilotFilename(), this.getSkillName());
			}
			base.ApplayPlaybackRate(this.m_Group);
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
			// The text comes from the battle base data, looked up by the stored skill id.
			return BattleSceneScript.BaseData.GetSkillName(this.m_SkillId);
		}
	}
}

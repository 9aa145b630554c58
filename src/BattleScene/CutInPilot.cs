/*
 * Shows a pilot cut-in with a speech line for a mobile-suit group, on the breakdown prefab chosen
 * by side. Start fills it with the suit and pilot textures and the speech text, applies playback
 * rates and plays a sound. Update destroys it once it stops playing, which makes Done true, and
 * Clear removes it early.
 */
using UnityEngine;

namespace BattleScene
{
	public class CutInPilot : ActionBase
	{
		private BattleSceneGroupMobileSuit m_Group;
		private BattleSceneScript.TeamSide m_Side;
		private GameObject m_Instance;
		/// <summary>
		/// Starts empty, but the constructor overwrites it with whatever is passed, null included.
		/// </summary>
		private string m_Speech = string.Empty;
		public CutInPilot(BattleSceneGroupMobileSuit group, string speech, BattleSceneScript.TeamSide side)
		{
			this.m_Group = group;
			this.m_Speech = speech;
			this.m_Side = side;
		}
		public override void Start()
		{
			this.m_Instance = base.InstantiateCutin(PrefabName.GetCutinBreakdownName(this.m_Side == Component.PlayerTeamSide));
			BattleSceneEffectCutin component = this.m_Instance.GetComponent<BattleSceneEffectCutin>();
			if (component != null)
			{
				component.Initialize(TextureUtil.Path.BATTLE_MS, this.m_Group.GetMobileSuitFilename(), TextureUtil.Path.BATTLE_PL, this.m_Group.GetPilotFilename(), this.getSpeech());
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
		private string getSpeech()
		{
			return this.m_Speech;
		}
	}
}

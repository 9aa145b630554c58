/*
 * Shows a supporter's speech cut-in on the side-selected breakdown prefab, using the supporter's
 * texture instead of suit and pilot images. The cut-in lives until it stops playing or Clear is
 * called, and Done reports whether it is gone.
 */
using UnityEngine;

namespace BattleScene
{
	public class CutInSupporter : ActionBase
	{
		private int m_SupporterId;
		private BattleSceneScript.TeamSide m_Side;
		private GameObject m_Instance;
		private string m_Speech = string.Empty;
		public CutInSupporter(int id, string speech, BattleSceneScript.TeamSide side)
		{
			this.m_SupporterId = id;
			this.m_Speech = speech;
			this.m_Side = side;
		}
		public override void Start()
		{
			this.m_Instance = base.InstantiateCutin(PrefabName.GetCutinBreakdownName(this.m_Side == Component.PlayerTeamSide));
			BattleSceneEffectCutin component = this.m_Instance.GetComponent<BattleSceneEffectCutin>();
			if (component != null)
			{
				// The id is zero-padded to nine digits, so id 42 gives "bs_sp_000000042". This
				// overload takes one texture path and name rather than two.
				component.Initialize(TextureUtil.Path.BATTLE_SP, string.Format("bs_sp_{0:000000000}", this.m_SupporterId), this.getSpeech());
			}
			// Only the cut-in gets the playback rate, since this action has no group.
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

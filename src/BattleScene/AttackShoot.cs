/*
 * Plays a shooting attack on one group. Start triggers the group's shoot motion, spawns an
 * optional following effect as a child of the group, retextures it when it carries a
 * texture-replace component, and applies the playback rate to both. Update waits until the group
 * stops acting, then destroys the effect, returns the group to Idle and drops it, which makes Done
 * true. Clear only destroys the effect.
 */
using UnityEngine;

namespace BattleScene
{
    /// <summary>
    /// 射撃攻撃を実行する
    /// </summary>
    public class AttackShoot : ActionBase
	{
        // 機体
		private BattleSceneGroupMobileSuit m_Group = null;
        // 機体の陣営
		private BattleSceneScript.TeamSide m_Side;
        // 射撃攻撃の種類
		private BattleSceneScript.AttackType m_AttackType;
        // ビットなどの追従エフェクト
		private GameObject m_Instance = null;

		public AttackShoot(BattleSceneGroupMobileSuit group, BattleSceneScript.TeamSide side, BattleSceneScript.AttackType attackType)
		{
			// With a null group nothing is stored, so Start does nothing and Done is true from the
			// first check.
			if (group != null)
			{
				this.m_Group = group;
				this.m_Side = side;
				this.m_AttackType = attackType;
			}
		}

		public override void Start()
		{
			if (this.m_Group != null)
			{
				this.m_Group.AttackShoot(this.m_AttackType);

				// The effect name depends on the attack type and on whether the shooter is on the
				// player's side.
				string path = Utility.AttackShoot.GetEffectName(this.m_AttackType, this.m_Side == this.Component.PlayerTeamSide);
				if (!string.IsNullOrEmpty(path))
				{
					this.m_Instance = this.InstantiateEffect(path);
					// Parenting the effect to the group makes it follow the unit; its local offset
					// depends on whether the attack type uses the front position.
					this.m_Instance.transform.parent = this.m_Group.transform;
					this.m_Instance.transform.localPosition = this.m_Group.GetEffectPosition(Utility.AttackShoot.IsFrontPosition(this.m_AttackType));
					
					BattleSceneEffectTextureReplace textureReplace = this.m_Instance.GetComponentInChildren<BattleSceneEffectTextureReplace>();
					if (textureReplace != null)
					{
						// These defaults stay in place for any attack type not listed below,
						// giving a NewGundam body, a Pink beam and Pink movement.
						BattleSceneEffectTextureReplace.FunnelBody bodyKind = BattleSceneEffectTextureReplace.FunnelBody.NewGundam;
						BattleSceneEffectTextureReplace.FunnelBeam beamKind = BattleSceneEffectTextureReplace.FunnelBeam.Pink;
						BattleSceneEffectTextureReplace.FunnelMove moveKind = BattleSceneEffectTextureReplace.FunnelMove.Pink;

						switch (this.m_AttackType)
						{
						case BattleSceneScript.AttackType.LongFunnelNewGundam:
							bodyKind = BattleSceneEffectTextureReplace.FunnelBody.NewGundam;
							beamKind = BattleSceneEffectTextureReplace.FunnelBeam.Pink;
							moveKind = BattleSceneEffectTextureReplace.FunnelMove.Blue;
							break;
						case BattleSceneScript.AttackType.LongFunnelElmeth:
							bodyKind = BattleSceneEffectTextureReplace.FunnelBody.Elmeth;
							beamKind = BattleSceneEffectTextureReplace.FunnelBeam.Yellow;
							moveKind = BattleSceneEffectTextureReplace.FunnelMove.Yellow;
							break;
						case BattleSceneScript.AttackType.LongFunnelZeong:
							bodyKind = BattleSceneEffectTextureReplace.FunnelBody.Zeong;
							beamKind = BattleSceneEffectTextureReplace.FunnelBeam.Yellow;
							moveKind = BattleSceneEffectTextureReplace.FunnelMove.Yellow;
							break;
						case BattleSceneScript.AttackType.LongFunnelQubeley:
							bodyKind = BattleSceneEffectTextureReplace.FunnelBody.Qubeley;
							beamKind = BattleSceneEffectTextureReplace.FunnelBeam.Yellow;
							moveKind = BattleSceneEffectTextureReplace.FunnelMove.Blue;
							break;
						case BattleSceneScript.AttackType.LongFunnelSazabi:
							bodyKind = BattleSceneEffectTextureReplace.FunnelBody.Sazabi;
							beamKind = BattleSceneEffectTextureReplace.FunnelBeam.Yellow;
							moveKind = BattleSceneEffectTextureReplace.FunnelMove.Yellow;
							break;
						case BattleSceneScript.AttackType.LongFunnelStrikeFreedom:
							bodyKind = BattleSceneEffectTextureReplace.FunnelBody.StrikeFreedom;
							beamKind = BattleSceneEffectTextureReplace.FunnelBeam.Green;
							moveKind = BattleSceneEffectTextureReplace.FunnelMove.Blue;
							break;
						case BattleSceneScript.AttackType.LongFunnelProvidence:
							bodyKind = BattleSceneEffectTextureReplace.FunnelBody.Providence;
							beamKind = BattleSceneEffectTextureReplace.FunnelBeam.Green;
							moveKind = BattleSceneEffectTextureReplace.FunnelMove.Blue;
							break;
						case BattleSceneScript.AttackType.LongFunnelLegend:
							bodyKind = BattleSceneEffectTextureReplace.FunnelBody.Legend;
							beamKind = BattleSceneEffectTextureReplace.FunnelBeam.Green;
							moveKind = BattleSceneEffectTextureReplace.FunnelMove.Blue;
							break;
						case BattleSceneScript.AttackType.LongFunnelGeymalk:
							bodyKind = BattleSceneEffectTextureReplace.FunnelBody.Geymalk;
							beamKind = BattleSceneEffectTextureReplace.FunnelBeam.Yellow;
							moveKind = BattleSceneEffectTextureReplace.FunnelMove.Yellow;
							break;
						default:
							break;
						}

						// All three parts are replaced every time, whether a case matched or the
						// defaults are used.
						textureReplace.ReplaceTexture(bodyKind);
						textureReplace.ReplaceTexture(beamKind);
						textureReplace.ReplaceTexture(moveKind);
					}
				}

				// The group and the effect get the same rate, so the effect keeps time with the
				// motion.
				this.ApplayPlaybackRate(this.m_Group);
				this.ApplayPlaybackRate(this.m_Instance);
			}
		}

		public override void Update()
		{
			// The shot ends when the group's motion ends, not the effect's, so the effect is
			// removed at that point even if it is still playing.
			if (this.m_Group != null && !this.m_Group.IsActing)
			{
				if (this.m_Instance != null)
				{
					GameObject.Destroy(this.m_Instance);
					this.m_Instance = null;
				}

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
			// Only the effect is removed; m_Group is left in place, so Done still waits for Update
			// to release the group.
			if (this.m_Instance != null)
			{
				GameObject.Destroy(this.m_Instance);
				this.m_Instance = null;
			}
		}
	}
}

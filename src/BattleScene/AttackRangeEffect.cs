/*
 * Places an area-attack effect at a fixed position. Start creates an empty holder object under the
 * scene root, mirrors it horizontally for the non-player side, and attaches an effect prefab and a
 * sound chosen by effect type. Update removes the holder once it is no longer playing, Done
 * reports that removal, and Clear removes the holder at once.
 */
using UnityEngine;

namespace BattleScene
{
    /// <summary>
    /// 範囲攻撃のエフェクトを再生する
    /// </summary>
    public class AttackRangeEffect : ActionBase
	{
        // 機体の陣営
		private BattleSceneScript.TeamSide m_Side;
        // エフェクトの種類
		private BattleSceneScript.EffectType m_EffectType;
        // エフェクトのインスタンス
		private GameObject m_Instance = null;
        // エフェクトの配置位置
		private Vector3 m_Position = Vector3.zero;

		public AttackRangeEffect(Vector3 position, BattleSceneScript.TeamSide side, BattleSceneScript.EffectType effectType)
		{
			this.m_Position = position;
			this.m_Side = side;
			this.m_EffectType = effectType;
		}

		public override void Start()
		{
            this.m_Instance = new GameObject("trs");
			this.m_Instance.transform.parent = this.Component.RootTransform;
			this.m_Instance.transform.position = this.m_Position;

			// For example, a holder for the opposing side has localScale.x multiplied by -1, so
			// (1,1,1) becomes (-1,1,1) and everything placed under it is mirrored.
			float s = this.m_Side == this.Component.PlayerTeamSide ? 1.0f : -1.0f;
			Vector3 scale = this.m_Instance.transform.localScale;
			scale.x *= s;
			this.m_Instance.transform.localScale = scale;

			string path = string.Empty;
			int seId = -1;

			switch (this.m_EffectType)
			{
			case BattleSceneScript.EffectType.Normal:
				break;
			case BattleSceneScript.EffectType.Pierce:
				break;
			case BattleSceneScript.EffectType.Cleave:
				break;
			case BattleSceneScript.EffectType.BombAll:
				break;
			case BattleSceneScript.EffectType.BombCross:
				break;
			case BattleSceneScript.EffectType.RangeAll:
				break;
			case BattleSceneScript.EffectType.All:
				break;
			default:
				break;
			}

			// The effect and the sound are each optional: an empty path or a seId of -1 skips that
			// step, and if both are skipped only the empty holder is left for Update to check.
			if (!string.IsNullOrEmpty(path))
			{
				GameObject go = this.InstantiateEffect(path);
				// Placed at the holder's origin, so the effect takes both the holder's position
				// and its mirrored scale.
				go.transform.parent = this.m_Instance.transform;
				go.transform.localPosition = Vector3.zero;
				this.ApplayPlaybackRate(go);
			}

			if (seId != -1)
			{
				SeManager.PlaySE(seId);
			}
		}

		public override void Update()
		{
			if (this.m_Instance != null && !Utility.IsPlaying(this.m_Instance))
			{
				GameObject.Destroy(this.m_Instance);
				this.m_Instance = null;
			}
		}

		public override bool Done()
		{
			return (this.m_Instance == null);
		}

		public override void Clear()
		{
			if (this.m_Instance != null)
			{
				GameObject.Destroy(this.m_Instance);
				this.m_Instance = null;
			}
		}
	}
}

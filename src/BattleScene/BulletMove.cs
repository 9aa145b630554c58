/*
 * Moves one shot's projectile effect across the scene. BulletMove.Start works out a start point, a
 * goal and a checkpoint from the shooter and target positions, the scene scale and a rate, then
 * hands them to a private BulletMoveCore. The core spawns the effect once its delay runs out, aims
 * it along the path, tints and retextures it, and each frame copies its position from the effect's
 * mover until the mover ends or the checkpoint is passed. The action's Update, Done and Clear
 * simply forward to the core.
 */
using System;
using UnityEngine;

namespace BattleScene
{
    /// <summary>
    /// 射撃攻撃による弾の移動のアクション
    /// </summary>
    public class BulletMove : ActionBase
    {
        /// <summary>
        /// 射撃攻撃による弾の移動の実装
        /// </summary>
        private class BulletMoveCore
        {
            // エフェクト
            private UnityEngine.Object m_Effect = null;

            // SEのID
            private int m_SeId = -1;
            // 始点
            private Vector3 m_Start = Vector3.zero;
            // 終点
            private Vector3 m_Goal = Vector3.zero;
            // 経由点
            private Vector3 m_CheckPoint = Vector3.zero;
            // 親Transform
            private Transform m_ParentTransform = null;
            // アタックタイプ
            private BattleSceneScript.AttackType m_AttackType = BattleSceneScript.AttackType.None;
            // 射撃攻撃の種類
            private BattleSceneScript.AttackLength m_AttackLength = BattleSceneScript.AttackLength.None;
            // 色
            private Color m_MaterialColor = Color.white;
            // エフェクトのインスタンス
            private GameObject m_Instance = null;
            // 再生速度
            private float m_PlaybackRate = 1.0f;
            // 遅延時間
            private float m_Delay = -1.0f;
            // パーティクル管理
            private BattleSceneEffectLoopParticle m_Particle = null;
            // エフェクト管理
            private BattleSceneEffectMover m_Mover = null;
            // エフェクトに対する判定処理
            private Func<Vector3, bool> m_CheckFunc = null;

            public BulletMoveCore()
            {
            }

            /// <summary>
            /// 射撃攻撃による弾の移動の初期化
            /// </summary>
            public void Initialize(UnityEngine.Object effect, int seId, Transform parentTransform,
                        Vector3 start, Vector3 goal, Vector3 checkPoint, BattleSceneScript.AttackType type, 
                        BattleSceneScript.AttackLength attackLength, Color materialColor, float playbackRate, float delay)
            {
                // Initialize only stores values; nothing is spawned until Update sees the delay
                // drop below zero.
                this.m_Effect = effect;
                this.m_SeId = seId;
                this.m_ParentTransform = parentTransform;
                this.m_Start = start;
                this.m_Goal = goal;
                this.m_CheckPoint = checkPoint;
                this.m_AttackType = type;
                this.m_AttackLength = attackLength;
                this.m_MaterialColor = materialColor;
                this.m_PlaybackRate = playbackRate;
                // 0以上なら遅れて発射
                this.m_Delay = delay;
            }

            private void initializeCore()
            {
                // With no effect loaded the core returns early and m_Instance stays null, so Done
                // becomes true as soon as the delay has expired.
                if (this.m_Effect == null)
                {
                    return;
                }

                // エフェクトの角度は、進行方向を向くようにする
                Vector3 dir = this.m_Goal - this.m_Start;
                // Example: dir (1,1,0) has cosine 1/√2 with up, arc cosine 45°, so angle is 90 −
                // 45 = 45; a flat dir (1,0,0) gives 90 − 90 = 0. The x sign then mirrors the
                // rotation for shots travelling left.
                Vector3 up = Vector3.up;
                float angleBase = Vector3.Dot(dir, up) / (dir.magnitude * up.magnitude);
                float angle = 90.0f - Mathf.Acos(angleBase) * Mathf.Rad2Deg;
                // Mathf.Sign returns 1 for zero, so a purely vertical shot is treated as
                // rightward.
                float sign = Mathf.Sign(this.m_Goal.x - this.m_Start.x);
                this.m_Instance = GameObject.Instantiate(this.m_Effect, this.m_Start, Quaternion.AngleAxis(angle * sign, Vector3.forward)) as GameObject;
                // The effect is created at the start point in world space, then parented to the
                // transform passed in by BulletMove.
                this.m_Instance.transform.parent = this.m_ParentTransform;
                this.m_Particle = this.m_Instance.GetComponentInChildren<BattleSceneEffectLoopParticle>();
                this.m_Mover = this.m_Instance.GetComponentInChildren<BattleSceneEffectMover>();
                // The result feeds the checkpoint test below: a mover that does not start never
                // ends the shot early at the checkpoint.
                bool result = this.m_Mover.StartMove(this.m_AttackType, this.m_Start, this.m_Goal);

                if (this.m_AttackLength != BattleSceneScript.AttackLength.None && result)
                {
                    // Ends the shot once it is at least as far from the start along x as the
                    // checkpoint is. Example: with start.x 0 and checkpoint.x 5, a position at x 6
                    // gives 5 <= 6 and ends the shot, while one at x 4 does not.
                    this.m_CheckFunc = (Vector3 position) =>
                    {
                        float cp = Mathf.Abs(this.m_CheckPoint.x - this.m_Start.x);
                        float bp = Mathf.Abs(position.x - this.m_Start.x);
                        return cp <= bp;
                    };
                }
                else
                {
                    // Shots with no attack length, or whose mover did not start, end only when the
                    // mover finishes.
                    this.m_CheckFunc = (Vector3 position) =>
                    {
                        return false;
                    };
                }

                BattleSceneEffectConfig config = m_Instance.GetComponent<BattleSceneEffectConfig>();
                if (config != null && this.m_AttackLength != BattleSceneScript.AttackLength.None)
                {
                    // This callback measures from the world x origin, not from the start, and only
                    // stops particle emission on the object handed to it; it destroys nothing.
                    config.SetCheckDestroyAction((go) =>
                    {
                        Vector3 position = go.transform.position;
                        float cp = Mathf.Abs(m_CheckPoint.x);
                        float bp = Mathf.Abs(position.x);
                        if (cp <= bp)
                        {
                            BattleSceneEffectLoopParticle particle = go.GetComponent<BattleSceneEffectLoopParticle>();
                            if (particle != null)
                            {
                                particle.StopEmission(true);
                            }
                        }
                    });
                }

                // The beam colour is the per-attack-type colour that BulletMove looked up.
                BattleSceneEffectMaterialColor color = this.m_Instance.GetComponentInChildren<BattleSceneEffectMaterialColor>();
                if (color != null)
                {
                    color.SetBeamColor(this.m_MaterialColor);
                }

                // Uses the same funnel texture table as AttackShoot; attack types not listed keep
                // NewGundam, Pink and Pink.
                BattleSceneEffectTextureReplace textureReplace = this.m_Instance.GetComponentInChildren<BattleSceneEffectTextureReplace>();
                if (textureReplace != null)
                {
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

                    textureReplace.ReplaceTexture(bodyKind);
                    textureReplace.ReplaceTexture(beamKind);
                    textureReplace.ReplaceTexture(moveKind);
                }

                // The rate is applied to the root, the loop particle and the mover separately,
                // because the two components are found anywhere among the children.
                Utility.ApplayPlaybackRate(this.m_Instance, this.m_PlaybackRate);
                Utility.ApplayPlaybackRate(this.m_Particle.gameObject, this.m_PlaybackRate);
                Utility.ApplayPlaybackRate(this.m_Mover.gameObject, this.m_PlaybackRate);

                // Gives every object in the effect the layer of the parent transform.
                NGUITools.SetLayer(this.m_Instance, this.m_ParentTransform.gameObject.layer);

                if (this.m_SeId != -1)
                {
                    SeManager.PlaySE(this.m_SeId);
                }
            }

            public void Update()
            {
                // Nothing is pending or alive: either Initialize was never called, or the shot has
                // already spawned and finished.
                if (this.m_Delay < 0.0f && this.m_Instance == null)
                {
                    return;
                }

                if (this.m_Delay >= 0.0f)
                {
                    // The delay counts down in scaled time: at playback rate 2, a 0.5 s delay runs
                    // out after 0.25 s. BulletMove passes 0, so the first frame with a positive
                    // deltaTime spawns the effect.
                    this.m_Delay -= Time.deltaTime * this.m_PlaybackRate;
                    if (this.m_Delay < 0.0f)
                    {
                        this.initializeCore();
                    }
                }

                if (this.m_Instance != null)
                {
                    // The mover owns the trajectory; the instance only copies its position each
                    // frame.
                    this.m_Instance.transform.position = this.m_Mover.GetCurrentPosition();

                    if (this.m_Mover.IsEnd() || this.m_CheckFunc(this.m_Instance.transform.position))
                    {
                        // Emission is stopped before the object is destroyed; m_Particle is
                        // cleared here, but m_Mover is kept until Clear.
                        this.m_Particle.StopEmission(true);
                        this.m_Particle = null;
                        GameObject.Destroy(this.m_Instance);
                        this.m_Instance = null;
                    }
                }
            }

            public bool Done()
            {
                // True only after the delay has run out and the instance is gone, so a shot whose
                // delay is still counting keeps the action open.
                return this.m_Delay < 0.0f && this.m_Instance == null;
            }

            public void Clear()
            {
                this.m_Particle = null;
                this.m_Mover = null;

                if (this.m_Instance != null)
                {
                    GameObject.Destroy(this.m_Instance);
                    this.m_Instance = null;
                }
            }
        }

		/// <summary>
		/// Together with m_Rate, sets how far short of the target the checkpoint sits; see Start.
		/// </summary>
		private float m_Radius = 0.0f;
        private BattleSceneScript.AttackType m_AttackType = BattleSceneScript.AttackType.None;
        private BattleSceneScript.AttackLength m_AttackLength = BattleSceneScript.AttackLength.None;
		private Vector3 m_From = Vector3.zero;
		private Vector3 m_To = Vector3.zero;
		private float m_Rate = 1.0f;

		// 射撃攻撃による弾の移動の実装
        private BulletMoveCore m_Main = new BulletMoveCore();

		public BulletMove(Vector3 from, Vector3 to, float radius, float rate, BattleSceneScript.AttackType attackType, BattleSceneScript.AttackLength attackLength)
		{
			this.m_From = from;
			this.m_To = to;
			this.m_Radius = radius;
			this.m_Rate = rate;
			this.m_AttackType = attackType;
            this.m_AttackLength = attackLength;
		}

		public override void Start()
		{
			// Distances below are in scene units multiplied by this root scale.
			float scale = this.Component.RootScale;
			// range runs from 4 × radius at rate 0 down to 1 × radius at rate 1. Example: radius
			// 10 and rate 0.5 give 10 × (4 − 1.5) = 25.
			float range = this.m_Radius * (4.0f - ((4.0f - 1.0f) * this.m_Rate));

			var diff = this.m_To - this.m_From;
			var dir = diff.normalized;

			// The effect variant is chosen by whether the shot travels rightward; a diff.x of zero
			// counts as rightward.
			string path = Utility.BulletMove.GetMainEffectName(this.m_AttackType, Mathf.Sign(diff.x) > 0);
			int seId = Utility.BulletMove.GetMainSeId(this.m_AttackType);
			Color color = Utility.BulletMove.GetMaterialColor(this.m_AttackType);
			float delay = 0.0f;
			
			// An empty path gives a null effect, which the core treats as a shot with nothing to
			// show.
			var effect = !string.IsNullOrEmpty(path) ? Utility.Load(path) : null;
			// Shifts the path 10 scaled units along negative z; the start, the computed checkpoint
			// and the computed goal all include this offset.
			var offset = new Vector3(0.0f, 0.0f, -10.0f * scale);
            // The checkpoint lies range × scale short of the target along the firing direction.
            // Example: from (0,0,0) to (100,0,0) with scale 1 and range 25 gives (75,0,-10).
            var checkPoint = this.m_To + offset - dir * range * scale;

            switch (this.m_AttackType)
            {
                // These attack types replace the computed checkpoint with a fixed point at x = -1
                // or x = 1, depending on which side of zero the target's x lies.
                case BattleSceneScript.AttackType.LongMeteorFullBurst:
                case BattleSceneScript.AttackType.LongSpecialFullBurstAll:
                case BattleSceneScript.AttackType.LongDestroyScylla:
                    if (this.m_To.x < 0.0f)
                    {
                        checkPoint = new Vector3(-1.0f, 0.2f, -0.1f);
                    }
                    else
                    {
                        checkPoint = new Vector3(1.0f, 0.2f, -0.1f);
                    }
                    break;
                default:
                    break;
            }

			var start = this.m_From + offset;
			// Fixed-position types end at the checkpoint; the rest aim (500 − range) × scale along
			// dir. Example: range 25 and scale 1 from the origin give a goal 475 units out, and
			// with an attack length set, the checkpoint test can end the shot first.
			var goal = Utility.BulletMove.IsFixedPosition(this.m_AttackType) ? checkPoint : this.m_From + offset + dir * (500.0f - range) * scale;

			// Passes the action's playback rate and a zero delay; the core spawns the effect on
			// its first Update.
			this.m_Main.Initialize(effect, seId, this.Component.RootTransform,
                start, goal, checkPoint, this.m_AttackType, this.m_AttackLength, color, this.PlaybackRate, delay);
		}

		public override void Update()
		{
			this.m_Main.Update();
		}

		public override bool Done()
		{
			return this.m_Main.Done();
		}

		public override void Clear()
		{
			this.m_Main.Clear();
		}
	}
}

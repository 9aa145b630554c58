/*
 * Plays a hit on a mobile-suit group. Start triggers the group's damage-hit motion, then prepares
 * one hit effect whose prefab, sound and color come from the attack type and side. The nested core
 * spawns the effect once its delay counts down, scales its particles by the damage rate and
 * destroys it when it stops playing. The action is done once the group has stopped acting and the
 * core has nothing pending or alive, and Update then returns the group to idle and drops it.
 */
using UnityEngine;

namespace BattleScene
{
	public class DamageHit : ActionBase
	{
		/// <summary>
		/// Holds one delayed effect. A negative delay means nothing is pending, which is why the
		/// field starts at -1 and why Done holds before Initialize.
		/// </summary>
		private class DamageHitCore
		{
			private Transform m_ParentTransform;
			private float m_DamageRate;
			private GameObject m_Instance;
			private string m_EffectName = string.Empty;
			private int m_SeId = -1;
			private Vector3 m_Position = Vector3.zero;
			private Color m_MaterialColor = Color.white;
			private float m_PlaybackRate = 1f;
			private float m_Delay = -1f;
			public void Initialize(string effectName, int seId, Transform parentTransform, Vector3 position, Color materialColor, float damageRate, float playbackRate, float delay)
			{
				this.m_EffectName = effectName;
				this.m_SeId = seId;
				this.m_ParentTransform = parentTransform;
				this.m_Position = position;
				this.m_MaterialColor = materialColor;
				this.m_DamageRate = damageRate;
				this.m_PlaybackRate = playbackRate;
				this.m_Delay = delay;
			}
			/// <summary>
			/// With an empty effect name nothing is created or played, and the core counts as done
			/// right away.
			/// </summary>
			private void initializeCore()
			{
				if (!string.IsNullOrEmpty(this.m_EffectName))
				{
					this.m_Instance = Utility.InstantiateEffect(this.m_EffectName, null);
					// The effect is created without a parent and then attached, so the stored
					// position is taken in the parent's local space.
					this.m_Instance.transform.parent = this.m_ParentTransform;
					this.m_Instance.transform.localPosition = this.m_Position;
					BattleSceneEffectMaterialColor componentInChildren = this.m_Instance.GetComponentInChildren<BattleSceneEffectMaterialColor>();
					if (componentInChildren != null)
					{
						componentInChildren.SetBeamColor(this.m_MaterialColor);
					}
					Utility.ScaleParticles(this.m_Instance, this.m_DamageRate);
					Utility.ApplayPlaybackRate(this.m_Instance, this.m_PlaybackRate);
					// Gives the effect and its children the parent's layer, so it sits on the same
					// layer as the group it hits.
					NGUITools.SetLayer(this.m_Instance, this.m_ParentTransform.gameObject.layer);
					if (this.m_SeId != -1)
					{
						SeManager.PlaySE(this.m_SeId);
					}
				}
			}
			public void Update()
			{
				if (this.m_Delay < 0f && this.m_Instance == null)
				{
					return;
				}
				if (this.m_Delay >= 0f)
				{
					// The delay shrinks in scaled time. For example, a delay of 0.5 at rate 2 with
					// 0.1 s frames goes 0.3, 0.1, -0.1, so the effect spawns on the third frame. A
					// delay of 0 spawns on the first Update that has a nonzero frame time.
					this.m_Delay -= Time.deltaTime * this.m_PlaybackRate;
					if (this.m_Delay < 0f)
					{
						this.initializeCore();
					}
				}
				if (this.m_Instance != null && !Utility.IsPlaying(this.m_Instance))
				{
					Object.Destroy(this.m_Instance);
					this.m_Instance = null;
				}
			}
			public bool Done()
			{
				return this.m_Delay < 0f && this.m_Instance == null;
			}
			public void Clear()
			{
				if (this.m_Instance != null)
				{
					Object.Destroy(this.m_Instance);
					this.m_Instance = null;
				}
			}
		}
		private BattleSceneGroupMobileSuit m_Group;
		private BattleSceneScript.TeamSide m_Side;
		private BattleSceneScript.AttackType m_AttackType;
		private float m_DamageRate;
		private bool m_IsBarrier;
		private bool m_IsGuard;
		private DamageHit.DamageHitCore m_Main = new DamageHit.DamageHitCore();
		public DamageHit(BattleSceneGroupMobileSuit group, BattleSceneScript.TeamSide side, BattleSceneScript.AttackType attackType, float damageRate, bool isBarrier, bool isGuard)
		{
			this.m_Group = group;
			this.m_Side = side;
			this.m_AttackType = attackType;
			this.m_DamageRate = damageRate;
			this.m_IsBarrier = isBarrier;
			this.m_IsGuard = isGuard;
		}
		public override void Start()
		{
			if (this.m_Group != null)
			{
				this.CallGroupAction(this.m_Group);
				base.ApplayPlaybackRate(this.m_Group);
				string mainEffectName = Utility.DamageHit.GetMainEffectName(this.m_AttackType, this.IsRightSide());
				int mainSeId = Utility.DamageHit.GetMainSeId(this.m_AttackType);
				Color materialColor = Utility.DamageHit.GetMaterialColor(this.m_AttackType);
				float delay = 0f;
				// The delay is zero here, so the effect appears on the first Update, attached to
				// the group's damage transform at its effect position.
				this.m_Main.Initialize(mainEffectName, mainSeId, this.GetParentTransform(this.m_Group), this.m_Group.GetEffectPosition(true), materialColor, this.m_DamageRate, this.PlaybackRate, delay);
			}
		}
		public override void Update()
		{
			this.m_Main.Update();
			if (this.Done())
			{
				this.m_Group.Idle();
				this.m_Group = null;
			}
		}
		public override bool Done()
		{
			// A missing group counts as finished. Otherwise both the group's motion and the core's
			// effect must have ended.
			return !(this.m_Group != null) || (!this.m_Group.IsActing && this.m_Main.Done());
		}
		public override void Clear()
		{
			this.m_Main.Clear();
		}
		protected virtual void CallGroupAction(BattleSceneGroupMobileSuit group)
		{
			if (group != null)
			{
				group.DamageHit(this.m_AttackType, this.m_IsBarrier, this.m_IsGuard);
			}
		}
		/// <summary>
		/// True for the opponent's side, which selects the right-side variant of the main effect.
		/// Subclasses may override this and the other two hooks.
		/// </summary>
		protected virtual bool IsRightSide()
		{
			return this.m_Side != Component.PlayerTeamSide;
		}
		protected virtual Transform GetParentTransform(BattleSceneGroupMobileSuit group)
		{
			if (group != null)
			{
				return group.GetDamageTransform();
			}
			return null;
		}
	}
}

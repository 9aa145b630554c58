/*
 * Heals a group and shows the recovered amount. Start applies the heal right away, then schedules
 * a number prop and a side-specific circle effect on the group's parameter transform. The nested
 * core delays both by 0.35 scaled seconds per index, creates them together with a sound when the
 * delay passes, and destroys both one scaled second later. The action is done once the group stops
 * acting and both objects are gone, and Update then idles and releases the group.
 */
using UnityEngine;

namespace BattleScene
{
	public class Heal : ActionBase
	{
		private class HealCore
		{
			private Transform m_ParentTransform;
			private int m_Recover;
			private float m_Elapsed;
			private GameObject m_NumberInstance;
			private GameObject m_CircleInstance;
			private string m_NumberEffectName = string.Empty;
			private string m_CircleEffectName = string.Empty;
			private float m_PlaybackRate = 1f;
			private float m_EndSecond = 1f;
			public void Initialize(string numberEffectName, string circleEffectName, Transform parentTransform, int recover, float playbackRate, float delay)
			{
				this.m_NumberEffectName = numberEffectName;
				this.m_CircleEffectName = circleEffectName;
				this.m_ParentTransform = parentTransform;
				this.m_Recover = recover;
				this.m_PlaybackRate = playbackRate;
				// Elapsed starts at minus the delay, so zero marks the spawn moment and
				// m_EndSecond falls one second after it. For example, index 1 gives -0.35, so the
				// objects spawn about 0.35 scaled seconds in and are cleared at 1.35.
				this.m_Elapsed = -delay;
			}
			private void initializeCore()
			{
				this.m_NumberInstance = Utility.Instantiate(this.m_NumberEffectName, this.m_ParentTransform);
				if (this.m_NumberInstance != null)
				{
					BattleSceneEffectNumber component = this.m_NumberInstance.GetComponent<BattleSceneEffectNumber>();
					if (component != null)
					{
						// Writes the recover amount into the number prop.
						component.Set(false, this.m_Recover);
					}
				}
				this.m_CircleInstance = Utility.InstantiateEffect(this.m_CircleEffectName, this.m_ParentTransform);
				if (this.m_CircleInstance != null)
				{
					// The circle sits 48 units below the parameter transform's origin.
					this.m_CircleInstance.transform.localPosition = new Vector3(0f, -48f, 0f);
					BattleSceneEffectMaterialColor componentInChildren = this.m_CircleInstance.GetComponentInChildren<BattleSceneEffectMaterialColor>();
					if (componentInChildren != null)
					{
						componentInChildren.SetColor(new Color(0.2f, 1f, 49f / 255f));
					}
				}
				Utility.ApplayPlaybackRate(this.m_NumberInstance, this.m_PlaybackRate);
				Utility.ApplayPlaybackRate(this.m_CircleInstance, this.m_PlaybackRate);
				SeManager.PlaySE(111);
			}
			public void Update()
			{
				float elapsed = this.m_Elapsed;
				this.m_Elapsed += Time.deltaTime * this.m_PlaybackRate;
				// The spawn fires only on the frame where elapsed goes from at or below zero to
				// above it, so it happens once.
				if (elapsed <= 0f && this.m_Elapsed > 0f)
				{
					this.initializeCore();
				}
				if (this.m_Elapsed >= this.m_EndSecond)
				{
					this.Clear();
				}
			}
			public bool Done()
			{
				// All three conditions must hold. Update's call to Clear at the end time takes
				// care of destroying both objects.
				return this.m_Elapsed >= this.m_EndSecond && this.m_NumberInstance == null && this.m_CircleInstance == null;
			}
			public void Clear()
			{
				if (this.m_NumberInstance != null)
				{
					Object.Destroy(this.m_NumberInstance);
					this.m_NumberInstance = null;
				}
				if (this.m_CircleInstance != null)
				{
					Object.Destroy(this.m_CircleInstance);
					this.m_CircleInstance = null;
				}
			}
		}
		private BattleSceneGroupMobileSuit m_Group;
		private int m_Index;
		private BattleSceneScript.TeamSide m_Side;
		private int m_Recover;
		private Heal.HealCore m_Main = new Heal.HealCore();
		public Heal(BattleSceneGroupMobileSuit group, int index, BattleSceneScript.TeamSide side, int recover)
		{
			this.m_Group = group;
			this.m_Index = index;
			this.m_Side = side;
			this.m_Recover = recover;
		}
		public override void Start()
		{
			if (this.m_Group != null)
			{
				// The heal reaches the group at Start, before the delayed display appears.
				this.m_Group.Heal(this.m_Recover);
				base.ApplayPlaybackRate(this.m_Group);
				string numberEffectName = "Props/prop_damage_number";
				string circleEffectName = (this.m_Side == Component.PlayerTeamSide) ? "Effects/Others/param_up_l" : "Effects/Others/param_up_r";
				float delay = (float)this.m_Index * 0.35f;
				this.m_Main.Initialize(numberEffectName, circleEffectName, this.m_Group.Param.transform, this.m_Recover, this.PlaybackRate, delay);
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
			return !(this.m_Group != null) || (!this.m_Group.IsActing && this.m_Main.Done());
		}
		public override void Clear()
		{
			this.m_Main.Clear();
		}
	}
}

/*
 * Shows a miss caption over a group's parameter display after a delay that grows by 0.35 scaled
 * seconds per index step. The nested core counts elapsed time up from minus the delay, spawns the
 * caption when the count crosses zero and removes it one scaled second later. The action ends once
 * the group has stopped acting and the caption is gone, and Update then idles the group.
 */
using UnityEngine;

namespace BattleScene
{
	public class Fail : ActionBase
	{
		private class FailCore
		{
			private Transform m_ParentTransform;
			private float m_Elapsed;
			private GameObject m_Instance;
			private string m_EffectName = string.Empty;
			private float m_PlaybackRate = 1f;
			private float m_EndSecond = 1f;
			public void Initialize(string effectName, Transform parentTransform, float playbackRate, float delay)
			{
				this.m_EffectName = effectName;
				this.m_ParentTransform = parentTransform;
				this.m_PlaybackRate = playbackRate;
				// Starting negative makes zero the spawn moment. For index 2 the delay is 0.7, so
				// elapsed runs from -0.7 and the caption appears once it passes 0.
				this.m_Elapsed = -delay;
			}
			private void initializeCore()
			{
				this.m_Instance = Utility.Instantiate(this.m_EffectName, this.m_ParentTransform);
				Utility.ApplayPlaybackRate(this.m_Instance, this.m_PlaybackRate);
			}
			public void Update()
			{
				float elapsed = this.m_Elapsed;
				this.m_Elapsed += Time.deltaTime * this.m_PlaybackRate;
				// Comparing the previous value with the new one fires the spawn exactly once, on
				// the frame that crosses zero, even when the delay is zero.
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
				return this.m_Elapsed >= this.m_EndSecond && this.m_Instance == null;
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
		private int m_Index;
		private Fail.FailCore m_Main = new Fail.FailCore();
		public Fail(BattleSceneGroupMobileSuit group, int index)
		{
			this.m_Group = group;
			this.m_Index = index;
		}
		public override void Start()
		{
			if (this.m_Group != null)
			{
				base.ApplayPlaybackRate(this.m_Group);
				string effectName = "Props/prop_word_miss";
				float delay = (float)this.m_Index * 0.35f;
				this.m_Main.Initialize(effectName, this.m_Group.Param.transform, this.PlaybackRate, delay);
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

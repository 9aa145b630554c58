/*
 * Base for one-shot captions. A subclass instantiates its caption, assigns it through the
 * write-only Instance property and then calls this Start to apply the playback rate. Update
 * destroys the caption when it stops playing, and Done is true once it is gone or if it was never
 * set.
 */
using UnityEngine;

namespace BattleScene
{
	public abstract class ShowCaptionBase : ActionBase
	{
		private GameObject m_Instance;
		protected GameObject Instance
		{
			set
			{
				this.m_Instance = value;
			}
		}
		public override void Start()
		{
			if (this.m_Instance != null)
			{
				base.ApplayPlaybackRate(this.m_Instance);
			}
		}
		public override void Update()
		{
			if (this.m_Instance != null && !Utility.IsPlaying(this.m_Instance))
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
	}
}

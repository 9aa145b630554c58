/*
 * Shows the win, lose or draw caption for the given result, and any other value creates nothing,
 * so the action is done at once. Update, Done and Clear also check an m_Instance field declared in
 * this class. That field hides the base class's private field of the same name.
 */
using UnityEngine;

namespace BattleScene
{
	public class ShowCaptionResult : ShowCaptionBase
	{
		private BattleSceneScript.Result m_Result;
		private GameObject m_Instance;
		public ShowCaptionResult(BattleSceneScript.Result result)
		{
			this.m_Result = result;
		}
		public override void Start()
		{
			switch (this.m_Result)
			{
			case BattleSceneScript.Result.Win:
				base.Instance = base.Instantiate("Captions/caption_win");
				break;
			case BattleSceneScript.Result.Lose:
				base.Instance = base.Instantiate("Captions/caption_lose");
				break;
			case BattleSceneScript.Result.Draw:
				base.Instance = base.Instantiate("Captions/caption_draw");
				break;
			}
			// base.Start must come after the assignment so that the playback rate reaches the new
			// caption.
			base.Start();
		}
		public override void Update()
		{
			base.Update();
			if (this.m_Instance != null)
			{
				if (!Utility.IsPlayingParticle(this.m_Instance))
				{
					Object.Destroy(this.m_Instance);
					this.m_Instance = null;
				}
			}
		}
		public override bool Done()
		{
			return base.Done() && this.m_Instance == null;
		}
		public override void Clear()
		{
			base.Clear();
			if (this.m_Instance != null)
			{
				Object.Destroy(this.m_Instance);
				this.m_Instance = null;
			}
		}
	}
}

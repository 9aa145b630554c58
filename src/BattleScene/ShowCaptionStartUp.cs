/*
 * Shows the start-up caption, and the base class applies the playback rate and handles removal.
 */
namespace BattleScene
{
	public class ShowCaptionStartUp : ShowCaptionBase
	{
		public override void Start()
		{
			base.Instance = base.Instantiate("Captions/caption_start_up");
			base.Start();
		}
	}
}

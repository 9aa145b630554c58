/*
 * Shows the battle-start caption and lets the base class manage its lifetime.
 */
namespace BattleScene
{
	public class ShowCaptionBattleStart : ShowCaptionBase
	{
		public override void Start()
		{
			base.Instance = base.Instantiate("Captions/caption_battle_start");
			base.Start();
		}
	}
}

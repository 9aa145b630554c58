/*
 * Shows the caption for a turn, whose prefab name ends in the turn number, so turn 3 loads
 * "Captions/caption_turn_3". It also records the turn through Component.
 */
namespace BattleScene
{
	public class ShowCaptionTurn : ShowCaptionBase
	{
		private int m_Turn;
		public ShowCaptionTurn(int turn)
		{
			this.m_Turn = turn;
		}
		public override void Start()
		{
			base.Instance = base.Instantiate("Captions/caption_turn_" + this.m_Turn);
			Component.SetTurn(this.m_Turn);
			base.Start();
		}
	}
}

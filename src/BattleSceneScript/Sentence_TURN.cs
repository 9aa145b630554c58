/*
 * Handles TURN: a turn number of 0 in argument 2 is ignored. Otherwise flag 0 in argument 1 starts
 * that turn, flag 1 ends it, and any other flag does nothing.
 */
namespace BattleSceneScript
{
	public class Sentence_TURN : SentenceBase
	{
		public override string GetCode()
		{
			return "TURN";
		}
		protected override int GetNumArgument()
		{
			return (2);
		}

		public override void AcceptImplement(string[] arguments)
		{
			int turnNum = int.Parse(arguments[2]);
			if (turnNum == 0)
			{
				return;
			}
			int turnFlag = int.Parse(arguments[1]);

			if (turnFlag == 0)
			{
				this.Context.PushTurnStart(turnNum);
			}
			else if (turnFlag == 1)
			{
				this.Context.PushTurnEnd();
			}
		}
	}
}

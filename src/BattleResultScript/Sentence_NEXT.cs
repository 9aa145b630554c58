/*
 * Handles the NEXT code, which needs no arguments and yields the localized RESULT_SCRIPT_NEXT text
 * with indent 0.
 */
namespace BattleResultScript
{
	public class Sentence_NEXT : SentenceBase
	{
		public Sentence_NEXT()
		{
			
		}
		
		public override string GetCode ()
		{
			return "NEXT";
		}
		
		protected override int GetNumArgument ()
		{
			return 0;
		}
		
		protected override ParseResult ConvertImp (string[] arguments)
		{
			string message = Localization.Localize("RESULT_SCRIPT_NEXT");

			return GenerateMessage(message);
		}
	}
}

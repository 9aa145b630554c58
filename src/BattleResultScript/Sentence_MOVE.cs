/*
 * Three handlers for battleship movement notices. Each needs one word and puts it into the
 * [SHIP_01] placeholder of its own template exactly as given, without localizing it.
 */
using System;

namespace BattleResultScript
{
	public class Sentence_C_MOVE_CANCEL : SentenceBase
	{
		public Sentence_C_MOVE_CANCEL()
		{
			
		}
		
		public override string GetCode ()
		{
			return "C-MOVE_CANCEL";
		}
		
		protected override int GetNumArgument ()
		{
			return 1;
		}
		
		protected override ParseResult ConvertImp (string[] arguments)
		{
			string message = Localization.Localize("RESULT_SCRIPT_BATTLESHIP_MOVE_CANCEL");
			// The line was split on spaces, so arguments[1] holds a single word; any further words
			// are not read.
			message = message.Replace("[SHIP_01]", arguments[1]);
			
			return GenerateMessage(message);
		}
	}
	
	public class Sentence_C_MOVE_BEGIN : SentenceBase
	{
		public Sentence_C_MOVE_BEGIN()
		{
			
		}
		
		public override string GetCode ()
		{
			return "C-MOVE_BEGIN";
		}
		
		protected override int GetNumArgument ()
		{
			return 1;
		}
		
		protected override ParseResult ConvertImp (string[] arguments)
		{
			string message = Localization.Localize("RESULT_SCRIPT_BATTLESHIP_MOVE_BEGIN");
			message = message.Replace("[SHIP_01]", arguments[1]);
			
			return GenerateMessage(message);
		}
	}
	
	public class Sentence_C_MOVE_CANCEL_SIEGED : SentenceBase
	{
		public Sentence_C_MOVE_CANCEL_SIEGED()
		{
			
		}
		
		public override string GetCode ()
		{
			// Differs from C-MOVE_CANCEL only in its code and template key.
			return "C-MOVE_CANCEL_SIEGED";
		}
		
		protected override int GetNumArgument ()
		{
			return 1;
		}
		
		protected override ParseResult ConvertImp (string[] arguments)
		{
			string message = Localization.Localize("RESULT_SCRIPT_BATTLESHIP_MOVE_CANCEL_SIEGED");
			message = message.Replace("[SHIP_01]", arguments[1]);
			
			return GenerateMessage(message);
		}
	}
}

/*
 * Eight fixed-message handlers keyed by codes such as NOT_BATTLE and IN_TRUCE. Each needs no
 * arguments, so a line with only the code passes the check and any extra words are ignored. Each
 * returns one localized message with indent 0 and no actor.
 */
namespace BattleResultScript
{
	public class Sentence_INSUF_RULE : SentenceBase
	{
		public Sentence_INSUF_RULE()
		{
		
		}
		
		public override string GetCode ()
		{
			return "INSUF_RULE";
		}
		
		protected override int GetNumArgument ()
		{
			return 0;
		}
		
		protected override ParseResult ConvertImp (string[] arguments)
		{
			string message =
				Localization.Localize("RESULT_SCRIPT_INSUF_RULE");
			return GenerateMessage(message);
		}
	}

	public class Sentence_NOT_BATTLE : SentenceBase
	{
		public Sentence_NOT_BATTLE()
		{
			
		}
		
		public override string GetCode ()
		{
			return "NOT_BATTLE";
		}
		
		protected override int GetNumArgument ()
		{
			return 0;
		}
		
		protected override ParseResult ConvertImp (string[] arguments)
		{
			// The template key differs from the code: NOT_BATTLE looks up
			// RESULT_SCRIPT_NOT_BATTLE_UNIT.
			string message =
				Localization.Localize("RESULT_SCRIPT_NOT_BATTLE_UNIT");
			return GenerateMessage(message);
		}
	}
	
	public class Sentence_NOT_BATTLE_BASE_FALL : SentenceBase
	{
		public Sentence_NOT_BATTLE_BASE_FALL()
		{
			
		}
		
		public override string GetCode ()
		{
			return "NOT_BATTLE_BASE_FALL";
		}
		
		protected override int GetNumArgument ()
		{
			return 0;
		}
		
		protected override ParseResult ConvertImp (string[] arguments)
		{
			string message =
				Localization.Localize("RESULT_SCRIPT_NOT_BATTLE_BASE_FALL");
			return GenerateMessage(message);
		}
	}
	
	public class Sentence_NOT_BATTLE_C_MOVE_OF : SentenceBase
	{
		public Sentence_NOT_BATTLE_C_MOVE_OF()
		{
			
		}
		
		public override string GetCode ()
		{
			// The code mixes an underscore and a hyphen, so the report text must match
			// "NOT_BATTLE_C-MOVE_OF" exactly, unlike the class name.
			return "NOT_BATTLE_C-MOVE_OF";
		}
		
		protected override int GetNumArgument ()
		{
			return 0;
		}
		
		protected override ParseResult ConvertImp (string[] arguments)
		{
			string message =
				Localization.Localize("RESULT_SCRIPT_NOT_BATTLE_BATTLESHIP_MOVE_OF");
			return GenerateMessage(message);
		}
	}
	
	public class Sentence_NOT_BATTLE_C_MOVE_NF : SentenceBase
	{
		public Sentence_NOT_BATTLE_C_MOVE_NF()
		{
			
		}
		
		public override string GetCode ()
		{
			// Same hyphenated form as the OF code; matching is an exact, case-sensitive dictionary
			// lookup.
			return "NOT_BATTLE_C-MOVE_NF";
		}
		
		protected override int GetNumArgument ()
		{
			return 0;
		}
		
		protected override ParseResult ConvertImp (string[] arguments)
		{
			string message =
				Localization.Localize("RESULT_SCRIPT_NOT_BATTLE_BATTLESHIP_MOVE_NF");
			return GenerateMessage(message);
		}
	}
	
	public class Sentence_IN_TRUCE : SentenceBase
	{
		public Sentence_IN_TRUCE()
		{
			
		}
		
		public override string GetCode ()
		{
			return "IN_TRUCE";
		}
		
		protected override int GetNumArgument ()
		{
			return 0;
		}
		
		protected override ParseResult ConvertImp (string[] arguments)
		{
			// IN_TRUCE maps to the TRUCE_PERIOD key, not to a key named after the code.
			string message =
				Localization.Localize("RESULT_SCRIPT_NOT_BATTLE_TRUCE_PERIOD");
			return GenerateMessage(message);
		}
	}
	
	public class Sentence_IN_PROTECTION : SentenceBase
	{
		public Sentence_IN_PROTECTION()
		{
			
		}
		
		public override string GetCode ()
		{
			return "IN_PROTECTION";
		}
		
		protected override int GetNumArgument ()
		{
			return 0;
		}
		
		protected override ParseResult ConvertImp (string[] arguments)
		{
			// Likewise, IN_PROTECTION maps to the PROTECTION_PERIOD key.
			string message =
				Localization.Localize("RESULT_SCRIPT_NOT_BATTLE_PROTECTION_PERIOD");
			return GenerateMessage(message);
		}
	}
	
	public class Sentence_IN_MAINTENANCE : SentenceBase
	{
		public Sentence_IN_MAINTENANCE()
		{
			
		}
		
		public override string GetCode ()
		{
			return "IN_MAINTENANCE";
		}
		
		protected override int GetNumArgument ()
		{
			return 0;
		}
		
		protected override ParseResult ConvertImp (string[] arguments)
		{
			// IN_MAINTENANCE maps to RESULT_SCRIPT_NOT_BATTLE_MAINTENANCE.
			string message =
				Localization.Localize("RESULT_SCRIPT_NOT_BATTLE_MAINTENANCE");
			return GenerateMessage(message);
		}
	}
}

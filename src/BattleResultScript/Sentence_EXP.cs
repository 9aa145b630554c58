/*
 * Handles experience, stamina and level lines for mobile suits and pilots. Each handler builds a
 * new actor from words 1 to 3 as id, side and position, puts its name into a localized template,
 * and returns the result tagged with that actor. Level-up lines get indent 1; the others get
 * indent 0.
 */
using System;

namespace BattleResultScript
{
	public class Sentence_M_EXP : SentenceBase
	{
		public Sentence_M_EXP()
		{
			
		}
		
		public override string GetCode ()
		{
			return "M-EXP";
		}
		
		protected override int GetNumArgument ()
		{
			return 4;
		}
		
		protected override ParseResult ConvertImp (string[] arguments)
		{
			// Example: "M-EXP 12 0 3 40" passes the five-word check and sets id 12; side and
			// position are set only if 0 and 3 are valid enum values; 40 then fills [VALUE_01].
			MobileSuit mobileSuit = new MobileSuit();
			mobileSuit.SetId(arguments[1]);
			mobileSuit.SetSide(arguments[2]);
			mobileSuit.SetPosmask(arguments[3]);

			string message = Localization.Localize("RESULT_SCRIPT_MOBILESUIT_EXP");
			// Every occurrence of the placeholder is replaced; GetName reads DisplaySetting, so
			// Parse must set the colors before this runs.
			message = message.Replace("[MOBILESUIT_01]", mobileSuit.GetName());
			message = message.Replace("[VALUE_01]", arguments[4]);

			return GenerateMessage(message, mobileSuit);
		}
	}
	
	public class Sentence_M_LACK_STAMINA : SentenceBase
	{
		public Sentence_M_LACK_STAMINA()
		{
			
		}
		
		public override string GetCode ()
		{
			return "M-LACK-STAMINA";
		}
		
		protected override int GetNumArgument ()
		{
			return 3;
		}
		
		protected override ParseResult ConvertImp (string[] arguments)
		{
			MobileSuit mobileSuit = new MobileSuit();
			mobileSuit.SetId(arguments[1]);
			mobileSuit.SetSide(arguments[2]);
			mobileSuit.SetPosmask(arguments[3]);
			
			// The stamina template is always filled with the fixed value 100, not with a word from
			// the line.
			int value = 100;
			
			string message = Localization.Localize("RESULT_SCRIPT_MOBILESUIT_EXP_0");
			message = message.Replace("[MOBILESUIT_01]", mobileSuit.GetName());
			message = message.Replace("[VALUE_01]", value.ToString());
			
			return GenerateMessage(message, mobileSuit);
		}
	}
	
	public class Sentence_M_LV_UP : SentenceBase
	{
		public Sentence_M_LV_UP()
		{
			
		}
		
		public override string GetCode ()
		{
			// The code mixes a hyphen and an underscore, and the dictionary lookup is exact, so
			// the report text must use this form.
			return "M-LV_UP";
		}
		
		protected override int GetNumArgument ()
		{
			// Six words are needed in all, because the level value comes from arguments[5].
			return 5;
		}
		
		protected override ParseResult ConvertImp (string[] arguments)
		{
			MobileSuit mobileSuit = new MobileSuit();
			mobileSuit.SetId(arguments[1]);
			mobileSuit.SetSide(arguments[2]);
			mobileSuit.SetPosmask(arguments[3]);

			string message = Localization.Localize("RESULT_SCRIPT_MOBILESUIT_LV_UP");
			message = message.Replace("[MOBILESUIT_01]", mobileSuit.GetName());
			message = message.Replace("[VALUE_01]", arguments[5]);
			
			// Indent 1 here, while the experience and stamina lines keep indent 0.
			return GenerateMessage(message, 1, mobileSuit);
		}
	}
	
	public class Sentence_P_EXP : SentenceBase
	{
		public Sentence_P_EXP()
		{
			
		}
		
		public override string GetCode ()
		{
			return "P-EXP";
		}
		
		protected override int GetNumArgument ()
		{
			return 4;
		}
		
		protected override ParseResult ConvertImp (string[] arguments)
		{
			// Same steps as the mobile suit version, but with a Pilot and the [PILOT_01]
			// placeholder.
			Pilot pilot = new Pilot();
			pilot.SetId(arguments[1]);
			pilot.SetSide(arguments[2]);
			pilot.SetPosmask(arguments[3]);
			
			string message = Localization.Localize("RESULT_SCRIPT_PILOT_EXP");
			message = message.Replace("[PILOT_01]", pilot.GetName());
			message = message.Replace("[VALUE_01]", arguments[4]);
						
			return GenerateMessage(message, pilot);
		}
	}
	
	public class Sentence_P_LACK_STAMINA : SentenceBase
	{
		public Sentence_P_LACK_STAMINA()
		{
			
		}
		
		public override string GetCode ()
		{
			return "P-LACK-STAMINA";
		}
		
		protected override int GetNumArgument ()
		{
			return 3;
		}
		
		protected override ParseResult ConvertImp (string[] arguments)
		{
			Pilot pilot = new Pilot();
			pilot.SetId(arguments[1]);
			pilot.SetSide(arguments[2]);
			pilot.SetPosmask(arguments[3]);
			
			// Fixed at 100, as in the mobile suit stamina line.
			int value = 100;
			
			string message = Localization.Localize("RESULT_SCRIPT_PILOT_EXP_0");
			message = message.Replace("[PILOT_01]", pilot.GetName());
			message = message.Replace("[VALUE_01]", value.ToString());
			
			return GenerateMessage(message, pilot);
		}
	}

	public class Sentence_P_LV_UP : SentenceBase
	{
		public Sentence_P_LV_UP()
		{
			
		}
		
		public override string GetCode ()
		{
			return "P-LV_UP";
		}
		
		protected override int GetNumArgument ()
		{
			return 5;
		}
		
		protected override ParseResult ConvertImp (string[] arguments)
		{
			Pilot pilot = new Pilot();
			pilot.SetId(arguments[1]);
			pilot.SetSide(arguments[2]);
			pilot.SetPosmask(arguments[3]);

			// The pilot level value also comes from arguments[5], so six words are needed.
			string message = Localization.Localize("RESULT_SCRIPT_PILOT_LV_UP");
			message = message.Replace("[PILOT_01]", pilot.GetName());
			message = message.Replace("[VALUE_01]", arguments[5]);
			
			return GenerateMessage(message, 1, pilot);
		}
	}
}

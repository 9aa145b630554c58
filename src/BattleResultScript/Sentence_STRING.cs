/*
 * Passes free text through: every word after the code is joined with single spaces, and each
 * "<BR>" becomes a newline.
 */
using System;

namespace BattleResultScript
{
	public class Sentence_STRING : SentenceBase
	{
		public Sentence_STRING()
		{
			
		}
		
		public override string GetCode ()
		{
			return "STRING";
		}
		
		protected override int GetNumArgument ()
		{
			return 1;
		}
		
		protected override ParseResult ConvertImp (string[] arguments)
		{
			string message = string.Empty;
			
			for (int word = 1; word < arguments.Length; ++word)
			{
				string arg = arguments[word].Replace("<BR>", "\n");
				// Each word is followed by a space, so "STRING Hi<BR>there" gives "Hi", a newline,
				// then "there" with a trailing space.
				message += arg + " ";
			}

			return GenerateMessage(message);
		}
	}
}

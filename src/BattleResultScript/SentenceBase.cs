/*
 * Base for every line handler: each subclass supplies its code, the number of words it needs after
 * the code, and the conversion, while Convert checks the word count. The GenerateMessage overloads
 * wrap the text in a ParseResult.
 */
using System;

namespace BattleResultScript
{
	public abstract class SentenceBase
	{
		public SentenceContext Context { set; get; }
		
		public abstract string GetCode();
		
		protected abstract int GetNumArgument();
		
		protected abstract ParseResult ConvertImp(string[] arguments);
		
		protected ParseResult GenerateMessage(string message)
		{
			return new ParseResult(message);
		}
		
		protected ParseResult GenerateMessage(string message, MobileSuit mobileSuit)
		{
			return new ParseResult(message, mobileSuit);
		}
		
		protected ParseResult GenerateMessage(string message, Pilot pilot)
		{
			return new ParseResult(message, pilot);
		}
		
		protected ParseResult GenerateMessage(string message, int indent)
		{
			return new ParseResult(message, indent);
		}
		
		protected ParseResult GenerateMessage(string message, int indent, MobileSuit mobileSuit)
		{
			return new ParseResult(message, indent, mobileSuit);
		}
		
		protected ParseResult GenerateMessage(string message, int indent, Pilot pilot)
		{
			return new ParseResult(message, indent, pilot);
		}
		
		public ParseResult Convert(string[] arguments)
		{
			// arguments[0] is the code itself, so a handler that needs 4 arguments needs at least
			// 5 words; with fewer, Convert returns null without calling ConvertImp.
			if (arguments.Length < GetNumArgument() + 1)
				return null;
			
			return ConvertImp(arguments);
		}
	}
}

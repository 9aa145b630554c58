/*
 * Carries one rendered result line with its indent level and at most one of a mobile suit or a
 * pilot; the shorter constructors set the indent to 0 and leave the other actor null.
 */
namespace BattleResultScript
{
	public class ParseResult
	{
		public string Message { private set; get; }
		public int Indent { private set; get; }
		public Pilot Pilot { private set; get; }
		public MobileSuit MobileSuit { private set; get; }
				
		public ParseResult(string message, int indent) 
		{
			Message = message;
			Indent = indent;
		}
		
		public ParseResult(string message, int indent, MobileSuit mobileSuit)
			: this(message, indent)
		{
			MobileSuit = mobileSuit;
		}

		public ParseResult(string message, int indent, Pilot pilot)
			: this(message, indent)
		{
			Pilot = pilot;
		}
		
		public ParseResult(string message)
			: this(message, 0)
		{

		}
		
		public ParseResult(string message, MobileSuit mobileSuit)
			: this(message, 0, mobileSuit)
		{

		}
		
		public ParseResult(string message, Pilot pilot)
			: this(message, 0, pilot)
		{

		}
	}
}

/*
 * Shared state that Parser writes once per Parse call and that handlers read; it holds only the
 * win flag.
 */
namespace BattleResultScript
{
	public class SentenceContext
	{
		public bool Win { set; get; }
	}
}

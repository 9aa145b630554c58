/*
 * Request progress states: Waiting, Reading, Done. The default is Waiting.
 */
namespace HTTP
{
	public enum RequestState
	{
		Waiting,
		Reading,
		Done
	}
}

// Stands in for HTTP.Response of UnityHTTP: the status, reason phrase, headers and body of an answer.
namespace HTTP
{
	public class Response
	{
		public int status = 200;
		public string message = "OK";
		public Headers headers = new Headers();
		public byte[] Bytes = new byte[0];
	}
}

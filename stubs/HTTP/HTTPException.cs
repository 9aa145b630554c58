// Stands in for HTTP.HTTPException of UnityHTTP: an error of the HTTP layer itself.
using System;

namespace HTTP
{
	public class HTTPException : Exception
	{
		public HTTPException(string message) : base(message)
		{
		}
	}
}

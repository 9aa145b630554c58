// Stands in for HTTP.HTTPException of UnityHTTP: an error of the HTTP layer itself. The game only
// checks whether an error is one; the replacement request throws none.
using System;

namespace HTTP
{
	public class HTTPException : Exception
	{
	}
}

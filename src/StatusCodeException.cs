using System;
using System.Net;

/// <summary>
/// The server answered with an HTTP status other than 200 OK.
/// </summary>
public class StatusCodeException : Exception
{
	public HttpStatusCode statusCode;

	public StatusCodeException(string message, HttpStatusCode statusCode) : base(message)
	{
		this.statusCode = statusCode;
	}
}

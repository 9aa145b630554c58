using System;

/// <summary>
/// The server answered with a non-zero res_code. The message is the server's error_msg, ready to
/// show.
/// </summary>
public class ServerWebResponseException : Exception
{
	public ServerWebResponseException(string message, int res_code) : base(message)
	{
	}
}

/// <summary>
/// These match the Windows Sockets error numbers reported in SocketException.ErrorCode, so they can
/// be compared directly against a caught exception's code.
/// </summary>
public class SocketExceptionErrorCode
{
	//{"code":10051,"message":"Network is unreachable.","Type":"SocketException"}
	public const int WSAENETUNREACH = 10051;
	//{"code":10060,"message":"A connection attempt failed because the connected party did not properly respond after a period, or established connection failed because connected host has failed to respond.","Type":"SocketException"}
	public const int WSAETIMEDOUT = 10060;
	//{"code":10065,"message":"No route to host.","Type":"SocketException"}
	public const int WSAEHOSTUNREACH = 10065;
	//{"code":11001,"message":"No such host is known.","Type":"SocketException"}
	public const int WSAHOST_NOT_FOUND = 11001;
}

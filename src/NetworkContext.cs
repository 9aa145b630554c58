/// <summary>
/// Holds network settings for the whole process in static fields that the request classes read when
/// they build requests, such as baseURL in each RequestFactory. Every URL and credential starts
/// empty until it is assigned, and setAuthInfo replaces the user and the password together.
/// </summary>
public class NetworkContext
{
	public static string	rootURL = string.Empty;
	public static string	commonURL = string.Empty;
	public static string	baseURL = string.Empty;
	public static string	auctionURL = string.Empty;
	public static string	chatURL = string.Empty;
	public static string	assetURL = string.Empty;
	public static string	noticeWebURL = string.Empty;
	public static string	helpWebURL = string.Empty;
	public static string	gcPediaMsURL = string.Empty;
	public static string	gcPediaPlURL = string.Empty;
	public static string	gcPediaSpURL = string.Empty;
	public static string    enqueteURL = string.Empty;
	public static string	authUser = string.Empty;
	public static string	authPassword = string.Empty;
	/// <summary>
	/// In milliseconds, so 15000 is 15 seconds.
	/// </summary>
	public static int		timeoutMsec = 15000;
	/// Expect: 100-continueヘッダフィールドの有無
	public static bool		expect100ContinueFlg = false;
	/// 再起動時間
	public static long rebootTime = 0;

	public static void setAuthInfo(string stUser, string stPassword)
	{
		authUser = stUser;
		authPassword = stPassword;
	}
}

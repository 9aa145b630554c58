/// <summary>
/// Constant server settings: a service root URL, the simulator scheme and check version, separate
/// user agents for simulator and chat traffic, and a login digest salt.
/// </summary>
public class ServerDef
{
    //最終切替で使用
    public const string rootURL_Service = "http://common.game-portal.example/socialsv/";

    // シミュレータサーバ
    public const string simSchema = "http://";
    //SIMの公開チェック用
    public const string simServerCheckCode = "2.0.0";

	public const string userAgent_SIM = "DORBETOR Web Client for GC 2013";
	// chatは名前を変えてみる
	public const string userAgent_CHAT = "DORBETOR Web Client for CHAT 2013";

	public const string simLoginDigestSalt = "YOUR_SIM_LOGIN_DIGEST_SALT";
}

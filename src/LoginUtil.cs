/*
 * Builds the values the client sends when logging in and applies the server's world info to shared
 * context. GetLoginSecureID and GetPasswordDigest turn text into MD5 hex strings. LoginInfo packs
 * the account, that digest and device data into one object. SetContextFromWorldInfo fills
 * NetworkContext and PlayerContext with service URLs and flags taken from an SSvWorldInfo.
 */
using UnityEngine;
using System;
using System.Text;
using System.Security.Cryptography;

public class LoginUtil
{
	public LoginUtil()
	{

    }

	/// <summary>
	/// Hashes the login name written twice followed by a fixed string, so the same name always
	/// yields the same 32-character uppercase hex string.
	/// </summary>
	public static string GetLoginSecureID(string login_name)
	{
		string secure_id = string.Empty;

		string password = "LOGIN_SECRET_PLACEHOLDER";

		byte[] hash = MD5.Create().ComputeHash(Encoding.Default.GetBytes(login_name + login_name + password));
		for (int i = 0; i < hash.Length; i++)
		{
			secure_id += string.Format("{0:X2}", hash[i]);
		}

		return secure_id;
	}
	public class LoginInfo
	{
		public string account;
		public string secure_id;
		public string check_code;
		public string uuid;
		public int language;
		public int platform_id;
		public int store_id;
		public string bank_device_id;

		/// <summary>
		/// bank_device_id is read from SaveContext first and only requested from BundleInfo when it
		/// is empty, then saved, so later logins reuse the stored value.
		/// </summary>
		public LoginInfo(string account_, string uuid_, int lang_)
		{
			account = account_;
			secure_id = LoginUtil.GetLoginSecureID(account);
			check_code = "2.0.0";
			uuid = uuid_;
			language = lang_;
			platform_id = 2; // Android
			store_id = 2;	// GooglePlay
			bank_device_id = SaveContext.BankDeviceID;
			if (string.IsNullOrEmpty(bank_device_id)) {
				bank_device_id = BundleInfo.GetBankDeviceID();
				SaveContext.BankDeviceID = bank_device_id;
			}
		}
	}
	
	// サーバーのFQDNからURLを生成
	public static string FQDN2URL( string fqdn, string contextPath )
	{
		// The scheme is always http and contextPath gets a slash on both sides, so an empty
		// contextPath ends in two slashes.
		return "http://" + fqdn+"/" + contextPath + "/";
	}

	//=====================================================================
	// ログイン処理
	public static string GetPasswordDigest(string password)
	{
		string hash_base64 = string.Empty;
		
		byte[] data = MD5.Create().ComputeHash(Encoding.Default.GetBytes(password));
		for (int i = 0; i < data.Length; i++)
		{
			hash_base64 += String.Format("{0:X2}", data[i]);
		}

		return hash_base64;
	}

	public static bool ShouldJumpToPrologue(SSvWorldInfo worldInfo)
	{
		// True when the user is not registered, or when the season flag or the tutorial flag is
		// nonzero.
		return 0 == worldInfo.is_regist_user ||
		  0 != worldInfo.is_change_season ||
		  0 != worldInfo.is_tutorial_change;
	}

	public static void SetContextFromWorldInfo(SSvWorldInfo worldInfo, bool registeredWorldExist)
	{
		NetworkContext.baseURL = LoginUtil.FQDN2URL( worldInfo.sim_fqdn, worldInfo.sim_context_path);
		NetworkContext.auctionURL = LoginUtil.FQDN2URL( worldInfo.auction_fqdn, worldInfo.auction_context_path );
		NetworkContext.chatURL = LoginUtil.FQDN2URL( worldInfo.chat_fqdn, worldInfo.chat_context_path );
		
		// Invite input is enabled only when no registered world exists and the server marks
		// invites as enabled.
		PlayerContext.inviteInputEnabled = ! registeredWorldExist && ( 0 != worldInfo.is_invite_enable );
		
		NetworkContext.gcPediaMsURL = worldInfo.gcpedia_url_ms;
		NetworkContext.gcPediaPlURL = worldInfo.gcpedia_url_pilot;
		NetworkContext.gcPediaSpURL = worldInfo.gcpedia_url_supporter;
		
		PlayerContext.nationRecommend = worldInfo.nation_rcmd;		// お国自慢：お勧めOption	
	}
}

/*
 * Turns a request's parameter string into the body sent to the server. The body is 8 hex digits
 * from the first four bytes of Utility.GetMD5Value(reqparam), then the parameter's ASCII bytes
 * XORed with a key derived from those bytes, in hex, then a check string over the parameter and
 * part of the account id.
 */
using System;
using System.Text;
using System.Security.Cryptography;

public class ServerParamsUtil
{
	public static string Encrypt(string reqparam, bool account_in_session)
	{
		string account_id = account_in_session ? SaveContext.loginAccount : "__TSEUQN0C_G__";

		return Encrypt_Core(reqparam, account_id);
	}

	public static string Encrypt_Core(string reqparam, string account_id)
	{
		const string salt = "ABCDEFGHIJKL";

		byte[] req_md5 = Utility.GetMD5Value(reqparam);
		byte[] pwd = new byte[4];

		StringBuilder sb = new StringBuilder();

		for (int i = 0; i < 4; ++i) 
		{
			pwd[i] = req_md5[i];

			// Values below 16 are zero-padded, so each byte is always two lowercase hex digits;
			// for example, 10 becomes "0a".
			if (req_md5[i] < 16)
				sb.Append('0');
			sb.Append(Convert.ToString(req_md5[i], 16));
		}

		string encrypted = sb.ToString();

		byte[] pwd_md5 = Utility.GetMD5Value(pwd);

		byte[] encoded = System.Text.Encoding.ASCII.GetBytes(reqparam);

		sb.Length = 0;

		for (int i = 0; i < encoded.Length; ++i)
		{
			encoded[i] ^= pwd_md5[i % pwd_md5.Length];

			if (encoded[i] < 16)
				sb.Append('0');
			sb.Append(Convert.ToString(encoded[i], 16));
		}

		string encoded_str = sb.ToString();

		string reqparam2 = string.Format("{0}{1}", account_id, salt);
		// account_id plus the 12-character salt is at least 12 long, so taking 7 characters from
		// index 2 stays in range.
		string temp = reqparam2.Substring(2, 7) + " ";
		string mac = Utility.GetMD5String(reqparam + temp);

		string sent_body = encrypted + encoded_str + mac;

		return sent_body;
	}
}

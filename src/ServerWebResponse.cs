using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// Base of every *Response class. It holds the fields every reply carries (read by
/// ServerResponseParseHelper.ParseClass_ServerWebResponse) and the exception that ended the call:
/// a ServerWebResponseException for a non-zero res_code, or the network or parse error.
/// </summary>
public class ServerWebResponse
{
	// API名
	public string __type;

	// 結果コード(0 が成功)
	public int res_code;
	// エラー時のURL(メンテナンスのお知らせなど)
	public string url;
	// 達成したアワード
	public int[] award;
	// テロップ
	public string[] telop;

	private Exception m_Exception;

	public Exception exception
	{
		get { return m_Exception; }
	}

	/// <summary>
	/// Records what ended the call. The first exception is kept, so a server error (set while the
	/// common fields are parsed) is not replaced by a later field error.
	/// </summary>
	public void SetException(Exception ex)
	{
		if (m_Exception == null)
		{
			m_Exception = ex;
		}
	}

	public bool IsSuccess()
	{
		return m_Exception == null;
	}

	/// <summary>
	/// Parses the reply one step per MoveNext. Each response class overrides this with its own
	/// ServerResponseParseHelper.ParseClass_*; this base reads only the common fields.
	/// </summary>
	public virtual IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		StringBuilder stringBuilder = new StringBuilder();
		ServerResponseParseHelper.ParseClass_ServerWebResponse(dictionary, this, ref stringBuilder);
		yield return null;
	}
}

using System;

/// <summary>
/// アセットバンドルのダウンロード失敗. errorCode tells why; retry marks it for the retry message.
/// </summary>
public class AssetBundleDownloadException : Exception
{
	public enum ERRORCODE
	{
		NETWORK = 1,	// 通信失敗
		FILEIO,			// 保存失敗
		FILEEOF,		// サイズ不一致 (the file ended early)
	}

	public ERRORCODE errorCode;
	public bool retry;

	public AssetBundleDownloadException(ERRORCODE errorCode, string message) : base(message)
	{
		this.errorCode = errorCode;
	}
}

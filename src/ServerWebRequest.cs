using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One call to the server as the access manager and ServerWebAccessControl carry it: where it goes,
/// what it sends, whom to tell, and (filled in by ServerWebAccessControl) how it ended.
/// </summary>
public class ServerWebRequest
{
	public string stURL;
	public WWWForm oWWWForm;

	// 成功時・失敗時に呼ぶデリゲート
	public ServerResponseDelegate rspDelegate;
	public ServerResponseDelegate rspErrDelegate;
	// エラー時の処理(true を返すと既定のエラー処理をしない)
	public ServerWebAccessManager.ErrorMessageHandler errmsgHandler;
	public ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal;

	// API名(レスポンスの __type と同じ)
	public string stType;
	public ServerWebRequestFunctions oFunctions;

	// アカウントがセッションにあるか(パラメータ暗号化の鍵に使う)
	public bool sessionExist;
	public SERVER_TYPE ServerType;

	// 通信結果(ServerWebAccessControl が設定する)
	public bool isDone;
	public Exception Exception;
	public string stReturn;
	public Dictionary<string, string> dcResponseHeader;

	public ServerWebRequest(string stURL, WWWForm oWWWForm, ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, string stType, ServerWebRequestFunctions oFunctions)
	{
		this.stURL = stURL;
		this.oWWWForm = oWWWForm;
		this.rspDelegate = rspDelegate;
		this.rspErrDelegate = rspErrDelegate;
		this.errmsgHandler = errmsgHandler;
		this.errmsgHandlerFatal = errmsgHandlerFatal;
		this.stType = stType;
		this.oFunctions = oFunctions;
	}

	/// <summary>
	/// The empty response object of this request's type, made by its RespFactoryDelegate.
	/// </summary>
	public ServerWebResponse CreateResponse()
	{
		return oFunctions.RespFactoryDelegate();
	}
}

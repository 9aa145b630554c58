/*
 * Builds the parameterless request that fetches the alliance raid NPC menu. Create returns an
 * instance whose constructor binds RequestFactory and ResponseFactory to the inherited delegates.
 * RequestFactory takes NetworkContext.baseURL as it is and passes it to RequestFactory_Common.
 * That method appends the endpoint, posts an empty form, requires a session and marks the request
 * with the SIM server type. The reply is parsed into EventAllianceRaidNpcMenuResponse.
 */
using UnityEngine;

/// <summary>
/// EventAllianceRaidNpcMenuRequest  
/// </summary>
public class EventAllianceRaidNpcMenuRequest : ServerWebRequestFunctions
{
	// コンストラクタ
	private EventAllianceRaidNpcMenuRequest()
	{
		ReqFactoryDelegate	= RequestFactory;
		RespFactoryDelegate	= ResponseFactory;
	}

	//  ファクトリー関数
	public static EventAllianceRaidNpcMenuRequest Create()
	{
		return new EventAllianceRaidNpcMenuRequest();
	}

	public ServerWebRequest RequestFactory_Common(
		ServerResponseDelegate		rspDelegate,
		ServerResponseDelegate		rspErrDelegate,
		ServerWebAccessManager.ErrorMessageHandler  errmsgHandler,
		ServerWebAccessManager.ErrorMessageHandler  errmsgHandlerFatal,
		ServerWebRequestFunctions	funcs,
		string						stBaseURL)
	{
		string stRequestURL;
		WWWForm form;

		// URLの作成
		stRequestURL = stBaseURL + "EventAllianceRaidNpcMenu.do";

		// フォームの作成
		form = new WWWForm();

		// ServerWebRequestクラス向けリクエストインスタンスの作成
		ServerWebRequest request = new ServerWebRequest(stRequestURL ,form ,
			 rspDelegate, rspErrDelegate,
			 errmsgHandler, errmsgHandlerFatal,
			 "EventAllianceRaidNpcMenu",
			 funcs);

		request.sessionExist = true;	// セッションIDのチェックを行うリクエストかどうか区別する(falseの場合はしない)
		request.ServerType = SERVER_TYPE.SIM;
		return request;
	}	

	// ファクトリーデリゲート用のインターフェース
	public ServerWebRequest RequestFactory(
		ServerResponseDelegate		rspDelegate,
		ServerResponseDelegate		rspErrDelegate,
		ServerWebAccessManager.ErrorMessageHandler  errmsgHandler,
		ServerWebAccessManager.ErrorMessageHandler  errmsgHandlerFatal,
		ServerWebRequestFunctions	funcs)
	{
		// The base URL is used without the http-to-https rewrite that the error log request
		// applies to its common URL.
		string stBaseURL =	NetworkContext.baseURL;
		return RequestFactory_Common(rspDelegate, rspErrDelegate,
			errmsgHandler, errmsgHandlerFatal,
			funcs, stBaseURL);
	}

	public static ServerWebResponse ResponseFactory()
	{
		return new EventAllianceRaidNpcMenuResponse();
	}
}

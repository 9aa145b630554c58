/*
 * Builds the parameterless request for the solo raid NPC menu. Create returns an instance whose
 * constructor binds the factory delegates. RequestFactory supplies NetworkContext.baseURL, and
 * RequestFactory_Common appends the menu endpoint, sends an empty form, requires a session and
 * sets the SIM server type. Replies are parsed into EventRaidNpcMenuResponse.
 */
using UnityEngine;

/// <summary>
/// EventRaidNpcMenuRequest  
/// </summary>
public class EventRaidNpcMenuRequest : ServerWebRequestFunctions
{
	// コンストラクタ
	private EventRaidNpcMenuRequest()
	{
		ReqFactoryDelegate	= RequestFactory;
		RespFactoryDelegate	= ResponseFactory;
	}

	//  ファクトリー関数
	public static EventRaidNpcMenuRequest Create()
	{
		return new EventRaidNpcMenuRequest();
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
		stRequestURL = stBaseURL + "EventRaidNpcMenu.do";

		// フォームの作成
		form = new WWWForm();

		// ServerWebRequestクラス向けリクエストインスタンスの作成
		ServerWebRequest request = new ServerWebRequest(stRequestURL ,form ,
			 rspDelegate, rspErrDelegate,
			 errmsgHandler, errmsgHandlerFatal,
			 "EventRaidNpcMenu",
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
		// The base URL is used as it is, with no scheme rewrite.
		string stBaseURL =	NetworkContext.baseURL;
		return RequestFactory_Common(rspDelegate, rspErrDelegate,
			errmsgHandler, errmsgHandlerFatal,
			funcs, stBaseURL);
	}

	public static ServerWebResponse ResponseFactory()
	{
		return new EventRaidNpcMenuResponse();
	}
}

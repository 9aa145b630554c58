/*
 * Builds the request for an event's point view page, identified by event_id and page. The private
 * constructor stores both values and binds RequestFactory and ResponseFactory, so Create's result
 * is complete for the request layer. RequestFactory uses NetworkContext.baseURL, and
 * RequestFactory_Common posts both numbers as decimal strings with a session required. The reply
 * is parsed into EventPointViewResponse.
 */
using UnityEngine;

/// <summary>
/// EventPointViewRequest
/// </summary>
public class EventPointViewRequest : ServerWebRequestFunctions
{
	public int	event_id;

	public int	page;

	private EventPointViewRequest(int event_id, int page)
	{
		ReqFactoryDelegate	= RequestFactory;
		RespFactoryDelegate	= ResponseFactory;
		this.event_id = event_id;
		this.page = page;
	}

	//  ファクトリー関数
	public static EventPointViewRequest Create(int event_id, int page)
	{
		return new EventPointViewRequest(event_id, page);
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
		stRequestURL = stBaseURL + "EventPointView.do";

		// フォームの作成
		form = new WWWForm();
		form.AddField("event_id", event_id.ToString());

		// For example, event_id 12 and page 3 are posted as "12" and "3". Neither value is
		// range-checked here.
		form.AddField("page", page.ToString());

		// ServerWebRequestクラス向けリクエストインスタンスの作成
		ServerWebRequest request = new ServerWebRequest(stRequestURL ,form ,
			 rspDelegate, rspErrDelegate,
			 errmsgHandler, errmsgHandlerFatal,
			 "EventPointView",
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
		string stBaseURL =	NetworkContext.baseURL;
		return RequestFactory_Common(rspDelegate, rspErrDelegate,
			errmsgHandler, errmsgHandlerFatal,
			funcs, stBaseURL);
	}

	public static ServerWebResponse ResponseFactory()
	{
		return new EventPointViewResponse();
	}
}

/*
 * Builds the paged request for the list of alliance raid reports in one event. Create stores
 * event_id and page and binds the factory delegates to this instance. RequestFactory supplies
 * NetworkContext.baseURL, and RequestFactory_Common posts both values as decimal strings to the
 * list endpoint with a session required. The page of reports is parsed into
 * EventAllianceRaidReportListResponse.
 */
using UnityEngine;

/// <summary>
/// EventAllianceRaidReportListRequest  
/// </summary>
public class EventAllianceRaidReportListRequest : ServerWebRequestFunctions
{
	// パラメータ群
	public int	event_id;						// イベントID
	public int	page;
	// コンストラクタ
	private EventAllianceRaidReportListRequest(int event_id,int page)
	{
		ReqFactoryDelegate	= RequestFactory;
		RespFactoryDelegate	= ResponseFactory;
		this.event_id = event_id;
		this.page = page;
	}

	//  ファクトリー関数
	public static EventAllianceRaidReportListRequest Create(int event_id,int page)
	{
		return new EventAllianceRaidReportListRequest(event_id,page);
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
		stRequestURL = stBaseURL + "EventAllianceRaidReportList.do";

		// フォームの作成
		form = new WWWForm();
		form.AddField("event_id", event_id.ToString());

		// page is posted exactly as given; nothing here clamps it or compares it with the page_max
		// returned in the list response.
		form.AddField("page", page.ToString());


		// ServerWebRequestクラス向けリクエストインスタンスの作成
		ServerWebRequest request = new ServerWebRequest(stRequestURL ,form ,
			 rspDelegate, rspErrDelegate,
			 errmsgHandler, errmsgHandlerFatal,
			 "EventAllianceRaidReportList",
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
		return new EventAllianceRaidReportListResponse();
	}
}

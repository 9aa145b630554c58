/*
 * Builds the request that sends the unit at unit_idx into a raid NPC battle. Unlike the alliance
 * sortie, it carries no uniq_id. Create stores the index and binds the factory delegates.
 * RequestFactory supplies NetworkContext.baseURL, and RequestFactory_Common posts the index as a
 * decimal string with a session required. The outcome is parsed into EventRaidNpcSortieResponse.
 */
using UnityEngine;

/// <summary>
/// EventRaidNpcSortieRequest
/// </summary>
public class EventRaidNpcSortieRequest : ServerWebRequestFunctions
{
	public int	unit_idx;

	private EventRaidNpcSortieRequest(int unit_idx)
	{
		ReqFactoryDelegate	= RequestFactory;
		RespFactoryDelegate	= ResponseFactory;
		this.unit_idx = unit_idx;
	}

	//  ファクトリー関数
	public static EventRaidNpcSortieRequest Create(int unit_idx)
	{
		return new EventRaidNpcSortieRequest(unit_idx);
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
		stRequestURL = stBaseURL + "EventRaidNpcSortie.do";

		// フォームの作成
		form = new WWWForm();
		// unit_idx is the only form field; for example, index 0 is sent as "0".
		form.AddField("unit_idx", unit_idx.ToString());

		// ServerWebRequestクラス向けリクエストインスタンスの作成
		ServerWebRequest request = new ServerWebRequest(stRequestURL ,form ,
			 rspDelegate, rspErrDelegate,
			 errmsgHandler, errmsgHandlerFatal,
			 "EventRaidNpcSortie",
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
		return new EventRaidNpcSortieResponse();
	}
}

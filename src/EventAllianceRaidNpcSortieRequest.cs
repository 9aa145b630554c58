/*
 * Builds the request that sends a unit into an alliance raid NPC battle, identified by unit_idx
 * and uniq_id. Create stores both values and binds the factory delegates. RequestFactory uses
 * NetworkContext.baseURL, and RequestFactory_Common posts both values as decimal strings to the
 * sortie endpoint with a session required. The battle outcome comes back as
 * EventAllianceRaidNpcSortieResponse.
 */
using UnityEngine;

/// <summary>
/// EventAllianceRaidNpcSortieRequest
/// </summary>
public class EventAllianceRaidNpcSortieRequest : ServerWebRequestFunctions
{
	public int	unit_idx;
	/// <summary>
	/// Kept as a long so identifiers beyond the int range are preserved. For example, 5000000000 is
	/// posted as "5000000000".
	/// </summary>
	public long	uniq_id;

	private EventAllianceRaidNpcSortieRequest(int unit_idx,long uniq_id)
	{
		ReqFactoryDelegate	= RequestFactory;
		RespFactoryDelegate	= ResponseFactory;
		this.unit_idx = unit_idx;
		this.uniq_id = uniq_id;
	}

	//  ファクトリー関数
	public static EventAllianceRaidNpcSortieRequest Create(int unit_idx,long uniq_id)
	{
		return new EventAllianceRaidNpcSortieRequest(unit_idx,uniq_id);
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
		stRequestURL = stBaseURL + "EventAllianceRaidNpcSortie.do";

		// フォームの作成
		form = new WWWForm();
		// Both numbers are sent as their decimal text; for example, unit_idx 2 becomes "2".
		form.AddField("unit_idx", unit_idx.ToString());

		form.AddField("uniq_id", uniq_id.ToString());

		// ServerWebRequestクラス向けリクエストインスタンスの作成
		ServerWebRequest request = new ServerWebRequest(stRequestURL ,form ,
			 rspDelegate, rspErrDelegate,
			 errmsgHandler, errmsgHandlerFatal,
			 "EventAllianceRaidNpcSortie",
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
		return new EventAllianceRaidNpcSortieResponse();
	}
}

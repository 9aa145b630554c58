/*
 * Builds the request for one alliance raid battle report, selected by event_id and id, with
 * flg_own choosing the player's own history. Create stores the three values and binds the factory
 * delegates. RequestFactory uses NetworkContext.baseURL, and RequestFactory_Common posts all three
 * as decimal strings to the detail endpoint with a session required. The report comes back as
 * EventAllianceRaidReportDetailResponse.
 */
using UnityEngine;

/// <summary>
/// EventAllianceRaidReportDetailRequest  
/// </summary>
public class EventAllianceRaidReportDetailRequest : ServerWebRequestFunctions
{
	// パラメータ群
	public int	event_id;						// イベントID
	/// <summary>
	/// id is a long, so report identifiers beyond the int range are sent in full.
	/// </summary>
	public long	id;								// ID
	public int	flg_own;						// 1:自分のレイド履歴
	// コンストラクタ
	private EventAllianceRaidReportDetailRequest(int event_id,long id,int flg_own)
	{
		ReqFactoryDelegate	= RequestFactory;
		RespFactoryDelegate	= ResponseFactory;
		this.event_id = event_id;
		this.id = id;
		this.flg_own = flg_own;
	}

	//  ファクトリー関数
	public static EventAllianceRaidReportDetailRequest Create(int event_id,long id,int flg_own)
	{
		return new EventAllianceRaidReportDetailRequest(event_id,id,flg_own);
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
		stRequestURL = stBaseURL + "EventAllianceRaidReportDetail.do";

		// フォームの作成
		form = new WWWForm();
		form.AddField("event_id", event_id.ToString());

		form.AddField("id", id.ToString());

		// flg_own is sent as its decimal text, so 1 becomes "1". The code passes any value through
		// unchanged.
		form.AddField("flg_own", flg_own.ToString());


		// ServerWebRequestクラス向けリクエストインスタンスの作成
		ServerWebRequest request = new ServerWebRequest(stRequestURL ,form ,
			 rspDelegate, rspErrDelegate,
			 errmsgHandler, errmsgHandlerFatal,
			 "EventAllianceRaidReportDetail",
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
		return new EventAllianceRaidReportDetailResponse();
	}
}

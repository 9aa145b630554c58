/*
 * Builds the point exchange request for the item given by id and type. Create stores both values,
 * and the private constructor binds RequestFactory and ResponseFactory to the inherited delegates.
 * RequestFactory supplies NetworkContext.baseURL, and RequestFactory_Common posts id and type as
 * decimal strings to the exchange endpoint with a session required and the SIM server type set.
 * The reply is created by ResponseFactory as an ExchangeExecResponse.
 */
using UnityEngine;

/// <summary>
/// 交換実行処理（ポイント交換（消費））
/// </summary>
public class ExchangeExecRequest : ServerWebRequestFunctions
{
	// パラメータ群
	public int id;

	//交換対象ID
	public int type;

	//交換対象種別
	// コンストラクタ
	private ExchangeExecRequest(int id,int type)
	{
		ReqFactoryDelegate	= RequestFactory;
		RespFactoryDelegate	= ResponseFactory;
		this.id = id;
		this.type = type;
	}

	//  ファクトリー関数
	public static ExchangeExecRequest Create(int id,int type)
	{
		return new ExchangeExecRequest(id,type);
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
		stRequestURL = stBaseURL + "ExchangeExec.do";

		// フォームの作成
		form = new WWWForm();
		// Both values are sent as decimal text; for example, id 101 and type 2 become "101" and
		// "2".
		form.AddField("id", id.ToString());

		form.AddField("type", type.ToString());

		// ServerWebRequestクラス向けリクエストインスタンスの作成
		ServerWebRequest request = new ServerWebRequest(stRequestURL ,form ,
			 rspDelegate, rspErrDelegate,
			 errmsgHandler, errmsgHandlerFatal,
			 "ExchangeExec",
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
		// A fresh response object is created for each reply, so no state is shared between
		// replies.
		return new ExchangeExecResponse();
	}
}

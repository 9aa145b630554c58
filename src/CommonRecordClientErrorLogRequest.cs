/*
 * Builds the form POST that sends a client-side error report to the server. The report carries
 * account, device, OS, app and asset version details, the delivery URL and the error text. Create
 * is the only way to get an instance: the private constructor stores the nine values and points
 * the inherited ReqFactoryDelegate and RespFactoryDelegate at RequestFactory and ResponseFactory.
 * When the request layer calls RequestFactory, it derives an HTTPS base from
 * NetworkContext.commonURL and passes it to RequestFactory_Common. That method appends the
 * endpoint path and copies each stored value into the form. Replies are created by ResponseFactory
 * as CommonRecordClientErrorLogResponse objects.
 */
using UnityEngine;


public class CommonRecordClientErrorLogRequest : ServerWebRequestFunctions
{
	// パラメータ群
	public string account;								// アカウント
	public string secure_id;							// 端末ハードウェアID
	public string os_name;							// OS名
	public string device_name;							// 機種名
	public string app_version;							// アプリバージョン
	public string dl_asset_version;									// 配信アセットバージョン
	public string inner_asset_version;									// 内蔵アセットバージョン
	public string dl_url;									// ゲームデータ配信URL
	public string text;									// エラー文言

	// コンストラクタ
	private CommonRecordClientErrorLogRequest(string account, string secure_id, string os_name, string device_name, string app_version, string dl_asset_version, string inner_asset_version, string dl_url, string text)
	{
		// Both delegates are bound here, so the object is ready for the request layer as soon as
		// Create returns. RequestFactory is bound to this instance, so it reads the values stored
		// below.
		ReqFactoryDelegate	= RequestFactory;
		RespFactoryDelegate	= ResponseFactory;
		this.account = account;
		this.secure_id = secure_id;
		this.os_name = os_name;
		this.device_name = device_name;
		this.app_version = app_version;
		this.dl_asset_version = dl_asset_version;
		this.inner_asset_version = inner_asset_version;
		this.dl_url = dl_url;
		this.text = text;
	}

	//  ファクトリー関数
	public static CommonRecordClientErrorLogRequest Create(string account, string secure_id, string os_name, string device_name, string app_version, string dl_asset_version, string inner_asset_version, string dl_url, string text)
	{
		return new CommonRecordClientErrorLogRequest(account, secure_id, os_name, device_name, app_version, dl_asset_version, inner_asset_version, dl_url, text);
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
		stRequestURL = stBaseURL + "common/RecordClientErrorLog.do";
		// フォームの作成
		form = new WWWForm();

		// Form field names match the member names one for one, and the stored strings are sent as
		// they are, with no conversion. The path above has a common/ prefix and is joined to the
		// common base URL rather than NetworkContext.baseURL.
		form.AddField("account"			, account);
		form.AddField("secure_id"		, secure_id);
		form.AddField("os_name"   		, os_name);
		form.AddField("device_name"   	, device_name);
		form.AddField("app_version"   	, app_version);
		form.AddField("dl_asset_version"   	, dl_asset_version);
		form.AddField("inner_asset_version"   	, inner_asset_version);
		form.AddField("dl_url"   		, dl_url);
		form.AddField("text"   			, text);


		// ServerWebRequestクラス向けリクエストインスタンスの作成
		ServerWebRequest request = new ServerWebRequest(stRequestURL ,form ,
			 rspDelegate, rspErrDelegate,
			 errmsgHandler, errmsgHandlerFatal,
			 "CommonRecordClientErrorLog",
			 funcs);

		// This is the only request in these files that sets sessionExist to false; every other
		// request here sets it to true.
		request.sessionExist = false;	// セッションIDのチェックを行うリクエストかどうか区別する(falseの場合はしない)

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
		string stBaseURL =	NetworkContext.commonURL.Replace("http:","https:");
		return RequestFactory_Common(rspDelegate, rspErrDelegate,
			errmsgHandler, errmsgHandlerFatal,
			funcs, stBaseURL);
	}

	public static ServerWebResponse ResponseFactory()
	{
		return new CommonRecordClientErrorLogResponse();
	}
}

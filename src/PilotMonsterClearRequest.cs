/*
 * Builds and decodes the server call that posts src_puid and src_muid to PilotMonsterClear.do.
 * Create wraps the private constructor, which registers this instance's RequestFactory and the
 * static ResponseFactory as the base class delegates. RequestFactory forwards to
 * RequestFactory_Common with NetworkContext.baseURL. The response class receives four result
 * arrays, which ParseResponse fills by driving a helper enumerator.
 */
using UnityEngine;
using System.Collections;

public class PilotMonsterClearRequest : ServerWebRequestFunctions
{
	///////////////////////////////////////////
	// シリアライズを行う際は必ず以下の変数をpublicに宣言してください。
	///////////////////////////////////////////
	public long		src_puid;
	public long		src_muid;

	///////////////////////////////////////////
	// コンストラクタ
	///////////////////////////////////////////
	private PilotMonsterClearRequest( long src_puid, long src_muid )
	{
		// The delegate is bound to this instance, so the form carries whatever src_puid and
		// src_muid hold when the request is built.
		this.ReqFactoryDelegate = this.RequestFactory;
		this.RespFactoryDelegate = PilotMonsterClearRequest.ResponseFactory;

		this.src_puid = src_puid;
		this.src_muid = src_muid;

	}

	///////////////////////////////////////////
	// コンストラクタ
	///////////////////////////////////////////
	public static PilotMonsterClearRequest Create( long src_puid, long src_muid )
	{
		return new PilotMonsterClearRequest(src_puid, src_muid);
	}


	///////////////////////////////////////////
	// リクエスト作成
	///////////////////////////////////////////
	public ServerWebRequest RequestFactory_Common ( ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL )
	{
		string	stURL = stBaseURL + "PilotMonsterClear.do";

		WWWForm wwwForm = new WWWForm();

		// The order of the AddField calls fixes the field order in the posted form; both are long
		// values written as decimal text.
		wwwForm.AddField("src_puid", this.src_puid.ToString());
		wwwForm.AddField("src_muid", this.src_muid.ToString());
		

		ServerWebRequest req = new ServerWebRequest(stURL, 
					wwwForm,
					rspDelegate,
					rspErrDelegate,
					errmsgHandler,
					errmsgHandlerFatal,
					"PilotMonsterClear", 
					funcs);

		// Both flags are set on every request this class builds, after construction and before the
		// request is returned to the caller.
		req.sessionExist = true;

		req.ServerType = SERVER_TYPE.SIM; 

		return req;
	}

	////////////////
	// リクエスト作成(本番用)
	////////////////
	public ServerWebRequest RequestFactory( ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs )
	{
		return RequestFactory_Common( rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL );
	}


	///////////////////////////////////////////
	// レスポンス作成
	///////////////////////////////////////////
	public static ServerWebResponse		ResponseFactory()
	{
		// Each call returns a fresh response, so each request's results land in their own object.
		return new PilotMonsterClearResponse();
	}

}

public class PilotMonsterClearResponse : ServerWebResponse 
{
	///////////////////////////////////////////
	// シリアライズを行う際は必ず以下の変数をpublicに宣言してください。
	///////////////////////////////////////////
	public SSvMobileSuit[]		monster_list;	// [配列] 
	public SSvPilot[]		pilot_list;	// [配列] 
	public SSvUnit[]		unit_list;	// [配列] 
	public SSvSupporter[]		supporter_list;	// [配列] 

	///////////////////////////////////////////
	// コンストラクタ
	///////////////////////////////////////////
	public PilotMonsterClearResponse() : base()
	{
		// All four arrays start null, so code reading the response must handle null until parsing
		// assigns them.
		this.monster_list = null;
		this.pilot_list = null;
		this.unit_list = null;
		this.supporter_list = null;

		this.__type = "PilotMonsterClear";
	}



	///////////////////////////////////////////
	// デシリアライズ
	///////////////////////////////////////////
	public override IEnumerator ParseResponse(System.Collections.Generic.Dictionary<string, object> dictionary)
	{
		IEnumerator	en;

		// クラスの解析
		en = ServerResponseParseHelper.ParseClass_PilotMonsterClearResponse(dictionary, this);

		// yield return cannot sit in a try block that has a catch, so MoveNext alone is guarded
		// and the yield follows the try.
		while(true)
		{
			try
			{
				if(en.MoveNext() == false)
				{
					break;
				}
			}
			catch(System.Exception e)
			{
				// Parsing stops at the first failing step; arrays assigned by earlier steps keep
				// their values.
				SetException(e);
				break;
			}
			yield return en;
		}
	}
}

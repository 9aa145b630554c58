/*
 * Builds and decodes the server call that posts src_puid, src_muid and tgt_muid to
 * PilotMonsterSet.do. The private constructor, reached only through Create, stores the three ids
 * and points the base class delegates at RequestFactory and ResponseFactory. RequestFactory fills
 * in NetworkContext.baseURL, and RequestFactory_Common assembles the form and the
 * ServerWebRequest. ParseResponse then steps a helper enumerator that fills the four result
 * arrays.
 */
using UnityEngine;
using System.Collections;

public class PilotMonsterSetRequest : ServerWebRequestFunctions
{
	///////////////////////////////////////////
	// シリアライズを行う際は必ず以下の変数をpublicに宣言してください。
	///////////////////////////////////////////
	public long		src_puid;
	public long		src_muid;
	public long		tgt_muid;

	///////////////////////////////////////////
	// コンストラクタ
	///////////////////////////////////////////
	private PilotMonsterSetRequest( long src_puid, long src_muid, long tgt_muid )
	{
		// The delegate is bound to this instance, so the ids read at build time are the ones
		// stored here or set later through the public fields.
		this.ReqFactoryDelegate = this.RequestFactory;
		this.RespFactoryDelegate = PilotMonsterSetRequest.ResponseFactory;

		this.src_puid = src_puid;
		this.src_muid = src_muid;
		this.tgt_muid = tgt_muid;

	}

	///////////////////////////////////////////
	// コンストラクタ
	///////////////////////////////////////////
	public static PilotMonsterSetRequest Create( long src_puid, long src_muid, long tgt_muid )
	{
		return new PilotMonsterSetRequest(src_puid, src_muid, tgt_muid);
	}


	///////////////////////////////////////////
	// リクエスト作成
	///////////////////////////////////////////
	public ServerWebRequest RequestFactory_Common ( ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL )
	{
		// No separator is inserted, so a base ending in "/" is needed to produce
		// ".../PilotMonsterSet.do".
		string	stURL = stBaseURL + "PilotMonsterSet.do";

		WWWForm wwwForm = new WWWForm();

		wwwForm.AddField("src_puid", this.src_puid.ToString());
		wwwForm.AddField("src_muid", this.src_muid.ToString());
		// These are three decimal fields; ids 10, 20 and 30 post as "10", "20" and "30".
		wwwForm.AddField("tgt_muid", this.tgt_muid.ToString());
		

		ServerWebRequest req = new ServerWebRequest(stURL, 
					wwwForm,
					rspDelegate,
					rspErrDelegate,
					errmsgHandler,
					errmsgHandlerFatal,
					"PilotMonsterSet", 
					funcs);

		req.sessionExist = true;

		req.ServerType = SERVER_TYPE.SIM; 

		return req;
	}

	////////////////
	// リクエスト作成(本番用)
	////////////////
	public ServerWebRequest RequestFactory( ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs )
	{
		// The base URL is fetched at call time, not cached in the instance.
		return RequestFactory_Common( rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL );
	}


	///////////////////////////////////////////
	// レスポンス作成
	///////////////////////////////////////////
	public static ServerWebResponse		ResponseFactory()
	{
		return new PilotMonsterSetResponse();
	}

}

public class PilotMonsterSetResponse : ServerWebResponse 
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
	public PilotMonsterSetResponse() : base()
	{
		// The arrays are null until the helper assigns them, and an exception during parsing can
		// leave some of them still null.
		this.monster_list = null;
		this.pilot_list = null;
		this.unit_list = null;
		this.supporter_list = null;

		this.__type = "PilotMonsterSet";
	}



	///////////////////////////////////////////
	// デシリアライズ
	///////////////////////////////////////////
	public override IEnumerator ParseResponse(System.Collections.Generic.Dictionary<string, object> dictionary)
	{
		IEnumerator	en;

		// クラスの解析
		en = ServerResponseParseHelper.ParseClass_PilotMonsterSetResponse(dictionary, this);

		// Every successful MoveNext yields once, so a helper of n steps yields n times and the
		// loop ends on call n+1.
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
				// The exception is kept on the response and the loop exits, so the coroutine
				// completes without throwing.
				SetException(e);
				break;
			}
			yield return en;
		}
	}
}

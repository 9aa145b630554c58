/*
 * Builds and decodes the server call that posts one uniq_id to SupporterStore.do and reads back
 * store_uniq_id. The private constructor, reached through Create, sets uniq_id and points the base
 * class delegates at RequestFactory and ResponseFactory. RequestFactory passes the current
 * NetworkContext.baseURL to RequestFactory_Common. ParseResponse fills the response through a
 * helper enumerator and stores any exception it throws.
 */
using UnityEngine;
using System.Collections;

public class SupporterStoreRequest : ServerWebRequestFunctions
{
	///////////////////////////////////////////
	// シリアライズを行う際は必ず以下の変数をpublicに宣言してください。
	///////////////////////////////////////////
	public long		uniq_id;

	///////////////////////////////////////////
	// コンストラクタ
	///////////////////////////////////////////
	private SupporterStoreRequest( long uniq_id )
	{
		// The delegate is bound to this instance, so uniq_id is read at build time.
		this.ReqFactoryDelegate = this.RequestFactory;
		this.RespFactoryDelegate = SupporterStoreRequest.ResponseFactory;

		this.uniq_id = uniq_id;

	}

	///////////////////////////////////////////
	// コンストラクタ
	///////////////////////////////////////////
	public static SupporterStoreRequest Create( long uniq_id )
	{
		return new SupporterStoreRequest(uniq_id);
	}


	///////////////////////////////////////////
	// リクエスト作成
	///////////////////////////////////////////
	public ServerWebRequest RequestFactory_Common ( ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL )
	{
		// The base must end with its own separator; ".../" yields ".../SupporterStore.do".
		string	stURL = stBaseURL + "SupporterStore.do";

		WWWForm wwwForm = new WWWForm();

		wwwForm.AddField("uniq_id", this.uniq_id.ToString());
		

		// The "SupporterStore" tag here matches the response's __type.
		ServerWebRequest req = new ServerWebRequest(stURL, 
					wwwForm,
					rspDelegate,
					rspErrDelegate,
					errmsgHandler,
					errmsgHandlerFatal,
					"SupporterStore", 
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
		// The base URL is read on each call, so a changed base affects only requests built after
		// the change.
		return RequestFactory_Common( rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL );
	}


	///////////////////////////////////////////
	// レスポンス作成
	///////////////////////////////////////////
	public static ServerWebResponse		ResponseFactory()
	{
		return new SupporterStoreResponse();
	}

}

public class SupporterStoreResponse : ServerWebResponse 
{
	///////////////////////////////////////////
	// シリアライズを行う際は必ず以下の変数をpublicに宣言してください。
	///////////////////////////////////////////
	public long		store_uniq_id;

	///////////////////////////////////////////
	// コンストラクタ
	///////////////////////////////////////////
	public SupporterStoreResponse() : base()
	{
		// The field is zero until parsing assigns the stored id.
		this.store_uniq_id = 0;

		this.__type = "SupporterStore";
	}



	///////////////////////////////////////////
	// デシリアライズ
	///////////////////////////////////////////
	public override IEnumerator ParseResponse(System.Collections.Generic.Dictionary<string, object> dictionary)
	{
		IEnumerator	en;

		// クラスの解析
		en = ServerResponseParseHelper.ParseClass_SupporterStoreResponse(dictionary, this);

		// Only MoveNext sits in the try, because C# does not permit yield return inside a try with
		// a catch.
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
				// The first failure ends parsing; the exception is kept on the response instead of
				// propagating.
				SetException(e);
				break;
			}
			// The loop yields once per successful helper step.
			yield return en;
		}
	}
}

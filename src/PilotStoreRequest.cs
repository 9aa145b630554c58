/*
 * Builds and decodes the server call that posts one uniq_id to PilotStore.do and reads back
 * store_uniq_id. Create calls the private constructor, which wires RequestFactory and
 * ResponseFactory into the base class. The request is built against the base URL that is current
 * at build time. ParseResponse fills the response by stepping a helper enumerator and catching its
 * failures.
 */
using UnityEngine;
using System.Collections;

public class PilotStoreRequest : ServerWebRequestFunctions
{
	///////////////////////////////////////////
	// シリアライズを行う際は必ず以下の変数をpublicに宣言してください。
	///////////////////////////////////////////
	public long		uniq_id;

	///////////////////////////////////////////
	// コンストラクタ
	///////////////////////////////////////////
	private PilotStoreRequest( long uniq_id )
	{
		// Binding the delegate to this instance lets RequestFactory read uniq_id at build time.
		this.ReqFactoryDelegate = this.RequestFactory;
		this.RespFactoryDelegate = PilotStoreRequest.ResponseFactory;

		this.uniq_id = uniq_id;

	}

	///////////////////////////////////////////
	// コンストラクタ
	///////////////////////////////////////////
	public static PilotStoreRequest Create( long uniq_id )
	{
		return new PilotStoreRequest(uniq_id);
	}


	///////////////////////////////////////////
	// リクエスト作成
	///////////////////////////////////////////
	public ServerWebRequest RequestFactory_Common ( ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL )
	{
		// This is concatenation only, so the base must carry its own trailing separator.
		string	stURL = stBaseURL + "PilotStore.do";

		WWWForm wwwForm = new WWWForm();

		wwwForm.AddField("uniq_id", this.uniq_id.ToString());
		

		// The name tag passed here matches the __type set in PilotStoreResponse.
		ServerWebRequest req = new ServerWebRequest(stURL, 
					wwwForm,
					rspDelegate,
					rspErrDelegate,
					errmsgHandler,
					errmsgHandlerFatal,
					"PilotStore", 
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
		return RequestFactory_Common( rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL );
	}


	///////////////////////////////////////////
	// レスポンス作成
	///////////////////////////////////////////
	public static ServerWebResponse		ResponseFactory()
	{
		// The method is static, so it needs no request state and returns a new, unparsed response
		// on each call.
		return new PilotStoreResponse();
	}

}

public class PilotStoreResponse : ServerWebResponse 
{
	///////////////////////////////////////////
	// シリアライズを行う際は必ず以下の変数をpublicに宣言してください。
	///////////////////////////////////////////
	public long		store_uniq_id;

	///////////////////////////////////////////
	// コンストラクタ
	///////////////////////////////////////////
	public PilotStoreResponse() : base()
	{
		// The field is zero until parsing assigns the stored id.
		this.store_uniq_id = 0;

		this.__type = "PilotStore";
	}



	///////////////////////////////////////////
	// デシリアライズ
	///////////////////////////////////////////
	public override IEnumerator ParseResponse(System.Collections.Generic.Dictionary<string, object> dictionary)
	{
		IEnumerator	en;

		// クラスの解析
		en = ServerResponseParseHelper.ParseClass_PilotStoreResponse(dictionary, this);

		// The try/catch guards only MoveNext because C# disallows yield return inside a try with a
		// catch clause.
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
				// Parsing halts at the first exception, which is stored rather than rethrown.
				SetException(e);
				break;
			}
			// A two-step helper yields twice; the third MoveNext then returns false and the loop
			// breaks.
			yield return en;
		}
	}
}

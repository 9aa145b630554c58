/*
 * Builds and decodes the server call that posts one uniq_id field to PilotDelete.do. Create runs
 * the private constructor, which registers RequestFactory and ResponseFactory as delegates on the
 * base class. RequestFactory builds the ServerWebRequest from the current base URL.
 * ResponseFactory supplies an empty PilotDeleteResponse, which ParseResponse then fills step by
 * step.
 */
using UnityEngine;
using System.Collections;

public class PilotDeleteRequest : ServerWebRequestFunctions
{
	///////////////////////////////////////////
	// シリアライズを行う際は必ず以下の変数をpublicに宣言してください。
	///////////////////////////////////////////
	public long		uniq_id;

	///////////////////////////////////////////
	// コンストラクタ
	///////////////////////////////////////////
	private PilotDeleteRequest( long uniq_id )
	{
		// The delegate is bound to this instance, so uniq_id is read when the request is built,
		// not when the delegate is registered.
		this.ReqFactoryDelegate = this.RequestFactory;
		this.RespFactoryDelegate = PilotDeleteRequest.ResponseFactory;

		this.uniq_id = uniq_id;

	}

	///////////////////////////////////////////
	// コンストラクタ
	///////////////////////////////////////////
	public static PilotDeleteRequest Create( long uniq_id )
	{
		return new PilotDeleteRequest(uniq_id);
	}


	///////////////////////////////////////////
	// リクエスト作成
	///////////////////////////////////////////
	public ServerWebRequest RequestFactory_Common ( ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL )
	{
		// Plain concatenation adds no separator, so stBaseURL must already end with one: a base of
		// ".../" yields ".../PilotDelete.do".
		string	stURL = stBaseURL + "PilotDelete.do";

		WWWForm wwwForm = new WWWForm();

		// The value is sent as decimal text; for example, 12345 becomes "12345".
		wwwForm.AddField("uniq_id", this.uniq_id.ToString());
		

		ServerWebRequest req = new ServerWebRequest(stURL, 
					wwwForm,
					rspDelegate,
					rspErrDelegate,
					errmsgHandler,
					errmsgHandlerFatal,
					"PilotDelete", 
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
		// NetworkContext.baseURL is read on every call, so a changed base applies to requests
		// built afterwards.
		return RequestFactory_Common( rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL );
	}


	///////////////////////////////////////////
	// レスポンス作成
	///////////////////////////////////////////
	public static ServerWebResponse		ResponseFactory()
	{
		return new PilotDeleteResponse();
	}

}

public class PilotDeleteResponse : ServerWebResponse 
{
	///////////////////////////////////////////
	// シリアライズを行う際は必ず以下の変数をpublicに宣言してください。
	///////////////////////////////////////////
	public long			delete_uniq_id;
	public SSvResourceInfo	resource;

	///////////////////////////////////////////
	// コンストラクタ
	///////////////////////////////////////////
	public PilotDeleteResponse() : base()
	{
		this.delete_uniq_id = 0;
		// The resource object is created here so that resource is non-null before parsing assigns
		// anything.
		this.resource = new SSvResourceInfo();

		this.__type = "PilotDelete";
	}



	///////////////////////////////////////////
	// デシリアライズ
	///////////////////////////////////////////
	public override IEnumerator ParseResponse(System.Collections.Generic.Dictionary<string, object> dictionary)
	{
		IEnumerator	en;

		// クラスの解析
		en = ServerResponseParseHelper.ParseClass_PilotDeleteResponse(dictionary, this);

		// C# forbids yield return inside a try that has a catch, so only MoveNext is guarded and
		// the yield comes after the try.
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
				// The exception is stored on the response and the coroutine ends normally instead
				// of propagating.
				SetException(e);
				break;
			}
			yield return en;
		}
	}
}

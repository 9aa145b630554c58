/*
 * Builds and decodes the server call that posts uniq_id and lock_type to PilotLock.do. Create is
 * the only way to get an instance, since the constructor is private. The constructor wires
 * RequestFactory and ResponseFactory into the base class delegates. RequestFactory assembles the
 * form and the ServerWebRequest against NetworkContext.baseURL, and ParseResponse on the returned
 * PilotLockResponse fills its three fields through a parse helper.
 */
using UnityEngine;
using System.Collections;

public class PilotLockRequest : ServerWebRequestFunctions
{
	///////////////////////////////////////////
	// シリアライズを行う際は必ず以下の変数をpublicに宣言してください。
	///////////////////////////////////////////
	public long		uniq_id;
	public int		lock_type;

	///////////////////////////////////////////
	// コンストラクタ
	///////////////////////////////////////////
	private PilotLockRequest( long uniq_id, int lock_type )
	{
		// This is an instance method delegate, so changes to uniq_id or lock_type made before the
		// request is built still reach the form.
		this.ReqFactoryDelegate = this.RequestFactory;
		this.RespFactoryDelegate = PilotLockRequest.ResponseFactory;

		this.uniq_id = uniq_id;
		this.lock_type = lock_type;

	}

	///////////////////////////////////////////
	// コンストラクタ
	///////////////////////////////////////////
	public static PilotLockRequest Create( long uniq_id, int lock_type )
	{
		return new PilotLockRequest(uniq_id, lock_type);
	}


	///////////////////////////////////////////
	// リクエスト作成
	///////////////////////////////////////////
	public ServerWebRequest RequestFactory_Common ( ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL )
	{
		string	stURL = stBaseURL + "PilotLock.do";

		WWWForm wwwForm = new WWWForm();

		wwwForm.AddField("uniq_id", this.uniq_id.ToString());
		// Both values go out as decimal text; uniq_id 7 with lock_type 1 posts "7" and "1".
		wwwForm.AddField("lock_type", this.lock_type.ToString());
		

		// The "PilotLock" tag passed here is the same string the response stores in __type.
		ServerWebRequest req = new ServerWebRequest(stURL, 
					wwwForm,
					rspDelegate,
					rspErrDelegate,
					errmsgHandler,
					errmsgHandlerFatal,
					"PilotLock", 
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
		// This is the only path here that supplies a base URL; a different base can be used by
		// calling RequestFactory_Common directly.
		return RequestFactory_Common( rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL );
	}


	///////////////////////////////////////////
	// レスポンス作成
	///////////////////////////////////////////
	public static ServerWebResponse		ResponseFactory()
	{
		return new PilotLockResponse();
	}

}

public class PilotLockResponse : ServerWebResponse 
{
	///////////////////////////////////////////
	// シリアライズを行う際は必ず以下の変数をpublicに宣言してください。
	///////////////////////////////////////////
	public long		uniq_id;
	public int		lock_flag;
	public int		view_state;

	///////////////////////////////////////////
	// コンストラクタ
	///////////////////////////////////////////
	public PilotLockResponse() : base()
	{
		// Each field stays zero until the parse helper assigns a value.
		this.uniq_id = 0;
		this.lock_flag = 0;
		this.view_state = 0;

		this.__type = "PilotLock";
	}



	///////////////////////////////////////////
	// デシリアライズ
	///////////////////////////////////////////
	public override IEnumerator ParseResponse(System.Collections.Generic.Dictionary<string, object> dictionary)
	{
		IEnumerator	en;

		// クラスの解析
		en = ServerResponseParseHelper.ParseClass_PilotLockResponse(dictionary, this);

		// Each pass advances the helper once: a true MoveNext yields and a false one ends the
		// loop, so a helper with two steps yields twice.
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
				// The exception is recorded instead of rethrown, so a failure is visible only
				// through what SetException records.
				SetException(e);
				break;
			}
			yield return en;
		}
	}
}

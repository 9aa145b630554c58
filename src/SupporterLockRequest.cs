/*
 * Builds and decodes the server call that posts uniq_id and lock_type to SupporterLock.do and
 * reads back uniq_id, lock_flag and view_state. Create wraps the private constructor, which stores
 * the inputs and registers RequestFactory and ResponseFactory as base class delegates.
 * RequestFactory supplies NetworkContext.baseURL, and RequestFactory_Common builds the form and
 * the ServerWebRequest. ParseResponse fills the response by stepping a helper enumerator.
 */
using UnityEngine;
using System.Collections;

public class SupporterLockRequest : ServerWebRequestFunctions
{
	///////////////////////////////////////////
	// シリアライズを行う際は必ず以下の変数をpublicに宣言してください。
	///////////////////////////////////////////
	public long		uniq_id;
	public int		lock_type;

	///////////////////////////////////////////
	// コンストラクタ
	///////////////////////////////////////////
	private SupporterLockRequest( long uniq_id, int lock_type )
	{
		// The delegate captures this instance, so field changes made before build time reach the
		// form.
		this.ReqFactoryDelegate = this.RequestFactory;
		this.RespFactoryDelegate = SupporterLockRequest.ResponseFactory;

		this.uniq_id = uniq_id;
		this.lock_type = lock_type;

	}

	///////////////////////////////////////////
	// コンストラクタ
	///////////////////////////////////////////
	public static SupporterLockRequest Create( long uniq_id, int lock_type )
	{
		return new SupporterLockRequest(uniq_id, lock_type);
	}


	///////////////////////////////////////////
	// リクエスト作成
	///////////////////////////////////////////
	public ServerWebRequest RequestFactory_Common ( ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL )
	{
		string	stURL = stBaseURL + "SupporterLock.do";

		WWWForm wwwForm = new WWWForm();

		wwwForm.AddField("uniq_id", this.uniq_id.ToString());
		// lock_type goes out as decimal text; for example, 0 posts "0".
		wwwForm.AddField("lock_type", this.lock_type.ToString());
		

		ServerWebRequest req = new ServerWebRequest(stURL, 
					wwwForm,
					rspDelegate,
					rspErrDelegate,
					errmsgHandler,
					errmsgHandlerFatal,
					"SupporterLock", 
					funcs);

		// Both settings are applied to every request this class builds, before the request is
		// returned.
		req.sessionExist = true;

		req.ServerType = SERVER_TYPE.SIM; 

		return req;
	}

	////////////////
	// リクエスト作成(本番用)
	////////////////
	public ServerWebRequest RequestFactory( ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs )
	{
		// The base URL is not cached: it is read each time a request is built.
		return RequestFactory_Common( rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL );
	}


	///////////////////////////////////////////
	// レスポンス作成
	///////////////////////////////////////////
	public static ServerWebResponse		ResponseFactory()
	{
		return new SupporterLockResponse();
	}

}

public class SupporterLockResponse : ServerWebResponse 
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
	public SupporterLockResponse() : base()
	{
		// All three fields are 0 until the helper assigns them.
		this.uniq_id = 0;
		this.lock_flag = 0;
		this.view_state = 0;

		this.__type = "SupporterLock";
	}



	///////////////////////////////////////////
	// デシリアライズ
	///////////////////////////////////////////
	public override IEnumerator ParseResponse(System.Collections.Generic.Dictionary<string, object> dictionary)
	{
		IEnumerator	en;

		// クラスの解析
		en = ServerResponseParseHelper.ParseClass_SupporterLockResponse(dictionary, this);

		// A helper with three steps gives three yields; the fourth MoveNext returns false and the
		// loop breaks.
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
				// The exception is recorded rather than rethrown, and the loop then ends, so no
				// further steps run.
				SetException(e);
				break;
			}
			yield return en;
		}
	}
}

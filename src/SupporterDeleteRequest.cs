/*
 * Builds and decodes the server call that posts one uniq_id to SupporterDelete.do and reads back
 * delete_uniq_id and a resource object. Create is the sole entry point. The constructor hooks
 * RequestFactory and ResponseFactory into the base class delegates, and RequestFactory resolves
 * the base URL when called. ParseResponse steps a helper enumerator over the decoded dictionary
 * and records any exception it throws.
 */
using UnityEngine;
using System.Collections;

public class SupporterDeleteRequest : ServerWebRequestFunctions
{
	///////////////////////////////////////////
	// シリアライズを行う際は必ず以下の変数をpublicに宣言してください。
	///////////////////////////////////////////
	public long		uniq_id;

	///////////////////////////////////////////
	// コンストラクタ
	///////////////////////////////////////////
	private SupporterDeleteRequest( long uniq_id )
	{
		// The delegate is bound to this object, so RequestFactory reads uniq_id when it runs.
		this.ReqFactoryDelegate = this.RequestFactory;
		this.RespFactoryDelegate = SupporterDeleteRequest.ResponseFactory;

		this.uniq_id = uniq_id;

	}

	///////////////////////////////////////////
	// コンストラクタ
	///////////////////////////////////////////
	public static SupporterDeleteRequest Create( long uniq_id )
	{
		return new SupporterDeleteRequest(uniq_id);
	}


	///////////////////////////////////////////
	// リクエスト作成
	///////////////////////////////////////////
	public ServerWebRequest RequestFactory_Common ( ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL )
	{
		// A base of ".../" gives ".../SupporterDelete.do"; nothing adds a missing separator.
		string	stURL = stBaseURL + "SupporterDelete.do";

		WWWForm wwwForm = new WWWForm();

		// This is the only form field; 9876 posts as "9876".
		wwwForm.AddField("uniq_id", this.uniq_id.ToString());
		

		ServerWebRequest req = new ServerWebRequest(stURL, 
					wwwForm,
					rspDelegate,
					rspErrDelegate,
					errmsgHandler,
					errmsgHandlerFatal,
					"SupporterDelete", 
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
		// The call forwards NetworkContext.baseURL as read at this moment.
		return RequestFactory_Common( rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL );
	}


	///////////////////////////////////////////
	// レスポンス作成
	///////////////////////////////////////////
	public static ServerWebResponse		ResponseFactory()
	{
		// Each call returns an unparsed response with its defaults set.
		return new SupporterDeleteResponse();
	}

}

public class SupporterDeleteResponse : ServerWebResponse 
{
	///////////////////////////////////////////
	// シリアライズを行う際は必ず以下の変数をpublicに宣言してください。
	///////////////////////////////////////////
	public long			delete_uniq_id;
	public SSvResourceInfo	resource;

	///////////////////////////////////////////
	// コンストラクタ
	///////////////////////////////////////////
	public SupporterDeleteResponse() : base()
	{
		// The values are 0 and a fresh resource until parsing assigns them.
		this.delete_uniq_id = 0;
		this.resource = new SSvResourceInfo();

		this.__type = "SupporterDelete";
	}



	///////////////////////////////////////////
	// デシリアライズ
	///////////////////////////////////////////
	public override IEnumerator ParseResponse(System.Collections.Generic.Dictionary<string, object> dictionary)
	{
		IEnumerator	en;

		// クラスの解析
		en = ServerResponseParseHelper.ParseClass_SupporterDeleteResponse(dictionary, this);

		// MoveNext is guarded alone because C# rejects yield return inside a try that has a catch
		// clause.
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
				// Parsing stops at the first failing step and stores the exception instead of
				// rethrowing it.
				SetException(e);
				break;
			}
			yield return en;
		}
	}
}

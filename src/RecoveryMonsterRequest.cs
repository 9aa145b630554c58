/*
 * Builds and decodes the server call that posts uniq_id and recover_hp to RecoveryMonster.do. The
 * private constructor, used only by Create, stores both values and registers RequestFactory and
 * ResponseFactory on the base class. RequestFactory supplies NetworkContext.baseURL to
 * RequestFactory_Common, which builds the form and the ServerWebRequest. ParseResponse then fills
 * a response that holds one monster and one resource object.
 */
using UnityEngine;
using System.Collections;

public class RecoveryMonsterRequest : ServerWebRequestFunctions
{
	///////////////////////////////////////////
	// シリアライズを行う際は必ず以下の変数をpublicに宣言してください。
	///////////////////////////////////////////
	public long		uniq_id;
	public int		recover_hp;

	///////////////////////////////////////////
	// コンストラクタ
	///////////////////////////////////////////
	private RecoveryMonsterRequest( long uniq_id, int recover_hp )
	{
		// This is an instance-bound delegate, so the form reflects the field values at build time.
		this.ReqFactoryDelegate = this.RequestFactory;
		this.RespFactoryDelegate = RecoveryMonsterRequest.ResponseFactory;

		this.uniq_id = uniq_id;
		this.recover_hp = recover_hp;

	}

	///////////////////////////////////////////
	// コンストラクタ
	///////////////////////////////////////////
	public static RecoveryMonsterRequest Create( long uniq_id, int recover_hp )
	{
		return new RecoveryMonsterRequest(uniq_id, recover_hp);
	}


	///////////////////////////////////////////
	// リクエスト作成
	///////////////////////////////////////////
	public ServerWebRequest RequestFactory_Common ( ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL )
	{
		string	stURL = stBaseURL + "RecoveryMonster.do";

		WWWForm wwwForm = new WWWForm();

		wwwForm.AddField("uniq_id", this.uniq_id.ToString());
		// recover_hp 50 posts as "50"; no range check is made on the value here.
		wwwForm.AddField("recover_hp", this.recover_hp.ToString());
		

		// The "RecoveryMonster" tag equals the __type set in RecoveryMonsterResponse.
		ServerWebRequest req = new ServerWebRequest(stURL, 
					wwwForm,
					rspDelegate,
					rspErrDelegate,
					errmsgHandler,
					errmsgHandlerFatal,
					"RecoveryMonster", 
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
		return new RecoveryMonsterResponse();
	}

}

public class RecoveryMonsterResponse : ServerWebResponse 
{
	///////////////////////////////////////////
	// シリアライズを行う際は必ず以下の変数をpublicに宣言してください。
	///////////////////////////////////////////
	public SSvMobileSuit	monster;
	public SSvResourceInfo	resource;

	///////////////////////////////////////////
	// コンストラクタ
	///////////////////////////////////////////
	public RecoveryMonsterResponse() : base()
	{
		// Both objects are created up front, so monster and resource are non-null before parsing.
		this.monster = new SSvMobileSuit();
		this.resource = new SSvResourceInfo();

		this.__type = "RecoveryMonster";
	}



	///////////////////////////////////////////
	// デシリアライズ
	///////////////////////////////////////////
	public override IEnumerator ParseResponse(System.Collections.Generic.Dictionary<string, object> dictionary)
	{
		IEnumerator	en;

		// クラスの解析
		en = ServerResponseParseHelper.ParseClass_RecoveryMonsterResponse(dictionary, this);

		// The loop drives the helper one step per pass; the try wraps only MoveNext because yield
		// return is not allowed in a try with a catch.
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
				// The failure is recorded and the loop exits, so the caller's coroutine finishes
				// normally.
				SetException(e);
				break;
			}
			// There is one yield for each successful helper step.
			yield return en;
		}
	}
}

/*
 * Builds and decodes the server call that posts src_suid, src_ufid and src_uidx to
 * SupporterUnitClear.do. Create calls the private constructor, which stores the three values and
 * registers RequestFactory and ResponseFactory with the base class. RequestFactory_Common turns
 * the stored values into form fields and a ServerWebRequest. ParseResponse then fills four result
 * arrays through a helper enumerator.
 */
using UnityEngine;
using System.Collections;

public class SupporterUnitClearRequest : ServerWebRequestFunctions
{
	///////////////////////////////////////////
	// シリアライズを行う際は必ず以下の変数をpublicに宣言してください。
	///////////////////////////////////////////
	public long		src_suid;
	public int		src_ufid;
	public int		src_uidx;

	///////////////////////////////////////////
	// コンストラクタ
	///////////////////////////////////////////
	private SupporterUnitClearRequest( long src_suid, int src_ufid, int src_uidx )
	{
		// The delegate is bound to this instance, so the form reflects the field values at build
		// time.
		this.ReqFactoryDelegate = this.RequestFactory;
		this.RespFactoryDelegate = SupporterUnitClearRequest.ResponseFactory;

		this.src_suid = src_suid;
		this.src_ufid = src_ufid;
		this.src_uidx = src_uidx;

	}

	///////////////////////////////////////////
	// コンストラクタ
	///////////////////////////////////////////
	public static SupporterUnitClearRequest Create( long src_suid, int src_ufid, int src_uidx )
	{
		return new SupporterUnitClearRequest(src_suid, src_ufid, src_uidx);
	}


	///////////////////////////////////////////
	// リクエスト作成
	///////////////////////////////////////////
	public ServerWebRequest RequestFactory_Common ( ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL )
	{
		string	stURL = stBaseURL + "SupporterUnitClear.do";

		WWWForm wwwForm = new WWWForm();

		wwwForm.AddField("src_suid", this.src_suid.ToString());
		wwwForm.AddField("src_ufid", this.src_ufid.ToString());
		// The fields are added in this order; src_suid 5, src_ufid 2 and src_uidx 0 post as "5",
		// "2" and "0".
		wwwForm.AddField("src_uidx", this.src_uidx.ToString());
		

		// The "SupporterUnitClear" tag matches the response's __type.
		ServerWebRequest req = new ServerWebRequest(stURL, 
					wwwForm,
					rspDelegate,
					rspErrDelegate,
					errmsgHandler,
					errmsgHandlerFatal,
					"SupporterUnitClear", 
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
		// NetworkContext.baseURL is read now, not stored when the instance is created.
		return RequestFactory_Common( rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL );
	}


	///////////////////////////////////////////
	// レスポンス作成
	///////////////////////////////////////////
	public static ServerWebResponse		ResponseFactory()
	{
		// The method is static and stateless, and returns a new response whose arrays are still
		// null.
		return new SupporterUnitClearResponse();
	}

}

public class SupporterUnitClearResponse : ServerWebResponse 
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
	public SupporterUnitClearResponse() : base()
	{
		// Null is the state before parsing; any of the four arrays can remain null if the helper
		// throws before assigning it.
		this.monster_list = null;
		this.pilot_list = null;
		this.unit_list = null;
		this.supporter_list = null;

		this.__type = "SupporterUnitClear";
	}



	///////////////////////////////////////////
	// デシリアライズ
	///////////////////////////////////////////
	public override IEnumerator ParseResponse(System.Collections.Generic.Dictionary<string, object> dictionary)
	{
		IEnumerator	en;

		// クラスの解析
		en = ServerResponseParseHelper.ParseClass_SupporterUnitClearResponse(dictionary, this);

		// Each pass runs one helper step and yields once; the loop ends when MoveNext returns
		// false.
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
				// C# disallows yield inside a try with a catch, so failures are stored here and
				// the loop exits without yielding.
				SetException(e);
				break;
			}
			yield return en;
		}
	}
}

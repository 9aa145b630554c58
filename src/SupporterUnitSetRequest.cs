/*
 * Builds and decodes the server call that posts src_suid, tgt_ufid and tgt_uidx to
 * SupporterUnitSet.do. The only way to get an instance is Create, since the constructor is
 * private. The constructor stores the three values and wires RequestFactory and ResponseFactory
 * into the base class delegates. RequestFactory supplies the base URL that is current at build
 * time, and ParseResponse fills four result arrays by stepping a helper enumerator.
 */
using UnityEngine;
using System.Collections;

public class SupporterUnitSetRequest : ServerWebRequestFunctions
{
	///////////////////////////////////////////
	// シリアライズを行う際は必ず以下の変数をpublicに宣言してください。
	///////////////////////////////////////////
	public long		src_suid;
	public int		tgt_ufid;
	public int		tgt_uidx;

	///////////////////////////////////////////
	// コンストラクタ
	///////////////////////////////////////////
	private SupporterUnitSetRequest( long src_suid, int tgt_ufid, int tgt_uidx )
	{
		// The delegate is bound to this instance, so tgt_ufid and tgt_uidx are read when the
		// request is built.
		this.ReqFactoryDelegate = this.RequestFactory;
		this.RespFactoryDelegate = SupporterUnitSetRequest.ResponseFactory;

		this.src_suid = src_suid;
		this.tgt_ufid = tgt_ufid;
		this.tgt_uidx = tgt_uidx;

	}

	///////////////////////////////////////////
	// コンストラクタ
	///////////////////////////////////////////
	public static SupporterUnitSetRequest Create( long src_suid, int tgt_ufid, int tgt_uidx )
	{
		return new SupporterUnitSetRequest(src_suid, tgt_ufid, tgt_uidx);
	}


	///////////////////////////////////////////
	// リクエスト作成
	///////////////////////////////////////////
	public ServerWebRequest RequestFactory_Common ( ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL )
	{
		// The URL is concatenated without a separator, so ".../" gives ".../SupporterUnitSet.do".
		string	stURL = stBaseURL + "SupporterUnitSet.do";

		WWWForm wwwForm = new WWWForm();

		wwwForm.AddField("src_suid", this.src_suid.ToString());
		wwwForm.AddField("tgt_ufid", this.tgt_ufid.ToString());
		// tgt_ufid 3 and tgt_uidx 1 post as "3" and "1", after src_suid.
		wwwForm.AddField("tgt_uidx", this.tgt_uidx.ToString());
		

		ServerWebRequest req = new ServerWebRequest(stURL, 
					wwwForm,
					rspDelegate,
					rspErrDelegate,
					errmsgHandler,
					errmsgHandlerFatal,
					"SupporterUnitSet", 
					funcs);

		// Both settings are applied to each request built here, before it is handed back.
		req.sessionExist = true;

		req.ServerType = SERVER_TYPE.SIM; 

		return req;
	}

	////////////////
	// リクエスト作成(本番用)
	////////////////
	public ServerWebRequest RequestFactory( ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs )
	{
		// The call passes NetworkContext.baseURL as read at this moment.
		return RequestFactory_Common( rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL );
	}


	///////////////////////////////////////////
	// レスポンス作成
	///////////////////////////////////////////
	public static ServerWebResponse		ResponseFactory()
	{
		return new SupporterUnitSetResponse();
	}

}

public class SupporterUnitSetResponse : ServerWebResponse 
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
	public SupporterUnitSetResponse() : base()
	{
		// The arrays stay null until parsing assigns them, so readers must allow for null.
		this.monster_list = null;
		this.pilot_list = null;
		this.unit_list = null;
		this.supporter_list = null;

		this.__type = "SupporterUnitSet";
	}



	///////////////////////////////////////////
	// デシリアライズ
	///////////////////////////////////////////
	public override IEnumerator ParseResponse(System.Collections.Generic.Dictionary<string, object> dictionary)
	{
		IEnumerator	en;

		// クラスの解析
		en = ServerResponseParseHelper.ParseClass_SupporterUnitSetResponse(dictionary, this);

		// A one-step helper yields once; the second MoveNext returns false and the loop breaks.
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
				// The exception is stored on the response and no further steps run.
				SetException(e);
				break;
			}
			// The yield must come after the try because C# forbids yield return inside a try that
			// has a catch.
			yield return en;
		}
	}
}

/*
 * Builds the server request for Tutorial2BattleRuinDetail.do, whose only form field is field_id.
 * The private constructor, reached only through Create, stores the id and points
 * ReqFactoryDelegate and RespFactoryDelegate at this class's factories. RequestFactory passes
 * NetworkContext.baseURL to RequestFactory_Common, which returns a ServerWebRequest tagged
 * "Tutorial2BattleRuinDetail", and ResponseFactory creates the matching response object.
 */
using UnityEngine;

public class Tutorial2BattleRuinDetailRequest : ServerWebRequestFunctions
{
	public int field_id;
	
	private Tutorial2BattleRuinDetailRequest(int field_id)
	{
		this.ReqFactoryDelegate = RequestFactory;
		this.RespFactoryDelegate = ResponseFactory;
		this.field_id = field_id;
	}
	
	public static Tutorial2BattleRuinDetailRequest Create(int field_id)
	{
		return new Tutorial2BattleRuinDetailRequest(field_id);
	}
	
	
	
	/// <summary>
	/// Taking the base URL as a parameter allows building the same request against another base;
	/// RequestFactory always passes NetworkContext.baseURL.
	/// </summary>
	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler,ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string strURL = stBaseURL + "Tutorial2BattleRuinDetail.do";
		WWWForm form = new WWWForm();
		form.AddField("field_id", field_id.ToString());
		ServerWebRequest request = new ServerWebRequest(strURL, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "Tutorial2BattleRuinDetail", funcs);

		request.sessionExist = true;
		request.ServerType = SERVER_TYPE.SIM;
		return request;
	}

	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler,ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs)
	{
		return RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL);
	}
	
	
	// response factorys
	public static ServerWebResponse ResponseFactory()
	{
		return new Tutorial2BattleRuinDetailResponse();
	}

};

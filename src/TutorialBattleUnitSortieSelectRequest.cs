/*
 * Builds the server request for TutorialBattleUnitSortieSelect.do with one form field,
 * to_field_id. The private constructor, reached only through Create, stores the id and registers
 * RequestFactory and ResponseFactory as the delegates the shared request code calls.
 * RequestFactory passes NetworkContext.baseURL to RequestFactory_Common, which returns a
 * ServerWebRequest tagged "TutorialBattleUnitSortieSelect", and ResponseFactory supplies the
 * response object.
 */
using UnityEngine;

public class TutorialBattleUnitSortieSelectRequest : ServerWebRequestFunctions
{
	public int to_field_id;
	
	private TutorialBattleUnitSortieSelectRequest(int to_field_id)
	{
		this.ReqFactoryDelegate = RequestFactory;
		this.RespFactoryDelegate = ResponseFactory;
		this.to_field_id = to_field_id;
	}
	
	public static TutorialBattleUnitSortieSelectRequest Create(int to_field_id)
	{
		return new TutorialBattleUnitSortieSelectRequest(to_field_id);
	}
	
	
	
	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler,ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string strURL = stBaseURL + "TutorialBattleUnitSortieSelect.do";
		WWWForm form = new WWWForm();
		// Sent as decimal text; e.g. to_field_id 42 becomes "42".
		form.AddField("to_field_id", to_field_id.ToString());
		ServerWebRequest request = new ServerWebRequest(strURL, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "TutorialBattleUnitSortieSelect", funcs);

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
		return new TutorialBattleUnitSortieSelectResponse();
	}

};

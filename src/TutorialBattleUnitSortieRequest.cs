/*
 * Builds the server request for TutorialBattleUnitSortie.do from unit_field_id and unit_idx.
 * Create is the only public way in; the constructor stores both ints and registers RequestFactory
 * and ResponseFactory as the base delegates. RequestFactory supplies NetworkContext.baseURL to
 * RequestFactory_Common, which sends both values as form text in a ServerWebRequest tagged
 * "TutorialBattleUnitSortie" with sessionExist and the SIM server type set, and ResponseFactory
 * returns the matching response.
 */
using UnityEngine;

public class TutorialBattleUnitSortieRequest : ServerWebRequestFunctions
{
	public int unit_field_id;
	public int unit_idx;
	
	private TutorialBattleUnitSortieRequest(int unit_field_id, int unit_idx)
	{
		this.ReqFactoryDelegate = RequestFactory;
		this.RespFactoryDelegate = ResponseFactory;
		this.unit_field_id = unit_field_id;
		this.unit_idx = unit_idx;
	}
	
	public static TutorialBattleUnitSortieRequest Create(int unit_field_id, int unit_idx)
	{
		return new TutorialBattleUnitSortieRequest(unit_field_id, unit_idx);
	}
	
	
	
	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler,ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string strURL = stBaseURL + "TutorialBattleUnitSortie.do";
		WWWForm form = new WWWForm();
		// Field names in the form are the same as the member names, e.g. Create(7, 0) sends
		// unit_field_id "7" and unit_idx "0".
		form.AddField("unit_field_id", unit_field_id.ToString());
		form.AddField("unit_idx", unit_idx.ToString());
		ServerWebRequest request = new ServerWebRequest(strURL, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "TutorialBattleUnitSortie", funcs);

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
		return new TutorialBattleUnitSortieResponse();
	}

};

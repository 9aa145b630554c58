/*
 * Builds the server request for TutorialFieldMap.do from field_id and is_broken. Create is the
 * only public entry; the constructor stores both ints and registers RequestFactory and
 * ResponseFactory with the base class. RequestFactory supplies NetworkContext.baseURL to
 * RequestFactory_Common, which encodes both as form text in a ServerWebRequest tagged
 * "TutorialFieldMap", and ResponseFactory returns the TutorialFieldMapResponse to parse into.
 */
using UnityEngine;

public class TutorialFieldMapRequest : ServerWebRequestFunctions
{
	public int field_id;
	public int is_broken;
	
	private TutorialFieldMapRequest(int field_id, int is_broken)
	{
		this.ReqFactoryDelegate = RequestFactory;
		this.RespFactoryDelegate = ResponseFactory;
		this.field_id = field_id;
		this.is_broken = is_broken;
	}
	
	public static TutorialFieldMapRequest Create(int field_id, int is_broken)
	{
		return new TutorialFieldMapRequest(field_id, is_broken);
	}
	
	
	
	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler,ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string strURL = stBaseURL + "TutorialFieldMap.do";
		WWWForm form = new WWWForm();
		form.AddField("field_id", field_id.ToString());
		// is_broken is an int, not a bool, so it is sent as a number, e.g. 1 becomes "1".
		form.AddField("is_broken", is_broken.ToString());
		ServerWebRequest request = new ServerWebRequest(strURL, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "TutorialFieldMap", funcs);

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
		return new TutorialFieldMapResponse();
	}

};

/*
 * Builds the server request for Tutorial2FieldMap.do from a type value and a field id. The private
 * constructor, used only by Create, stores both ints and registers RequestFactory and
 * ResponseFactory with the base class. RequestFactory passes NetworkContext.baseURL to
 * RequestFactory_Common, which encodes both ints as form text and returns a ServerWebRequest
 * tagged "Tutorial2FieldMap", and ResponseFactory supplies the empty response to parse into.
 */
using UnityEngine;

public class Tutorial2FieldMapRequest : ServerWebRequestFunctions
{
	public int type;
	public int field_id;
	
	private Tutorial2FieldMapRequest(int type, int field_id)
	{
		this.ReqFactoryDelegate = RequestFactory;
		this.RespFactoryDelegate = ResponseFactory;
		this.type = type;
		this.field_id = field_id;
	}
	
	public static Tutorial2FieldMapRequest Create(int type, int field_id)
	{
		return new Tutorial2FieldMapRequest(type, field_id);
	}
	
	
	
	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler,ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string strURL = stBaseURL + "Tutorial2FieldMap.do";
		WWWForm form = new WWWForm();
		// Fields are added in argument order, type first; e.g. Create(2, 15) sends type "2" and
		// field_id "15".
		form.AddField("type", type.ToString());
		form.AddField("field_id", field_id.ToString());
		ServerWebRequest request = new ServerWebRequest(strURL, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "Tutorial2FieldMap", funcs);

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
		return new Tutorial2FieldMapResponse();
	}

};

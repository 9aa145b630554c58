/*
 * Builds the server request that sends a field id and a new name to FieldNameSet.do. Create is the
 * only public way to get an instance; the constructor stores both values and registers
 * RequestFactory and ResponseFactory as the delegates the shared request code calls.
 * RequestFactory passes NetworkContext.baseURL into RequestFactory_Common, which builds the form
 * and a ServerWebRequest tagged "FieldNameSet", and ResponseFactory returns the
 * FieldNameSetResponse to parse into.
 */
using UnityEngine;

public class FieldNameSetRequest : ServerWebRequestFunctions
{
	public int field_id;
	public string name;
	
	private FieldNameSetRequest(int field_id, string name)
	{
		this.ReqFactoryDelegate = RequestFactory;
		this.RespFactoryDelegate = ResponseFactory;
		this.field_id = field_id;
		this.name = name;
	}
	
	public static FieldNameSetRequest Create(int field_id, string name)
	{
		return new FieldNameSetRequest(field_id, name);
	}
	
	
	
	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler,ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string strURL = stBaseURL + "FieldNameSet.do";
		WWWForm form = new WWWForm();
		form.AddField("field_id", field_id.ToString());
		// Unlike field_id, name is already a string and goes into the form unchanged, with no
		// trimming or length check here.
		form.AddField("name", name);
		ServerWebRequest request = new ServerWebRequest(strURL, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "FieldNameSet", funcs);

		// Both settings are applied after construction, on the object the caller receives.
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
		return new FieldNameSetResponse();
	}

};

/*
 * Builds the server request that fetches the field map for a given field id and report_disp value.
 * The private constructor stores both values and points ReqFactoryDelegate and RespFactoryDelegate
 * at this class's factories, so the shared request code can call them without knowing the class.
 * RequestFactory supplies NetworkContext.baseURL to RequestFactory_Common, which encodes both ints
 * as form fields and returns a ServerWebRequest tagged "FieldMap". ResponseFactory supplies the
 * empty FieldMapResponse that receives the parsed reply.
 */
using UnityEngine;

public class FieldMapRequest : ServerWebRequestFunctions
{
	public int field_id;
	public int report_disp;
	
	/// <summary>
	/// Private, so Create is the only way to get an instance from outside the class.
	/// </summary>
	private FieldMapRequest(int field_id, int report_disp)
	{
		this.ReqFactoryDelegate = RequestFactory;
		this.RespFactoryDelegate = ResponseFactory;
		this.field_id = field_id;
		this.report_disp = report_disp;
	}
	
	public static FieldMapRequest Create(int field_id, int report_disp)
	{
		return new FieldMapRequest(field_id, report_disp);
	}
	
	
	
	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler,ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		// Nothing is inserted between base and endpoint, so the base must already end with its
		// separator; a base of "X/" gives "X/FieldMap.do".
		string strURL = stBaseURL + "FieldMap.do";
		WWWForm form = new WWWForm();
		// Ints go into the form as decimal text, e.g. field_id 1203 is sent as "1203".
		form.AddField("field_id", field_id.ToString());
		form.AddField("report_disp", report_disp.ToString());
		ServerWebRequest request = new ServerWebRequest(strURL, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "FieldMap", funcs);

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
		return new FieldMapResponse();
	}

};

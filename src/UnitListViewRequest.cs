/*
 * Builds the request to UnitListView.do that sends view_type, event_id and practice_id, and pairs
 * it with a UnitListViewResponse. Create calls the private constructor, which stores the three
 * values and registers RequestFactory and ResponseFactory with the base class. RequestFactory
 * passes NetworkContext.baseURL to RequestFactory_Common, which writes the form and marks the
 * request with sessionExist and SIM routing.
 */
using UnityEngine;

public class UnitListViewRequest : ServerWebRequestFunctions
{
	public int view_type;

	public int event_id;

	public int practice_id;

	private UnitListViewRequest(int view_type, int event_id, int practice_id)
	{
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;
		this.view_type = view_type;
		this.event_id = event_id;
		this.practice_id = practice_id;
	}

	public static UnitListViewRequest Create(int view_type, int event_id, int practice_id)
	{
		return new UnitListViewRequest(view_type, event_id, practice_id);
	}

	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string url = stBaseURL + "UnitListView.do";
		WWWForm wWWForm = new WWWForm();
		// All three ints are always sent, zeros included. For example, view_type 1, event_id 0 and
		// practice_id 0 produce the values "1", "0" and "0".
		wWWForm.AddField("view_type", view_type.ToString());
		wWWForm.AddField("event_id", event_id.ToString());
		wWWForm.AddField("practice_id", practice_id.ToString());
		ServerWebRequest result = new ServerWebRequest(url, wWWForm, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "UnitListView", funcs);
		result.sessionExist = true;
		result.ServerType = SERVER_TYPE.SIM;
		return result;
	}

	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs)
	{
		return RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL);
	}

	public static ServerWebResponse ResponseFactory()
	{
		return new UnitListViewResponse();
	}
}

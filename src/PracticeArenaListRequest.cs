/*
 * Builds the practice arena list request for one type value and names PracticeArenaListResponse as
 * the reply type. Create stores the type and the constructor registers both factory delegates. The
 * form is built from the field only when RequestFactory runs with NetworkContext.baseURL.
 */
using UnityEngine;

public class PracticeArenaListRequest : ServerWebRequestFunctions
{
	public int type;

	private PracticeArenaListRequest(int type)
	{
		base.ReqFactoryDelegate = RequestFactory;
		base.RespFactoryDelegate = ResponseFactory;
		this.type = type;
	}

	public static PracticeArenaListRequest Create(int type)
	{
		return new PracticeArenaListRequest(type);
	}

	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string url = stBaseURL + "PracticeArenaList.do";
		WWWForm wWWForm = new WWWForm();
		// The type is sent as decimal text with no check; for example, type 1 becomes "1", and a
		// value changed on the field after Create is what goes out.
		wWWForm.AddField("type", type.ToString());
		ServerWebRequest serverWebRequest = new ServerWebRequest(url, wWWForm, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "PracticeArenaList", funcs);
		serverWebRequest.sessionExist = true;
		serverWebRequest.ServerType = SERVER_TYPE.SIM;
		return serverWebRequest;
	}

	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs)
	{
		return RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL);
	}

	public static ServerWebResponse ResponseFactory()
	{
		return new PracticeArenaListResponse();
	}
}

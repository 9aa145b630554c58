/*
 * Requests the tutorial version of the battle-situation overview, which has no parameters. The
 * private constructor binds RequestFactory and ResponseFactory to the base delegates, and Create
 * returns the instance. RequestFactory_Common posts an empty form to
 * TutorialBattleSituationView.do with the session flag and the SIM server type, and the reply is
 * parsed into a TutorialBattleSituationViewResponse.
 */
using UnityEngine;

public class TutorialBattleSituationViewRequest : ServerWebRequestFunctions
{
	private TutorialBattleSituationViewRequest()
	{
		ReqFactoryDelegate = new ServerWebRequestFactoryDelegate(RequestFactory);
		RespFactoryDelegate = new ServerResponseFactoryDelegate(ResponseFactory);
	}
	
	public static TutorialBattleSituationViewRequest Create()
	{
		TutorialBattleSituationViewRequest request = new TutorialBattleSituationViewRequest();
		return request;
	}
	
	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string url = stBaseURL + "TutorialBattleSituationView.do";
		// The form stays empty but is still required by the ServerWebRequest constructor.
		WWWForm form = new WWWForm();
		ServerWebRequest request = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "TutorialBattleSituationView", funcs);
		request.sessionExist = true;
		request.ServerType = SERVER_TYPE.SIM;
		return request;
	}
	
	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs)
	{
		// Supplies NetworkContext.baseURL at call time.
		return RequestFactory_Common(rspDelegate,rspErrDelegate,errmsgHandler,errmsgHandlerFatal,funcs,NetworkContext.baseURL);
	}

	public static ServerWebResponse ResponseFactory()
	{
		// Each call makes a new response object.
		return new TutorialBattleSituationViewResponse();
	}
}

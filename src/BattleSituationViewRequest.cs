/*
 * Requests the battle-situation overview, which takes no parameters. Create goes through a private
 * constructor that binds the base delegates to RequestFactory and ResponseFactory.
 * RequestFactory_Common then sends an empty form to BattleSituationView.do with the session flag
 * set, and the reply is parsed into a BattleSituationViewResponse.
 */
using UnityEngine;

public class BattleSituationViewRequest : ServerWebRequestFunctions
{
	private BattleSituationViewRequest()
	{
		ReqFactoryDelegate = new ServerWebRequestFactoryDelegate(RequestFactory);
		RespFactoryDelegate = new ServerResponseFactoryDelegate(ResponseFactory);
	}
	
	public static BattleSituationViewRequest Create()
	{
		BattleSituationViewRequest request = new BattleSituationViewRequest();
		return request;
	}
	
	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string url = stBaseURL + "BattleSituationView.do";
		// The form has no fields, but one is still created because the ServerWebRequest
		// constructor takes a form.
		WWWForm form = new WWWForm();
		ServerWebRequest request = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "BattleSituationView", funcs);
		request.sessionExist = true;
		request.ServerType = SERVER_TYPE.SIM;
		return request;
	}
	
	/// <summary>
	/// The only parameter-free entry point; it supplies NetworkContext.baseURL to the shared
	/// builder.
	/// </summary>
	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs)
	{
		return RequestFactory_Common(rspDelegate,rspErrDelegate,errmsgHandler,errmsgHandlerFatal,funcs,NetworkContext.baseURL);
	}

	/// <summary>
	/// Static, so each call makes a new, empty response for the parser to fill.
	/// </summary>
	public static ServerWebResponse ResponseFactory()
	{
		return new BattleSituationViewResponse();
	}
}

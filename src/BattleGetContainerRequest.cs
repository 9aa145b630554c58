/*
 * Creates the request for BattleGetContainer.do, identified only by a long uniq_id. The
 * constructor, reached through Create, stores uniq_id and binds RequestFactory and ResponseFactory
 * to the base delegates. RequestFactory supplies NetworkContext.baseURL to RequestFactory_Common,
 * which builds the form, names the request "BattleGetContainer" and returns it flagged as
 * session-bound.
 */
using UnityEngine;

public class BattleGetContainerRequest : ServerWebRequestFunctions
{
    /// <summary>
    /// A long, so ids past int's range are posted whole.
    /// </summary>
    public long							uniq_id;

    private BattleGetContainerRequest(long uniq_id)
	{
		ReqFactoryDelegate = new ServerWebRequestFunctions.ServerWebRequestFactoryDelegate(RequestFactory);
		RespFactoryDelegate = new ServerWebRequestFunctions.ServerResponseFactoryDelegate(ResponseFactory);
		this.uniq_id = uniq_id;
	}

    public static BattleGetContainerRequest Create(long uniq_id)
	{
		return new BattleGetContainerRequest(uniq_id);
	}

	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string URL = stBaseURL + "BattleGetContainer.do";
		WWWForm w = new WWWForm();
		
		// Only this one field is sent; the form carries nothing else.
		w.AddField("uniq_id", uniq_id.ToString());
		
		ServerWebRequest req = new ServerWebRequest(URL, w, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "BattleGetContainer", funcs);
		req.sessionExist = true;
		req.ServerType = SERVER_TYPE.SIM;
		return req;
	}
	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs) { return RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL); }
	public static ServerWebResponse ResponseFactory() { return new BattleGetContainerResponse(); }
};

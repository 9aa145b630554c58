/*
 * Requests one page of the ruin list from BattleRuinList.do, filtered by an int filter. Create
 * feeds both values to the private constructor, which also binds RequestFactory and
 * ResponseFactory to the inherited delegates. RequestFactory_Common receives
 * NetworkContext.baseURL from RequestFactory, posts filter and page as strings, and returns a
 * session-bound SIM request.
 */
using UnityEngine;

public class BattleRuinListRequest : ServerWebRequestFunctions
{
    public int							filter;
    public int							page;

    private BattleRuinListRequest(int filter, int page)
	{
		ReqFactoryDelegate = new ServerWebRequestFunctions.ServerWebRequestFactoryDelegate(RequestFactory);
		RespFactoryDelegate = new ServerWebRequestFunctions.ServerResponseFactoryDelegate(ResponseFactory);
		this.filter = filter;
		this.page = page;
	}

    public static BattleRuinListRequest Create(int filter, int page)
	{
		return new BattleRuinListRequest(filter, page);
	}

	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string URL = stBaseURL + "BattleRuinList.do";
		WWWForm w = new WWWForm();
		
		// Both values are sent as decimal text; filter 0 and page 2 go out as "0" and "2", and the
		// paired response echoes the filter and reports cur_page and max_page.
		w.AddField("filter", filter.ToString());
		w.AddField("page", page.ToString());
		
		ServerWebRequest req = new ServerWebRequest(URL, w, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "BattleRuinList", funcs);
		req.sessionExist = true;
		req.ServerType = SERVER_TYPE.SIM;
		return req;
	}
	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs) { return RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL); }
	public static ServerWebResponse ResponseFactory() { return new BattleRuinListResponse(); }
};

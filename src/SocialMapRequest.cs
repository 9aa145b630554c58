/*
 * Requests the user view of the social map. It has the same shape as the alliance request, with a
 * filter and filter level sent as decimal text, but it posts to SocialMap.do and parses into a
 * SocialMapResponse. The private constructor binds the delegates, so Create is the only entry
 * point.
 */
using UnityEngine;

public class SocialMapRequest : ServerWebRequestFunctions
{
	public int filter;
	public int filter_level;
	
	private SocialMapRequest(int filter,int filter_level)
	{
		ReqFactoryDelegate = new ServerWebRequestFactoryDelegate(RequestFactory);
		RespFactoryDelegate = new ServerResponseFactoryDelegate(ResponseFactory);
		this.filter = filter;
		this.filter_level = filter_level;
	}
	
	public static SocialMapRequest Create(int filter,int filter_level)
	{
		SocialMapRequest request = new SocialMapRequest(filter,filter_level);
		return request;
	}
	
	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string url = stBaseURL + "SocialMap.do";
		WWWForm form = new WWWForm();
		// The ints go out as text; for example, filter 0 and filter_level 1 become "0" and "1".
		form.AddField("filter",filter.ToString());
		form.AddField("filter_level",filter_level.ToString());
		ServerWebRequest request = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "SocialMap", funcs);
		// A session is required and the SIM server type is selected.
		request.sessionExist = true;
		request.ServerType = SERVER_TYPE.SIM;
		return request;
	}
	
	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs)
	{
		// Reads NetworkContext.baseURL at the time of the call.
		return RequestFactory_Common(rspDelegate,rspErrDelegate,errmsgHandler,errmsgHandlerFatal,funcs,NetworkContext.baseURL);
	}

	public static ServerWebResponse ResponseFactory()
	{
		// Returns a new response on each call.
		return new SocialMapResponse();
	}
}

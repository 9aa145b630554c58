/*
 * Requests the alliance view of the social map. Create stores a filter and a filter level, and
 * RequestFactory_Common sends both as decimal text fields to SocialMapAlliance.do. The private
 * constructor binds RequestFactory and ResponseFactory to the base delegates, and the reply is
 * parsed into a SocialMapAllianceResponse.
 */
using UnityEngine;

public class SocialMapAllianceRequest : ServerWebRequestFunctions
{
	public int filter;
	public int filter_level;
	
	/// <summary>
	/// The constructor is private, so Create is the only way in; delegates are bound first, then
	/// the fields are copied.
	/// </summary>
	private SocialMapAllianceRequest(int filter,int filter_level)
	{
		ReqFactoryDelegate = new ServerWebRequestFactoryDelegate(RequestFactory);
		RespFactoryDelegate = new ServerResponseFactoryDelegate(ResponseFactory);
		this.filter = filter;
		this.filter_level = filter_level;
	}
	
	public static SocialMapAllianceRequest Create(int filter,int filter_level)
	{
		SocialMapAllianceRequest request = new SocialMapAllianceRequest(filter,filter_level);
		return request;
	}
	
	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string url = stBaseURL + "SocialMapAlliance.do";
		WWWForm form = new WWWForm();
		// For example, filter 2 with filter_level 5 is sent as "2" and "5".
		form.AddField("filter",filter.ToString());
		form.AddField("filter_level",filter_level.ToString());
		ServerWebRequest request = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "SocialMapAlliance", funcs);
		// Session is required and the SIM server type is used.
		request.sessionExist = true;
		request.ServerType = SERVER_TYPE.SIM;
		return request;
	}
	
	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs)
	{
		// Supplies the current NetworkContext.baseURL.
		return RequestFactory_Common(rspDelegate,rspErrDelegate,errmsgHandler,errmsgHandlerFatal,funcs,NetworkContext.baseURL);
	}

	public static ServerWebResponse ResponseFactory()
	{
		return new SocialMapAllianceResponse();
	}
}

/*
 * Sends a like for one feed entry. Create stores the feed number, and RequestFactory_Common posts
 * it as the single form field "feed" to FeedLikeThis.do. The private constructor binds the
 * delegates, so the sending side can build both the request and a FeedLikeThisResponse from this
 * object.
 */
using UnityEngine;

public class FeedLikeThisRequest : ServerWebRequestFunctions
{
	public int feed;
	
	private FeedLikeThisRequest(int feed)
	{
		ReqFactoryDelegate = new ServerWebRequestFactoryDelegate(RequestFactory);
		RespFactoryDelegate = new ServerResponseFactoryDelegate(ResponseFactory);
		this.feed = feed;
	}
	
	public static FeedLikeThisRequest Create(int feed)
	{
		FeedLikeThisRequest request = new FeedLikeThisRequest(feed);
		return request;
	}
	
	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string url = stBaseURL + "FeedLikeThis.do";
		WWWForm form = new WWWForm();
		// The int is sent as decimal text; for example, feed 42 becomes "42".
		form.AddField("feed",feed.ToString());
		ServerWebRequest request = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "FeedLikeThis", funcs);
		request.sessionExist = true;
		request.ServerType = SERVER_TYPE.SIM;
		return request;
	}
	
	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs)
	{
		// Takes the base URL from NetworkContext at call time.
		return RequestFactory_Common(rspDelegate,rspErrDelegate,errmsgHandler,errmsgHandlerFatal,funcs,NetworkContext.baseURL);
	}

	public static ServerWebResponse ResponseFactory()
	{
		return new FeedLikeThisResponse();
	}
}

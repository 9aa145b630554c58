/*
 * Builds the event arena ranking view request from eight values that are fixed at Create and sent
 * as form fields, and names EventArenaRankingViewResponse as the reply type. The values sit in
 * public fields until RequestFactory runs through the delegate that the constructor registers.
 * RequestFactory then hands NetworkContext.baseURL to RequestFactory_Common, which turns the
 * numbers into text and targets the endpoint.
 */
using UnityEngine;

public class EventArenaRankingViewRequest : ServerWebRequestFunctions
{
	public int event_id;

	public int page;

	public int faction;

	public int sort;

	public int offset;

	public int search_user_id;

	public int is_search;

	public string search_word;

	/// <summary>
	/// Parameters are stored as given, with no range or null check, so whatever the caller passes
	/// is what the server receives.
	/// </summary>
	private EventArenaRankingViewRequest(int event_id, int page, int faction, int sort, int offset, int search_user_id, int is_search, string search_word)
	{
		base.ReqFactoryDelegate = RequestFactory;
		base.RespFactoryDelegate = ResponseFactory;
		this.event_id = event_id;
		this.page = page;
		this.faction = faction;
		this.sort = sort;
		this.offset = offset;
		this.search_user_id = search_user_id;
		this.is_search = is_search;
		this.search_word = search_word;
	}

	public static EventArenaRankingViewRequest Create(int event_id, int page, int faction, int sort, int offset, int search_user_id, int is_search, string search_word)
	{
		return new EventArenaRankingViewRequest(event_id, page, faction, sort, offset, search_user_id, is_search, search_word);
	}

	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string url = stBaseURL + "EventArenaRankingView.do";
		WWWForm wWWForm = new WWWForm();
		// Every field is sent on every call, even when is_search says no search is made, and the
		// eight AddField calls follow the constructor's parameter order. For example, event_id 3
		// and page 1 go out as "3" and "1".
		wWWForm.AddField("event_id", event_id.ToString());
		wWWForm.AddField("page", page.ToString());
		wWWForm.AddField("faction", faction.ToString());
		wWWForm.AddField("sort", sort.ToString());
		wWWForm.AddField("offset", offset.ToString());
		wWWForm.AddField("search_user_id", search_user_id.ToString());
		wWWForm.AddField("is_search", is_search.ToString());
		// search_word is the only value added directly as a string, without a ToString call.
		wWWForm.AddField("search_word", search_word);
		ServerWebRequest serverWebRequest = new ServerWebRequest(url, wWWForm, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "EventArenaRankingView", funcs);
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
		return new EventArenaRankingViewResponse();
	}
}

/*
 * Requests one page of the personal ranking from the SIM server, optionally narrowed by a search
 * word, and holds the reply. Create hands seven values to the private constructor, which keeps
 * them and registers the two factory delegates. RequestFactory_Common posts them as form fields to
 * RankingViewPersonal.do under the base URL that RequestFactory supplies. The reply is parsed into
 * RankingViewPersonalResponse, which has the same shape as the alliance ranking reply except that
 * its entries are SSvRankingPersonal.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RankingViewPersonalRequest : ServerWebRequestFunctions{
	public int war_planet_key;
	public int faction;
	public int focus;
	public int sort;
	public int page;
	public int is_search;
	public string search_word;
	/// <summary>
	/// Compared with the alliance request, an extra int, focus, sits between faction and sort. Six
	/// of the seven parameters are ints, so a shifted argument compiles but sends wrong values.
	/// </summary>
	private RankingViewPersonalRequest( int war_planet_key, int faction, int focus, int sort, int page, int is_search, string search_word)
	{
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;
		this.war_planet_key = war_planet_key;
		this.faction = faction;
		this.focus = focus;
		this.sort = sort;
		this.page = page;
		this.is_search = is_search;
		this.search_word = search_word;
	}
	public static RankingViewPersonalRequest Create( int war_planet_key, int faction, int focus, int sort, int page, int is_search, string search_word)
	{
		return new RankingViewPersonalRequest(war_planet_key,faction,focus,sort,page,is_search,search_word);
	}
	public ServerWebRequest RequestFactory_Common( ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, 
		ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, 
		ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string url = stBaseURL+"RankingViewPersonal.do";
		WWWForm form = new WWWForm();
		// The ints are sent as decimal text in the order war_planet_key, faction, focus, sort,
		// page, is_search; for example sort 0 and page 4 post sort=0 and page=4.
		form.AddField("war_planet_key", war_planet_key.ToString());
		form.AddField("faction", faction.ToString());
		form.AddField("focus", focus.ToString());
		form.AddField("sort", sort.ToString());
		form.AddField("page", page.ToString());
		form.AddField("is_search", is_search.ToString());
		// search_word goes to AddField directly rather than through ToString, so it is sent
		// exactly as the caller gave it.
		form.AddField("search_word", search_word);
		// "RankingViewPersonal" matches the __type set by the response constructor below.
		ServerWebRequest w = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "RankingViewPersonal", funcs);
		w.sessionExist = true;
		w.ServerType = SERVER_TYPE.SIM;
		return w;	}
	public ServerWebRequest RequestFactory( ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, 
		ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, 
		ServerWebRequestFunctions funcs)
	{
		return RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL);
	}
	public static ServerWebResponse ResponseFactory(){
		return new RankingViewPersonalResponse();
	}
}
public class RankingViewPersonalResponse : ServerWebResponse{
	public int cur_page;
	public int max_page;
	public int rank;
	public int total_num;
	public int search_index;
	public SSvRankingPersonal[] ranking_item;
	public long update_date;
	/// <summary>
	/// Every number starts at 0 and ranking_item starts null, so an unparsed reply reads as an
	/// empty first state with no entries.
	/// </summary>
	public RankingViewPersonalResponse()
	{
		cur_page = 0;
		max_page = 0;
		rank = 0;
		total_num = 0;
		search_index = 0;
		ranking_item = null;
		update_date = 0;
		__type = "RankingViewPersonal";
	}
	public override IEnumerator ParseResponse( Dictionary<string, object> dictionary)
	{
		IEnumerator enumerator = ServerResponseParseHelper.ParseClass_RankingViewPersonalResponse( dictionary, this);
		// Only MoveNext is inside the try, since C# forbids yield return in a try that has a
		// catch. Exceptions are stored via SetException and end the iteration.
		while( true ) {
			try {
				if(false == enumerator.MoveNext()) break;
			} catch(System.Exception ex) {
				SetException(ex);
				yield break;
			}
			yield return enumerator;
		}
	}
}

/*
 * Requests one page of the alliance ranking from the SIM server, optionally narrowed by a search
 * word, and holds the reply. Create hands six values to the private constructor, which keeps them
 * and registers RequestFactory and ResponseFactory as the inherited delegates.
 * RequestFactory_Common posts five integers as decimal text and the search word as given to
 * RankingViewAlliance.do under the base URL from RequestFactory. The generated parser then fills
 * RankingViewAllianceResponse with paging data, entries and a search index.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RankingViewAllianceRequest : ServerWebRequestFunctions{
	public int war_planet_key;
	public int faction;
	public int sort;
	public int page;
	public int is_search;
	public string search_word;
	/// <summary>
	/// Five of the six parameters are ints, so their order at the call site must match
	/// war_planet_key, faction, sort, page, is_search, because swapped ints still compile.
	/// </summary>
	private RankingViewAllianceRequest( int war_planet_key, int faction, int sort, int page, int is_search, string search_word)
	{
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;
		this.war_planet_key = war_planet_key;
		this.faction = faction;
		this.sort = sort;
		this.page = page;
		this.is_search = is_search;
		this.search_word = search_word;
	}
	public static RankingViewAllianceRequest Create( int war_planet_key, int faction, int sort, int page, int is_search, string search_word)
	{
		return new RankingViewAllianceRequest(war_planet_key,faction,sort,page,is_search,search_word);
	}
	public ServerWebRequest RequestFactory_Common( ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, 
		ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, 
		ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string url = stBaseURL+"RankingViewAlliance.do";
		WWWForm form = new WWWForm();
		// The int fields become decimal text; for example faction 2 and page 1 post faction=2 and
		// page=1.
		form.AddField("war_planet_key", war_planet_key.ToString());
		form.AddField("faction", faction.ToString());
		form.AddField("sort", sort.ToString());
		form.AddField("page", page.ToString());
		form.AddField("is_search", is_search.ToString());
		// search_word is the only value passed to AddField directly instead of through ToString,
		// so whatever string the caller supplied is what gets sent.
		form.AddField("search_word", search_word);
		ServerWebRequest w = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "RankingViewAlliance", funcs);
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
		return new RankingViewAllianceResponse();
	}
}
public class RankingViewAllianceResponse : ServerWebResponse{
	public int cur_page;
	public int max_page;
	public int rank;
	public int total_num;
	public int search_index;
	public SSvRankingAlliance[] ranking_item;
	public long update_date;
	/// <summary>
	/// Counters and update_date start at 0 and ranking_item starts null, so an unparsed response
	/// has no entries and search_index 0.
	/// </summary>
	public RankingViewAllianceResponse()
	{
		cur_page = 0;
		max_page = 0;
		rank = 0;
		total_num = 0;
		search_index = 0;
		ranking_item = null;
		update_date = 0;
		__type = "RankingViewAlliance";
	}
	public override IEnumerator ParseResponse( Dictionary<string, object> dictionary)
	{
		IEnumerator enumerator = ServerResponseParseHelper.ParseClass_RankingViewAllianceResponse( dictionary, this);
		// The try wraps only MoveNext, because C# disallows yield return in a try with a catch. A
		// parser exception is stored with SetException and stops the coroutine.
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

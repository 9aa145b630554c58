/*
 * Requests one page of a quick-battle ranking for a battle and side from the SIM server. Create
 * passes four integers to the private constructor, which stores them and registers RequestFactory
 * and ResponseFactory as the inherited delegates. RequestFactory_Common posts all four as form
 * fields to BattleQuickRanking.do under the base URL from RequestFactory. The reply is parsed into
 * a BattleQuickRankingResponse, whose entries use the same SSvRankingPersonal type as the personal
 * ranking view.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BattleQuickRankingRequest : ServerWebRequestFunctions{
	/// <summary>
	/// battle_id is an int here, while the quick result request takes a long, so an id outside the
	/// int range cannot be sent through this request.
	/// </summary>
	public int battle_id;
	public int side;
	public int sort;
	public int page;
	/// <summary>
	/// All four parameters are ints, so the order battle_id, side, sort, page must be kept at call
	/// sites, because a transposed pair still compiles.
	/// </summary>
	private BattleQuickRankingRequest( int battle_id, int side, int sort, int page)
	{
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;
		this.battle_id = battle_id;
		this.side = side;
		this.sort = sort;
		this.page = page;
	}
	public static BattleQuickRankingRequest Create( int battle_id, int side, int sort, int page)
	{
		return new BattleQuickRankingRequest(battle_id,side,sort,page);
	}
	public ServerWebRequest RequestFactory_Common( ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, 
		ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, 
		ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string url = stBaseURL+"BattleQuickRanking.do";
		// Each int is sent as decimal text; for example page 3 posts page=3.
		WWWForm form = new WWWForm();
		form.AddField("battle_id", battle_id.ToString());
		form.AddField("side", side.ToString());
		form.AddField("sort", sort.ToString());
		form.AddField("page", page.ToString());
		ServerWebRequest w = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "BattleQuickRanking", funcs);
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
		return new BattleQuickRankingResponse();
	}
}
public class BattleQuickRankingResponse : ServerWebResponse{
	public int cur_page;
	public int max_page;
	public int rank;
	public int total_num;
	public int enable_friend;
	public SSvRankingPersonal[] ranking_item;
	public long update_date;
	/// <summary>
	/// Every counter starts at 0 and ranking_item starts null, so an unparsed response shows page 0
	/// of 0 with no entries.
	/// </summary>
	public BattleQuickRankingResponse()
	{
		cur_page = 0;
		max_page = 0;
		rank = 0;
		total_num = 0;
		enable_friend = 0;
		ranking_item = null;
		update_date = 0;
		__type = "BattleQuickRanking";
	}
	public override IEnumerator ParseResponse( Dictionary<string, object> dictionary)
	{
		IEnumerator enumerator = ServerResponseParseHelper.ParseClass_BattleQuickRankingResponse( dictionary, this);
		// Only MoveNext is guarded, because C# disallows yield return inside a try that has a
		// catch. A parser exception is recorded via SetException and ends the loop.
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

/*
 * Requests a page of battle-report entries from the SIM server and holds the reply. Create stores
 * a view flag and a page number through the private constructor, which also registers the two
 * factory delegates. RequestFactory_Common posts them to BattleReportBattleList.do under the base
 * URL that RequestFactory supplies. ResponseFactory gives an empty BattleReportBattleListResponse,
 * which the generated parser fills with the list and its paging fields.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BattleReportBattleListRequest : ServerWebRequestFunctions{
	public int flag_view_alliance;
	public int page;
	/// <summary>
	/// Both parameters are ints, so flag_view_alliance and page can be swapped by mistake without a
	/// compile error.
	/// </summary>
	private BattleReportBattleListRequest( int flag_view_alliance, int page)
	{
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;
		this.flag_view_alliance = flag_view_alliance;
		this.page = page;
	}
	public static BattleReportBattleListRequest Create( int flag_view_alliance, int page)
	{
		return new BattleReportBattleListRequest(flag_view_alliance,page);
	}
	public ServerWebRequest RequestFactory_Common( ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, 
		ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, 
		ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string url = stBaseURL+"BattleReportBattleList.do";
		WWWForm form = new WWWForm();
		// The flag is sent as its decimal text, so whatever int the caller passes, such as 1, goes
		// out unchanged as "1".
		form.AddField("flag_view_alliance", flag_view_alliance.ToString());
		form.AddField("page", page.ToString());
		ServerWebRequest w = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "BattleReportBattleList", funcs);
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
		return new BattleReportBattleListResponse();
	}
}
public class BattleReportBattleListResponse : ServerWebResponse{
	public SSvBattleReportBattleList[] battle_list;
	public int cur_page;
	public int flag_view_all;
	public int max_page;
	/// <summary>
	/// The response carries flag_view_all, a key name distinct from the request's
	/// flag_view_alliance, and the parser fills it. Until then it is 0, and battle_list is null.
	/// </summary>
	public BattleReportBattleListResponse()
	{
		battle_list = null;
		cur_page = 0;
		flag_view_all = 0;
		max_page = 0;
		__type = "BattleReportBattleList";
	}
	public override IEnumerator ParseResponse( Dictionary<string, object> dictionary)
	{
		IEnumerator enumerator = ServerResponseParseHelper.ParseClass_BattleReportBattleListResponse( dictionary, this);
		// C# cannot yield inside a try with a catch, so the try wraps only MoveNext. Any exception
		// is stored via SetException and iteration ends.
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

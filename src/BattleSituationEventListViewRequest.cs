/*
 * Builds the form request for the battle-situation event list. Create stores the page, nation,
 * tile position, distance, search word and search flag. The private constructor binds the base
 * delegates to RequestFactory and ResponseFactory. When RequestFactory is called, it passes
 * NetworkContext.baseURL to RequestFactory_Common, which writes each stored value into a form
 * field of the same name. A reply is parsed into a BattleSituationEventListViewResponse.
 */
using UnityEngine;

public class BattleSituationEventListViewRequest : ServerWebRequestFunctions
{
	public int page;
	public int nation;
	public int tx;
	public int ty;
	public int dist;
	public string word;
	public int is_search;
	
	/// <summary>
	/// The constructor is private, so Create is the only way in. Both delegates are bound before
	/// the field values are copied in.
	/// </summary>
	private BattleSituationEventListViewRequest(int page,int nation,int tx,int ty,int dist,string word,int is_search)
	{
		ReqFactoryDelegate = new ServerWebRequestFactoryDelegate(RequestFactory);
		RespFactoryDelegate = new ServerResponseFactoryDelegate(ResponseFactory);
		this.page = page;
		this.nation = nation;
		this.tx = tx;
		this.ty = ty;
		this.dist = dist;
		this.word = word;
		this.is_search = is_search;
	}
	
	public static BattleSituationEventListViewRequest Create(int page,int nation,int tx,int ty,int dist,string word,int is_search)
	{
		BattleSituationEventListViewRequest request = new BattleSituationEventListViewRequest(page,nation,tx,ty,dist,word,is_search);
		return request;
	}
	
	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string url = stBaseURL + "BattleSituationEventListView.do";
		WWWForm form = new WWWForm();
		// Each number is sent as its decimal text. For example, page 3 and dist 10 go out as "3"
		// and "10".
		form.AddField("page",page.ToString());
		form.AddField("nation",nation.ToString());
		form.AddField("tx",tx.ToString());
		form.AddField("ty",ty.ToString());
		form.AddField("dist",dist.ToString());
		// word is already a string, so it is added unchanged.
		form.AddField("word",word);
		form.AddField("is_search",is_search.ToString());
		ServerWebRequest request = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "BattleSituationEventListView", funcs);
		// Requires an existing session and targets the SIM server type. The same two settings
		// appear in every request class in this set.
		request.sessionExist = true;
		request.ServerType = SERVER_TYPE.SIM;
		return request;
	}
	
	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs)
	{
		// Uses the base URL that is current at the time of the call, not one captured when Create
		// ran.
		return RequestFactory_Common(rspDelegate,rspErrDelegate,errmsgHandler,errmsgHandlerFatal,funcs,NetworkContext.baseURL);
	}

	public static ServerWebResponse ResponseFactory()
	{
		return new BattleSituationEventListViewResponse();
	}
}

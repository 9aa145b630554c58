/*
 * Builds a paged request to BattleReportDailyBattleList.do on the SIM server and pairs it with
 * BattleReportDailyBattleListResponse through the factory delegates that the constructor
 * registers.
 */
using UnityEngine;

public class BattleReportDailyBattleListRequest : ServerWebRequestFunctions{
	public int page;
	/// <summary>
	/// The constructor is private, so Create is the entry point. The delegate assignments are what
	/// let the base class reach RequestFactory and ResponseFactory.
	/// </summary>
	private BattleReportDailyBattleListRequest( int page)
	{
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;
		this.page = page;
	}
	public static BattleReportDailyBattleListRequest Create( int page)
	{
		return new BattleReportDailyBattleListRequest(page);
	}
	public ServerWebRequest RequestFactory_Common( ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, 
		ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, 
		ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string url = stBaseURL+"BattleReportDailyBattleList.do";
		WWWForm form = new WWWForm();
		// page is the only form field; for example page 2 posts page=2.
		form.AddField("page", page.ToString());
		// The name "BattleReportDailyBattleList" is given to ServerWebRequest alongside the URL
		// built from the same endpoint name.
		ServerWebRequest w = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "BattleReportDailyBattleList", funcs);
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
		return new BattleReportDailyBattleListResponse();
	}
}

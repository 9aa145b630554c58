/*
 * Requests one page of battle-result catalog entries from the SIM server and holds the reply.
 * Create takes five integers, the private constructor keeps them and registers the two factory
 * delegates, and RequestFactory_Common posts them as form fields to BattleFinResultMenu.do under
 * the base URL that RequestFactory supplies. ResponseFactory yields a BattleFinResultMenuResponse,
 * which the generated parser fills with a catalog array and a total count.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BattleFinResultMenuRequest : ServerWebRequestFunctions{
	public int focus;
	public int filter;
	public int offset;
	public int num;
	public int read_all;
	/// <summary>
	/// The five int parameters share a type, so swapping two of them at a call site still compiles
	/// but sends the wrong field values.
	/// </summary>
	private BattleFinResultMenuRequest( int focus, int filter, int offset, int num, int read_all)
	{
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;
		this.focus = focus;
		this.filter = filter;
		this.offset = offset;
		this.num = num;
		this.read_all = read_all;
	}
	public static BattleFinResultMenuRequest Create( int focus, int filter, int offset, int num, int read_all)
	{
		return new BattleFinResultMenuRequest(focus,filter,offset,num,read_all);
	}
	public ServerWebRequest RequestFactory_Common( ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, 
		ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, 
		ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string url = stBaseURL+"BattleFinResultMenu.do";
		// Every value goes out as decimal text under a key equal to its field name; for example
		// offset 20 and num 10 post offset=20 and num=10.
		WWWForm form = new WWWForm();
		form.AddField("focus", focus.ToString());
		form.AddField("filter", filter.ToString());
		form.AddField("offset", offset.ToString());
		form.AddField("num", num.ToString());
		form.AddField("read_all", read_all.ToString());
		// "BattleFinResultMenu" matches the __type that the response constructor assigns.
		ServerWebRequest w = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "BattleFinResultMenu", funcs);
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
		return new BattleFinResultMenuResponse();
	}
}
public class BattleFinResultMenuResponse : ServerWebResponse{
	public SSvReportWarCatalog[] list;
	public int total_num;
	/// <summary>
	/// list stays null until the parser assigns it, so an unparsed or failed response has no array,
	/// and total_num reads 0.
	/// </summary>
	public BattleFinResultMenuResponse()
	{
		list = null;
		total_num = 0;
		__type = "BattleFinResultMenu";
	}
	public override IEnumerator ParseResponse( Dictionary<string, object> dictionary)
	{
		IEnumerator enumerator = ServerResponseParseHelper.ParseClass_BattleFinResultMenuResponse( dictionary, this);
		// Only MoveNext sits in the try, because C# rejects yield return inside a try with a
		// catch. A failure is stored via SetException and ends the coroutine.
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

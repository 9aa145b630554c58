/*
 * Builds the MonsterUnitNameSet POST from a name string, unit_idx and view_flag. Create stores
 * them and wires the factories into the inherited delegates. The request targets
 * NetworkContext.baseURL + "MonsterUnitNameSet.do" and is answered by a
 * MonsterUnitNameSetResponse.
 */
using UnityEngine;

public class MonsterUnitNameSetRequest : ServerWebRequestFunctions
{
	public string name;
	public int unit_idx;
	public int view_flag;
	private MonsterUnitNameSetRequest(
		string name,
		int unit_idx,
		int view_flag)
	{
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;
		this.name = name;
		this.unit_idx = unit_idx;
		this.view_flag = view_flag;
	}

	public static MonsterUnitNameSetRequest Create(
		string name,
		int unit_idx,
		int view_flag)
	{
		return new MonsterUnitNameSetRequest(
		name,
		unit_idx,
		view_flag);
	}


	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, 
			ServerWebAccessManager.ErrorMessageHandler errmsgHandler,
			ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, 
			ServerWebRequestFunctions funcs,
			string stBaseURL)
		{
			string url = stBaseURL + "MonsterUnitNameSet.do";

			WWWForm form = new WWWForm();

			// The name string goes into the form exactly as given, with no trimming or length
			// check here. The two ints follow as decimal text.
			form.AddField("name",name);
			form.AddField("unit_idx",unit_idx.ToString());
			form.AddField("view_flag",view_flag.ToString());

			ServerWebRequest req = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate,errmsgHandler,errmsgHandlerFatal, "MonsterUnitNameSet", funcs);
			// Session required; sent to the SIM server type.
			req.sessionExist = true;
			req.ServerType = SERVER_TYPE.SIM;
			return req;
		}
		
		
	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, 
		ServerWebAccessManager.ErrorMessageHandler errmsgHandler,
		ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, 
		ServerWebRequestFunctions funcs)
	{
		return RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL);
	}

	public static ServerWebResponse ResponseFactory()
	{
		return new MonsterUnitNameSetResponse();
	}
}

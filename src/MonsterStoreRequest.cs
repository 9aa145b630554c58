/*
 * Builds the MonsterStore form POST for one uniq_id. Create stores the id and wires RequestFactory
 * and ResponseFactory into the inherited delegates. The request targets NetworkContext.baseURL +
 * "MonsterStore.do" and is answered by a MonsterStoreResponse.
 */
using UnityEngine;

public class MonsterStoreRequest : ServerWebRequestFunctions
{
	public long uniq_id;
	private MonsterStoreRequest(
		long uniq_id)
	{
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;
		this.uniq_id = uniq_id;
	}

	public static MonsterStoreRequest Create(
		long uniq_id)
	{
		return new MonsterStoreRequest(
		uniq_id);
	}


	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, 
			ServerWebAccessManager.ErrorMessageHandler errmsgHandler,
			ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, 
			ServerWebRequestFunctions funcs,
			string stBaseURL)
		{
			string url = stBaseURL + "MonsterStore.do";

			WWWForm form = new WWWForm();

			// The id is the only parameter, sent as decimal text.
			form.AddField("uniq_id",uniq_id.ToString());

			ServerWebRequest req = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate,errmsgHandler,errmsgHandlerFatal, "MonsterStore", funcs);
			// An existing session is required, and the request goes to the SIM server type.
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
		return new MonsterStoreResponse();
	}
}

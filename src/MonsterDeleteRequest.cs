/*
 * Builds the form POST that asks the server to delete the item named by uniq_id. Create stores the
 * id and puts this object's RequestFactory and the static ResponseFactory into the inherited
 * delegate fields. RequestFactory then aims the request at NetworkContext.baseURL plus
 * "MonsterDelete.do", and ResponseFactory supplies an empty MonsterDeleteResponse for the reply.
 */
using UnityEngine;

public class MonsterDeleteRequest : ServerWebRequestFunctions
{
	public long uniq_id;
	private MonsterDeleteRequest(
		long uniq_id)
	{
		// Both delegates are assigned before any field, so an instance from Create is ready to
		// build both request and response.
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;
		this.uniq_id = uniq_id;
	}

	public static MonsterDeleteRequest Create(
		long uniq_id)
	{
		return new MonsterDeleteRequest(
		uniq_id);
	}


	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, 
			ServerWebAccessManager.ErrorMessageHandler errmsgHandler,
			ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, 
			ServerWebRequestFunctions funcs,
			string stBaseURL)
		{
			string url = stBaseURL + "MonsterDelete.do";

			WWWForm form = new WWWForm();

			// The id is sent as its decimal text, e.g. 42 becomes "42".
			form.AddField("uniq_id",uniq_id.ToString());

			ServerWebRequest req = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate,errmsgHandler,errmsgHandlerFatal, "MonsterDelete", funcs);
			// The request is marked as needing an existing session and is sent to the SIM server
			// type.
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
		return new MonsterDeleteResponse();
	}
}

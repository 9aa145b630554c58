/*
 * Builds the MonsterLock form POST from a uniq_id and an int lock_type. Create stores both values
 * and binds the request and response factories to the inherited delegates. RequestFactory_Common
 * turns the stored values into form fields on baseURL + "MonsterLock.do". The plain RequestFactory
 * supplies NetworkContext.baseURL as that base.
 */
using UnityEngine;

public class MonsterLockRequest : ServerWebRequestFunctions
{
	public long uniq_id;
	public int lock_type;
	private MonsterLockRequest(
		long uniq_id,
		int lock_type)
	{
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;
		this.uniq_id = uniq_id;
		this.lock_type = lock_type;
	}

	public static MonsterLockRequest Create(
		long uniq_id,
		int lock_type)
	{
		return new MonsterLockRequest(
		uniq_id,
		lock_type);
	}


	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, 
			ServerWebAccessManager.ErrorMessageHandler errmsgHandler,
			ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, 
			ServerWebRequestFunctions funcs,
			string stBaseURL)
		{
			string url = stBaseURL + "MonsterLock.do";

			WWWForm form = new WWWForm();

			// Both values go out as decimal text under their own names. lock_type is passed
			// through exactly as given, with no range check here, e.g. 1 becomes "1".
			form.AddField("uniq_id",uniq_id.ToString());
			form.AddField("lock_type",lock_type.ToString());

			ServerWebRequest req = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate,errmsgHandler,errmsgHandlerFatal, "MonsterLock", funcs);
			// Session required; the request goes to the SIM server type, like the other requests
			// in this set.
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
		return new MonsterLockResponse();
	}
}

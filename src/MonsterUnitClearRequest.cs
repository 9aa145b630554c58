/*
 * Builds the MonsterUnitClear POST from three source values: two ints and a long src_muid. Create
 * stores them and binds the factories to the inherited delegates. RequestFactory_Common sends them
 * as form fields to baseURL + "MonsterUnitClear.do", and ResponseFactory gives the matching
 * response object.
 */
using UnityEngine;

public class MonsterUnitClearRequest : ServerWebRequestFunctions
{
	public int src_ufid;
	public int src_uidx;
	public long src_muid;
	private MonsterUnitClearRequest(
		int src_ufid,
		int src_uidx,
		long src_muid)
	{
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;
		this.src_ufid = src_ufid;
		this.src_uidx = src_uidx;
		this.src_muid = src_muid;
	}

	public static MonsterUnitClearRequest Create(
		int src_ufid,
		int src_uidx,
		long src_muid)
	{
		return new MonsterUnitClearRequest(
		src_ufid,
		src_uidx,
		src_muid);
	}


	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, 
			ServerWebAccessManager.ErrorMessageHandler errmsgHandler,
			ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, 
			ServerWebRequestFunctions funcs,
			string stBaseURL)
		{
			string url = stBaseURL + "MonsterUnitClear.do";

			WWWForm form = new WWWForm();

			// All three values go out as decimal text in this order. src_muid is a long, so values
			// beyond the int range are sent in full.
			form.AddField("src_ufid",src_ufid.ToString());
			form.AddField("src_uidx",src_uidx.ToString());
			form.AddField("src_muid",src_muid.ToString());

			ServerWebRequest req = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate,errmsgHandler,errmsgHandlerFatal, "MonsterUnitClear", funcs);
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
		return new MonsterUnitClearResponse();
	}
}

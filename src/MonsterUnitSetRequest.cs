/*
 * Builds the MonsterUnitSet POST from a long src_muid and three int target values. Create stores
 * them and binds the request and response factories to the inherited delegates.
 * RequestFactory_Common posts them to baseURL + "MonsterUnitSet.do", and ResponseFactory creates
 * the MonsterUnitSetResponse that the reply fills.
 */
using UnityEngine;

public class MonsterUnitSetRequest : ServerWebRequestFunctions
{
	public long src_muid;
	public int tgt_ufid;
	public int tgt_uidx;
	public int tgt_pos;
	private MonsterUnitSetRequest(
		long src_muid,
		int tgt_ufid,
		int tgt_uidx,
		int tgt_pos)
	{
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;
		this.src_muid = src_muid;
		this.tgt_ufid = tgt_ufid;
		this.tgt_uidx = tgt_uidx;
		this.tgt_pos = tgt_pos;
	}

	public static MonsterUnitSetRequest Create(
		long src_muid,
		int tgt_ufid,
		int tgt_uidx,
		int tgt_pos)
	{
		return new MonsterUnitSetRequest(
		src_muid,
		tgt_ufid,
		tgt_uidx,
		tgt_pos);
	}


	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, 
			ServerWebAccessManager.ErrorMessageHandler errmsgHandler,
			ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, 
			ServerWebRequestFunctions funcs,
			string stBaseURL)
		{
			string url = stBaseURL + "MonsterUnitSet.do";

			WWWForm form = new WWWForm();

			// The four values are sent as decimal text in this order, with no range check. A
			// src_muid beyond the int range is sent in full because it is a long.
			form.AddField("src_muid",src_muid.ToString());
			form.AddField("tgt_ufid",tgt_ufid.ToString());
			form.AddField("tgt_uidx",tgt_uidx.ToString());
			form.AddField("tgt_pos",tgt_pos.ToString());

			ServerWebRequest req = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate,errmsgHandler,errmsgHandlerFatal, "MonsterUnitSet", funcs);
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
		return new MonsterUnitSetResponse();
	}
}

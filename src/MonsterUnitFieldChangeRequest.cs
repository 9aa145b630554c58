/*
 * Builds the MonsterUnitFieldChange POST from unit_field_id and unit_idx. Create stores both ints
 * and wires the request and response factories into the inherited delegates. The plain
 * RequestFactory supplies NetworkContext.baseURL, to which "MonsterUnitFieldChange.do" is
 * appended.
 */
using UnityEngine;

public class MonsterUnitFieldChangeRequest : ServerWebRequestFunctions
{
	public int unit_field_id;
	public int unit_idx;
	private MonsterUnitFieldChangeRequest(
		int unit_field_id,
		int unit_idx)
	{
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;
		this.unit_field_id = unit_field_id;
		this.unit_idx = unit_idx;
	}

	public static MonsterUnitFieldChangeRequest Create(
		int unit_field_id,
		int unit_idx)
	{
		return new MonsterUnitFieldChangeRequest(
		unit_field_id,
		unit_idx);
	}


	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, 
			ServerWebAccessManager.ErrorMessageHandler errmsgHandler,
			ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, 
			ServerWebRequestFunctions funcs,
			string stBaseURL)
		{
			string url = stBaseURL + "MonsterUnitFieldChange.do";

			WWWForm form = new WWWForm();

			// Both ints are sent as decimal text with no range check, e.g. unit_idx 0 becomes "0".
			form.AddField("unit_field_id",unit_field_id.ToString());
			form.AddField("unit_idx",unit_idx.ToString());

			ServerWebRequest req = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate,errmsgHandler,errmsgHandlerFatal, "MonsterUnitFieldChange", funcs);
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
		return new MonsterUnitFieldChangeResponse();
	}
}

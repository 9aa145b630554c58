/*
 * Builds the MonsterUnitActiveSet POST from three int arrays. Create keeps the array references,
 * so changes the caller makes before RequestFactory runs show up in the form.
 * RequestFactory_Common writes each array as a repeated form field on baseURL +
 * "MonsterUnitActiveSet.do".
 */
using UnityEngine;

public class MonsterUnitActiveSetRequest : ServerWebRequestFunctions
{
	public int[] ufid_list;
	public int[] uidx_list;
	public int[] priority_list;
	private MonsterUnitActiveSetRequest(
		int[] ufid_list,
		int[] uidx_list,
		int[] priority_list)
	{
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;
		this.ufid_list = ufid_list;
		this.uidx_list = uidx_list;
		this.priority_list = priority_list;
	}

	public static MonsterUnitActiveSetRequest Create(
		int[] ufid_list,
		int[] uidx_list,
		int[] priority_list)
	{
		return new MonsterUnitActiveSetRequest(
		ufid_list,
		uidx_list,
		priority_list);
	}


	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, 
			ServerWebAccessManager.ErrorMessageHandler errmsgHandler,
			ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, 
			ServerWebRequestFunctions funcs,
			string stBaseURL)
		{
			string url = stBaseURL + "MonsterUnitActiveSet.do";

			WWWForm form = new WWWForm();

			// Each element becomes its own field under the same name, in array order; e.g. {3, 5}
			// adds ufid_list="3" then ufid_list="5". A null or empty array adds no field of that
			// name.
			if(ufid_list != null && ufid_list.Length > 0)
			{
				foreach(var w in ufid_list)
				{
					form.AddField("ufid_list",w.ToString());
				}
			}

			if(uidx_list != null && uidx_list.Length > 0)
			{
				foreach(var w in uidx_list)
				{
					form.AddField("uidx_list",w.ToString());
				}
			}

			// The three arrays are written independently, and nothing here checks that their
			// lengths match.
			if(priority_list != null && priority_list.Length > 0)
			{
				foreach(var w in priority_list)
				{
					form.AddField("priority_list",w.ToString());
				}
			}

			ServerWebRequest req = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate,errmsgHandler,errmsgHandlerFatal, "MonsterUnitActiveSet", funcs);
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
		return new MonsterUnitActiveSetResponse();
	}
}

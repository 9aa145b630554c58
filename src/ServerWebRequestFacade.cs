using UnityEngine;

/// <summary>
/// サーバ通信の窓口
/// Builds the ServerWebRequest of a request through its ReqFactoryDelegate and queues it on the
/// access manager of its SERVER_TYPE. The returned ServerWebRequest is the handle for Abort.
/// </summary>
public class ServerWebRequestFacade : MonoBehaviour
{
	public static ServerWebRequest Request(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebRequestFunctions funcs, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal = null)
	{
		ServerWebRequest request = funcs.ReqFactoryDelegate(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs);
		ServerWebAccessManager.Instance(request.ServerType).Request(request);
		return request;
	}

	public static void Abort(ServerWebRequest request)
	{
		ServerWebAccessManager manager = ServerWebAccessManager.Instance(request.ServerType);
		if (manager != null)
		{
			manager.Abort(request);
		}
	}
}

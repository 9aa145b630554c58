/*
 * Builds the server call that deletes an alliance board thread by id. The constructor registers
 * RequestFactory and the static ResponseFactory as the base class delegates. RequestFactory fills
 * in NetworkContext.baseURL, and RequestFactory_Common packs thread_id into a form for
 * AllianceBbsDeleteThread.do, marked with sessionExist and the SIM server type.
 */
using UnityEngine;

public class AllianceBbsDeleteThreadRequest : ServerWebRequestFunctions
{
	public int thread_id;

	private AllianceBbsDeleteThreadRequest(int thread_id)
	{
		ReqFactoryDelegate = new ServerWebRequestFunctions.ServerWebRequestFactoryDelegate(this.RequestFactory);
		RespFactoryDelegate = new ServerWebRequestFunctions.ServerResponseFactoryDelegate(AllianceBbsDeleteThreadRequest.ResponseFactory);
		this.thread_id = thread_id;
	}

	public static AllianceBbsDeleteThreadRequest Create(int thread_id)
	{
		return new AllianceBbsDeleteThreadRequest(thread_id);
	}

	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string url = stBaseURL + "AllianceBbsDeleteThread.do";
		WWWForm wwwform = new WWWForm();
		// The int goes out as decimal text, e.g. thread 1203 becomes the field value "1203".
		wwwform.AddField("thread_id", this.thread_id.ToString());
		return new ServerWebRequest(url, wwwform, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "AllianceBbsDeleteThread", funcs)
		{
			sessionExist = true,
			ServerType = SERVER_TYPE.SIM
		};
	}

	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs)
	{
		return this.RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL);
	}

	public static ServerWebResponse ResponseFactory()
	{
		// Returns a fresh reply on each call, so one parse never writes into another call's
		// object.
		return new AllianceBbsDeleteThreadResponse();
	}
}

/*
 * Builds the TutorialQuestClientActionClear call, which posts one action index. Create runs the
 * private constructor, which stores RequestFactory and ResponseFactory in the inherited delegate
 * fields. RequestFactory posts idx to NetworkContext.baseURL plus
 * "TutorialQuestClientActionClear.do". ResponseFactory returns a
 * TutorialQuestClientActionClearResponse to receive the reply.
 */
using UnityEngine;

/// <summary>
/// TutorialQuestClientActionClear
/// </summary>
/// --parameters--
/// int	idx			アクションID

public class TutorialQuestClientActionClearRequest : ServerWebRequestFunctions
{
	/// <summary>
	/// Posted as decimal text, so 3 becomes "3"; no range check is made.
	/// </summary>
	public int idx;
	
	private TutorialQuestClientActionClearRequest(int idx)
	{
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;
		this.idx = idx;
	}

	static public TutorialQuestClientActionClearRequest Create(int idx)
	{
		return new TutorialQuestClientActionClearRequest(idx);
	}
	
	/// <summary>
	/// stBaseURL is joined with no separator, so it must end with its own.
	/// </summary>
	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string url = stBaseURL + "TutorialQuestClientActionClear.do";

		WWWForm dic = new WWWForm();

		dic.AddField("idx", idx.ToString());

		ServerWebRequest webReq = new ServerWebRequest(url, dic, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "TutorialQuestClientActionClear", funcs);
		webReq.sessionExist = true;
		webReq.ServerType = SERVER_TYPE.SIM;
		return webReq;
	}

	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs)
	{
		return RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL);
	}

	/// <summary>
	/// Returns a fresh response object on each call, so no parse state is shared between requests.
	/// </summary>
	static public ServerWebResponse ResponseFactory()
	{
		return new TutorialQuestClientActionClearResponse();
	}
	
}

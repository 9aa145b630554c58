/*
 * Builds the NewSkitLook server call, which posts one quest ID, and decodes its reply. Create runs
 * the private constructor, which stores RequestFactory and ResponseFactory in the inherited
 * delegate fields. RequestFactory builds a form POST from quest_id against NetworkContext.baseURL.
 * ResponseFactory gives an empty NewSkitLookResponse for ParseResponse to fill from the reply
 * dictionary.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// NewSkitLook
/// </summary>
/// --parameters--
/// int	quest_id					クエストID

public class NewSkitLookRequest : ServerWebRequestFunctions
{
	public int quest_id;
	
	private NewSkitLookRequest(int quest_id)
	{
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;
		this.quest_id = quest_id;
	}

	static public NewSkitLookRequest Create(int quest_id)
	{
		return new NewSkitLookRequest(quest_id);
	}
	
	/// <summary>
	/// Joins stBaseURL and "NewSkitLook.do" with no separator, so the base must supply its own
	/// trailing one.
	/// </summary>
	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string url = stBaseURL + "NewSkitLook.do";

		WWWForm dic = new WWWForm();

		// The ID goes out as decimal text, so 305 becomes "305".
		dic.AddField("quest_id", quest_id.ToString());

		ServerWebRequest webReq = new ServerWebRequest(url, dic, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "NewSkitLook", funcs);
		webReq.sessionExist = true;
		webReq.ServerType = SERVER_TYPE.SIM;
		return webReq;
	}

	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs)
	{
		return RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL);
	}

	static public ServerWebResponse ResponseFactory()
	{
		return new NewSkitLookResponse();
	}
	
}

public class NewSkitLookResponse : ServerWebResponse
{

	public NewSkitLookResponse()
	{
		__type = "NewSkitLook";
	}

	/// <summary>
	/// MoveNext runs inside try because C# forbids yield return in a try that has a catch. A helper
	/// exception is kept through SetException and stops parsing rather than propagating.
	/// </summary>
	public override System.Collections.IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		System.Collections.IEnumerator en = ServerResponseParseHelper.ParseClass_NewSkitLookResponse(dictionary, this);
		
		while (true)
		{
			try
			{
				if (!en.MoveNext()) break;
			}
			catch (System.Exception ex)
			{
				SetException(ex);
				break;
			}
			
			yield return en;
		}
	}
}

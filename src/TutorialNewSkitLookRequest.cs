/*
 * Builds the TutorialNewSkitLook call and decodes its reply. The call posts one quest ID. The
 * private constructor, reached only through Create, stores RequestFactory and ResponseFactory in
 * the inherited delegates. RequestFactory builds a form POST to NetworkContext.baseURL plus
 * "TutorialNewSkitLook.do". ResponseFactory gives an empty TutorialNewSkitLookResponse that
 * ParseResponse fills.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// TutorialNewSkitLook
/// </summary>
/// --parameters--
/// int quest_id					   既読スキットのクエストID

public class TutorialNewSkitLookRequest : ServerWebRequestFunctions
{
	public int quest_id;
	
	private TutorialNewSkitLookRequest(int quest_id)
	{
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;
		this.quest_id = quest_id;
	}

	static public TutorialNewSkitLookRequest Create(int quest_id)
	{
		return new TutorialNewSkitLookRequest(quest_id);
	}
	
	/// <summary>
	/// Plain string concatenation, so stBaseURL must end with a separator.
	/// </summary>
	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string url = stBaseURL + "TutorialNewSkitLook.do";

		WWWForm dic = new WWWForm();

		// The ID is posted as decimal text, so 88 goes out as "88".
		dic.AddField("quest_id", quest_id.ToString());

		ServerWebRequest webReq = new ServerWebRequest(url, dic, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "TutorialNewSkitLook", funcs);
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
		return new TutorialNewSkitLookResponse();
	}
	
}

public class TutorialNewSkitLookResponse : ServerWebResponse
{

	/// <summary>
	/// No fields are declared, so construction sets only __type, to the same label the request
	/// passes.
	/// </summary>
	public TutorialNewSkitLookResponse()
	{
		__type = "TutorialNewSkitLook";
	}

	/// <summary>
	/// Steps the helper inside try because C# forbids yield in a try with a catch. Errors go to
	/// SetException and end iteration.
	/// </summary>
	public override System.Collections.IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		System.Collections.IEnumerator en = ServerResponseParseHelper.ParseClass_TutorialNewSkitLookResponse(dictionary, this);
		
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

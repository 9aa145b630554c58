/*
 * Builds the TutorialNewQuestLook call and decodes its reply. The call posts a quest ID and a view
 * index. Create runs the private constructor, which wires RequestFactory and ResponseFactory into
 * the inherited delegate fields. RequestFactory posts both fields to the base URL plus
 * "TutorialNewQuestLook.do". ResponseFactory supplies an empty response for ParseResponse to fill.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// TutorialNewQuestLook
/// </summary>
/// --parameters--
/// int	quest_id		クエストID
/// int	view_idx		開始か終了か

public class TutorialNewQuestLookRequest : ServerWebRequestFunctions
{
	public int quest_id;
	/// <summary>
	/// Posted as decimal text; nothing here restricts it to particular values, so whatever Create
	/// receives is sent.
	/// </summary>
	public int view_idx;
	
	private TutorialNewQuestLookRequest(int quest_id, int view_idx)
	{
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;
		this.quest_id = quest_id;
		this.view_idx = view_idx;
	}

	static public TutorialNewQuestLookRequest Create(int quest_id, int view_idx)
	{
		return new TutorialNewQuestLookRequest(quest_id, view_idx);
	}
	
	/// <summary>
	/// Adds quest_id and then view_idx. stBaseURL needs its own trailing separator because none is
	/// inserted.
	/// </summary>
	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string url = stBaseURL + "TutorialNewQuestLook.do";

		WWWForm dic = new WWWForm();

		dic.AddField("quest_id", quest_id.ToString());
		dic.AddField("view_idx", view_idx.ToString());

		ServerWebRequest webReq = new ServerWebRequest(url, dic, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "TutorialNewQuestLook", funcs);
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
		return new TutorialNewQuestLookResponse();
	}
	
}

public class TutorialNewQuestLookResponse : ServerWebResponse
{

	/// <summary>
	/// The response declares no fields, so only __type is set here.
	/// </summary>
	public TutorialNewQuestLookResponse()
	{
		__type = "TutorialNewQuestLook";
	}

	/// <summary>
	/// MoveNext is wrapped in try because yield return is not allowed in a try that has a catch. A
	/// helper exception is stored with SetException and parsing stops.
	/// </summary>
	public override System.Collections.IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		System.Collections.IEnumerator en = ServerResponseParseHelper.ParseClass_TutorialNewQuestLookResponse(dictionary, this);
		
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

/*
 * Builds the QuestTreeAllianceMemberList call and decodes its reply. The call posts one quest ID
 * and reads back a member list. Create runs the private constructor, which stores RequestFactory
 * and ResponseFactory in the inherited delegate fields. RequestFactory builds a form POST to
 * NetworkContext.baseURL plus "QuestTreeAllianceMemberList.do". ResponseFactory supplies an empty
 * response that ParseResponse fills.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// QuestTreeAllianceMemberList
/// </summary>
/// --parameters--
/// int quest_id				クエストID

public class QuestTreeAllianceMemberListRequest : ServerWebRequestFunctions
{
	public int quest_id;
	
	private QuestTreeAllianceMemberListRequest(int quest_id)
	{
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;
		this.quest_id = quest_id;
	}

	static public QuestTreeAllianceMemberListRequest Create(int quest_id)
	{
		return new QuestTreeAllianceMemberListRequest(quest_id);
	}
	
	/// <summary>
	/// Plain concatenation, so stBaseURL must already end with its separator; quest_id 12 is posted
	/// as "12".
	/// </summary>
	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string url = stBaseURL + "QuestTreeAllianceMemberList.do";

		WWWForm dic = new WWWForm();

		dic.AddField("quest_id", quest_id.ToString());

		ServerWebRequest webReq = new ServerWebRequest(url, dic, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "QuestTreeAllianceMemberList", funcs);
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
		return new QuestTreeAllianceMemberListResponse();
	}
	
}

public class QuestTreeAllianceMemberListResponse : ServerWebResponse
{
	/// <summary>
	/// Starts null and stays null unless the parse helper assigns it, so callers must check it
	/// before iterating.
	/// </summary>
	public SSvSocialMapUser[] alliance_list;								//! メンバ一覧

	public QuestTreeAllianceMemberListResponse()
	{
		alliance_list = null;

		__type = "QuestTreeAllianceMemberList";
	}

	/// <summary>
	/// Advances the helper one step per MoveNext inside try, since C# allows no yield in a try with
	/// a catch. An exception is passed to SetException and ends iteration instead of reaching the
	/// caller.
	/// </summary>
	public override System.Collections.IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		System.Collections.IEnumerator en = ServerResponseParseHelper.ParseClass_QuestTreeAllianceMemberListResponse(dictionary, this);
		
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

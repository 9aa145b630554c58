/*
 * Builds the QuestClientActionClear call and decodes its reply. The call posts one action index
 * and reads back quest, skit, client-action and news-icon state. The private constructor, reached
 * only through Create, stores RequestFactory and ResponseFactory in the inherited delegates.
 * RequestFactory sends idx as a form field to the base URL plus "QuestClientActionClear.do".
 * ResponseFactory gives a response whose nested objects exist up front, while its arrays wait for
 * ParseResponse.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// QuestClientActionClear
/// </summary>
/// --parameters--
/// int	idx				アクションID

public class QuestClientActionClearRequest : ServerWebRequestFunctions
{
	/// <summary>
	/// Posted as decimal text, so 7 becomes "7"; no range check is made here.
	/// </summary>
	public int idx;
	
	private QuestClientActionClearRequest(int idx)
	{
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;
		this.idx = idx;
	}

	static public QuestClientActionClearRequest Create(int idx)
	{
		return new QuestClientActionClearRequest(idx);
	}
	
	/// <summary>
	/// The request is flagged with sessionExist true and server type SIM, like every other request
	/// in these classes.
	/// </summary>
	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string url = stBaseURL + "QuestClientActionClear.do";

		WWWForm dic = new WWWForm();

		dic.AddField("idx", idx.ToString());

		ServerWebRequest webReq = new ServerWebRequest(url, dic, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "QuestClientActionClear", funcs);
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
		return new QuestClientActionClearResponse();
	}
	
}

public class QuestClientActionClearResponse : ServerWebResponse
{
	public SSvQuest[] quest;								//! クエスト5個分
	public SSvSkit skit;									//! スキットデータ
	public int[] quest_client_action;								//! クエストに関するクライアントのアクションID
	public SSvNewsIcon news;								//! お知らせアイコンのステータス

	/// <summary>
	/// skit and news are created empty, so their members can be read without a null check. quest
	/// and quest_client_action start null and stay null unless the parse helper assigns them, so
	/// readers must check them.
	/// </summary>
	public QuestClientActionClearResponse()
	{
		quest = null;
		skit = new SSvSkit();
		quest_client_action = null;
		news = new SSvNewsIcon();

		__type = "QuestClientActionClear";
	}

	/// <summary>
	/// Uses the same stepping pattern as the other responses: helper errors are recorded with
	/// SetException and end iteration, since a yield cannot sit in a try that has a catch.
	/// </summary>
	public override System.Collections.IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		System.Collections.IEnumerator en = ServerResponseParseHelper.ParseClass_QuestClientActionClearResponse(dictionary, this);
		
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

/*
 * Builds the QuestSkitView call and decodes its reply. The call posts a quest ID and an outcome
 * flag and reads back one skit. The private constructor, used only through Create, stores
 * RequestFactory and ResponseFactory in the inherited delegate fields. RequestFactory posts both
 * fields to the base URL plus "QuestSkitView.do". ResponseFactory supplies a QuestSkitViewResponse
 * that ParseResponse fills from the reply dictionary.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// QuestSkitView
/// </summary>
/// --parameters--
/// int		quest_id		指定クエストID
/// int		flag_fin		クエスト成功かどうか（0：クエスト成功 1：クエスト失敗）

public class QuestSkitViewRequest : ServerWebRequestFunctions
{
	public int quest_id;
	/// <summary>
	/// Posted as given; nothing here limits it to 0 or 1, so a 2 would go out as "2".
	/// </summary>
	public int flag_fin;
	
	private QuestSkitViewRequest(int quest_id, int flag_fin)
	{
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;
		this.quest_id = quest_id;
		this.flag_fin = flag_fin;
	}

	static public QuestSkitViewRequest Create(int quest_id, int flag_fin)
	{
		return new QuestSkitViewRequest(quest_id, flag_fin);
	}
	
	/// <summary>
	/// Adds quest_id and then flag_fin as form fields. stBaseURL must end with a separator because
	/// none is added.
	/// </summary>
	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string url = stBaseURL + "QuestSkitView.do";

		WWWForm dic = new WWWForm();

		dic.AddField("quest_id", quest_id.ToString());
		dic.AddField("flag_fin", flag_fin.ToString());

		ServerWebRequest webReq = new ServerWebRequest(url, dic, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "QuestSkitView", funcs);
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
		return new QuestSkitViewResponse();
	}
	
}

public class QuestSkitViewResponse : ServerWebResponse
{
	public SSvSkit skit;									//! スキット

	/// <summary>
	/// The skit is created empty, so it is never null even if the parse helper leaves it untouched.
	/// </summary>
	public QuestSkitViewResponse()
	{
		skit = new SSvSkit();

		__type = "QuestSkitView";
	}

	/// <summary>
	/// Each MoveNext is wrapped in try because C# forbids yield return in a try that has a catch. A
	/// thrown exception is saved by SetException and parsing stops there.
	/// </summary>
	public override System.Collections.IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		System.Collections.IEnumerator en = ServerResponseParseHelper.ParseClass_QuestSkitViewResponse(dictionary, this);
		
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

/*
 * Builds the QuestTreeMapDetail call and decodes its reply. The call posts a tab ID, stage ID and
 * horizontal focus position. It reads back only quest detail and alliance-member locations around
 * that point. The private constructor, reached through Create, wires RequestFactory and
 * ResponseFactory into the inherited delegates. RequestFactory posts the three fields to the base
 * URL plus "QuestTreeMapDetail.do". ResponseFactory supplies a response whose arrays ParseResponse
 * fills.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// QuestTreeMapDetail
/// </summary>
/// --parameters--
/// int tab_id				タブID
/// int stage_id			ステージID
/// int focus_pos_x			UIの初期表示位置X

public class QuestTreeMapDetailRequest : ServerWebRequestFunctions
{
	public int tab_id;
	public int stage_id;
	/// <summary>
	/// Posted as decimal text, so 120 goes out as "120"; no bounds are checked here.
	/// </summary>
	public int focus_pos_x;
	
	private QuestTreeMapDetailRequest(int tab_id, int stage_id, int focus_pos_x)
	{
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;
		this.tab_id = tab_id;
		this.stage_id = stage_id;
		this.focus_pos_x = focus_pos_x;
	}

	static public QuestTreeMapDetailRequest Create(int tab_id, int stage_id, int focus_pos_x)
	{
		return new QuestTreeMapDetailRequest(tab_id, stage_id, focus_pos_x);
	}
	
	/// <summary>
	/// The three fields are added in the order tab_id, stage_id, focus_pos_x. The base URL is
	/// joined with no separator.
	/// </summary>
	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string url = stBaseURL + "QuestTreeMapDetail.do";

		WWWForm dic = new WWWForm();

		dic.AddField("tab_id", tab_id.ToString());
		dic.AddField("stage_id", stage_id.ToString());
		dic.AddField("focus_pos_x", focus_pos_x.ToString());

		ServerWebRequest webReq = new ServerWebRequest(url, dic, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "QuestTreeMapDetail", funcs);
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
		return new QuestTreeMapDetailResponse();
	}
	
}

public class QuestTreeMapDetailResponse : ServerWebResponse
{
	public SSvQuest[] quest_tree_detail;								//! 指定ステージ・UIの初期表示位置を中心として、クエストマップのクエスト単位の情報。最大10個。
	public SSvMembersInQuest[] quest_tree_al_member;				//! アライアンスが居る場合は取得。quest_tree_detailが関係する最大10クエスト分のアライアンスメンバが居る場所の情報。同盟員がいないときは含まない。

	/// <summary>
	/// Both arrays start null. Readers must null-check them, since per the field comment the member
	/// list is omitted when there are no members.
	/// </summary>
	public QuestTreeMapDetailResponse()
	{
		quest_tree_detail = null;
		quest_tree_al_member = null;

		__type = "QuestTreeMapDetail";
	}

	/// <summary>
	/// MoveNext is guarded by try because yield return cannot appear in a try that has a catch. A
	/// failure is recorded with SetException and ends parsing.
	/// </summary>
	public override System.Collections.IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		System.Collections.IEnumerator en = ServerResponseParseHelper.ParseClass_QuestTreeMapDetailResponse(dictionary, this);
		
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

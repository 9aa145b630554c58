/*
 * Builds the QuestTreeMap call and decodes its reply. The call posts a tab ID, stage ID and
 * horizontal focus position. It reads back the fuller map state: series info, quest detail, skit,
 * stage progress, cell progress, alliance members, resources, a tutorial-replay flag and
 * navigation info. Create runs the private constructor, which stores RequestFactory and
 * ResponseFactory in the inherited delegate fields. RequestFactory posts the three fields to
 * NetworkContext.baseURL plus "QuestTreeMap.do". ResponseFactory gives a response with preset
 * defaults that ParseResponse overwrites.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// QuestTreeMap
/// </summary>
/// --parameters--
/// int tab_id				タブID
/// int stage_id			ステージID
/// int focus_pos_x			UIの初期表示位置X

public class QuestTreeMapRequest : ServerWebRequestFunctions
{
	public int tab_id;
	public int stage_id;
	/// <summary>
	/// Posted as decimal text, so 240 becomes "240"; nothing here bounds it.
	/// </summary>
	public int focus_pos_x;
	
	private QuestTreeMapRequest(int tab_id, int stage_id, int focus_pos_x)
	{
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;
		this.tab_id = tab_id;
		this.stage_id = stage_id;
		this.focus_pos_x = focus_pos_x;
	}

	static public QuestTreeMapRequest Create(int tab_id, int stage_id, int focus_pos_x)
	{
		return new QuestTreeMapRequest(tab_id, stage_id, focus_pos_x);
	}
	
	/// <summary>
	/// Adds tab_id, stage_id and focus_pos_x in that order. stBaseURL must end with a separator
	/// because plain concatenation adds none.
	/// </summary>
	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string url = stBaseURL + "QuestTreeMap.do";

		WWWForm dic = new WWWForm();

		dic.AddField("tab_id", tab_id.ToString());
		dic.AddField("stage_id", stage_id.ToString());
		dic.AddField("focus_pos_x", focus_pos_x.ToString());

		ServerWebRequest webReq = new ServerWebRequest(url, dic, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "QuestTreeMap", funcs);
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
		return new QuestTreeMapResponse();
	}
	
}

public class QuestTreeMapResponse : ServerWebResponse
{
	public SSvWarInfo battle_sche_info;								//! シリーズクエスト概要
	public SSvQuest[] quest_tree_detail;								//! 指定ステージ・UIの初期表示位置を中心として、クエストマップのクエスト単位の情報。最大10個。
	public SSvSkit skit;									//! スキットデータ
	public SSvQuestStageProgressInfo[] quest_tree_stage;					//! クエストマップのタブ数分。ゲーム開始時、チャプターが解放していない場合は含まない。
	public SSvQuestTreeMapCellState[] quest_tree_cell;					//! 最大30クエスト分の進捗状況
	public SSvMembersInQuest[] quest_tree_al_member;				//! アライアンスが居る場合は取得。quest_tree_detailが関係する最大10クエスト分のアライアンスメンバが居る場所の情報。同盟員がいないときは含まない。
	public SSvResourceInfo resource;								//! R
	/// <summary>
	/// A plain int, 0 by default, and not an sbyte like the flags in QuestGetPrizeResponse.
	/// </summary>
	public int is_tutorial_replay_yet;						//! チュートリアルリプレイを解放済みフラグ
	public SSvNaviInfo navi_info;							//! クエストナビ情報

	/// <summary>
	/// Defaults are set as follows: the four nested objects are created empty, the four arrays
	/// start null, and the flag starts at 0. Only the arrays need null checks after parsing.
	/// </summary>
	public QuestTreeMapResponse()
	{
		battle_sche_info = new SSvWarInfo();
		quest_tree_detail = null;
		skit = new SSvSkit();
		quest_tree_stage = null;
		quest_tree_cell = null;
		quest_tree_al_member = null;
		resource = new SSvResourceInfo();
		is_tutorial_replay_yet = 0;
		navi_info = new SSvNaviInfo();

		__type = "QuestTreeMap";
	}

	/// <summary>
	/// Each MoveNext runs in try because C# forbids yield in a try with a catch. An exception is
	/// handed to SetException and stops the loop, not the caller.
	/// </summary>
	public override System.Collections.IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		System.Collections.IEnumerator en = ServerResponseParseHelper.ParseClass_QuestTreeMapResponse(dictionary, this);
		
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

/*
 * Builds the QuestGetPrize call and decodes its reply. The call posts a quest ID and reads back
 * prize data, refreshed quest and skit data, resources, held items and map stage progress. The
 * reply also carries news and event info, plus a set of feature flags paired with disabled-state
 * messages. Create runs the private constructor, which wires RequestFactory and ResponseFactory
 * into the inherited delegates. RequestFactory posts quest_id to the base URL plus
 * "QuestGetPrize.do". ResponseFactory yields a QuestGetPrizeResponse whose defaults ParseResponse
 * then overwrites from the reply dictionary.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// QuestGetPrize
/// </summary>
/// --parameters--
/// int		quest_id				クエストID

public class QuestGetPrizeRequest : ServerWebRequestFunctions
{
	public int quest_id;
	
	private QuestGetPrizeRequest(int quest_id)
	{
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;
		this.quest_id = quest_id;
	}

	static public QuestGetPrizeRequest Create(int quest_id)
	{
		return new QuestGetPrizeRequest(quest_id);
	}
	
	/// <summary>
	/// stBaseURL is joined to "QuestGetPrize.do" by plain concatenation, so it must end with its
	/// own separator.
	/// </summary>
	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string url = stBaseURL + "QuestGetPrize.do";

		WWWForm dic = new WWWForm();

		// Converted with ToString, so 42 goes out as "42".
		dic.AddField("quest_id", quest_id.ToString());

		ServerWebRequest webReq = new ServerWebRequest(url, dic, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "QuestGetPrize", funcs);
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
		return new QuestGetPrizeResponse();
	}
	
}

public class QuestGetPrizeResponse : ServerWebResponse
{
	public SSvQuestPrize[] prize;									//! アイテム配布データ
	public SSvQuest[] quest;								//! クエスト5個分
	public SSvSkit skit;									//! スキットデータ
	public int[] quest_client_action;								//! クエストに関するクライアントのアクションID
	public SSvResourceInfo resource;								//! R
	public SSvItem[] possess_items;								//! 所持中のアイテムデータ
	public SSvQuestStageProgressInfo[] quest_tree_stage;					//! クエストマップのタブ数分。ゲーム開始時、チャプターが解放していない場合は含まない。
	public SSvNewsIcon news;								//! お知らせアイコンのステータス
	public SSvWarInfo battle_sche_info;							//! イベント概要情報
	/// <summary>
	/// The flags are sbyte, so each can hold only -128 to 127 and defaults to 0.
	/// </summary>
	public sbyte is_auction;								//! オークション開催フラグ
	public string auction_disable_msg;							//! オークション利用不可メッセージ
	public sbyte is_harvest_all;							//! 一括回収利用フラグ
	public sbyte is_arena;								//! アリーナ利用フラグ
	public string arena_disable_msg;							//! アリーナ利用不可メッセージ
	public sbyte is_sub_quest;							//! サブクエスト利用フラグ
	public sbyte is_battle_quick;							//! クエスト戦闘非演出フラグ
	public string battle_quick_disable_msg;						//! クエスト戦闘非演出利用不可メッセージ

	/// <summary>
	/// Defaults are set as follows: arrays null, nested objects empty, flags 0 and messages
	/// string.Empty. A flag or message the parse helper does not assign therefore reads 0 or ""
	/// rather than null. The six arrays and lists still need null checks.
	/// </summary>
	public QuestGetPrizeResponse()
	{
		prize = null;
		quest = null;
		skit = new SSvSkit();
		quest_client_action = null;
		resource = new SSvResourceInfo();
		possess_items = null;
		quest_tree_stage = null;
		news = new SSvNewsIcon();
		battle_sche_info = new SSvWarInfo();
		is_auction = 0;
		auction_disable_msg = string.Empty;
		is_harvest_all = 0;
		is_arena = 0;
		arena_disable_msg = string.Empty;
		is_sub_quest = 0;
		is_battle_quick = 0;
		battle_quick_disable_msg = string.Empty;

		__type = "QuestGetPrize";
	}

	/// <summary>
	/// MoveNext sits in try because C# allows no yield in a try with a catch. Any helper exception
	/// goes to SetException and ends the loop, so the caller's coroutine keeps running.
	/// </summary>
	public override System.Collections.IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		System.Collections.IEnumerator en = ServerResponseParseHelper.ParseClass_QuestGetPrizeResponse(dictionary, this);
		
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

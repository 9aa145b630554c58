/*
 * Claims the prize of one tutorial quest from the SIM server and holds the returned prize, quest,
 * resource and item data. Create builds the request through the private constructor, which stores
 * quest_id and registers the two factory delegates. RequestFactory_Common posts quest_id to
 * TutorialQuestGetPrize.do under the base URL from RequestFactory. ResponseFactory returns an
 * empty TutorialQuestGetPrizeResponse, and its ParseResponse runs the generated parser and records
 * any failure through SetException.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TutorialQuestGetPrizeRequest : ServerWebRequestFunctions{
	public int quest_id;
	/// <summary>
	/// The constructor is private, so Create is the only entry point. Without the delegate
	/// assignments, the base class has no factories to call.
	/// </summary>
	private TutorialQuestGetPrizeRequest( int quest_id)
	{
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;
		this.quest_id = quest_id;
	}
	public static TutorialQuestGetPrizeRequest Create( int quest_id)
	{
		return new TutorialQuestGetPrizeRequest(quest_id);
	}
	public ServerWebRequest RequestFactory_Common( ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, 
		ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, 
		ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string url = stBaseURL+"TutorialQuestGetPrize.do";
		WWWForm form = new WWWForm();
		// quest_id is posted as decimal text; for example 105 goes out as quest_id=105.
		form.AddField("quest_id", quest_id.ToString());
		ServerWebRequest w = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "TutorialQuestGetPrize", funcs);
		w.sessionExist = true;
		w.ServerType = SERVER_TYPE.SIM;
		return w;	}
	public ServerWebRequest RequestFactory( ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, 
		ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, 
		ServerWebRequestFunctions funcs)
	{
		return RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL);
	}
	public static ServerWebResponse ResponseFactory(){
		return new TutorialQuestGetPrizeResponse();
	}
}
public class TutorialQuestGetPrizeResponse : ServerWebResponse{
	public SSvQuestPrize[] prize;
	public SSvQuest[] quest;
	public SSvResourceInfo resource;
	public SSvSkit skit;
	public int[] quest_client_action;
	public SSvItem[] possess_items;
	public int tutorial_seq;
	/// <summary>
	/// All four arrays start null, while resource and skit are pre-created and tutorial_seq is 0,
	/// so only the arrays need checks if parsing fails.
	/// </summary>
	public TutorialQuestGetPrizeResponse()
	{
		prize = null;
		quest = null;
		resource = new SSvResourceInfo();
		skit = new SSvSkit();
		quest_client_action = null;
		possess_items = null;
		tutorial_seq = 0;
		__type = "TutorialQuestGetPrize";
	}
	public override IEnumerator ParseResponse( Dictionary<string, object> dictionary)
	{
		IEnumerator enumerator = ServerResponseParseHelper.ParseClass_TutorialQuestGetPrizeResponse( dictionary, this);
		// MoveNext is guarded on its own, because C# rejects yield return inside a try with a
		// catch. An exception is stored with SetException and ends the loop.
		while( true ) {
			try {
				if(false == enumerator.MoveNext()) break;
			} catch(System.Exception ex) {
				SetException(ex);
				yield break;
			}
			yield return enumerator;
		}
	}
}

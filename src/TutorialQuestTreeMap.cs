/*
 * Fetches the tutorial quest tree map from the SIM server and holds the returned resources, quest
 * details, cell states and schedule info. The request takes no parameters: Create and the private
 * constructor only register RequestFactory and ResponseFactory as the inherited delegates.
 * RequestFactory_Common posts an empty form to TutorialQuestTreeMap.do under the base URL from
 * RequestFactory. The generated parser fills TutorialQuestTreeMapResponse through ParseResponse.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TutorialQuestTreeMapRequest : ServerWebRequestFunctions{
	/// <summary>
	/// Nothing is stored here, but the delegate assignments are still required, because they link
	/// this request's factories to the base class.
	/// </summary>
	private TutorialQuestTreeMapRequest()
	{
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;
	}
	public static TutorialQuestTreeMapRequest Create()
	{
		return new TutorialQuestTreeMapRequest();
	}
	public ServerWebRequest RequestFactory_Common( ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, 
		ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, 
		ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string url = stBaseURL+"TutorialQuestTreeMap.do";
		// The form has no fields but is still passed to ServerWebRequest along with the session
		// flag and server type.
		WWWForm form = new WWWForm();
		ServerWebRequest w = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "TutorialQuestTreeMap", funcs);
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
		return new TutorialQuestTreeMapResponse();
	}
}
public class TutorialQuestTreeMapResponse : ServerWebResponse{
	public SSvResourceInfo resource;
	public SSvQuest[] quest_tree_detail;
	public SSvSkit skit;
	public SSvQuestTreeMapCellState[] quest_tree_cell;
	public int[] quest_client_action;
	public SSvWarInfo battle_sche_info;
	/// <summary>
	/// The three nested objects (resource, skit, battle_sche_info) are created up front and the
	/// three arrays start null, so an unparsed response has non-null nested objects and no arrays.
	/// </summary>
	public TutorialQuestTreeMapResponse()
	{
		resource = new SSvResourceInfo();
		quest_tree_detail = null;
		skit = new SSvSkit();
		quest_tree_cell = null;
		quest_client_action = null;
		battle_sche_info = new SSvWarInfo();
		__type = "TutorialQuestTreeMap";
	}
	public override IEnumerator ParseResponse( Dictionary<string, object> dictionary)
	{
		IEnumerator enumerator = ServerResponseParseHelper.ParseClass_TutorialQuestTreeMapResponse( dictionary, this);
		// C# does not allow yield return within a try that has a catch, so only MoveNext is
		// guarded. Parser exceptions are stored through SetException and stop the iteration.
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

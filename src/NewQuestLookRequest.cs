/*
 * Builds the NewQuestLook server call and decodes its reply. The call posts a quest ID and a
 * skit-read flag. Create runs the private constructor, which stores RequestFactory and
 * ResponseFactory in the inherited delegate fields. RequestFactory turns the stored fields into a
 * form POST against NetworkContext.baseURL. ResponseFactory supplies an empty
 * NewQuestLookResponse, which ParseResponse then fills from the decoded reply dictionary. The
 * response class adds no fields of its own.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// NewQuestLook
/// </summary>
/// --parameters--
/// int			quest_id					クエストID
/// int			is_skit_played				スキットを既読かどうか

public class NewQuestLookRequest : ServerWebRequestFunctions
{
	public int quest_id;
	/// <summary>
	/// Sent as its decimal text, so 1 goes out as "1"; nothing here limits the value to 0 or 1.
	/// </summary>
	public int is_skit_played;
	
	/// <summary>
	/// Private so instances come only through Create, and each one has both factory delegates set
	/// before anything uses it.
	/// </summary>
	private NewQuestLookRequest(int quest_id, int is_skit_played)
	{
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;
		this.quest_id = quest_id;
		this.is_skit_played = is_skit_played;
	}

	static public NewQuestLookRequest Create(int quest_id, int is_skit_played)
	{
		return new NewQuestLookRequest(quest_id, is_skit_played);
	}
	
	/// <summary>
	/// Takes the base URL as a parameter so a caller can aim the same form at another host;
	/// RequestFactory passes NetworkContext.baseURL. The URL is plain concatenation with no
	/// separator added, so stBaseURL must already end with one.
	/// </summary>
	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string url = stBaseURL + "NewQuestLook.do";

		WWWForm dic = new WWWForm();

		dic.AddField("quest_id", quest_id.ToString());
		dic.AddField("is_skit_played", is_skit_played.ToString());

		// The label "NewQuestLook" matches the __type that NewQuestLookResponse sets.
		ServerWebRequest webReq = new ServerWebRequest(url, dic, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "NewQuestLook", funcs);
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
		return new NewQuestLookResponse();
	}
	
}

public class NewQuestLookResponse : ServerWebResponse
{

	public NewQuestLookResponse()
	{
		__type = "NewQuestLook";
	}

	/// <summary>
	/// Steps the helper's enumerator one MoveNext at a time inside try, because C# allows no yield
	/// return in a try block that has a catch. An exception is stored with SetException and ends
	/// the loop instead of escaping into the caller; each step yields the inner enumerator itself,
	/// not its Current.
	/// </summary>
	public override System.Collections.IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		System.Collections.IEnumerator en = ServerResponseParseHelper.ParseClass_NewQuestLookResponse(dictionary, this);
		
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

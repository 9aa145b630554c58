/*
 * Packages a search over attacked-battle situations as a session-bound form POST. Create captures
 * seven parameters, and RequestFactory passes the shared base URL to RequestFactory_Common, which
 * writes each value as a form field and wraps the form in a ServerWebRequest. ResponseFactory
 * gives the caller an empty BattleSituationAttackedListViewResponse to parse the reply into.
 */
using UnityEngine;

public class BattleSituationAttackedListViewRequest : ServerWebRequestFunctions
{
	public int    page;
	public int    tx;
	public int    ty;
	public int    dist;
	public int    word_type;
	public string    word;
	public int    is_search;

	private BattleSituationAttackedListViewRequest(int page, int tx, int ty, int dist, int word_type, string word, int is_search)
	{
		// Registering both factories here lets base-class code build the request and its response
		// object later without knowing this type. The constructor is private, so Create is the
		// only way to get an instance.
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;
		this.page = page;
		this.tx = tx;
		this.ty = ty;
		this.dist = dist;
		this.word_type = word_type;
		this.word = word;
		this.is_search = is_search;
	}

	static public BattleSituationAttackedListViewRequest Create(int page, int tx, int ty, int dist, int word_type, string word, int is_search)
	{
		return new BattleSituationAttackedListViewRequest(page, tx, ty, dist, word_type, word, is_search);
	}

	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		// This is plain concatenation, so stBaseURL must already end with its separator.
		string stURL = stBaseURL + "BattleSituationAttackedListView.do";
		WWWForm form = new WWWForm();
		// Integers are sent as decimal text, for example page 3 becomes the field value "3". word
		// is added unchanged.
		form.AddField("page", page.ToString());
		form.AddField("tx", tx.ToString());
		form.AddField("ty", ty.ToString());
		form.AddField("dist", dist.ToString());
		form.AddField("word_type", word_type.ToString());
		form.AddField("word", word);
		form.AddField("is_search", is_search.ToString());
		ServerWebRequest request = new ServerWebRequest(stURL,
				form,
				rspDelegate,
				rspErrDelegate,
				errmsgHandler,
				errmsgHandlerFatal,
				"BattleSituationAttackedListView",
				funcs);
		request.sessionExist = true;
		request.ServerType = SERVER_TYPE.SIM;
		return request;
	}

	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs)
	{
		return RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL);
	}

	static public ServerWebResponse ResponseFactory()
	{
		return new BattleSituationAttackedListViewResponse();
	}
}

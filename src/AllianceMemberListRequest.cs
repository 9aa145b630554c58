/*
 * Requests one page of an alliance's member list and holds the paged reply. Create takes
 * alliance_id, page and is_ignore_own, in that order, and stores them. RequestFactory_Common posts
 * all three as text fields to AllianceMemberList.do on the base URL supplied by RequestFactory.
 * ResponseFactory returns an AllianceMemberListResponse with zeroed paging fields and a null
 * members array, which ServerResponseParseHelper fills.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AllianceMemberListRequest : ServerWebRequestFunctions {
	public int alliance_id;
	public int page;
	public int is_ignore_own;

	/// <summary>
	/// The parameter order is alliance_id, page, then is_ignore_own. All three are plain ints
	/// stored without any range check.
	/// </summary>
	private AllianceMemberListRequest(int alliance_id, int page, int is_ignore_own)
	{
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;

		this.alliance_id = alliance_id;
		this.page = page;
		this.is_ignore_own = is_ignore_own;
	}

	public static AllianceMemberListRequest Create(int alliance_id, int page, int is_ignore_own)
	{
		return new AllianceMemberListRequest(alliance_id, page, is_ignore_own);
	}


	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate,
		ServerResponseDelegate rspErrDelegate,
		ServerWebAccessManager.ErrorMessageHandler errmsgHandler,
		ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
		ServerWebRequestFunctions funcs,
		string stBaseURL)
	{
		string url = stBaseURL + "AllianceMemberList.do";

		WWWForm www = new WWWForm();

		// Fields are added in a fixed order as decimal text. For example, Create(7, 2, 1) posts
		// alliance_id=7, page=2 and is_ignore_own=1.
		www.AddField("alliance_id", alliance_id.ToString());
		www.AddField("page", page.ToString());
		www.AddField("is_ignore_own", is_ignore_own.ToString());


		ServerWebRequest request = new ServerWebRequest(url, www,
			rspDelegate, rspErrDelegate,
			errmsgHandler, errmsgHandlerFatal,
			"AllianceMemberList", funcs);

		request.sessionExist = true;
		request.ServerType = SERVER_TYPE.SIM;

		return request;
	}


	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate,
		ServerResponseDelegate rspErrDelegate,
		ServerWebAccessManager.ErrorMessageHandler errmsgHandler,
		ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
		ServerWebRequestFunctions funcs)
	{
		return RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL);
	}

	public static ServerWebResponse ResponseFactory()
	{
		return new AllianceMemberListResponse();
	}
}

public class AllianceMemberListResponse : ServerWebResponse {
	public int alliance_id;
	public int leader_user_id;
	public SSvAllianceMember[] members;
	public int cur_page;
	public int max_page;
    public int subleader_user_id;

	/// <summary>
	/// All ids and both page counters start at 0 and members at null, so before parsing cur_page
	/// and max_page both read 0.
	/// </summary>
	public AllianceMemberListResponse()
	{
		alliance_id = 0;
		leader_user_id = 0;
		members = null;
		cur_page = 0;
		max_page = 0;
        subleader_user_id = 0;

		__type = "AllianceMemberList";
	}

	/// <summary>
	/// A parse exception is recorded with SetException and ends the loop, leaving any unfilled
	/// fields at their defaults.
	/// </summary>
	public override IEnumerator ParseResponse (Dictionary<string, object> dictionary)
	{
		IEnumerator en = ServerResponseParseHelper.ParseClass_AllianceMemberListResponse(dictionary, this);

		while (true) {
			try {
				if (!en.MoveNext()) {
					break;
				}
			} catch (System.Exception e) {
				SetException(e);
				break;
			}

			yield return en;
		}
	}
}

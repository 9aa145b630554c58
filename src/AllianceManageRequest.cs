/*
 * Fetches the player's alliance management data through a parameterless call. Create only wires
 * the request and response factory delegates. RequestFactory_Common posts an empty form to
 * AllianceManage.do. ResponseFactory produces an AllianceManageResponse with defaults for every
 * field. ParseResponse then lets ServerResponseParseHelper copy the reply dictionary into those
 * fields, stopping and recording the error if it throws.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AllianceManageRequest : ServerWebRequestFunctions {

	private AllianceManageRequest()
	{
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;

	}

	public static AllianceManageRequest Create()
	{
		return new AllianceManageRequest();
	}


	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate,
		ServerResponseDelegate rspErrDelegate,
		ServerWebAccessManager.ErrorMessageHandler errmsgHandler,
		ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
		ServerWebRequestFunctions funcs,
		string stBaseURL)
	{
		string url = stBaseURL + "AllianceManage.do";

		// The form is sent empty; the server must identify the player from the session flag set
		// below.
		WWWForm www = new WWWForm();



		ServerWebRequest request = new ServerWebRequest(url, www,
			rspDelegate, rspErrDelegate,
			errmsgHandler, errmsgHandlerFatal,
			"AllianceManage", funcs);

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
		return new AllianceManageResponse();
	}
}

public class AllianceManageResponse : ServerWebResponse {
	public int alliance_id;
	public SSvButton[] button_list;
	public int flg_recruit;
	public int flg_invite;
	public int member_num;
	public string name;
	public int role;
	public int state;
	public int is_join;

	/// <summary>
	/// Every int field starts at 0, name starts as an empty string and button_list as null. An
	/// unparsed or partly parsed object therefore reads as zeros with a non-null name, but
	/// button_list still needs a null check.
	/// </summary>
	public AllianceManageResponse()
	{
		alliance_id = 0;
		button_list = null;
		flg_recruit = 0;
		flg_invite = 0;
		member_num = 0;
		name = string.Empty;
		role = 0;
		state = 0;
		is_join = 0;

		__type = "AllianceManage";
	}

	/// <summary>
	/// If the helper throws partway, the fields it had not reached keep the defaults above.
	/// </summary>
	public override IEnumerator ParseResponse (Dictionary<string, object> dictionary)
	{
		IEnumerator en = ServerResponseParseHelper.ParseClass_AllianceManageResponse(dictionary, this);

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

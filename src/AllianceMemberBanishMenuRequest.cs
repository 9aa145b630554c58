/*
 * Fetches the member list for the banish menu through a call with no parameters. Create only binds
 * the factory delegates. RequestFactory_Common posts an empty form to AllianceMemberBanishMenu.do
 * and marks it as session-bound for the SIM server. ResponseFactory returns an
 * AllianceMemberBanishMenuResponse, whose members array has the same element type as the leader
 * menu's and is filled by the parse helper.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AllianceMemberBanishMenuRequest : ServerWebRequestFunctions {

	private AllianceMemberBanishMenuRequest()
	{
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;

	}

	public static AllianceMemberBanishMenuRequest Create()
	{
		return new AllianceMemberBanishMenuRequest();
	}


	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate,
		ServerResponseDelegate rspErrDelegate,
		ServerWebAccessManager.ErrorMessageHandler errmsgHandler,
		ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
		ServerWebRequestFunctions funcs,
		string stBaseURL)
	{
		string url = stBaseURL + "AllianceMemberBanishMenu.do";

		// No form fields are added; the request carries only the session flag.
		WWWForm www = new WWWForm();



		ServerWebRequest request = new ServerWebRequest(url, www,
			rspDelegate, rspErrDelegate,
			errmsgHandler, errmsgHandlerFatal,
			"AllianceMemberBanishMenu", funcs);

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
		return new AllianceMemberBanishMenuResponse();
	}
}

public class AllianceMemberBanishMenuResponse : ServerWebResponse {
	public SSvAllianceMemberList[] members;

	public AllianceMemberBanishMenuResponse()
	{
		// members begins as null and is replaced only if the helper assigns it, so a failed parse
		// can leave it null.
		members = null;

		__type = "AllianceMemberBanishMenu";
	}

	/// <summary>
	/// The try wraps only MoveNext because C# does not allow a yield inside a try that has a catch.
	/// </summary>
	public override IEnumerator ParseResponse (Dictionary<string, object> dictionary)
	{
		IEnumerator en = ServerResponseParseHelper.ParseClass_AllianceMemberBanishMenuResponse(dictionary, this);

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

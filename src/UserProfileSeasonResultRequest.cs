/*
 * Builds the request to UserProfileSeasonResult.do that sends one season_id, and pairs it with a
 * UserProfileSeasonResultResponse. The private constructor stores season_id and wires
 * RequestFactory and ResponseFactory into the base delegates, so callers use Create.
 * RequestFactory fixes the base URL to NetworkContext.baseURL, and RequestFactory_Common builds
 * the form request.
 */
using UnityEngine;

public class UserProfileSeasonResultRequest : ServerWebRequestFunctions
{
	public int season_id;

	private UserProfileSeasonResultRequest(int season_id)
	{
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;
		this.season_id = season_id;
	}

	public static UserProfileSeasonResultRequest Create(int season_id)
	{
		return new UserProfileSeasonResultRequest(season_id);
	}

	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string url = stBaseURL + "UserProfileSeasonResult.do";
		WWWForm wWWForm = new WWWForm();
		// season_id is sent as decimal text; for example, 15 becomes the form value "15".
		wWWForm.AddField("season_id", season_id.ToString());
		ServerWebRequest result = new ServerWebRequest(url, wWWForm, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "UserProfileSeasonResult", funcs);
		result.sessionExist = true;
		result.ServerType = SERVER_TYPE.SIM;
		return result;
	}

	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs)
	{
		return RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL);
	}

	public static ServerWebResponse ResponseFactory()
	{
		return new UserProfileSeasonResultResponse();
	}
}

/*
 * Builds the UserTutorialReplay.do request for one nation id. Create stores the id and binds
 * RequestFactory and ResponseFactory into the inherited delegates. RequestFactory posts the id
 * with sessionExist set to true against NetworkContext.baseURL, and ResponseFactory returns an
 * empty UserTutorialReplayResponse for the reply.
 */
using System.Security.Cryptography;
using UnityEngine;

public class UserTutorialReplayRequest : ServerWebRequestFunctions
{
	public int	nation_id;
	#region Header

	private UserTutorialReplayRequest(
		int	nation_id
	)
	{
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;
		this.nation_id = nation_id;
	}
	#endregion

	#region Factory
	public static UserTutorialReplayRequest Create(
		int	nation_id
	)
	{
		UserTutorialReplayRequest ret = new UserTutorialReplayRequest(
			nation_id
		);
		return ret;
	}
	#endregion

	#region RequestFactory
	public ServerWebRequest RequestFactory_Common(
			ServerResponseDelegate rspDelegate
			,ServerResponseDelegate rspErrDelegate
			,ServerWebAccessManager.ErrorMessageHandler errmsgHandler
			,ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal
			,ServerWebRequestFunctions funcs
			,string	stBaseURL )
	{
		string url = stBaseURL + "UserTutorialReplay.do";
		WWWForm form = new WWWForm();
		// The id is posted as decimal text with no check, so nation_id 4 sends "4", and 0 or
		// negative values are sent as given.
		form.AddField( "nation_id", this.nation_id.ToString());
		ServerWebRequest req = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "UserTutorialReplay", funcs );
		req.sessionExist = true;
		req.ServerType = SERVER_TYPE.SIM;

		return req;
	}
	public ServerWebRequest RequestFactory(
			ServerResponseDelegate rspDelegate
			,ServerResponseDelegate rspErrDelegate
			,ServerWebAccessManager.ErrorMessageHandler errmsgHandler
			,ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal
			,ServerWebRequestFunctions funcs )
	{
		return RequestFactory_Common( rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL );
	}
	#endregion

	#region ResponseFactory
	public static ServerWebResponse ResponseFactory()
	{
		return new UserTutorialReplayResponse();
	}
	#endregion
}

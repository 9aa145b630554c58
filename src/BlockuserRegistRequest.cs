/*
 * Builds the BlockuserRegist.do request, which names a target by the string tgt_name. Create
 * stores the name and binds the request and response factories into the inherited delegates.
 * RequestFactory then posts it with sessionExist set to true against NetworkContext.baseURL, and
 * ResponseFactory returns an empty BlockuserRegistResponse.
 */
using System.Security.Cryptography;
using UnityEngine;

public class BlockuserRegistRequest : ServerWebRequestFunctions
{
	public string	tgt_name;
	#region Header

	private BlockuserRegistRequest(
		string	tgt_name
	)
	{
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;
		this.tgt_name = tgt_name;
	}
	#endregion

	#region Factory
	public static BlockuserRegistRequest Create(
		string	tgt_name
	)
	{
		BlockuserRegistRequest ret = new BlockuserRegistRequest(
			tgt_name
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
		string url = stBaseURL + "BlockuserRegist.do";
		WWWForm form = new WWWForm();
		// The name is the only field and is posted exactly as stored, with no trimming or check.
		form.AddField( "tgt_name", this.tgt_name);
		ServerWebRequest req = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "BlockuserRegist", funcs );
		// True here and in most requests in this set; only Login and RegistUser set it false.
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
		return new BlockuserRegistResponse();
	}
	#endregion
}

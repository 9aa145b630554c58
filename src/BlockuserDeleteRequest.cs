/*
 * Builds the POST request that sends a list of user ids to BlockuserDelete.do. Create stores the
 * ids and binds RequestFactory and ResponseFactory into the inherited delegates. Whoever holds the
 * object can later build the ServerWebRequest and get a fresh BlockuserDeleteResponse to parse the
 * reply into. RequestFactory reads NetworkContext.baseURL when it is called, not when Create runs.
 */
using System.Security.Cryptography;
using UnityEngine;

public class BlockuserDeleteRequest : ServerWebRequestFunctions
{
	/// <summary>
	/// Read only when the request is built, so changes made to this array after Create still go
	/// out.
	/// </summary>
	public long[] uid_list;
	#region Header

	/// <summary>
	/// Private, so Create is the only way to get an instance; the delegate wiring here is what lets
	/// the inherited machinery build the request and the response.
	/// </summary>
	private BlockuserDeleteRequest(
		long[] uid_list
	)
	{
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;
		this.uid_list = uid_list;
	}
	#endregion

	#region Factory
	public static BlockuserDeleteRequest Create(
		long[] uid_list
	)
	{
		BlockuserDeleteRequest ret = new BlockuserDeleteRequest(
			uid_list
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
		// The endpoint name is appended with no separator, so stBaseURL must already end with one.
		string url = stBaseURL + "BlockuserDelete.do";
		WWWForm form = new WWWForm();
		// A null or empty list adds no field at all. Otherwise each id becomes its own repeated
		// uid_list field, so {10, 20} posts uid_list=10 and uid_list=20, and duplicates are sent
		// as often as they appear.
		if( this.uid_list != null && this.uid_list.Length > 0 )
		{
			int cnt = this.uid_list.Length;
			for(int i = 0 ; i < cnt; i++) 
			{
				form.AddField( "uid_list", this.uid_list[i].ToString());
			}
		}
		ServerWebRequest req = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "BlockuserDelete", funcs );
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
		return new BlockuserDeleteResponse();
	}
	#endregion
}

/*
 * Builds the RegistUser.do request that registers an account with its device values, display name,
 * nation and invite code. Create stores the ten values and binds RequestFactory and
 * ResponseFactory into the inherited delegates. RequestFactory posts every value as a form field
 * with sessionExist set to false, and RegistUserResponse is the type the reply is parsed into. As
 * with Login, the base URL's scheme is forced to https.
 */
using System.Security.Cryptography;
using UnityEngine;

public class RegistUserRequest : ServerWebRequestFunctions
{
	public string	account;
	public string	secure_id;
	public string	check_code;
	public string	uuid;
	public int	lang;
	public int	platform;
	public int	store;
	public string	name;
	public int	nation_id;
	public string	invite_code;
	#region Header

	private RegistUserRequest(
		string	account
		,string	secure_id
		,string	check_code
		,string	uuid
		,int	lang
		,int	platform
		,int	store
		,string	name
		,int	nation_id
		,string	invite_code
	)
	{
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;
		this.account = account;
		this.secure_id = secure_id;
		this.check_code = check_code;
		this.uuid = uuid;
		this.lang = lang;
		this.platform = platform;
		this.store = store;
		this.name = name;
		this.nation_id = nation_id;
		this.invite_code = invite_code;
	}
	#endregion

	#region Factory
	public static RegistUserRequest Create(
		string	account
		,string	secure_id
		,string	check_code
		,string	uuid
		,int	lang
		,int	platform
		,int	store
		,string	name
		,int	nation_id
		,string	invite_code
	)
	{
		RegistUserRequest ret = new RegistUserRequest(
			account
			,secure_id
			,check_code
			,uuid
			,lang
			,platform
			,store
			,name
			,nation_id
			,invite_code
		);
		return ret;
	}
	#endregion

	#region RequestFactory
	/// <summary>
	/// Used directly, this keeps stBaseURL's scheme as given; only RequestFactory upgrades it.
	/// </summary>
	public ServerWebRequest RequestFactory_Common(
			ServerResponseDelegate rspDelegate
			,ServerResponseDelegate rspErrDelegate
			,ServerWebAccessManager.ErrorMessageHandler errmsgHandler
			,ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal
			,ServerWebRequestFunctions funcs
			,string	stBaseURL )
	{
		string url = stBaseURL + "RegistUser.do";
		WWWForm form = new WWWForm();
		// String fields, name and invite_code included, are posted as stored with no check, while
		// lang, platform, store and nation_id go as decimal text.
		form.AddField( "account", this.account);
		form.AddField( "secure_id", this.secure_id);
		form.AddField( "check_code", this.check_code);
		form.AddField( "uuid", this.uuid);
		form.AddField( "lang", this.lang.ToString());
		form.AddField( "platform", this.platform.ToString());
		form.AddField( "store", this.store.ToString());
		form.AddField( "name", this.name);
		form.AddField( "nation_id", this.nation_id.ToString());
		form.AddField( "invite_code", this.invite_code);
		ServerWebRequest req = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "RegistUser", funcs );
		// False here, as in Login; most other requests in this set set it true.
		req.sessionExist = false;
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
		return RequestFactory_Common( rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL.Replace("http:","https:") );
	}
	#endregion

	#region ResponseFactory
	public static ServerWebResponse ResponseFactory()
	{
		return new RegistUserResponse();
	}
	#endregion
}

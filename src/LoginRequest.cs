/*
 * Builds the Login.do request from ten account, device and data-version values. Create stores them
 * and binds RequestFactory and ResponseFactory into the inherited delegates. RequestFactory
 * encodes every value as a form field and returns a ServerWebRequest with sessionExist set to
 * false, and LoginResponse is the type the reply is parsed into. Unlike most requests here, this
 * one forces the base URL's scheme to https before the endpoint name is appended.
 */
using System.Security.Cryptography;
using UnityEngine;

public class LoginRequest : ServerWebRequestFunctions
{
	public string	account;
	public string	secure_id;
	public string	check_code;
	public string	uuid;
	public int	lang;
	public int	platform;
	public int	store;
	public string	sv_data_ver;
	public string	cl_data_ver;
	public string	bank_platform_user_id;
	#region Header

	private LoginRequest(
		string	account
		,string	secure_id
		,string	check_code
		,string	uuid
		,int	lang
		,int	platform
		,int	store
		,string	sv_data_ver
		,string	cl_data_ver
		,string	bank_platform_user_id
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
		this.sv_data_ver = sv_data_ver;
		this.cl_data_ver = cl_data_ver;
		this.bank_platform_user_id = bank_platform_user_id;
	}
	#endregion

	#region Factory
	public static LoginRequest Create(
		string	account
		,string	secure_id
		,string	check_code
		,string	uuid
		,int	lang
		,int	platform
		,int	store
		,string	sv_data_ver
		,string	cl_data_ver
		,string	bank_platform_user_id
	)
	{
		LoginRequest ret = new LoginRequest(
			account
			,secure_id
			,check_code
			,uuid
			,lang
			,platform
			,store
			,sv_data_ver
			,cl_data_ver
			,bank_platform_user_id
		);
		return ret;
	}
	#endregion

	#region RequestFactory
	/// <summary>
	/// Calling this directly skips the https upgrade done in RequestFactory, so the scheme is
	/// whatever stBaseURL carries.
	/// </summary>
	public ServerWebRequest RequestFactory_Common(
			ServerResponseDelegate rspDelegate
			,ServerResponseDelegate rspErrDelegate
			,ServerWebAccessManager.ErrorMessageHandler errmsgHandler
			,ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal
			,ServerWebRequestFunctions funcs
			,string	stBaseURL )
	{
		string url = stBaseURL + "Login.do";
		WWWForm form = new WWWForm();
		// String fields are posted as stored, in this fixed order, and the three ints go as
		// decimal text.
		form.AddField( "account", this.account);
		form.AddField( "secure_id", this.secure_id);
		form.AddField( "check_code", this.check_code);
		form.AddField( "uuid", this.uuid);
		form.AddField( "lang", this.lang.ToString());
		form.AddField( "platform", this.platform.ToString());
		form.AddField( "store", this.store.ToString());
		form.AddField( "sv_data_ver", this.sv_data_ver);
		form.AddField( "cl_data_ver", this.cl_data_ver);
		form.AddField( "bank_platform_user_id", this.bank_platform_user_id);
		ServerWebRequest req = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "Login", funcs );
		// False here, where most other requests in this set set it true.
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
		return new LoginResponse();
	}
	#endregion
}

/**
 * 
 * @file  MixMonsterSkillLearnRequest.cs
 * @brief モンスタースキル習得のBuilder
 * @date  2014/3/25
 * 
 **/

public class MixMonsterSkillLearnRequest : ServerWebRequestFunctions
{
	/* members */
	public long base_uniq_id;
	public long add_uniq_id;
	public long add_present_id;
	public int add_type;
	public int price_type;
	
	/* constructor */
	private MixMonsterSkillLearnRequest(long base_uniq_id, long add_uniq_id, long add_present_id, int add_type, int price_type) {
		// The constructor puts this instance's RequestFactory and ResponseFactory into the
		// inherited delegate fields, then copies the five arguments that become the form fields.
		this.ReqFactoryDelegate = RequestFactory;
		this.RespFactoryDelegate = ResponseFactory;
		this.base_uniq_id = base_uniq_id;
		this.add_uniq_id = add_uniq_id;
		this.add_present_id = add_present_id;
		this.add_type = add_type;
		this.price_type = price_type;
	}

	/* functions */
	public static MixMonsterSkillLearnRequest Create(long base_uniq_id, long add_uniq_id, long add_present_id, int add_type, int price_type)
	{
		// The constructor is private, so Create is the only way to get an instance from outside
		// the class.
		return new MixMonsterSkillLearnRequest (base_uniq_id, add_uniq_id, add_present_id, add_type, price_type);
	}		

	/// <summary>
	/// Builds a POST to MixMonsterSkillLearn.do under the given base URL. Every member is sent as
	/// its decimal text, so a base_uniq_id of 1200 goes out as "1200".
	/// </summary>
	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		//Create url
		string		url			= stBaseURL + "MixMonsterSkillLearn.do";
		
		//Create form
		UnityEngine.WWWForm		form		= new UnityEngine.WWWForm();
		form.AddField("base_uniq_id", base_uniq_id.ToString());
		form.AddField("add_uniq_id", add_uniq_id.ToString());
		form.AddField("add_present_id", add_present_id.ToString());
		form.AddField("add_type", add_type.ToString());
		form.AddField("price_type", price_type.ToString());

		//Create request
		ServerWebRequest		req			= new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "MixMonsterSkillLearn", funcs);
		// The request is marked as needing a session and set to the SIM server type before it is
		// returned.
		req.sessionExist = true;
		req.ServerType = SERVER_TYPE.SIM;
		return req;
	}

	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs)
	{
		// The delegate entry point always passes NetworkContext.baseURL; call
		// RequestFactory_Common directly to target another base URL.
		return RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL);
	}

	public static ServerWebResponse ResponseFactory()
	{
		// Returns a fresh, empty response object for the server reply to be parsed into.
		return new MixMonsterSkillLearnResponse();
	}

}

/* End of File */

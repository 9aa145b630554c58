/**
 * 
 * @file  MixMonsterSkillRemoveRequest.cs
 * @brief モンスタースキル削除（忘却）のBuilder
 * @date  2014/3/26
 * 
 **/

public class MixMonsterSkillRemoveRequest : ServerWebRequestFunctions
{
	/* members */
	public long base_uniq_id;
	/// <summary>
	/// skill_id and skill_pos are sent exactly as given, and no range check is done on either.
	/// </summary>
	public int skill_id;
	public int skill_pos;
	
	/* constructor */
	private MixMonsterSkillRemoveRequest(long base_uniq_id, int skill_id, int skill_pos) {
		// Wires this instance's factories into the inherited delegates before it stores the three
		// values for the form.
		this.ReqFactoryDelegate = RequestFactory;
		this.RespFactoryDelegate = ResponseFactory;
		this.base_uniq_id = base_uniq_id;
		this.skill_id = skill_id;
		this.skill_pos = skill_pos;
	}

	/* functions */
	public static MixMonsterSkillRemoveRequest Create(long base_uniq_id, int skill_id, int skill_pos)
	{
		// Create is the public way in, because the constructor is private.
		return new MixMonsterSkillRemoveRequest (base_uniq_id, skill_id, skill_pos);
	}		

	/// <summary>
	/// Builds a POST to MixMonsterSkillRemove.do with three fields, each as decimal text. For
	/// example, skill_pos 2 is sent as "2".
	/// </summary>
	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		//Create url
		string		url			= stBaseURL + "MixMonsterSkillRemove.do";
		
		//Create form
		UnityEngine.WWWForm		form		= new UnityEngine.WWWForm();
		form.AddField("base_uniq_id", base_uniq_id.ToString());
		form.AddField("skill_id", skill_id.ToString());
		form.AddField("skill_pos", skill_pos.ToString());

		//Create request
		ServerWebRequest		req			= new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "MixMonsterSkillRemove", funcs);
		// The request needs a session and is sent to the SIM server type.
		req.sessionExist = true;
		req.ServerType = SERVER_TYPE.SIM;
		return req;
	}

	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs)
	{
		// Uses NetworkContext.baseURL as the base for the shared builder.
		return RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL);
	}

	public static ServerWebResponse ResponseFactory()
	{
		// Supplies an empty MixMonsterSkillRemoveResponse for parsing the reply.
		return new MixMonsterSkillRemoveResponse();
	}

}

/* End of File */

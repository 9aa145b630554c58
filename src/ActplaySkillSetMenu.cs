/*
 * Loads the skill setup data for one ms from the SIM server and parses the equipped skills plus
 * separate ms and pilot skill lists. Create stores ms_id, which RequestFactory_Common sends as the
 * single form field.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ActplaySkillSetMenuRequest : ServerWebRequestFunctions
{
	public int ms_id;

	private ActplaySkillSetMenuRequest(int ms_id)
	{
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;
		this.ms_id = ms_id;
	}

	public static ActplaySkillSetMenuRequest Create(int ms_id)
	{
		return new ActplaySkillSetMenuRequest(ms_id);
	}

	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate,
            ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
            ServerWebRequestFunctions funcs, string stBaseURL)
	{
        string query = stBaseURL + "ActplaySkillSetMenu.do";
		WWWForm form = new WWWForm();
		// The ms_id sent here is the value of the public field when the factory runs, which can
		// differ from the value passed to Create if the field is changed in between.
		form.AddField("ms_id", ms_id.ToString());

		var req = new ServerWebRequest(query, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "ActplaySkillSetMenu", funcs);
		req.sessionExist = true;
		req.ServerType = SERVER_TYPE.SIM;
		return req;
	}
    public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate,
            ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
            ServerWebRequestFunctions funcs)
    {
        return RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL);
    }
    public static ServerWebResponse ResponseFactory()
    {
        return new ActplaySkillSetMenuResponse();
    }
}

public class ActplaySkillSetMenuResponse : ServerWebResponse
{
	/// <summary>
	/// The response carries its own ms_id, separate from the request's field; it reads 0 until
	/// parsed.
	/// </summary>
	public int           ms_id;
	public SSvActMsSkillData[] equipped_skill_list;
	public SSvActMsSkillData[] ms_skill_list;
	public SSvActMsSkillData[] pilot_skill_list;
	/// <summary>
	/// All three skill arrays use SSvActMsSkillData, the same element type as the equipped list
	/// returned by ActplaySkillSetExec, and each starts null.
	/// </summary>
	public ActplaySkillSetMenuResponse()
	{
		ms_id = 0;
		equipped_skill_list = null;
		ms_skill_list = null;
		pilot_skill_list = null;
		__type = "ActplaySkillSetMenu";
	}
	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		IEnumerator go = ServerResponseParseHelper.ParseClass_ActplaySkillSetMenuResponse(dictionary, this);
		while (true)
		{
			try
			{
				if (!go.MoveNext())
				{
					// A normal finish of the helper ends the loop here without calling
					// SetException.
					break;
				}
			}
			catch (Exception ex)
			{
				SetException(ex);
				break;
			}
			yield return go;
		}
	}

}

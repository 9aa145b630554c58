/*
 * Saves the six-slot skill setup of one ms on the SIM server and parses back the equipped skill
 * list. Create takes the ms_id followed by an id and a type for each of six slots and stores all
 * thirteen values on public fields. RequestFactory_Common then writes them into the form, one
 * field per value. The reply carries only equipped_skill_list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ActplaySkillSetExecRequest : ServerWebRequestFunctions
{
	/// <summary>
	/// Each slot is a pair of fields, skill_N_id and skill_N_type, for N from 1 to 6; nothing here
	/// checks the pairs, so duplicate or zero ids are passed to the server unchanged.
	/// </summary>
	public int ms_id;
	public int skill_1_id;
	public int skill_1_type;
	public int skill_2_id;
	public int skill_2_type;
	public int skill_3_id;
	public int skill_3_type;
	public int skill_4_id;
	public int skill_4_type;
	public int skill_5_id;
	public int skill_5_type;
	public int skill_6_id;
	public int skill_6_type;

	private ActplaySkillSetExecRequest(int ms_id, int skill_1_id, int skill_1_type, int skill_2_id, int skill_2_type, int skill_3_id, int skill_3_type, int skill_4_id, int skill_4_type, int skill_5_id, int skill_5_type, int skill_6_id, int skill_6_type)
	{
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;
		this.ms_id = ms_id;
		this.skill_1_id = skill_1_id;
		this.skill_1_type = skill_1_type;
		this.skill_2_id = skill_2_id;
		this.skill_2_type = skill_2_type;
		this.skill_3_id = skill_3_id;
		this.skill_3_type = skill_3_type;
		this.skill_4_id = skill_4_id;
		this.skill_4_type = skill_4_type;
		this.skill_5_id = skill_5_id;
		this.skill_5_type = skill_5_type;
		this.skill_6_id = skill_6_id;
		this.skill_6_type = skill_6_type;
	}

	/// <summary>
	/// All arguments are positional ints, so swapping an id with its type, or two slots with each
	/// other, compiles without error; the order is ms_id, then the id and type for slot 1 through
	/// slot 6.
	/// </summary>
	public static ActplaySkillSetExecRequest Create(int ms_id, int skill_1_id, int skill_1_type, int skill_2_id, int skill_2_type, int skill_3_id, int skill_3_type, int skill_4_id, int skill_4_type, int skill_5_id, int skill_5_type, int skill_6_id, int skill_6_type)
	{
		return new ActplaySkillSetExecRequest(ms_id, skill_1_id, skill_1_type, skill_2_id, skill_2_type, skill_3_id, skill_3_type, skill_4_id, skill_4_type, skill_5_id, skill_5_type, skill_6_id, skill_6_type);
	}

	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate,
            ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
            ServerWebRequestFunctions funcs, string stBaseURL)
	{
        string query = stBaseURL + "ActplaySkillSetExec.do";
		WWWForm form = new WWWForm();
		// Thirteen fields are added in slot order; for ms_id 5 with slot 1 holding id 101 of type
		// 2, the form starts with ms_id="5", skill_1_id="101", skill_1_type="2".
		form.AddField("ms_id", ms_id.ToString());
		form.AddField("skill_1_id", skill_1_id.ToString());
		form.AddField("skill_1_type", skill_1_type.ToString());
		form.AddField("skill_2_id", skill_2_id.ToString());
		form.AddField("skill_2_type", skill_2_type.ToString());
		form.AddField("skill_3_id", skill_3_id.ToString());
		form.AddField("skill_3_type", skill_3_type.ToString());
		form.AddField("skill_4_id", skill_4_id.ToString());
		form.AddField("skill_4_type", skill_4_type.ToString());
		form.AddField("skill_5_id", skill_5_id.ToString());
		form.AddField("skill_5_type", skill_5_type.ToString());
		form.AddField("skill_6_id", skill_6_id.ToString());
		form.AddField("skill_6_type", skill_6_type.ToString());

		var req = new ServerWebRequest(query, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "ActplaySkillSetExec", funcs);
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
        return new ActplaySkillSetExecResponse();
    }
}

public class ActplaySkillSetExecResponse : ServerWebResponse
{
	public SSvActMsSkillData[] equipped_skill_list;
	public ActplaySkillSetExecResponse()
	{
		// equipped_skill_list starts null and is the only data field on this response, so a reply
		// that was never parsed reads as no list at all.
		equipped_skill_list = null;
		__type = "ActplaySkillSetExec";
	}
	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		IEnumerator go = ServerResponseParseHelper.ParseClass_ActplaySkillSetExecResponse(dictionary, this);
		while (true)
		{
			try
			{
				if (!go.MoveNext())
				{
					break;
				}
			}
			catch (Exception ex)
			{
				// On an exception the helper is abandoned: the catch records it and the loop
				// breaks, so the helper's later steps never run.
				SetException(ex);
				break;
			}
			yield return go;
		}
	}

}

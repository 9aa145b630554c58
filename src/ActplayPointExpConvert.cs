/*
 * Spends a given number of points on one ms through the SIM server and parses the before and after
 * levels, the skill lists, and the ms and user data that come back. Create fixes ms_id and
 * use_point on public fields, and RequestFactory_Common turns them into two form fields.
 * ParseResponse hands the reply dictionary to the shared parse helper.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ActplayPointExpConvertRequest : ServerWebRequestFunctions
{
	public int ms_id;
	public int use_point;

	private ActplayPointExpConvertRequest(int ms_id, int use_point)
	{
		ReqFactoryDelegate = RequestFactory;
		RespFactoryDelegate = ResponseFactory;
		this.ms_id = ms_id;
		this.use_point = use_point;
	}

	public static ActplayPointExpConvertRequest Create(int ms_id, int use_point)
	{
		return new ActplayPointExpConvertRequest(ms_id, use_point);
	}

	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate,
            ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
            ServerWebRequestFunctions funcs, string stBaseURL)
	{
        string query = stBaseURL + "ActplayPointExpConvert.do";
		WWWForm form = new WWWForm();
		// Both values go out as decimal strings; with ms_id 7 and use_point 300 the form carries
		// ms_id="7" and use_point="300". No range check is made here, so zero or negative points
		// are sent as given.
		form.AddField("ms_id", ms_id.ToString());
		form.AddField("use_point", use_point.ToString());

		var req = new ServerWebRequest(query, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "ActplayPointExpConvert", funcs);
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
        return new ActplayPointExpConvertResponse();
    }
}

public class ActplayPointExpConvertResponse : ServerWebResponse
{
	public int           ms_level_before;
	public int           ms_level_after;
	public SSvActLvupMsSkillData[] ms_level_up_skill_list;
	public SSvActNewMsSkillData[] ms_new_skill_list;
	public SSvActMsData  ms;
	public SSvActUserData  user;
	/// <summary>
	/// The level fields read 0 and the skill arrays null until the parser sets them, while ms and
	/// user are non-null from the start.
	/// </summary>
	public ActplayPointExpConvertResponse()
	{
		ms_level_before = 0;
		ms_level_after = 0;
		ms_level_up_skill_list = null;
		ms_new_skill_list = null;
		ms = new SSvActMsData();
		user = new SSvActUserData();
		__type = "ActplayPointExpConvert";
	}
	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		IEnumerator go = ServerResponseParseHelper.ParseClass_ActplayPointExpConvertResponse(dictionary, this);
		while (true)
		{
			try
			{
				// If MoveNext throws, the exception is stored through SetException and the loop
				// stops, so the caller sees a finished enumerator and has to look at the stored
				// exception.
				if (!go.MoveNext())
				{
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

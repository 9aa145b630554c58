/*
 * Sends a type value to UserDispinfoSkitReplay.do and parses the reply into a
 * UserDispinfoSkitReplayResponse holding a single skit object. Create stores type, and
 * RequestFactory forwards NetworkContext.baseURL to RequestFactory_Common. That method writes type
 * into the form when called and sets sessionExist true and ServerType SIM. ResponseFactory
 * supplies a response whose ParseResponse steps
 * ServerResponseParseHelper.ParseClass_UserDispinfoSkitReplayResponse and stores any thrown
 * exception with SetException.
 */
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine;

public class UserDispinfoSkitReplayRequest : ServerWebRequestFunctions
{

	public int type;

	private UserDispinfoSkitReplayRequest(int type)
  {
    ReqFactoryDelegate = new ServerWebRequestFunctions.ServerWebRequestFactoryDelegate(RequestFactory);
    RespFactoryDelegate = new ServerWebRequestFunctions.ServerResponseFactoryDelegate(ResponseFactory);

		this.type = type;
	}

  public static UserDispinfoSkitReplayRequest Create( int type)
    {
	  return new UserDispinfoSkitReplayRequest(type);
	}

  public ServerWebRequest RequestFactory_Common( ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL )
  {
    string url = stBaseURL  + "UserDispinfoSkitReplay.do";
    WWWForm wwwForm = new WWWForm();		

	// Read from the field at this point, not at Create, so if type is set to 2 after creation, "2"
	// is what gets sent.
	wwwForm.AddField("type",type.ToString());		

    ServerWebRequest request = new ServerWebRequest(url, wwwForm, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "UserDispinfoSkitReplay", funcs);

    request.sessionExist = true;

    request.ServerType = SERVER_TYPE.SIM;


		return request;
  }

  public ServerWebRequest RequestFactory(
    ServerResponseDelegate rspDelegate,
    ServerResponseDelegate rspErrDelegate,
    ServerWebAccessManager.ErrorMessageHandler errmsgHandler,
    ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
    ServerWebRequestFunctions funcs
    )
  {
    return this.RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL);
  }

  public static ServerWebResponse ResponseFactory()
  {
    return new UserDispinfoSkitReplayResponse();
  }
}


public class UserDispinfoSkitReplayResponse : ServerWebResponse
{

	public SSvSkit skit;



	public UserDispinfoSkitReplayResponse()
	{
		// Created up front so skit is non-null right after construction.
		this.skit = new SSvSkit();



		__type = "UserDispinfoSkitReplay";

	}



	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		IEnumerator routine = ServerResponseParseHelper.ParseClass_UserDispinfoSkitReplayResponse(dictionary, this);

		while( true )
		{
			bool result;
			try
			{
				// Only MoveNext is inside the try, since C# forbids yield return in a try with a
				// catch; a throw is kept through SetException and the loop stops.
				result = routine.MoveNext();
			}
			catch( Exception e )
			{
				this.SetException(e);
				break;
			}


			if( !result )	break;


			yield return routine;
		}

		yield break;
	}
}

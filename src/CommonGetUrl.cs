/*
 * Builds a form POST for common/GetUrl.do carrying check_code and is_android, and turns the reply
 * into a CommonGetUrlResponse holding several URL strings and a flag. Create makes a request whose
 * constructor binds the two factory delegates. When RequestFactory is later invoked,
 * RequestFactory_Common reads the current field values into a WWWForm, using
 * NetworkContext.rootURL as the base. ResponseFactory supplies a blank response, whose
 * ParseResponse steps ServerResponseParseHelper.ParseClass_CommonGetUrlResponse and records any
 * exception on the response instead of letting it escape.
 */
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine;

public class CommonGetUrlRequest : ServerWebRequestFunctions
{

	public string check_code;

	public int is_android;

	private CommonGetUrlRequest(string check_code, int is_android)
  {
    // The request factory is bound to this instance, so it reads this object's fields; the
    // response factory is static and needs no instance.
    ReqFactoryDelegate = new ServerWebRequestFunctions.ServerWebRequestFactoryDelegate(RequestFactory);
    RespFactoryDelegate = new ServerWebRequestFunctions.ServerResponseFactoryDelegate(ResponseFactory);

		this.check_code = check_code;

		this.is_android = is_android;
	}

  public static CommonGetUrlRequest Create( string check_code, int is_android)
    {
	  return new CommonGetUrlRequest(check_code, is_android);
	}

  public ServerWebRequest RequestFactory_Common( ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL )
  {
    // No separator is inserted, so the base string must already end with one; only this path adds
    // a common/ segment before the endpoint name.
    string url = stBaseURL  + "common/GetUrl.do";
    WWWForm wwwForm = new WWWForm();		

	wwwForm.AddField("check_code",check_code);		

	wwwForm.AddField("is_android",is_android.ToString());		

    ServerWebRequest request = new ServerWebRequest(url, wwwForm, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "CommonGetUrl", funcs);

    // Set to false, as in GetBaseData, while the shop, arena and skit requests set it to true.
    request.sessionExist = false;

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
    return this.RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.rootURL);
  }

  public static ServerWebResponse ResponseFactory()
  {
    return new CommonGetUrlResponse();
  }
}


public class CommonGetUrlResponse : ServerWebResponse
{

	public string asset_bundle_url;

	public string base_data_url;

	public string notice_url;

	public string help_url;

	public string enquete_url;

	public sbyte flag_dbrec_cl_err;



	public CommonGetUrlResponse()
	{
		this.asset_bundle_url = string.Empty;

		this.base_data_url = string.Empty;

		this.notice_url = string.Empty;

		this.help_url = string.Empty;

		this.enquete_url = string.Empty;

		this.flag_dbrec_cl_err = 0;



		__type = "CommonGetUrl";

	}



	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		IEnumerator routine = ServerResponseParseHelper.ParseClass_CommonGetUrlResponse(dictionary, this);

		while( true )
		{
			bool result;
			// MoveNext sits in its own try because C# does not allow yield return inside a try
			// that has a catch clause; on a throw the error is stored through SetException and the
			// loop ends, so the caller sees the enumeration finish rather than an exception.
			try
			{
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

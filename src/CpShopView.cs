/*
 * Requests CpShopView.do with an empty form against NetworkContext.baseURL and parses the reply
 * into a CpShopViewResponse holding one campain_info object. Create builds the request, whose
 * constructor binds RequestFactory and ResponseFactory as delegates. RequestFactory only forwards
 * to RequestFactory_Common with the base URL, and ParseResponse drives the parse helper step by
 * step, storing any exception on the response.
 */
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine;

public class CpShopViewRequest : ServerWebRequestFunctions
{

	private CpShopViewRequest()
  {
    ReqFactoryDelegate = new ServerWebRequestFunctions.ServerWebRequestFactoryDelegate(RequestFactory);
    RespFactoryDelegate = new ServerWebRequestFunctions.ServerResponseFactoryDelegate(ResponseFactory);

	}

  public static CpShopViewRequest Create()
    {
	  return new CpShopViewRequest();
	}

  public ServerWebRequest RequestFactory_Common( ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL )
  {
    string url = stBaseURL  + "CpShopView.do";
    // No fields are added; the form is passed to ServerWebRequest empty.
    WWWForm wwwForm = new WWWForm();		

    ServerWebRequest request = new ServerWebRequest(url, wwwForm, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "CpShopView", funcs);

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
    return new CpShopViewResponse();
  }
}

public class CpShopViewResponse : ServerWebResponse
{

	public SSvShopCampaignInfo campain_info;



	public CpShopViewResponse()
	{
		// Created up front so campain_info is non-null even if parsing never assigns it.
		this.campain_info = new SSvShopCampaignInfo();



		__type = "CpShopView";

	}



	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		IEnumerator routine = ServerResponseParseHelper.ParseClass_CpShopViewResponse(dictionary, this);

		while( true )
		{
			bool result;
			try
			{
				// A throw from the helper is caught here and ends the loop after SetException, so
				// ParseResponse itself never throws from the helper's steps.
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

/*
 * Requests ShopSelect.do with an empty form against NetworkContext.baseURL and parses the reply
 * into a ShopSelectResponse with a resource object and a catalogs array. Create builds the
 * request, and its constructor binds the factory delegates. RequestFactory forwards to
 * RequestFactory_Common with the base URL, and that method sets sessionExist true and ServerType
 * SIM. ParseResponse steps the parse helper and stores any exception on the response.
 */
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine;

public class ShopSelectRequest : ServerWebRequestFunctions
{

	private ShopSelectRequest()
  {
    ReqFactoryDelegate = new ServerWebRequestFunctions.ServerWebRequestFactoryDelegate(RequestFactory);
    RespFactoryDelegate = new ServerWebRequestFunctions.ServerResponseFactoryDelegate(ResponseFactory);

	}

  public static ShopSelectRequest Create()
    {
	  return new ShopSelectRequest();
	}

  public ServerWebRequest RequestFactory_Common( ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL )
  {
    string url = stBaseURL  + "ShopSelect.do";
    // No fields are added, so the form goes to ServerWebRequest empty, as in CpShopViewRequest.
    WWWForm wwwForm = new WWWForm();		

    ServerWebRequest request = new ServerWebRequest(url, wwwForm, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "ShopSelect", funcs);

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
    return new ShopSelectResponse();
  }
}


public class ShopSelectResponse : ServerWebResponse
{

	public SSvResourceInfo resource;

	public SSvCpShopCatalog[] catalogs;



	public ShopSelectResponse()
	{
		// resource is created up front and catalogs left null, so only catalogs needs a null check
		// before parsing has filled it.
		this.resource = new SSvResourceInfo();

		this.catalogs = null;



		__type = "ShopSelect";

	}



	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		IEnumerator routine = ServerResponseParseHelper.ParseClass_ShopSelectResponse(dictionary, this);

		while( true )
		{
			bool result;
			try
			{
				// An exception here is recorded with SetException and ends the loop instead of
				// escaping ParseResponse.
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

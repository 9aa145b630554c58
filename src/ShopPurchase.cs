/*
 * Posts one id to ShopPurchase.do and parses the reply into a ShopPurchaseResponse holding a
 * resource object, a catalogs array and three ints. The constructor binds RequestFactory and
 * ResponseFactory as delegates. RequestFactory gives RequestFactory_Common NetworkContext.baseURL,
 * and that method builds the form from id when it runs, with sessionExist true and ServerType SIM.
 * ParseResponse advances the matching parse helper and records any exception via SetException.
 */
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine;

public class ShopPurchaseRequest : ServerWebRequestFunctions
{

	public int id;

	private ShopPurchaseRequest(int id)
  {
    ReqFactoryDelegate = new ServerWebRequestFunctions.ServerWebRequestFactoryDelegate(RequestFactory);
    RespFactoryDelegate = new ServerWebRequestFunctions.ServerResponseFactoryDelegate(ResponseFactory);

		this.id = id;
	}

  public static ShopPurchaseRequest Create( int id)
    {
	  return new ShopPurchaseRequest(id);
	}

  public ServerWebRequest RequestFactory_Common( ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL )
  {
    string url = stBaseURL  + "ShopPurchase.do";
    WWWForm wwwForm = new WWWForm();		

	// Sent as decimal text, e.g. id 7 becomes "7"; no check is made on the value here.
	wwwForm.AddField("id",id.ToString());		

    ServerWebRequest request = new ServerWebRequest(url, wwwForm, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "ShopPurchase", funcs);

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
    return new ShopPurchaseResponse();
  }
}


public class ShopPurchaseResponse : ServerWebResponse
{

	/// <summary>
	/// resource and catalogs have the same types as in ShopSelectResponse; the three ints here
	/// start at 0.
	/// </summary>
	public SSvResourceInfo resource;

	public SSvCpShopCatalog[] catalogs;

	public int shopitem_id;

	public int cp_use;

	public int cp_remain;



	public ShopPurchaseResponse()
	{
		this.resource = new SSvResourceInfo();

		// Null, unlike resource, so test it before indexing.
		this.catalogs = null;

		this.shopitem_id = 0;

		this.cp_use = 0;

		this.cp_remain = 0;



		__type = "ShopPurchase";

	}



	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		IEnumerator routine = ServerResponseParseHelper.ParseClass_ShopPurchaseResponse(dictionary, this);

		while( true )
		{
			bool result;
			try
			{
				// Any exception from the helper is caught here and stored with SetException,
				// ending the loop without rethrowing.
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

/*
 * Builds the request for InventoryDepotTownTileView from a page number and a filter and names
 * InventoryDepotTownTileViewResponse as its reply. Create is the only way in, since the
 * constructor is private. The constructor wires RequestFactory and ResponseFactory into the base
 * delegates, and RequestFactory supplies NetworkContext.baseURL to RequestFactory_Common.
 */
using System;

public class InventoryDepotTownTileViewRequest : ServerWebRequestFunctions {
	//フィールド
	public Int32 page;
	public Int32 filter;
	//コンストラクタ
	private InventoryDepotTownTileViewRequest(Int32 page, Int32 filter) : base() {
		// RequestFactory is bound to this instance, so page and filter are read when it runs, not
		// when Create is called.
		this.ReqFactoryDelegate = new ServerWebRequestFunctions.ServerWebRequestFactoryDelegate(this.RequestFactory);
		this.RespFactoryDelegate = new ServerWebRequestFunctions.ServerResponseFactoryDelegate(ResponseFactory);
		this.page = page;
		this.filter = filter;
	}
	//生成メソッド
	public static InventoryDepotTownTileViewRequest Create(Int32 page, Int32 filter) {
		return new InventoryDepotTownTileViewRequest(page, filter);
	}
	//リクエストを生成
	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL) {
		//ベースURLを生成
		string URI = stBaseURL + "InventoryDepotTownTileView.do";

		//POSTパラメータを生成
		UnityEngine.WWWForm _WWWForm = new UnityEngine.WWWForm();
		// Fields go in the order page then filter, each as a decimal string; for example, page 3
		// and filter 0 give page=3 and filter=0.
		_WWWForm.AddField("page", page.ToString());
		_WWWForm.AddField("filter", filter.ToString());


ServerWebRequest req = new ServerWebRequest(URI, _WWWForm, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "InventoryDepotTownTileView", funcs);
		req.sessionExist = true;
		req.ServerType = SERVER_TYPE.SIM;
		return req;
	}
	//リクエストを生成
	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs) {
		return this.RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL);
	}
	//レスポンスを生成
	public static ServerWebResponse ResponseFactory() {
		return new InventoryDepotTownTileViewResponse();
	}
}

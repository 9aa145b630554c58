/*
 * Builds the request for the InventoryDepotTownTileSell endpoint and pairs it with its response
 * type. Create calls the private constructor, which stores uniq_id, filter and page and registers
 * RequestFactory and ResponseFactory as the base class delegates. When RequestFactory runs it
 * passes NetworkContext.baseURL to RequestFactory_Common, which turns the three fields into form
 * fields.
 */
using System;

public class InventoryDepotTownTileSellRequest : ServerWebRequestFunctions {
	//フィールド
	public Int64 uniq_id;
	public Int32 filter;
	public Int32 page;
	//コンストラクタ
	private InventoryDepotTownTileSellRequest(Int64 uniq_id, Int32 filter, Int32 page) : base() {
		// The delegate captures this, not the field values, so the fields are read only when the
		// request is built, and changes made after Create still reach the form.
		this.ReqFactoryDelegate = new ServerWebRequestFunctions.ServerWebRequestFactoryDelegate(this.RequestFactory);
		this.RespFactoryDelegate = new ServerWebRequestFunctions.ServerResponseFactoryDelegate(ResponseFactory);
		this.uniq_id = uniq_id;
		this.filter = filter;
		this.page = page;
	}
	//生成メソッド
	public static InventoryDepotTownTileSellRequest Create(Int64 uniq_id, Int32 filter, Int32 page) {
		return new InventoryDepotTownTileSellRequest(uniq_id, filter, page);
	}
	//リクエストを生成
	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL) {
		//ベースURLを生成
		string URI = stBaseURL + "InventoryDepotTownTileSell.do";

		//POSTパラメータを生成
		UnityEngine.WWWForm _WWWForm = new UnityEngine.WWWForm();
		_WWWForm.AddField("uniq_id", uniq_id.ToString());
		_WWWForm.AddField("filter", filter.ToString());
		_WWWForm.AddField("page", page.ToString());


// The URI is plain concatenation with no separator added, so a base of B/ gives
// B/InventoryDepotTownTileSell.do. The name string here is the same as the response's __type.
ServerWebRequest req = new ServerWebRequest(URI, _WWWForm, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "InventoryDepotTownTileSell", funcs);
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
		return new InventoryDepotTownTileSellResponse();
	}
}

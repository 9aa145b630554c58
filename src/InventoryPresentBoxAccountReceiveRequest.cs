/*
 * Builds the request for InventoryPresentBoxAccountReceive, which sends filter_world, page, type
 * and a single present_id, and pairs it with InventoryPresentBoxAccountReceiveResponse. The
 * private constructor, used through Create, saves the four values and registers RequestFactory and
 * ResponseFactory as the base delegates. RequestFactory supplies NetworkContext.baseURL to
 * RequestFactory_Common, which builds the form and the ServerWebRequest.
 */
using System;

public class InventoryPresentBoxAccountReceiveRequest : ServerWebRequestFunctions {
	//フィールド
	public Int32 filter_world;
	public Int32 page;
	public Int32 type;
	public Int64 present_id;
	//コンストラクタ
	private InventoryPresentBoxAccountReceiveRequest(Int32 filter_world, Int32 page, Int32 type, Int64 present_id) : base() {
		// The delegates are assigned first, but they read the fields only later, so the order of
		// assignments here does not matter.
		this.ReqFactoryDelegate = new ServerWebRequestFunctions.ServerWebRequestFactoryDelegate(this.RequestFactory);
		this.RespFactoryDelegate = new ServerWebRequestFunctions.ServerResponseFactoryDelegate(ResponseFactory);
		this.filter_world = filter_world;
		this.page = page;
		this.type = type;
		this.present_id = present_id;
	}
	//生成メソッド
	public static InventoryPresentBoxAccountReceiveRequest Create(Int32 filter_world, Int32 page, Int32 type, Int64 present_id) {
		return new InventoryPresentBoxAccountReceiveRequest(filter_world, page, type, present_id);
	}
	//リクエストを生成
	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL) {
		//ベースURLを生成
		string URI = stBaseURL + "InventoryPresentBoxAccountReceive.do";

		//POSTパラメータを生成
		UnityEngine.WWWForm _WWWForm = new UnityEngine.WWWForm();
		_WWWForm.AddField("filter_world", filter_world.ToString());
		_WWWForm.AddField("page", page.ToString());
		_WWWForm.AddField("type", type.ToString());
		// present_id is an Int64, so its full value is written as a decimal string; 9000000000
		// gives present_id=9000000000, a number that would not fit an Int32.
		_WWWForm.AddField("present_id", present_id.ToString());


// The name passed here, InventoryPresentBoxAccountReceive, is the same string the response sets as
// __type.
ServerWebRequest req = new ServerWebRequest(URI, _WWWForm, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "InventoryPresentBoxAccountReceive", funcs);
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
		return new InventoryPresentBoxAccountReceiveResponse();
	}
}

/*
 * Builds the request for InventoryPresentBoxAccountView and pairs it with
 * InventoryPresentBoxAccountViewResponse. Create reaches the private constructor, which keeps
 * filter_world, viewtype_world and page and sets the base delegates to RequestFactory and
 * ResponseFactory. RequestFactory passes NetworkContext.baseURL to RequestFactory_Common, which
 * adds the endpoint name and the three form fields.
 */
using System;

public class InventoryPresentBoxAccountViewRequest : ServerWebRequestFunctions {
	//フィールド
	public Int32 filter_world;
	public Int32 viewtype_world;
	public Int32 page;
	//コンストラクタ
	private InventoryPresentBoxAccountViewRequest(Int32 filter_world, Int32 viewtype_world, Int32 page) : base() {
		this.ReqFactoryDelegate = new ServerWebRequestFunctions.ServerWebRequestFactoryDelegate(this.RequestFactory);
		this.RespFactoryDelegate = new ServerWebRequestFunctions.ServerResponseFactoryDelegate(ResponseFactory);
		this.filter_world = filter_world;
		this.viewtype_world = viewtype_world;
		this.page = page;
	}
	//生成メソッド
	public static InventoryPresentBoxAccountViewRequest Create(Int32 filter_world, Int32 viewtype_world, Int32 page) {
		return new InventoryPresentBoxAccountViewRequest(filter_world, viewtype_world, page);
	}
	//リクエストを生成
	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL) {
		//ベースURLを生成
		string URI = stBaseURL + "InventoryPresentBoxAccountView.do";

		//POSTパラメータを生成
		UnityEngine.WWWForm _WWWForm = new UnityEngine.WWWForm();
		// Fields are added in a fixed order (filter_world, viewtype_world, page), each as a
		// decimal string, so filter_world 1, viewtype_world 0 and page 2 post 1, 0 and 2.
		_WWWForm.AddField("filter_world", filter_world.ToString());
		_WWWForm.AddField("viewtype_world", viewtype_world.ToString());
		_WWWForm.AddField("page", page.ToString());


// The URI is the base URL with InventoryPresentBoxAccountView.do appended directly, so the base
// must already end with its separator.
ServerWebRequest req = new ServerWebRequest(URI, _WWWForm, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "InventoryPresentBoxAccountView", funcs);
		req.sessionExist = true;
		req.ServerType = SERVER_TYPE.SIM;
		return req;
	}
	//リクエストを生成
	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs) {
		// RequestFactory_Common accepts any base URL; this overload fixes it to
		// NetworkContext.baseURL.
		return this.RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL);
	}
	//レスポンスを生成
	public static ServerWebResponse ResponseFactory() {
		return new InventoryPresentBoxAccountViewResponse();
	}
}

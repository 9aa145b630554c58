/*
 * Builds the request for InventoryPresentBoxWorldSell, which sends filter_world, viewtype_world,
 * page and the ids in present_id_array, and pairs it with InventoryPresentBoxWorldSellResponse.
 * The private constructor, reached through Create, stores the values and sets RequestFactory and
 * ResponseFactory as base delegates. RequestFactory supplies NetworkContext.baseURL to
 * RequestFactory_Common, which builds the form and the ServerWebRequest.
 */
using System;

public class InventoryPresentBoxWorldSellRequest : ServerWebRequestFunctions {
	//フィールド
	public Int32 filter_world;
	public Int32 viewtype_world;
	public Int32 page;
	public Int64[] present_id_array;
	//コンストラクタ
	private InventoryPresentBoxWorldSellRequest(Int32 filter_world, Int32 viewtype_world, Int32 page, Int64[] present_id_array) : base() {
		this.ReqFactoryDelegate = new ServerWebRequestFunctions.ServerWebRequestFactoryDelegate(this.RequestFactory);
		this.RespFactoryDelegate = new ServerWebRequestFunctions.ServerResponseFactoryDelegate(ResponseFactory);
		this.filter_world = filter_world;
		this.viewtype_world = viewtype_world;
		this.page = page;
		this.present_id_array = present_id_array;
	}
	//生成メソッド
	public static InventoryPresentBoxWorldSellRequest Create(Int32 filter_world, Int32 viewtype_world, Int32 page, Int64[] present_id_array) {
		return new InventoryPresentBoxWorldSellRequest(filter_world, viewtype_world, page, present_id_array);
	}
	//リクエストを生成
	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL) {
		//ベースURLを生成
		string URI = stBaseURL + "InventoryPresentBoxWorldSell.do";

		//POSTパラメータを生成
		UnityEngine.WWWForm _WWWForm = new UnityEngine.WWWForm();
		_WWWForm.AddField("filter_world", filter_world.ToString());
		_WWWForm.AddField("viewtype_world", viewtype_world.ToString());
		_WWWForm.AddField("page", page.ToString());
		// Null and empty arrays both leave the ids out; the length check only skips an empty loop,
		// which would add nothing anyway.
		if (present_id_array != null) {
			int _cntTemp = present_id_array.Length;
			if (_cntTemp > 0) {
				// There is one field per id, all under the name present_id_array, in array order,
				// so an array of three ids adds three fields with the same name.
				foreach (Int64 var in present_id_array) {
					_WWWForm.AddField("present_id_array", var.ToString());
				}
			}
		}


// The ids are read here, when the request is built, from the array the caller passed, which the
// constructor stored without copying.
ServerWebRequest req = new ServerWebRequest(URI, _WWWForm, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "InventoryPresentBoxWorldSell", funcs);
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
		return new InventoryPresentBoxWorldSellResponse();
	}
}

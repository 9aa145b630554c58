/**
 * 
 * @file  MixSupporterLevelGrowRequest.cs
 * @brief [強化]（支援キャラにEXPを振る場合のみ）のBuilder
 * @date  2014/3/26
 * 
 **/

public class MixSupporterLevelGrowRequest : ServerWebRequestFunctions
{
	/* members */
	public long base_uniq_id;
	/// <summary>
	/// The id arrays are held by reference, so the form reflects their contents at the time
	/// RequestFactory_Common runs, not at Create.
	/// </summary>
	public long[] supporter_uniq_id_list;
	public long[] pilot_uniq_id_list;
	public long[] supporter_present_id_list;
	public long[] pilot_present_id_list;
	public int add_type;
	public int price_type;
	
	/* constructor */
	private MixSupporterLevelGrowRequest(long base_uniq_id, long[] supporter_uniq_id_list, long[] pilot_uniq_id_list, long[] supporter_present_id_list, long[] pilot_present_id_list, int add_type, int price_type) {
		// Puts this instance's factories into the inherited delegates and keeps all seven
		// arguments for the form.
		this.ReqFactoryDelegate = RequestFactory;
		this.RespFactoryDelegate = ResponseFactory;
		this.base_uniq_id = base_uniq_id;
		this.supporter_uniq_id_list = supporter_uniq_id_list;
		this.pilot_uniq_id_list = pilot_uniq_id_list;
		this.supporter_present_id_list = supporter_present_id_list;
		this.pilot_present_id_list = pilot_present_id_list;
		this.add_type = add_type;
		this.price_type = price_type;
	}

	/* functions */
	public static MixSupporterLevelGrowRequest Create(long base_uniq_id, long[] supporter_uniq_id_list, long[] pilot_uniq_id_list, long[] supporter_present_id_list, long[] pilot_present_id_list, int add_type, int price_type)
	{
		// Create is the only public route to an instance, because the constructor is private.
		return new MixSupporterLevelGrowRequest (base_uniq_id, supporter_uniq_id_list, pilot_uniq_id_list, supporter_present_id_list, pilot_present_id_list, add_type, price_type);
	}		

	/// <summary>
	/// Builds a POST to MixSupporterLevelGrow.do with base_uniq_id first, then any list entries,
	/// then add_type and price_type.
	/// </summary>
	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		//Create url
		string		url			= stBaseURL + "MixSupporterLevelGrow.do";
		
		//Create form
		UnityEngine.WWWForm		form		= new UnityEngine.WWWForm();
		form.AddField("base_uniq_id", base_uniq_id.ToString());
		// Null and empty arrays both leave their field out. A non-empty array repeats the field
		// once per element in array order, so {3, 8, 8} sends three supporter_uniq_id_list fields,
		// with the duplicate kept.
		if (supporter_uniq_id_list != null && supporter_uniq_id_list.Length > 0) {
			foreach (long v in supporter_uniq_id_list) {
				form.AddField("supporter_uniq_id_list", v.ToString());
			}
		}
		if (pilot_uniq_id_list != null && pilot_uniq_id_list.Length > 0) {
			foreach (long v in pilot_uniq_id_list) {
				form.AddField("pilot_uniq_id_list", v.ToString());
			}
		}
		if (supporter_present_id_list != null && supporter_present_id_list.Length > 0) {
			foreach (long v in supporter_present_id_list) {
				form.AddField("supporter_present_id_list", v.ToString());
			}
		}
		// Like the other three lists, pilot_present_id_list is sent only when it has at least one
		// element.
		if (pilot_present_id_list != null && pilot_present_id_list.Length > 0) {
			foreach (long v in pilot_present_id_list) {
				form.AddField("pilot_present_id_list", v.ToString());
			}
		}
		// These two type fields are written on every request, whatever the lists hold.
		form.AddField("add_type", add_type.ToString());
		form.AddField("price_type", price_type.ToString());

		//Create request
		ServerWebRequest		req			= new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "MixSupporterLevelGrow", funcs);
		// The request needs a session and is sent to the SIM server type.
		req.sessionExist = true;
		req.ServerType = SERVER_TYPE.SIM;
		return req;
	}

	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs)
	{
		// Calls the shared builder with NetworkContext.baseURL as the base.
		return RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.baseURL);
	}

	public static ServerWebResponse ResponseFactory()
	{
		// Supplies an empty MixSupporterLevelGrowResponse for the reply.
		return new MixSupporterLevelGrowResponse();
	}

}

/* End of File */

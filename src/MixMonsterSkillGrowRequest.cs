/*
 * Sends a skill-grow mix for one base unit. Create stores the base unique id, two lists of
 * material ids, the add type, the skill id and position, and the price type. The private
 * constructor binds the base delegates. RequestFactory_Common writes the scalars as single fields
 * and each list as repeated fields under one name, then posts to MixMonsterSkillGrow.do. The reply
 * is built by ResponseFactory as a MixMonsterSkillGrowResponse.
 */
using UnityEngine;

public class MixMonsterSkillGrowRequest : ServerWebRequestFunctions
{
	public long base_uniq_id;
	/// <summary>
	/// The array is held by reference, so changes the caller makes before the request is built will
	/// show up in the form.
	/// </summary>
	public long[] add_uniq_id_list;
	public long[] add_present_id_list;
	public int add_type;
	public int skill_id;
	public int skill_pos;
	public int price_type;
	
	private MixMonsterSkillGrowRequest(long base_uniq_id,long[] add_uniq_id_list,long[] add_present_id_list,int add_type,int skill_id,int skill_pos,int price_type)
	{
		ReqFactoryDelegate = new ServerWebRequestFactoryDelegate(RequestFactory);
		RespFactoryDelegate = new ServerResponseFactoryDelegate(ResponseFactory);
		this.base_uniq_id = base_uniq_id;
		this.add_uniq_id_list = add_uniq_id_list;
		this.add_present_id_list = add_present_id_list;
		this.add_type = add_type;
		this.skill_id = skill_id;
		this.skill_pos = skill_pos;
		this.price_type = price_type;
	}
	
	public static MixMonsterSkillGrowRequest Create(long base_uniq_id,long[] add_uniq_id_list,long[] add_present_id_list,int add_type,int skill_id,int skill_pos,int price_type)
	{
		MixMonsterSkillGrowRequest request = new MixMonsterSkillGrowRequest(base_uniq_id,add_uniq_id_list,add_present_id_list,add_type,skill_id,skill_pos,price_type);
		return request;
	}
	
	public ServerWebRequest RequestFactory_Common(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL)
	{
		string url = stBaseURL + "MixMonsterSkillGrow.do";
		WWWForm form = new WWWForm();
		form.AddField("base_uniq_id",base_uniq_id.ToString());
		int index_add_uniq_id_list;
		// A null or empty list adds no field at all, so the server sees the key as absent rather
		// than empty.
		if(add_uniq_id_list != null && add_uniq_id_list.Length > 0)
		{
			for(index_add_uniq_id_list = 0; index_add_uniq_id_list < add_uniq_id_list.Length; ++index_add_uniq_id_list)
	    	{
				// Each element becomes its own field with the same name. For example, {5, 9}
				// yields add_uniq_id_list=5 and add_uniq_id_list=9, in array order.
				form.AddField("add_uniq_id_list",add_uniq_id_list[index_add_uniq_id_list].ToString());
	    	}
		}
		int index_add_present_id_list;
		// Follows the same rule as the first list: null or zero length sends nothing.
		if(add_present_id_list != null && add_present_id_list.Length > 0)
		{
			for(index_add_present_id_list = 0; index_add_present_id_list < add_present_id_list.Length; ++index_add_present_id_list)
	    	{
				form.AddField("add_present_id_list",add_present_id_list[index_add_present_id_list].ToString());
	    	}
		}
		// These four scalars are added after both lists, so the list fields come before them in
		// the form.
		form.AddField("add_type",add_type.ToString());
		form.AddField("skill_id",skill_id.ToString());
		form.AddField("skill_pos",skill_pos.ToString());
		form.AddField("price_type",price_type.ToString());
		ServerWebRequest request = new ServerWebRequest(url, form, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "MixMonsterSkillGrow", funcs);
		request.sessionExist = true;
		request.ServerType = SERVER_TYPE.SIM;
		return request;
	}
	
	public ServerWebRequest RequestFactory(ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs)
	{
		// Builds the request against NetworkContext.baseURL.
		return RequestFactory_Common(rspDelegate,rspErrDelegate,errmsgHandler,errmsgHandlerFatal,funcs,NetworkContext.baseURL);
	}

	public static ServerWebResponse ResponseFactory()
	{
		return new MixMonsterSkillGrowResponse();
	}
}

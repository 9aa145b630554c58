/*
 * Wraps the action-play server requests that these screens use. Each method builds a typed
 * request, passes it to ConnectBase.Request with a handler, and returns Request's result. The
 * handler calls responseAction only when the call succeeded, responseAction is not null and the
 * response has the expected type; otherwise it calls errorAction if one is given. The two
 * GetRegulation overloads are told apart by the response delegate's type: one covers the regular
 * request and the other the tutorial one.
 */
using UnityEngine;

public class ActionConnect : ConnectBase
{
	/// <summary>
	/// order_rank is sent with a second argument fixed at 0.
	/// </summary>
	public bool SearchRoom(int order_rank, System.Action<ActplayRoomSelectResponse> responseAction, System.Action errorAction){
		System.Action<bool,ServerWebResponse> action = (success, response) => {
			// A null responseAction sends even a successful reply to errorAction, because the
			// check falls through to the else branch.
			if(responseAction != null && success == true && response is ActplayRoomSelectResponse){
				responseAction(response as ActplayRoomSelectResponse);
			}
			else if(errorAction != null){
				errorAction();
			}
		};
		return Request( ActplayRoomSelectRequest.Create(order_rank , 0) , action ,true);
	}
	
	public bool ChangeMobileSuit(int ms_id, System.Action<ActplayMsChangeExecResponse> responseAction, System.Action errorAction)
	{
		System.Action<bool, ServerWebResponse> action = (success, response) => {
			if(responseAction != null && success == true && response is ActplayMsChangeExecResponse){
				responseAction(response as ActplayMsChangeExecResponse);
			}
			else if(errorAction != null){
				errorAction();
			}
		};
		return Request( ActplayMsChangeExecRequest.Create(ms_id) , action ,true);
	}
	
	public bool PurchaseMobileSuit(int ms_id, System.Action<ActplayMsPurchaseExecResponse> responseAction, System.Action errorAction)
	{
		System.Action<bool, ServerWebResponse> action = (success, response) => {
			if(responseAction != null && success == true && response is ActplayMsPurchaseExecResponse){
				responseAction(response as ActplayMsPurchaseExecResponse);
			}
			else if(errorAction != null){
				errorAction();
			}
		};
		return Request( ActplayMsPurchaseExecRequest.Create(ms_id) , action ,true);
	}

	/// <summary>
	/// ms_id and use_point are forwarded unchanged, with no range check here.
	/// </summary>
	public bool ActplayPointExpConvert(int ms_id, int use_point, System.Action<ActplayPointExpConvertResponse> responseAction, System.Action errorAction)
	{
		System.Action<bool, ServerWebResponse> action = (success, response) => {
			if(responseAction != null && success == true && response is ActplayPointExpConvertResponse){
				responseAction(response as ActplayPointExpConvertResponse);
			}
			else if(errorAction != null){
				errorAction();
			}
		};
		return Request( ActplayPointExpConvertRequest.Create(ms_id, use_point) , action ,true);
	}

	/// <summary>
	/// Six skill slots, each made of an id and a type, are forwarded in slot order.
	/// </summary>
	public bool SetSkill(int ms_id, int skill_1_id,int skill_1_type,int skill_2_id,int skill_2_type,int skill_3_id,int skill_3_type,int skill_4_id,int skill_4_type,int skill_5_id,int skill_5_type, int skill_6_id, int skill_6_type, System.Action<ActplaySkillSetExecResponse> responseAction, System.Action errorAction)
	{
		System.Action<bool, ServerWebResponse> action = (success, response) => {
			if(responseAction != null && success == true && response is ActplaySkillSetExecResponse){
				responseAction(response as ActplaySkillSetExecResponse);
			}
			else if(errorAction != null){
				errorAction();
			}
		};
		return Request( ActplaySkillSetExecRequest.Create(ms_id, skill_1_id, skill_1_type, skill_2_id, skill_2_type, skill_3_id, skill_3_type, skill_4_id, skill_4_type, skill_5_id, skill_5_type, skill_6_id, skill_6_type) , action ,true);
	}

	public bool GetMissionRewardList(int mission_id, System.Action<ActplayMissionRewardListResponse> responseAction, System.Action errorAction)
	{
		System.Action<bool, ServerWebResponse> action = (success, response) => {
			if(responseAction != null && success == true && response is ActplayMissionRewardListResponse){
				responseAction(response as ActplayMissionRewardListResponse);
			}
			else if(errorAction != null){
				errorAction();
			}
		};
		// The briefing reward button uses this, and its handlers clear m_Connect on both outcomes.
		return Request( ActplayMissionRewardListRequest.Create(mission_id) , action ,true);
	}
	
	public bool GetRegulation(System.Action<ActplayRegulationResponse> responseAction, System.Action errorAction)
	{
		System.Action<bool, ServerWebResponse> action = (success, response) => {
			if(responseAction != null && success == true && response is ActplayRegulationResponse){
				responseAction(response as ActplayRegulationResponse);
			}
			else if(errorAction != null){
				errorAction();
			}
		};
		return Request( ActplayRegulationRequest.Create() , action ,true);
	}

	/// <summary>
	/// A lambda with an untyped parameter can match both overloads, so ActionBriefingMain passes a
	/// declared Action&lt;ActplayRegulationResponse&gt;.
	/// </summary>
	public bool GetRegulation(System.Action<Tutorial2ActplayRegulationResponse> responseAction, System.Action errorAction)
	{
		System.Action<bool, ServerWebResponse> action = (success, response) => {
			if(responseAction != null && success == true && response is Tutorial2ActplayRegulationResponse){
				responseAction(response as Tutorial2ActplayRegulationResponse);
			}
			else if(errorAction != null){
				errorAction();
			}
		};
		return Request( Tutorial2ActplayRegulationRequest.Create() , action ,true);
	}
	
}

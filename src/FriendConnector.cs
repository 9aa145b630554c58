/*
 * Client calls for the friend feature. Each method builds one request object, sends it through the
 * inherited Request with the flag true, and returns Request's result unchanged. The callback
 * invokes successAction on success and errorAction otherwise, skipping either when null.
 * Data-returning methods cast the response with as, so a response of another type reaches
 * successAction as null.
 */
using System;

public class FriendConnector : ConnectBase
{
	/// <summary>
	/// Takes no arguments; successAction receives the response as FriendListResponse.
	/// </summary>
	public bool RequestFriendList(System.Action<FriendListResponse> successAction, System.Action errorAction)
	{			
       return Request(
			
			FriendListRequest.Create(),
			(bool success, ServerWebResponse response) =>
			{
				if (success)
				{
					if (successAction != null)
					{
						successAction(response as FriendListResponse);
					}
				}
				else
				{
					if (errorAction != null)
					{
						errorAction();
					}
				}
			},
			true);
	}

	
	/// <summary>
	/// Same pattern with FriendRequestRequest and FriendRequestResponse; no arguments are sent.
	/// </summary>
	public bool RequestFriendRequestList(
		System.Action<FriendRequestResponse> successAction, System.Action errorAction)
	{
       return Request(
			FriendRequestRequest.Create(),
			(bool success, ServerWebResponse response) =>
			{
				if (success)
				{
					if (successAction != null)
					{
						successAction(response as FriendRequestResponse);
					}
				}
				else
				{
					if (errorAction != null)
					{
						errorAction();
					}
				}
			},
			true);
	}
	
	/// <summary>
	/// Same pattern with FriendNotificationRequest; successAction receives a
	/// FriendNotificationResponse or null.
	/// </summary>
	public bool RequestFriendNotification(
		System.Action<FriendNotificationResponse> successAction, System.Action errorAction)
	{
       return Request(
			FriendNotificationRequest.Create(),
			(bool success, ServerWebResponse response) =>
			{
				if (success)
				{
					if (successAction != null)
					{
						successAction(response as FriendNotificationResponse);
					}
				}
				else
				{
					if (errorAction != null)
					{
						errorAction();
					}
				}
			},
			true);
	}
	
	/// <summary>
	/// Forwards friend_code and tgt_user_id to FriendReqMessageRequest.Create in that order; the
	/// typed response goes to successAction.
	/// </summary>
	public bool RequestFriendReqMessage(string friend_code, int tgt_user_id,
		System.Action<FriendReqMessageResponse> successAction, System.Action errorAction)
	{
       return Request(
			FriendReqMessageRequest.Create ( friend_code, tgt_user_id ),
			(bool success, ServerWebResponse response) =>
			{
				if (success)
				{
					if (successAction != null)
					{
						successAction(response as FriendReqMessageResponse);
					}
				}
				else
				{
					if (errorAction != null)
					{
						errorAction();
					}
				}
			},
			true);
	}
	
	/// <summary>
	/// Forwards name and world_id to FriendProfileRequest.Create; successAction gets the response
	/// as FriendProfileResponse.
	/// </summary>
	public bool RequestFriendProfile(string name, int world_id, 
		System.Action<FriendProfileResponse> successAction, System.Action errorAction)
	{
		return Request(
			FriendProfileRequest.Create ( name, world_id ),
			(bool success, ServerWebResponse response) =>
			{
				if (success)
				{
					if (successAction != null)
					{
						successAction(response as FriendProfileResponse);
					}
				}
				else
				{
					if (errorAction != null)
					{
						errorAction();
					}
				}
			},
			true);
	}
	
	/// <summary>
	/// No arguments; successAction gets the response as FriendPointResponse.
	/// </summary>
	public bool RequestFriendPoint(System.Action<FriendPointResponse> successAction, System.Action errorAction)
	{
		return Request(
			FriendPointRequest.Create ( ),
			(bool success, ServerWebResponse response) =>
			{
				if (success)
				{
					if (successAction != null)
					{
						successAction(response as FriendPointResponse);
					}
				}
				else
				{
					if (errorAction != null)
					{
						errorAction();
					}
				}
			},
			true);
	}
	
	/// <summary>
	/// Completion-only call: the response object is ignored and successAction takes no argument.
	/// </summary>
	public bool RequestFriendSendMessage(string friend_id, string message,
		System.Action successAction, System.Action errorAction)
	{
		return Request(
			FriendSendMessageRequest.Create(friend_id, message),
			(bool success, ServerWebResponse response) =>
			{
				if (success)
				{
					if (successAction != null)
					{
						successAction();
					}
				}
				else
				{
					if (errorAction != null)
					{
						errorAction();
					}
				}
			},
			true);
	}
	
	/// <summary>
	/// Identifies the target by the long uniq_id; like the other completion-only calls, any
	/// response content is dropped.
	/// </summary>
	public bool RequestFriendDeleteMessage(long uniq_id,
		System.Action successAction, System.Action errorAction)
	{
		return Request(
			FriendDeleteMessageRequest.Create(uniq_id),
			(bool success, ServerWebResponse response) =>
			{
				if (success)
				{
					if (successAction != null)
					{
						successAction();
					}
				}
				else
				{
					if (errorAction != null)
					{
						errorAction();
					}
				}
			},
			true);
	}
	
	/// <summary>
	/// Takes a string friend_id, unlike RequestFriendReqCancel, which takes a long uniq_id;
	/// completion only.
	/// </summary>
	public bool RequestFriendCancel(string friend_id,
		System.Action successAction, System.Action errorAction)
	{
		return Request(
			FriendCancelRequest.Create(friend_id),
			(bool success, ServerWebResponse response) =>
			{
				if (success)
				{
					if (successAction != null)
					{
						successAction();
					}
				}
				else
				{
					if (errorAction != null)
					{
						errorAction();
					}
				}
			},
			true);
	}
	
	/// <summary>
	/// Keyed by the long uniq_id; completion only.
	/// </summary>
	public bool RequestFriendReqCancel(long uniq_id,
		System.Action successAction, System.Action errorAction)
	{
		return Request(
			FriendReqCancelRequest.Create(uniq_id),
			(bool success, ServerWebResponse response) =>
			{
				if (success)
				{
					if (successAction != null)
					{
						successAction();
					}
				}
				else
				{
					if (errorAction != null)
					{
						errorAction();
					}
				}
			},
			true);
	}
	
	/// <summary>
	/// Forwards friend_id, message and rank to the request in that order; completion only.
	/// </summary>
	public bool RequestFriendReqMsgConfirm(
		string friend_id, string message, int rank, System.Action successAction, System.Action errorAction)
	{
		return Request(
			FriendReqMsgConfirmRequest.Create(friend_id, message, rank),
			(bool success, ServerWebResponse response) =>
			{
				if (success)
				{
					if (successAction != null)
					{
						successAction();
					}
				}
				else
				{
					if (errorAction != null)
					{
						errorAction();
					}
				}
			},
			true);
	}
	
	/// <summary>
	/// Forwards uniq_id and mode to FriendReqAcceptConfirmRequest.Create; completion only, so any
	/// returned data is not exposed.
	/// </summary>
	public bool RequestFriendReqAcceptConfirm(long uniq_id, int mode,
		System.Action successAction, System.Action errorAction)
	{
		return Request(
			FriendReqAcceptConfirmRequest.Create(uniq_id, mode),
			(bool success, ServerWebResponse response) =>
			{
				if (success)
				{
					if (successAction != null)
					{
						successAction();
					}
				}
				else
				{
					if (errorAction != null)
					{
						errorAction();
					}
				}
			},
			true);
	}
	
	/// <summary>
	/// Keyed by uniq_id like the cancel and delete calls, but returns data, cast to
	/// FriendMessageInfoResponse.
	/// </summary>
	public bool RequestFriendMessageInfo(long uniq_id,
		System.Action<FriendMessageInfoResponse> successAction, System.Action errorAction)
	{
		return Request(
			FriendMessageInfoRequest.Create(uniq_id),
			(bool success, ServerWebResponse response) =>
			{
				if (success)
				{
					if (successAction != null)
					{
						successAction(response as FriendMessageInfoResponse);
					}
				}
				else
				{
					if (errorAction != null)
					{
						errorAction();
					}
				}
			},
			true);
	}
}

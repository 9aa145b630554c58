/*
 * Wraps each chat API call in a request object sent through the inherited RequestComm, and keeps
 * the parts of each response that ChatManager reads back through getters. Each Request method
 * returns the base call's result at once; its anonymous callback runs later, copies fields from
 * the typed response into this component, then passes the success flag to the caller's delegate.
 * The private RequestComm wrapper empties ResponseMessage whenever a request is accepted. All
 * calls except RequestEntry also pass a pair of error handlers built per API name.
 */
using UnityEngine;
using System;

public class ChatCommData : SimServerComm
{
	/// <summary>
	/// Key from the entry response; ChatStartRequest is built from it, so RequestEntry must have
	/// completed first.
	/// </summary>
	private string m_AuthKey;
	private SSvChatRoom[] m_RoomList;
	private SSvChatMessage[] m_MessageList;
	private SSvChatGroupRoom[] m_GroupRoomList;
	private bool m_RoomAlreadyFree;
	/// <summary>
	/// Room number from the join response; it is only updated when the room is reported as already
	/// free, and otherwise keeps its previous value.
	/// </summary>
	private int m_AltJoinRoom;
	private int[] m_BlackList;
	/// <summary>
	/// Polling interval from the last chat response; ChatManager uses it while it is above zero and
	/// falls back to its own normal interval otherwise.
	/// </summary>
	private int m_Interval;
	private string m_ResponseMessage;

	public string AuthKey { get { return m_AuthKey; } }
	public SSvChatRoom[] RoomList { get { return m_RoomList; } }
	public SSvChatMessage[] MessageList { get { return m_MessageList; } }
	public SSvChatGroupRoom[] GroupRoomList { get { return m_GroupRoomList; } }
	public bool IsRoomAlreadyFree { get { return m_RoomAlreadyFree; } }
	public int AltJoinRoom { get { return m_AltJoinRoom; } }
	public int[] BlackList { get { return m_BlackList; } }
	public int Interval { get { return m_Interval; } }
	public string ResponseMessage { get { return m_ResponseMessage; } }
	public System.Action FatalErrorDelegate { get; set; }

	void Start()
	{
		ShowIndicator = false;
	}

	/// <summary>
	/// Resets the session state before a fresh entry; the free-room flag, alternate room and
	/// response message keep their values.
	/// </summary>
	public void Initialize()
	{
		m_AuthKey = string.Empty;
		m_RoomList = null;
		m_MessageList = null;
		m_GroupRoomList = null;
		m_BlackList = null;
		m_Interval = 0;
	}

	public bool RequestEntry(System.Action<bool> delg)
	{
		bool result = RequestComm(
			ChatEntryRequest.Create(),
			delegate(bool success, ServerWebResponse response)
			{
				ChatEntryResponse res = response as ChatEntryResponse;
				m_AuthKey = res.key;
				if (delg != null) delg(success);
			}
		);

		return result;
	}

	public bool RequestChatStart(System.Action<bool> delg)
	{
		bool result = RequestComm(
			ChatStartRequest.Create(m_AuthKey),
			delegate(bool success, ServerWebResponse response)
			{
				ChatStartResponse res = response as ChatStartResponse;
				m_RoomList = res.room;
				m_BlackList = res.black_list;
				if (delg != null) delg(success);
			},
			_ChatErrorDelegate("ChatStart"),
			_ChatFatalErrorDelegate("ChatStart")
		);

		return result;
	}

	public bool RequestChat(string category, int channel, string message, string whisper, int battleID, int allianceID, int battleQuickSide, System.Action<bool> delg)
	{
		bool result = RequestComm(
			ChatRequest.Create(category, channel, message, whisper, battleID, allianceID, battleQuickSide),
			delegate(bool success, ServerWebResponse response)
			{
				ChatResponse res = response as ChatResponse;
				m_MessageList = res.chat;
				m_Interval = res.interval;
				if (delg != null) delg(success);
			},
			_ChatErrorDelegate("Chat"),
			_ChatFatalErrorDelegate("Chat")
		);

		return result;
	}

	public bool RequestUnfairReport(long uid, System.Action<bool> delg)
	{
		bool result = RequestComm(
			ChatUnfairReportRequest.Create(uid),
			delegate(bool success, ServerWebResponse response)
			{
				if (delg != null) delg(success);
			},
			_ChatErrorDelegate("ChatUnfairReport"),
			_ChatFatalErrorDelegate("ChatUnfairReport")
		);

		return result;
	}

	public bool RequestGroupRoomList(System.Action<bool> delg)
	{
		bool result = RequestComm(
			ChatGroupRoomListRequest.Create(),
			delegate(bool success, ServerWebResponse response)
			{
				ChatGroupRoomListResponse res = response as ChatGroupRoomListResponse;
				m_GroupRoomList = res.group_room_array;
				if (delg != null) delg(success);
			},
			_ChatErrorDelegate("ChatGroupRoomList"),
			_ChatFatalErrorDelegate("ChatGroupRoomList")
		);

		return result;
	}

	public bool RequestGroupRoomCreate(int channel, string title, string password, System.Action<bool> delg)
	{
		bool result = RequestComm(
			ChatGroupRoomCreateRequest.Create(channel, title, password),
			delegate(bool success, ServerWebResponse response)
			{
				ChatGroupRoomCreateResponse res = response as ChatGroupRoomCreateResponse;
				m_GroupRoomList = res.group_room_array;
				// Line breaks arrive as <BR> tags, so "Created<BR>Room 5" becomes two lines.
				m_ResponseMessage = res.message.Replace("<BR>", "\n");
				if (delg != null) delg(success);
			},
			_ChatErrorDelegate("ChatGroupRoomCreate"),
			_ChatFatalErrorDelegate("ChatGroupRoomCreate")
		);

		return result;
	}

	public bool RequestGroupRoomJoin(int channel, string password, System.Action<bool> delg)
	{
		bool result = RequestComm(
			ChatGroupRoomJoinRequest.Create(channel, password),
			delegate(bool success, ServerWebResponse response)
			{
				ChatGroupRoomJoinResponse res = response as ChatGroupRoomJoinResponse;
				// Any non-zero is_already_free counts as true, and ChatManager then hands
				// AltJoinRoom to the caller's alternate-room delegate.
				if (res.is_already_free != 0)
				{
					m_RoomAlreadyFree = true;
					m_AltJoinRoom = res.join_room;
				}
				else
				{
					m_RoomAlreadyFree = false;
				}
				m_ResponseMessage = res.message.Replace("<BR>", "\n");
				if (delg != null) delg(success);
			},
			_ChatErrorDelegate("ChatGroupRoomJoin"),
			_ChatFatalErrorDelegate("ChatGroupRoomJoin")
		);

		return result;
	}

	/// <summary>
	/// Hides the base RequestComm so that every call in this class clears ResponseMessage when the
	/// base returns true; a false return leaves the old message in place.
	/// </summary>
	new private bool RequestComm(ServerWebRequestFunctions reqFunc, SimServerComm.CommProcessDelegate procDelg, ServerWebAccessManager.ErrorMessageHandler errmsgHandler = null, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal = null)
	{
		bool result = base.RequestComm(reqFunc, procDelg, errmsgHandler, errmsgHandlerFatal);
		if (result) m_ResponseMessage = string.Empty;
		return result;
	}

	private ServerWebAccessManager.ErrorMessageHandler _ChatErrorDelegate(string name)
	{
		return delegate(ServerWebResponse response)
		{
			// Response codes 190 through 199 inclusive make this handler return false; for example
			// 195 gives false while 200 gives true.
			if (response.res_code >= 190 && response.res_code <= 199)
			{
				return false;
			}

			return true;
		};
	}

	private ServerWebAccessManager.ErrorMessageHandler _ChatFatalErrorDelegate(string name)
	{
		return delegate(ServerWebResponse response)
		{
			// Lets the owner react to a fatal error; ChatManager uses it to restart its whole
			// sequence after the retry interval.
			if (FatalErrorDelegate != null) FatalErrorDelegate();

			return true;
		};
	}
}

/*
 * Runs the chat session as a state machine of methods handed to m_Proc, which Update drives each
 * frame. Turning Enable on starts Init, which clears everything and moves to GetKey; a successful
 * entry leads to ChatStart, which loads rooms and the block list and then loops in GetMessage.
 * Each request parks the machine in an empty Wait state until its callback picks the next state.
 * Failed entry or start steps are retried through ChangeFuncTimer after CommInterval, and a fatal
 * comm error restarts from Init after m_CommIntervalRetry.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class ChatManager : SingletonBase<ChatManager>
{
	private Procedure m_Proc;
	private ChatCommData m_Comm;
	private float m_LastAccessTime;
	private bool m_Enable;
	/// <summary>
	/// Set once ChatStart succeeds; the public group-room requests return false until then.
	/// </summary>
	private bool m_OnDemandCommReady;
	/// <summary>
	/// Set by RequestReload and SubmitMessage to shorten CommInterval to m_CommIntervalMin; cleared
	/// when the next chat request is accepted.
	/// </summary>
	private bool m_ForceGetMessage;
	private List<SSvChatRoom> m_RoomList;
	private List<SSvChatMessage> m_MessageList;
	private List<SSvChatMessage> m_PopMessageList;
	private List<UnfairReportItem> m_UnfairReportList;
	private List<SSvChatGroupRoom> m_GroupRoomList;
	private HashSet<int> m_BlackList;

	public float m_CommIntervalMin = 1.0f;
	public float m_CommIntervalNormal = 20.0f;
	public float m_CommIntervalIdle = 60.0f;
	public float m_CommIntervalRetry = 60.0f;
	public float m_IdleThreshold = 60.0f;
	/// <summary>
	/// Upper bound on MessageList; GetMessage drops the oldest entries beyond it.
	/// </summary>
	public int m_MessageCapacity = 60;

	/// <summary>
	/// Pending outgoing data: category and channel persist between requests, while message and
	/// whisper are emptied once a chat request is accepted.
	/// </summary>
	private string m_SendCategory = string.Empty;
	private int m_SendChannel = -1;
	private string m_SendMessage = string.Empty;
	private string m_SendWhisper = string.Empty;

	public bool Enable
	{
		get
		{
			return m_Enable;
		}
		set
		{
			// Only a change of value switches state, so repeated assignments from
			// OnPlayerContextUpdated do not restart the session.
			if (m_Enable != value)
			{
				if (value)
				{
					m_Proc.Func = Init;
				}
				else
				{
					m_Proc.Func = Uninit;
				}
			}
			m_Enable = value;
		}
	}

	// NB: This doesn't mean you can send message. (on demand API might not be ready yet)
	public bool IsAvaliable { get { return Enable && m_MessageList != null; } }
	public List<SSvChatRoom> RoomList { get { return m_RoomList; } }
	public List<SSvChatMessage> MessageList { get { return m_MessageList; } }
	public List<SSvChatMessage> PopMessageList { get { return m_PopMessageList; } }
	public List<SSvChatGroupRoom> GroupRoomList { get { return m_GroupRoomList; } }
	public HashSet<int> BlackList { get { return m_BlackList; } }
	private bool IsIdleMode { get { return FingerGestures.Instance.IdleLength >= m_IdleThreshold; } }
	/// <summary>
	/// Priority is forced reload, then idle mode, then the server interval, then the normal
	/// default; with no force, 10 seconds idle and a server interval of 15 the result is 15, and
	/// after 60 seconds idle it becomes 60.
	/// </summary>
	private float CommInterval { get { return m_ForceGetMessage ? m_CommIntervalMin : IsIdleMode ? m_CommIntervalIdle : m_Comm.Interval > 0 ? m_Comm.Interval : m_CommIntervalNormal; } }
	public System.Action OnRoomListUpdated { get; set; }
	public System.Action OnMessageUpdated { get; set; }
	public SSvChatMessage PrevMessage { get; set; }
	public string ResponseMessage { get { return m_Comm.ResponseMessage; } }

	void Start()
	{
		m_Comm.FatalErrorDelegate += delegate()
		{
			// 強制取得の要求を取り消す
			m_ForceGetMessage = false;
			// 次の通信を取り出すためのタイマーが進行中だった場合はキャンセルする
			StopCoroutine("ChangeFuncTimer");
			// 初期化処理からやり直す
			if (Enable)
			{
				m_Proc.Func = null;
				StartCoroutine(ChangeFuncTimer(Init, m_CommIntervalRetry));
			}
		};

		m_Proc = new Procedure(null);
	}

	void Update()
	{
		m_Proc.Execute();
	}

	public bool RequestReload()
	{
		m_ForceGetMessage = true;
		return true;
	}

	public void SetCategoryAndChannel(string category, int channel)
	{
		m_SendCategory = category;
		m_SendChannel = channel;
	}

	public void SubmitMessage(string category, int channel, string msg, int whisperWorldID, int whisperUserID)
	{
		SetCategoryAndChannel(category, channel);
		m_SendMessage = msg;
		// A whisper target is set only when both IDs are non-zero; world 3 and user 42 give
		// "w3u42".
		if (whisperWorldID != 0 && whisperUserID != 0)
		{
			m_SendWhisper = string.Format("w{0}u{1}", whisperWorldID, whisperUserID);
		}
		// Forcing the fetch lets GetMessage send the text once m_CommIntervalMin has passed since
		// the last request instead of a full interval.
		m_ForceGetMessage = true;
	}

	public int GetIndex(long uid)
	{
		return m_MessageList.FindIndex(m => m.uid == uid);
	}

	public void UnfairReport(long uid, System.Action<long> callback)
	{
		// Duplicates by uid are ignored, so only the first callback registered for a uid is kept;
		// GetMessage sends queued reports one at a time.
		UnfairReportItem item = m_UnfairReportList.Find(i => i.uid == uid);
		if (item == null)
		{
			m_UnfairReportList.Add(new UnfairReportItem(){ uid = uid, callback = callback });
		}
	}

	public bool RequestGroupRoomList(System.Action<bool, List<SSvChatGroupRoom>> delg)
	{
		// Refused before ChatStart has succeeded, returning false without any request.
		if (!m_OnDemandCommReady) return false;
		return m_Comm.RequestGroupRoomList(delegate(bool success)
		{
			if (success)
			{
				m_GroupRoomList.Clear();
				foreach (var row in m_Comm.GroupRoomList)
				{
					m_GroupRoomList.Add(row);
				}
			}

			if (delg != null) delg(success, m_GroupRoomList);
		});
	}

	public bool RequestGroupRoomCreate(int channel, string title, string password, System.Action<bool> delg)
	{
		if (!m_OnDemandCommReady) return false;
		return m_Comm.RequestGroupRoomCreate(channel, title, password, delegate(bool success)
		{
			if (success)
			{
				m_GroupRoomList.Clear();
				if (m_Comm.GroupRoomList != null)
				{
					foreach (var row in m_Comm.GroupRoomList)
					{
						m_GroupRoomList.Add(row);
					}
				}
			}

			if (delg != null) delg(success);
		});
	}

	public bool RequestGroupRoomJoin(int channel, string password, System.Action<bool> delg, System.Action<int> anotherRoomDelg)
	{
		if (!m_OnDemandCommReady) return false;
		return m_Comm.RequestGroupRoomJoin(channel, password, delegate(bool success)
		{
			// The alternate room is reported before delg whenever ChatCommData's latest free-room
			// flag is set, whether or not success is true.
			if (m_Comm.IsRoomAlreadyFree && anotherRoomDelg != null) anotherRoomDelg(m_Comm.AltJoinRoom);

			if (delg != null) delg(success);
		});
	}

	public void RemovePopupMessage(SSvChatMessage msg)
	{
		m_PopMessageList.Remove(msg);
	}

	protected override void OnSingletonAwake()
	{
		// Initialize variables
		m_Comm = gameObject.AddComponent<ChatCommData>();
		// The lists are created once here and only cleared afterwards, so references returned by
		// the public getters stay valid across restarts.
		m_RoomList = new List<SSvChatRoom>();
		m_MessageList = new List<SSvChatMessage>();
		m_PopMessageList = new List<SSvChatMessage>();
		m_UnfairReportList = new List<UnfairReportItem>();
		m_GroupRoomList = new List<SSvChatGroupRoom>();
		m_BlackList = new HashSet<int>();

		// Set update events
		PlayerContext.warInfoUpdateDelegate += OnPlayerContextUpdated;
		PlayerContext.resourceUpdateDelegate += OnPlayerContextUpdated;
	}

	protected override void OnSingletonDestroy()
	{
		// Unset update events
		PlayerContext.warInfoUpdateDelegate -= OnPlayerContextUpdated;
		PlayerContext.resourceUpdateDelegate -= OnPlayerContextUpdated;

		StopAllCoroutines();
	}

	/// <summary>
	/// Delays a state change: callers set Func to null first so nothing runs meanwhile, then after
	/// wait seconds func becomes the next state.
	/// </summary>
	IEnumerator ChangeFuncTimer(System.Action func, float wait)
	{
		yield return new WaitForSeconds(wait);
		m_Proc.Func = func;
	}

	///////////////////////////////////////////////////////////
	// 各 API 通信制御系
	///////////////////////////////////////////////////////////

	private void Init()
	{
		// 一切の通信前
		m_OnDemandCommReady = false;
		m_Comm.Initialize();
		m_RoomList.Clear();
		m_MessageList.Clear();
		m_PopMessageList.Clear();
		m_UnfairReportList.Clear();
		m_GroupRoomList.Clear();
		m_BlackList.Clear();
		m_Proc.FuncExec = GetKey;
	}

	private void GetKey()
	{
		// A true return means the request was accepted and the machine waits in WaitKeyComm for
		// the callback; on false the state is not changed here.
		if (m_Comm.RequestEntry(delegate(bool success)
		{
			// A callback arriving after Enable went false does nothing, leaving the null state
			// that Uninit set.
			if (!Enable) return;
			if (success)
			{
				m_Proc.Func = ChatStart;
			}
			else
			{
				m_Proc.Func = null;
				// Retries the entry after CommInterval; Func stays null meanwhile so the step does
				// not repeat every frame.
				StartCoroutine(ChangeFuncTimer(GetKey, CommInterval));
			}
		}))
		{
			m_Proc.Func = WaitKeyComm;
		}
	}

	private void WaitKeyComm()
	{
		// Comm 通信終了待ち
	}

	private void ChatStart()
	{
		if (m_Comm.RequestChatStart(delegate(bool success)
		{
			if (!Enable) return;
			if (success)
			{
				m_RoomList.Clear();
				if (m_Comm.RoomList != null)
				{
					foreach (var roomItem in m_Comm.RoomList)
					{
						m_RoomList.Add(roomItem);
					}
				}

				m_BlackList.Clear();
				if (m_Comm.BlackList != null)
				{
					foreach (int userID in m_Comm.BlackList)
					{
						m_BlackList.Add(userID);
					}
				}
	
				if (OnRoomListUpdated != null) OnRoomListUpdated();

				m_OnDemandCommReady = true;
				m_Proc.Func = GetMessage;
			}
			else
			{
				m_Proc.Func = null;
				StartCoroutine(ChangeFuncTimer(ChatStart, CommInterval));
			}
		}))
		{
			m_Proc.Func = WaitChatStart;
			m_LastAccessTime = Time.time;
		}
	}

	private void WaitChatStart()
	{
		// Comm 通信終了待ち
	}

	private void GetMessage()
	{
		// Each frame either sends the chat poll once CommInterval has passed or, between polls,
		// sends the oldest queued unfair report.
		if (Time.time - m_LastAccessTime > CommInterval)
		{
			// メッセと一緒に送る情報をセットする
			int battleID = PlayerContext.warInfo != null ? PlayerContext.warInfo.battle_id : 0;
			int allianceID = PlayerContext.resource != null ? PlayerContext.resource.alliance_id : 0;
			int battleQuickSide = PlayerContext.warInfo != null ? PlayerContext.warInfo.battle_quick_side : 0;

			if (m_Comm.RequestChat(m_SendCategory, m_SendChannel, m_SendMessage, m_SendWhisper, battleID, allianceID, battleQuickSide, delegate(bool success)
			{
				if (success && m_Comm.MessageList.Length > 0)
				{
					bool isUpdated = false;

					// ポップアップ要求、重要メッセージをリストの登録を行う
					var msgs = new List<SSvChatMessage>(m_Comm.MessageList);

					// Popup messages are queued even if the capacity trim below drops them, and
					// each uid is queued once.
					var popupMsgs = msgs.FindAll(t => t.popup != 0);
					foreach (var pop in popupMsgs)
					{
						if (m_PopMessageList.Find(m => m.uid == pop.uid) == null)
						{
							m_PopMessageList.Add(pop);
							isUpdated = true;
						}
					}

					if (msgs.Count > m_MessageCapacity)
					{
						// Keeps only the newest m_MessageCapacity entries of the response; with
						// 100 received and capacity 60 that is indexes 40 to 99.
						msgs = msgs.GetRange(msgs.Count - m_MessageCapacity, m_MessageCapacity);
						isUpdated = true;
					}

					foreach (SSvChatMessage msg in msgs)
					{
						if (m_MessageList.Find(m => m.uid == msg.uid) == null)
						{
							m_MessageList.Add(msg);
							isUpdated = true;
						}
					}

					// Trims from the front after appending: 50 stored plus 30 new uids gives 80,
					// so the 20 oldest are removed.
					int index = m_MessageList.Count - m_MessageCapacity;
					while (index > 0)
					{
						m_MessageList.RemoveAt(0);
						--index;
						isUpdated = true;
					}

					// メッセージが追加された場合アップデート通知をする
					if (isUpdated && OnMessageUpdated != null) OnMessageUpdated();
				}

				// 通信する
				if (m_OnDemandCommReady && Enable)
				{
					m_Proc.Func = GetMessage;	// 本来はファンクションの貼り付けだけ行えばいい
				}
			}))
			{
				// Only an accepted request consumes the pending text and the force flag; a
				// rejected one keeps them for the next frame.
				m_Proc.Func = WaitMessageComm;
				m_LastAccessTime = Time.time;
				m_ForceGetMessage = false;
				
				m_SendMessage = string.Empty;
				m_SendWhisper = string.Empty;
			}
		}
		else
		{
			if (m_UnfairReportList.Count > 0)
			{
				// 一応ここで抜き出しておく
				UnfairReportItem item = m_UnfairReportList[0];
				// The item stays at the head of the queue until a send succeeds, so a failed
				// report is retried; on success its callback gets the uid before removal.
				if (m_Comm.RequestUnfairReport(item.uid, delegate(bool success)
				{
					if (success)
					{
						if (item.callback != null) item.callback(item.uid);

						m_UnfairReportList.Remove(item);
					}

					if (m_OnDemandCommReady && Enable)
					{
						m_Proc.Func = GetMessage;
					}
				}))
				{
					m_Proc.Func = WaitUnfairReportComm;
				}
			}
		}
	}

	private void WaitMessageComm()
	{
		// Comm 通信終了待ち
	}

	private void WaitUnfairReportComm()
	{
		// Comm 通信終了待ち
	}

	/// <summary>
	/// Stops polling and any pending retry timers; the lists keep their contents until the next
	/// Init clears them.
	/// </summary>
	private void Uninit()
	{
		// 終了
		m_OnDemandCommReady = false;
		m_ForceGetMessage = false;
		m_Proc.Func = null;

		StopAllCoroutines();
	}

	private void OnPlayerContextUpdated()
	{
		// Chat runs only while both player context parts exist, and either update event
		// re-evaluates this.
		Enable = PlayerContext.warInfo != null && PlayerContext.resource != null;
	}

	public class UnfairReportItem
	{
		public long uid;
		public System.Action<long> callback;
	}
}

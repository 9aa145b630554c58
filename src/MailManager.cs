/*
 * Drives the mail box screen in the "mail" group. Three tab checkboxes pick the received, sent or
 * protected box, and each box keeps its own page counter. A Procedure stepped in Update moves
 * between the idle Process and wait states that open child screens in the "mail_child" group: the
 * box list, a message view or a new mail. Public entry points clear that group and set the next
 * state. Each wait state polls until the old child scene and singletons are gone before it creates
 * the new screen. Connector callbacks choose the state that follows a request.
 */
using System;
using UnityEngine;

public class MailManager : SingletonBase<MailManager> {

	public GameObject m_ObjRec;
	public GameObject m_ObjSend;
	public GameObject m_ObjLock;

	private UICheckbox m_CkbRec;
	private UICheckbox m_CkbSend;
	private UICheckbox m_CkbLock;

	private int m_MailId;
	private int m_MailViewType;

	private string m_Subject;
	private string m_UserName;

	private Procedure m_Proc = new Procedure();

	private bool m_IsDone = true;

	private int m_RecPage = 1;
	private int m_SendPage = 1;
	private int m_ProtPage = 1;

	/// <summary>
	/// Returns the first checked tab in the order received, sent, protected, or -1 when none is
	/// checked.
	/// </summary>
	public int CkbBox {
		get {
			if (m_CkbRec.isChecked) {
				return (int)MailConnector.MailBoxIdTypeDef.REC;
			}else if (m_CkbSend.isChecked) {
				return (int)MailConnector.MailBoxIdTypeDef.SEND;
			}else if (m_CkbLock.isChecked) {
				return (int)MailConnector.MailBoxIdTypeDef.LOCK;
			}
			return -1;
		}
	}
	/// <summary>
	/// Page is kept per tab. With no tab checked the getter returns 1 and the setter stores
	/// nothing.
	/// </summary>
	public int Page {
		get { 
			if (CkbBox == (int)MailConnector.MailBoxIdTypeDef.REC) {
				return m_RecPage;
			} else if (CkbBox == (int)MailConnector.MailBoxIdTypeDef.SEND) {
				return m_SendPage;
			}else if (CkbBox == (int)MailConnector.MailBoxIdTypeDef.LOCK) {
				return m_ProtPage;
			}
			return 1; 
		}
		set { 
			if (CkbBox == (int)MailConnector.MailBoxIdTypeDef.REC) {
				m_RecPage = value; 
			} else if (CkbBox == (int)MailConnector.MailBoxIdTypeDef.SEND) {
				m_SendPage = value;
			}else if (CkbBox == (int)MailConnector.MailBoxIdTypeDef.LOCK) {
				m_ProtPage = value;
			}
		}
	}
	public int MaidId {
		get { return m_MailId; }
	}

	/// <summary>
	/// Reads max_page from the current tab's box response, so that response must already be loaded.
	/// </summary>
	public int MaxPage {
		get { 
			if (CkbBox == (int)MailConnector.MailBoxIdTypeDef.REC) {
				return MailMain.Connector.MailInBox.max_page;
			} else if (CkbBox == (int)MailConnector.MailBoxIdTypeDef.SEND) {
				return MailMain.Connector.MailSentBox.max_page;
			}else if (CkbBox == (int)MailConnector.MailBoxIdTypeDef.LOCK) {
				return MailMain.Connector.MailProtectBox.max_page;
			}
			return 1; 
		}
	}

	/// <summary>
	/// Besides storing the flag, enables or disables UI events on this object, blocking input while
	/// a wait state runs.
	/// </summary>
	public bool isDone {
		get { return m_IsDone; }
		set {
			m_IsDone = value; 
			if (m_IsDone) {
				SystemFunction.EnableEvents(gameObject , true);
			} else {
				SystemFunction.DisableEvents(gameObject , true);
			}
		}
	}
	
	/// <summary>
	/// タブの使用状態設定
	/// </summary>
	public bool SetTab {
		set {
			m_ObjRec.SetActive(value);
			m_ObjSend.SetActive(value);
			m_ObjLock.SetActive(value);
		}
	}

	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		m_Proc.Execute();
	}

	/// <summary>
	/// 生成処理
	/// </summary>
	public static bool Create(){
		//すでに生成しているかチェック
		if (SingletonBase<MailManager>.Instance != null) {
			return false;
		}

		//UI処理を有効化
		UIManager.BeginGroup("mail");

		//new Mail script
		MailManager mail = UIManager.Instantiate("Assets/Resources/Prefabs/Mail/ui_mail.prefab" , "ui").GetComponent<MailManager>();
		mail.Init();

		//UI処理を無効化
		UIManager.EndGroup();
		
		return true;
	}

	public void OnClickShowMessage(int mail_box_id , int mail_id , int mail_view_type)
	{
		UIManager.ClearGroup("mail_child");

		m_MailId = mail_id;
		m_MailViewType = mail_view_type;

		// Remembers the id and view type so WaitShowMessage can pass them to the created view.
		MailMain.Connector.RequestMailShowMessage(mail_box_id , mail_id , mail_view_type , callback_ConnectorResponse);
		// Null stops the procedure until callback_ConnectorResponse sets WaitShowMessage, or
		// WaitReceiveBox when the request failed.
		m_Proc.Func = null;
	}

	private void callback_ConnectorResponse(bool success)
	{
		if (!success) {
			m_Proc.Func = WaitReceiveBox;
			return;
		}
		m_Proc.Func = WaitShowMessage;
	}

	public void OnClickReceiveBox()
	{
		UIManager.ClearGroup("mail_child");
		m_Proc.Func = WaitReceiveBox;
	}

	/// <summary>
	/// Mail作成画面
	/// </summary>
	public void OnClickMail(string subject , string user_name)
	{
		UIManager.ClearGroup("mail_child");

		m_Subject = subject;
		m_UserName = user_name;

		m_Proc.Func = WaitMail;
	}

	protected override void OnSingletonAwake(){}
	protected override void OnSingletonDestroy() {
		UIManager.ClearGroup("mail_child");
	}

	private void Init()
	{
		//Tab UICheckbox
		m_CkbRec = m_ObjRec.GetComponent<UICheckbox>();
		m_CkbSend = m_ObjSend.GetComponent<UICheckbox>();
		m_CkbLock = m_ObjLock.GetComponent<UICheckbox>();
		
		// The handlers are attached before the received tab is checked. OnChangeTab ignores that
		// first change because the procedure is not yet at Process, so the inbox MailMain already
		// fetched is shown through LoadWait.
		m_CkbRec.onStateChange = OnChangeTab;
		m_CkbSend.onStateChange = OnChangeTab;
		m_CkbLock.onStateChange = OnChangeTab;

		m_CkbRec.isChecked = true;

		m_Proc.Func = LoadWait;
	}
	
	/// <summary>
	/// Polls until the checked tab's box response is non-null, then creates the box list with false
	/// and goes idle. After a tab change, OnChangeTab nulls that response so this waits for the new
	/// page.
	/// </summary>
	private void LoadWait()
	{
		if (m_CkbRec.isChecked) {
			if (MailMain.Connector.MailInBox != null) {
				MailReceiveBox.Create(false);
				m_Proc.Func = Process;
			}
		} else if (m_CkbSend.isChecked) {
			if (MailMain.Connector.MailSentBox != null) {
				MailReceiveBox.Create(false);
				m_Proc.Func = Process;
			}
		} else if (m_CkbLock.isChecked) {
			if (MailMain.Connector.MailProtectBox != null) {
				MailReceiveBox.Create(false);
				m_Proc.Func = Process;
			}
		}
	}
	
	private void Process()
	{
	}
	
	private void WaitShowMessage()
	{
		// Runs every frame while waiting: input stays blocked and the tabs stay hidden until the
		// old child scene and views are gone and the message has arrived.
		isDone = false;
		SetTab = false;

		if (SceneManager.IsExistScene("mail_child")) {
			return;
		}

		if(SingletonBase<MailReceiveBox>.Instance != null) {
			return;
		}
		if (SingletonBase<MailReceive>.Instance != null) {
			return;
		}
		if (SingletonBase<MailSendTo>.Instance != null) {
			return;
		}

		if(MailMain.Connector.MailShowMessage == null) {
			//SendToから遷移時は取得処理が終わっていない時がある
			return;
		}
		if(MailMain.Connector.MailShowMessage != null) {
			// A message in the sent box opens MailSendTo; received and any other box open
			// MailReceive.
			if(MailMain.Connector.MailShowMessage.mail_box_id == (int)MailConnector.MailBoxIdTypeDef.REC) {
				MailReceive.Create(m_MailId , m_MailViewType);
			}else if(MailMain.Connector.MailShowMessage.mail_box_id == (int)MailConnector.MailBoxIdTypeDef.SEND) {
				MailSendTo.Create(m_MailId , m_MailViewType);
			}else {
				MailReceive.Create(m_MailId , m_MailViewType);
			}
		}
		m_Proc.Func = Process;

		isDone = true;
	}

	private void WaitReceiveBox()
	{
		isDone = false;
		
		if (SceneManager.IsExistScene("mail_child")) {
			return;
		}

		//boxタブ表示
		SetTab = true;

		m_Proc.Func = Process;
		// Reopens the box list with true, unlike LoadWait's first creation, and shows the tabs
		// again.
		MailReceiveBox.Create(true);

		isDone = true;
	}

	private void WaitMail()
	{
		isDone = false;
		SetTab = false;

		if (SceneManager.IsExistScene("mail_child")) {
			return;
		}

		if(SingletonBase<MailReceiveBox>.Instance != null) {
			return;
		}
		if (SingletonBase<MailReceive>.Instance != null) {
			return;
		}
		if (SingletonBase<MailSendTo>.Instance != null) {
			return;
		}
		
		//Mail作成を表示
		m_Proc.Func = Process;
		
		// Opens the compose screen with slide index 2. The stored subject and recipient are
		// cleared afterwards so a later call starts empty.
		MailNew.Create(m_Subject , m_UserName , 2 , true);

		m_Subject = string.Empty;
		m_UserName = string.Empty;

		isDone = true;
	}

	void OnChangeTab(bool chk)
	{
		if ( m_Proc == null ) return;
		// Reacts only while idle. Delegate equality compares target and method, so this new Action
		// matches the stored Process.
		if( m_Proc.Func != new System.Action(Process) ) return;

		// Checking one tab unchecks another, which fires a false event; only the newly checked tab
		// is acted on.
		if (!chk) {
			return;
		}
		SeManager.PlaySE(89);
		
		if (SingletonBase<MailReceiveBox>.Instance != null) {
			SingletonBase<MailReceiveBox>.Instance.ScrollPanel.ClearItem();
		}

		// Stops the procedure, nulls the box so LoadWait waits, and requests the tab's current
		// page. callback_WaitResponse restarts the procedure.
		if (m_CkbRec.isChecked) {
			m_Proc.Func = null;
			MailMain.Connector.MailInBox = null;
			MailMain.Connector.RequestMailInBox(Page , callback_WaitResponse);
		} else if (m_CkbSend.isChecked) {
			m_Proc.Func = null;
			MailMain.Connector.MailSentBox = null;
			MailMain.Connector.RequestMailSentBox(Page , callback_WaitResponse);
		} else if (m_CkbLock.isChecked) {
			m_Proc.Func = null;
			MailMain.Connector.MailProtectBox = null;
			MailMain.Connector.RequestMailProtectBox(Page , callback_WaitResponse);
		}
	}
	
	private void callback_WaitResponse(bool success)
	{
		// On failure the screen goes idle and keeps its cleared list; on success LoadWait rebuilds
		// it from the new response.
		if (!success) {
			m_Proc.Func = Process;
			return;
		}
		m_Proc.Func = LoadWait;
		if (success) {
		}
	}
}

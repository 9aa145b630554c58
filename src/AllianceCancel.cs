/*
 * A confirmation dialog for cancelling an alliance request: Setup fills the title and message from
 * a request record and stores the connector and a result delegate, while Start wires up the window
 * and the buttons. OK branches on the request type; for a join or invite cancel it calls the
 * connector. The matching callback shows a localized notice on success, reports the result through
 * the delegate and closes the window, and closing the window destroys the dialog.
 */
using UnityEngine;

public class AllianceCancel : MonoBehaviour
{
	[SerializeField] public UIEventListener m_BtnOk;	// OKボタン
	[SerializeField] public UIEventListener m_BtnCancel;	// Cancelボタン
	[SerializeField] public UILabel	m_Title;			//確認ダイアログのタイトル
	[SerializeField] public UILabel	m_Mes;				//確認ダイアログのメッセージ

	private AllianceConnector	m_Connector = null;			// コネクター
	public AllianceConnector Connector												// コネクタープロパティ
	{
		get { return m_Connector; }
		set { m_Connector = value; }
	}
	
	WindowBase _window = null;

	SSvAllianceSendRequest	m_Req;
	System.Action<bool>		m_Delegate;

	void Awake()
	{
	}
	void Start()
	{
		_window = this.transform.FindChild("window").GetComponent<WindowBase>();
		_window.CloseButtonDelegate = OnClickClose;
		_window.OpenedDelegate = OpenedWindow;
		_window.ClosedDelegate = ClosedWindow;
		
		m_BtnOk.onClick	 = OnClickOk;
		m_BtnCancel.onClick	 = OnClickCancel;
	}
	void Update()
	{
	}
	
	void OnDestroy()
	{
	}

	/// <summary>
	/// Must run before OK is pressed, since OnClickOk and both callbacks read m_Req, Connector and
	/// m_Delegate.
	/// </summary>
	public void Setup(SSvAllianceSendRequest request, AllianceConnector connect, System.Action<bool> dlgt) 
	{
		Connector = connect;
		
		m_Req				= request;
		m_Title.text		= m_Req.str_type;
		m_Mes.text			= m_Req.str_dialog_cancel;
		m_Delegate			= dlgt;
	}
	
	private void OnClickClose(GameObject go)
	{
		SystemFunction.DisableEvents(gameObject);
	}
	
	void OpenedWindow(WindowBase win)
	{
	}
	
	void ClosedWindow(WindowBase win)
	{
		// Reached after any _window.Close(), including the ones at the end of both callbacks, so
		// each dialog instance is used only once.
		Destroy(gameObject);
	}

	//OKボタン
	private void OnClickOk(GameObject go)
	{
		// Input stays disabled while the request is pending; a req_type that sends nothing turns it
		// back on here.
		SystemFunction.DisableEvents(gameObject,true);
		
		switch (m_Req.req_type)
		{
			case 0:	// 加入申請
				OnClickJoinCancelOk();
				break;
			// Type 1 sends nothing, so input is turned back on and the dialog can still be closed.
			case 1:	// 認証拒否
				SystemFunction.EnableEvents(gameObject, true);
				break;
			case 2:	// 加入勧誘
				OnClickInviteCancelOk();
				break;
			// Unknown request types act like type 1: nothing is sent and input is restored.
			default:
				SystemFunction.EnableEvents(gameObject, true);
				break;
		}
	}
	
	//Cancelボタン
	private void OnClickCancel(GameObject go)
	{
		_window.Close();
	}
	


	// 勧誘キャンセル
	private void OnClickInviteCancelOk()
	{
		// A false return means no callback will arrive, so it is called directly with false to
		// still report failure and close the window.
		if (Connector.RequestAllianceInviteReqCancel(m_Req.to_alliance_id, callback_InviteCancel) == false) {
			callback_InviteCancel(false);
		}
	}

	// 勧誘キャンセルコールバック
	private void callback_InviteCancel(bool success)
	{
		if (success) {
			string mes;
			mes = Localization.instance.Get("ALLIANCE_PLAYER_SOLICITATION_CANCELED").Replace("[PLAYER_01]", m_Req.to_leader_name);
			SimpleDialog.Open(mes, "overlay", null, null, null, null);
		}
		if (m_Delegate != null) {
			m_Delegate(success);
			// Clearing the delegate after the call keeps the caller from being notified twice.
			m_Delegate = null;
		}
		_window.Close();
	}

	// 申請キャンセル
	private void OnClickJoinCancelOk()
	{
		if (Connector.RequestAllianceJoinReqCancel(m_Req.to_alliance_id, callback_JoinCancel) == false) {
			callback_JoinCancel(false);
		}
	}

	// 申請キャンセルコールバック
	private void callback_JoinCancel(bool success)
	{
		if (success) {
			string mes;
			// The "[ALLIANCE_01]" placeholder in the localized text becomes the target alliance's
			// name.
			mes = Localization.instance.Get("ALLIANCE_JOIN_REQUEST_CANCELED").Replace("[ALLIANCE_01]", m_Req.to_alliance_name);
			SimpleDialog.Open(mes, "overlay", null, null, null, null);
		}
		if (m_Delegate != null) {
			m_Delegate(success);
			m_Delegate = null;
		}
		_window.Close();
	}
}

/*
 * Shows one incoming alliance request and lets the player accept or deny it: a request with
 * req_type 0 names a user as sender, and one with req_type 2 names an alliance. Setup fills the
 * texts and stores the connector and a result delegate. OK and Cancel lock input and route by
 * req_type to a confirmation dialog. Confirming sends the matching connector request, and its
 * callback reports success, passes the result to the delegate and closes the window. Accepting an
 * invitation instead resets the stored alliance ids to -1 and lets Update return to the alliance
 * top.
 */
using System;
using UnityEngine;


public class AllianceReceiveSelect : SingletonBase<AllianceReceiveSelect>
{
	/////////////////////////////////////////////////////////////////////
	// 変数宣言
	/////////////////////////////////////////////////////////////////////

	public WindowBase m_Window;
	public UIEventListener m_BtnOk = null;
	public UIEventListener m_BtnCancel = null;
	public UILabel m_Title = null;
	public UILabel m_Mes = null;
	public UIInput m_Comment = null;

	private AllianceConnector m_Connector = null;
	public AllianceConnector Connector { get { return m_Connector; } set { m_Connector = value; } }
	
	private SSvAllianceRecRequest m_Req = null;

	/// <summary>
	/// Set when an invitation acceptance succeeds. Update consumes it on the next frame, goes to
	/// the alliance top and closes this window.
	/// </summary>
	bool isTop = false;

	/// <summary>
	/// Result callback from Setup. Each callback that uses it calls it once and then clears it, so
	/// the caller hears at most one result.
	/// </summary>
	private System.Action<bool> m_Delegate;	

	/////////////////////////////////////////////////////////////////////
	// デリゲート設定
	/////////////////////////////////////////////////////////////////////


	/////////////////////////////////////////////////////////////////////
	// マルチルーム用コールバック
	/////////////////////////////////////////////////////////////////////

	// 開始
	private void Start()
	{
		// The close handler is added with += while the other handlers are assigned, so any close
		// handler already on the window keeps running.
		m_Window.CloseButtonDelegate += OnClickClose;
		m_Window.OpenedDelegate = OpenedWindow;
		m_Window.ClosedDelegate = ClosedWindow;
		m_BtnOk.onClick = OnClickOk;
		m_BtnCancel.onClick = OnClickCancel;
	}

	/// <summary>
	/// 毎フレームの更新関数です。
	/// </summary>
	private void Update()
	{
		if (isTop == true)
		{
			isTop = false;
			SingletonBase<AllianceManager>.Instance.OnClickTop(null);
			m_Window.Close();
		}
	}

	
    /// <summary>
    /// Must run before OK or Cancel is pressed, since both read m_Req. Request types other than 0
    /// and 2 leave the sender name empty in the message.
    /// </summary>
    public void Setup(SSvAllianceRecRequest request, AllianceConnector connect, System.Action<bool> dlgt)
	{
		Connector = connect;
		
		m_Req = request;
		

		m_Title.text = m_Req.str_type;
		
		string fromName = string.Empty;
		switch (request.req_type)
		{
		case 0:
			fromName = request.from_user_name;
			break;
		case 2:
			fromName = request.from_alliance_name;
			break;
		}
						
		m_Mes.text = Localization.instance.Get("ALLIANCE_REQUEST_RECEIVED").Replace("[FROM_01]",fromName).Replace("[REQUEST_01]",request.str_type);
			
		m_Comment.text = m_Req.msg;

        m_Delegate = dlgt;
	}
	

	protected override void OnSingletonAwake()
    {
    }

    protected override void OnSingletonDestroy()
    {
        m_Window = null;
    }

	/////////////////////////////////////////////////////////////////////
	// ウィンドウのコールバック
	/////////////////////////////////////////////////////////////////////

	/// <summary>
	/// 閉じるボタン押下
	/// </summary>
	private void OnClickClose(GameObject go)
	{
		SystemFunction.DisableEvents(gameObject);
	}

	/// <summary>
	/// ウィンドウオープン時コールバック
	/// </summary>
	private void OpenedWindow(WindowBase win)
	{
	}
	
	/// <summary>
	/// ウィンドウクローズ時コールバック
	/// </summary>
	private void ClosedWindow(WindowBase win)
	{
		Destroy(gameObject);
	}

	
	/// <summary>
	/// Locks input before dispatching, and an unknown req_type unlocks it again at once. For types
	/// 0 and 2, input stays locked until the confirm dialog is dismissed through the parameterless
	/// OnClickCancel or the window closes.
	/// </summary>
	private void OnClickOk(GameObject go)
	{
		SystemFunction.DisableEvents(gameObject,true);

		switch (m_Req.req_type)
		{
		case 0:OnClickReceiveJoinAccept();break;
		case 2:OnClickReceiveInviteAccept();break;
		default:
			SystemFunction.EnableEvents(gameObject, true);
			break;
		}
	}
	private void OnClickCancel(GameObject go)
	{
		SystemFunction.DisableEvents(gameObject,true);
		switch (m_Req.req_type)
		{
		case 0:OnClickReceiveJoinDeny();break;
		case 2:OnClickReceiveInviteDeny();break;
		default:
			SystemFunction.EnableEvents(gameObject, true);
			break;
		}
	}

	private void OnClickReceiveJoinAccept()
	{
		// Closing and cancelling the confirmation both call the parameterless OnClickCancel, which
		// only unlocks input; confirming calls OnClickReceiveJoinAcceptOk.
		ConfirmDialog.Open(m_Req.str_dialog, "overlay", null, null, OnClickCancel, OnClickReceiveJoinAcceptOk, OnClickCancel );
	}
	
	private void OnClickReceiveJoinAcceptOk()
	{
		// If the connector returns false, the window closes without calling the delegate.
		if (Connector.RequestAllianceJoinReqAccept(m_Req.from_user_id, callback_ReceiveJoinAccept)==false)
		{
			m_Window.Close();
		}
	}	

	private void callback_ReceiveJoinAccept( bool success)
	{
		if (success == true)
		{
			SimpleDialog.Open(Localization.instance.Get("ALLIANCE_JOIN_PERMIT"), "overlay", null, null, null, null);
		}

        if (m_Delegate != null)
        {
            m_Delegate(success);
            m_Delegate = null;
        }
        m_Window.Close();
    }
	
	
	private void OnClickReceiveJoinDeny()
	{
		ConfirmDialog.Open(m_Req.str_dialog_deny, "overlay", null, null, OnClickCancel, OnClickReceiveJoinDenyOk, OnClickCancel );
	}
	
	private void OnClickReceiveJoinDenyOk()
	{
		if (Connector.RequestAllianceJoinReqDeny(m_Req.from_user_id, callback_ReceiveJoinDeny)==false)
		{
			m_Window.Close();
		}
	}	
	
	private void callback_ReceiveJoinDeny( bool success)
	{
		if (success == true)
		{
			SimpleDialog.Open(Localization.instance.Get("ALLIANCE_JOIN_DENIAL"), "overlay", null, null, null, null);
		}

        if (m_Delegate != null)
        {
            m_Delegate(success);
            m_Delegate = null;
        }
        m_Window.Close();
    }
	
	
	private void OnClickReceiveInviteAccept()
	{
		ConfirmDialog.Open(m_Req.str_dialog, "overlay", null, null, OnClickCancel, OnClickReceiveInviteAcceptOk, OnClickCancel );
	}
	
	private void OnClickReceiveInviteAcceptOk()
	{
		if (Connector.RequestAllianceInviteReqAccept(m_Req.from_user_id, callback_ReceiveInviteAccept)==false)
		{
			m_Window.Close();
		}
	}	
	
	/// <summary>
	/// On success the player's and the manager's alliance ids are set to -1, the cached alliance is
	/// cleared, and the move to the top is deferred to Update through isTop. On failure the window
	/// closes.
	/// </summary>
	private void callback_ReceiveInviteAccept( bool success)
	{
		if (success == true)
		{
			SimpleDialog.Open(Localization.instance.Get("ALLIANCE_INVITE_PERMIT"), "overlay", null, null, null, null);
			PlayerContext.resource.alliance_id = -1;
			AllianceManager.alliance_id = -1;
            AllianceMain.Connector.Alliance = null;
			isTop = true;
		}
		else
		{
			m_Window.Close();
		}
	}
	
	
	private void OnClickReceiveInviteDeny()
	{
		ConfirmDialog.Open(m_Req.str_dialog_deny, "overlay", null, null, OnClickCancel, OnClickReceiveInviteDenyOk, OnClickCancel );
	}
	
	private void OnClickReceiveInviteDenyOk()
	{
		if (Connector.RequestAllianceInviteReqDeny(m_Req.from_user_id, callback_ReceiveInviteDeny)==false)
		{
			m_Window.Close();
		}
	}	
	
	private void callback_ReceiveInviteDeny( bool success)
	{
		if (success == true)
		{
			SimpleDialog.Open(Localization.instance.Get("ALLIANCE_INVITE_DENIAL"), "overlay", null, null, null, null);
		}
		
        if (m_Delegate != null)
        {
            m_Delegate(success);
            m_Delegate = null;
        }
        m_Window.Close();
	}

	/// <summary>
	/// Used by the confirm dialogs: it re-enables input locked by OnClickOk or
	/// OnClickCancel(GameObject) while this window stays open.
	/// </summary>
	private void OnClickCancel()
	{
		SystemFunction.EnableEvents(gameObject,true);
	}



}

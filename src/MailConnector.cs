/*
 * Sends mail-related server requests and keeps the typed responses. Each Request method passes a
 * typed request to the inherited Request. Only if that is accepted does it show the busy indicator
 * and store the caller's completion delegate. The matching private callback hides the indicator
 * and stores the response when the call succeeded and the response has the expected type. It then
 * invokes the stored delegate once and clears it. The seven calls share one delegate slot.
 */
using System;

/// <summary>
/// メール 接続受信口
/// </summary>
public class MailConnector : ConnectBase {

	// メールボックスID (GameDef.MAIL_BOX_ID_* / MAIL_VIEW_TYPE_*)
	public enum MailBoxIdTypeDef {
		/// <summary>
		/// Values come straight from the GameDef constants, so casting to int gives the same
		/// numbers.
		/// </summary>
		REC = GameDef.MAIL_VIEW_TYPE_IN,
		SEND = GameDef.MAIL_VIEW_TYPE_SENT,
		LOCK = GameDef.MAIL_VIEW_TYPE_PROTECTED,
	}

	// 保護フラグ (GameDef.MAIL_NOT_PROTECTED / MAIL_PROTECTED)
	public enum IsMailProtectTypeDef {
		OFF = GameDef.MAIL_NOT_PROTECTED,
		ON = GameDef.MAIL_PROTECTED,
	}

	/// <summary>
	/// The single pending completion callback; set only after Request accepts, cleared after it is
	/// invoked.
	/// </summary>
	private	Action<bool>	m_Delegate;

	/// <summary>
	/// Last inbox page received successfully; a failed call or a response of another type leaves
	/// the previous value in place.
	/// </summary>
	private MailInBoxResponse			m_MailInBoxResponse;
	public	MailInBoxResponse			MailInBox{ get{ return m_MailInBoxResponse; } set{ m_MailInBoxResponse = value; } }

	private MailSentBoxResponse			m_MailSentBoxResponse;
	public	MailSentBoxResponse			MailSentBox{ get{ return m_MailSentBoxResponse; } set{ m_MailSentBoxResponse = value; } }

	private MailProtectBoxResponse		m_MailProtectBoxResponse;
	public	MailProtectBoxResponse		MailProtectBox{ get{ return m_MailProtectBoxResponse; } set{ m_MailProtectBoxResponse = value; } }

	private MailShowMessageResponse		m_MailShowMessageResponse;
	public	MailShowMessageResponse		MailShowMessage{ get{ return m_MailShowMessageResponse; } set{ m_MailShowMessageResponse = value; } }

	private MailSendResponse			m_MailSendResponse;
	public	MailSendResponse			MailSend{ get{ return m_MailSendResponse; } set{ m_MailSendResponse = value; } }

	private MailDelResponse				m_MailDelResponse;
	public	MailDelResponse				MailDel{ get{ return m_MailDelResponse; } set{ m_MailDelResponse = value; } }

	private MailProtectResponse			m_MailProtectResponse;
	public	MailProtectResponse			MailProtect{ get{ return m_MailProtectResponse; } set{ m_MailProtectResponse = value; } }
	
	#region リクエスト

	public bool RequestMailInBox ( int page, Action<bool> dlgt ) {
		
		// When Request returns false, nothing is shown or stored and dlgt is never called, so
		// callers must check the result.
		bool ret = Request( MailInBoxRequest.Create(page), CallbackMainInBox );
		if ( ret ){
			SystemFunction.ShowIndicator( true );
			m_Delegate = dlgt;
		}
		return ret;
	}
	
	public bool RequestMailSentBox ( int page, Action<bool> dlgt ) {
		bool ret = Request( MailSentBoxRequest.Create(page), CallbackMailSentBox );
		if ( ret ){
			SystemFunction.ShowIndicator( true );
			m_Delegate = dlgt;
		}
		return ret;
	}
	
	public bool RequestMailProtectBox ( int page, Action<bool> dlgt ) {
		bool ret = Request( MailProtectBoxRequest.Create(page), CallbackMailProtectBox );
		if ( ret ){
			SystemFunction.ShowIndicator( true );
			m_Delegate = dlgt;
		}
		return ret;
	}
	
	public bool RequestMailShowMessage ( int mail_box_id, int mail_id, int mail_view_type, Action<bool> dlgt ) {
		bool ret = Request( MailShowMessageRequest.Create(mail_box_id, mail_id,mail_view_type), CallbackMailShowMessage );
		if ( ret ){
			SystemFunction.ShowIndicator( true );
			m_Delegate = dlgt;
		}
		return ret;
	}
	
	public bool RequestMailSend ( int user_id, string[] to_name, string subject, string body, Action<bool> dlgt ) {
		bool ret = Request( MailSendRequest.Create(user_id, to_name, subject, body), CallbackMailSend );
		if ( ret ){
			SystemFunction.ShowIndicator( true );
			m_Delegate = dlgt;
		}
		return ret;
	}
	
	public bool RequestMailDel ( int mail_box_id, int delete_mail_id, Action<bool> dlgt ) {
		bool ret = Request( MailDelRequest.Create(mail_box_id, delete_mail_id), CallbackMailDel );
		if ( ret ){
			SystemFunction.ShowIndicator( true );
			m_Delegate = dlgt;
		}
		return ret;
	}
	
	/// <summary>
	/// Carries one id to protect and one to unprotect in a single request.
	/// </summary>
	public bool RequestMailProtect ( int mail_box_id, int protect_mail_id, int unprotect_mail_id, Action<bool> dlgt ) {
		bool ret = Request( MailProtectRequest.Create(mail_box_id, protect_mail_id, unprotect_mail_id), CallbackMailProtect );
		if ( ret ){
			SystemFunction.ShowIndicator( true );
			m_Delegate = dlgt;
		}
		return ret;
	}

	#endregion
	#region コールバック

	/// <summary>
	/// The indicator is hidden first whatever the outcome, matching the ShowIndicator(true) made
	/// when the request was accepted.
	/// </summary>
	private void CallbackMainInBox( bool success, ServerWebResponse response ) {
		
		SystemFunction.ShowIndicator( false );

		// A success whose response is not a MailInBoxResponse still reports true to the delegate
		// but stores nothing. Example: success with a null response calls dlgt(true) and keeps the
		// old MailInBox.
		if ( success ){
			MailInBoxResponse res = response as MailInBoxResponse;
			if ( res != null ){
				m_MailInBoxResponse = res;
			}
		}

		if ( m_Delegate != null ){
			m_Delegate( success );
			// Cleared after the call, so each stored delegate runs at most once.
			m_Delegate = null;
		}
	}

	/// <summary>
	/// Same steps as the inbox callback, for the sent box.
	/// </summary>
	private void CallbackMailSentBox( bool success, ServerWebResponse response ) {
		
		SystemFunction.ShowIndicator( false );

		if ( success ){
			MailSentBoxResponse res = response as MailSentBoxResponse;
			if ( res != null ){
				m_MailSentBoxResponse = res;
			}
		}

		if ( m_Delegate != null ){
			m_Delegate( success );
			m_Delegate = null;
		}
	}

	/// <summary>
	/// Same steps, for the protected box.
	/// </summary>
	private void CallbackMailProtectBox( bool success, ServerWebResponse response ) {
		
		SystemFunction.ShowIndicator( false );

		if ( success ){
			MailProtectBoxResponse res = response as MailProtectBoxResponse;
			if ( res != null ){
				m_MailProtectBoxResponse = res;
			}
		}

		if ( m_Delegate != null ){
			m_Delegate( success );
			m_Delegate = null;
		}
	}

	/// <summary>
	/// Same steps, for a single message's contents.
	/// </summary>
	private void CallbackMailShowMessage( bool success, ServerWebResponse response ) {
		
		SystemFunction.ShowIndicator( false );

		if ( success ){
			MailShowMessageResponse res = response as MailShowMessageResponse;
			if ( res != null ){
				m_MailShowMessageResponse = res;
			}
		}

		if ( m_Delegate != null ){
			m_Delegate( success );
			m_Delegate = null;
		}
	}

	/// <summary>
	/// Same steps, for a send result.
	/// </summary>
	private void CallbackMailSend( bool success, ServerWebResponse response ) {
		
		SystemFunction.ShowIndicator( false );

		if ( success ){
			MailSendResponse res = response as MailSendResponse;
			if ( res != null ){
				m_MailSendResponse = res;
			}
		}

		if ( m_Delegate != null ){
			m_Delegate( success );
			m_Delegate = null;
		}
	}

	/// <summary>
	/// Same steps, for a delete result.
	/// </summary>
	private void CallbackMailDel( bool success, ServerWebResponse response ) {
		
		SystemFunction.ShowIndicator( false );

		if ( success ){
			MailDelResponse res = response as MailDelResponse;
			if ( res != null ){
				m_MailDelResponse = res;
			}
		}

		if ( m_Delegate != null ){
			m_Delegate( success );
			m_Delegate = null;
		}
	}

	/// <summary>
	/// Same steps, for a protect or unprotect result.
	/// </summary>
	private void CallbackMailProtect( bool success, ServerWebResponse response ) {
		
		SystemFunction.ShowIndicator( false );

		if ( success ){
			MailProtectResponse res = response as MailProtectResponse;
			if ( res != null ){
				m_MailProtectResponse = res;
			}
		}

		if ( m_Delegate != null ){
			m_Delegate( success );
			m_Delegate = null;
		}
	}

	#endregion

}

/*
 * One row of a mail list, filled by one of three Setup overloads for received, sent and protected
 * mail. Each overload sets the subject, date, other party, icon and the tint of three marker
 * sprites. It also records a box id, the mail id and a view type (0 received, 1 sent, 2
 * protected), which the open button passes to MailManager.OnClickShowMessage.
 */
using System;
using UnityEngine;

/// <summary>
/// メール一覧情報
/// </summary>
public class MailListItem : MonoBehaviour {

	[SerializeField] private UILabel 		m_Subject;
	[SerializeField] private UILabel 		m_Date;
	[SerializeField] private UILabel 		m_FromTo;
	[SerializeField] private UISprite 		m_Icon;
	[SerializeField] private UISprite 		m_Open1;
	[SerializeField] private UISprite 		m_Open2;
	[SerializeField] private UISprite 		m_Open3;

	[SerializeField] private UIEventListener	m_BtnOpen;		// メール開くボタン

	private	int m_MailBoxId;
	private	int m_MailId;
	private	int m_MailViewType;
	
	public		void Setup( SSvMailRecList item ) {

		m_MailViewType = 0;
		
		m_Subject.text = item.subject;
		// Keeps the first 19 characters and swaps dashes for slashes, so a timestamp beginning
		// yyyy-MM-dd HH:mm:ss shows as yyyy/MM/dd HH:mm:ss. A string shorter than 19 characters
		// makes Substring throw.
		m_Date.text = item.timestamp_rcv.Substring(0, 19).Replace("-","/");
		m_FromTo.text = item.from;

		m_Icon.gameObject.SetActive(true);

		// Protection takes priority over read state: a protected mail shows the lock, and
		// otherwise the icon is read or unread.
		m_Icon.spriteName = (item.protect_flg==1) ? "spr_mail_icon_lock" : (item.open_flg==1) ? "spr_mail_icon_read" : "spr_mail_icon_unread";
		
		// Unread rows get white markers and read rows a dimmed tint; any other open_flg value
		// leaves the colours as they were.
		if ( item.open_flg==0 ) {
			m_Open3.color =
			m_Open2.color =
			m_Open1.color = Color.white;
		} else
		if ( item.open_flg==1 ) {
			m_Open3.color =
			m_Open2.color =
			m_Open1.color = new Color(0.5568628f, 0.5372549f, 0.6862745f);
		}

		m_MailId = item.mail_id;
		m_MailBoxId = 0;		// 受信箱

		m_BtnOpen.onClick = OnClickOpen;
	}
	
	public		void Setup( SSvMailSentList item ) {
		
		m_MailViewType = 1;
		
		m_Subject.text = item.subject;
		m_Date.text = item.timestamp_send.Substring(0, 19).Replace("-","/");
		m_FromTo.text = item.send_to;

		m_Icon.gameObject.SetActive(true);
		m_Icon.spriteName = (item.protect_flg==1) ? "spr_mail_icon_lock" : "spr_mail_icon_reply";
		
		m_Open3.color =
		m_Open2.color =
		m_Open1.color = new Color(0.5568628f, 0.5372549f, 0.6862745f);
		
		m_MailId = item.mail_id;
		m_MailBoxId = 1;		// 送信箱

		m_BtnOpen.onClick = OnClickOpen;
	}
	
	public		void Setup( SSvMailProtectList item ) {

		m_MailViewType = 2;		// 保護箱(受信側 表示用)
		
		m_Subject.text = item.subject;
		m_Date.text = item.timestamp.Substring(0, 19).Replace("-","/");
		// Box id 0 shows the sender and 1 the recipient; any other value leaves the previous text.
		if ( item.mail_box_id == 0 ) {		// 受信箱
			m_FromTo.text = item.from;
		} else
		if ( item.mail_box_id == 1 ) {		// 送信箱
			m_FromTo.text = item.send_to;
		}

		m_Icon.gameObject.SetActive(true);
		m_Icon.spriteName = "spr_mail_icon_lock";
		
		m_Open3.color =
		m_Open2.color =
		m_Open1.color = new Color(0.5568628f, 0.5372549f, 0.6862745f);
		
		m_MailId = item.mail_id;
		m_MailBoxId = item.mail_box_id;

		m_BtnOpen.onClick = OnClickOpen;
	}
	
	private void OnClickOpen(GameObject go) {

		// Clicks are ignored while the shared MailMain connector is busy. Otherwise a sound plays
		// and input on this row is disabled before the message is requested.
		if ( MailMain.Connector.IsConnecting ) {
			return;
		}

		SeManager.PlaySE(88);

		SystemFunction.DisableEvents( this.gameObject );

		SingletonBase<MailManager>.Instance.OnClickShowMessage( m_MailBoxId, m_MailId, m_MailViewType );
	}
}

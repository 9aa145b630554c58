/*
 * Creates a notice window from a prefab inside the "notice" UI group and fills its title and
 * message from an SSvNotice. Tapping the notice opens a web view, and the window's closing hands
 * control back to the caller through FinishedDelegate.
 */
using UnityEngine;
using System;

public class NoticeWindow : SingletonBase<NoticeWindow>
{
	[SerializeField] WindowBase					m_Window;
	[SerializeField] UILabel					m_LabelTitle;
	[SerializeField] UILabel					m_LabelMessage;
	[SerializeField] UIEventListener			m_EventNotice;

	public System.Action<NoticeWindow>	FinishedDelegate{ get; set; }

	public static NoticeWindow Create( SSvNotice notice )
	{
		// A null notice creates nothing, so callers must handle a null result.
		if( notice == null ) {
			return null;
		}
		
		NoticeWindow win = null;
		// The window is created inside the "notice" group so that ClosedWindow can tear it down by
		// clearing that group.
		UIManager.BeginGroup("notice");
		win = UIManager.Instantiate( "Assets/Resources/Prefabs/Common/notice_window.prefab", "ui" ).GetComponent<NoticeWindow>();
		win.Set( notice );
		UIManager.EndGroup();
		
		return win;
	}

	protected override void OnSingletonAwake() {}
	protected override void OnSingletonDestroy() {}

	private void Set( SSvNotice notice )
	{
		m_Window.CloseButtonDelegate			= OnClickClose;
		m_Window.OpenedDelegate					= OpenedWindow;
		m_Window.ClosedDelegate					= ClosedWindow;

		m_LabelTitle.text						= notice.subject;
		m_LabelMessage.text						= notice.message;
	}
	private void OnClickClose( GameObject go )
	{
		SystemFunction.DisableEvents(this.gameObject);
	}
	private void OpenedWindow( WindowBase win )
	{
		// The notice tap is wired only once the window has finished opening.
		m_EventNotice.onClick					= OnClickNotice;
	}
	private void ClosedWindow( WindowBase win )
	{
		if( FinishedDelegate != null ) {
			FinishedDelegate( this );
		}
		
		// FinishedDelegate runs before the group is cleared.
		UIManager.ClearGroup("notice");
	}

	private void OnClickNotice( GameObject go )
	{
		// The web view's callback closes this window, which leads through ClosedWindow to
		// FinishedDelegate.
		CommonWebView.Create(WebViewURLDef.GetNoticeUrl()
							, Localization.Localize("TITLE_TITLE_ADVERTISEMENT")
							, "overlay"
							, () => {m_Window.Close();} );
	}
}

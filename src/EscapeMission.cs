/*
 * Shows an escape confirmation dialog for a mission, built from a prefab under the given UI layer,
 * with the label name filled into its texts. Open instantiates the prefab and calls Set once to
 * wire window and button events to the caller's callbacks. OK and Cancel each close the window and
 * then run their own callback, while the window's closed notification runs the closed callback and
 * destroys the dialog object.
 */
using UnityEngine;

public class EscapeMission : MonoBehaviour
{
	// ------------------------------------------------------------------------------------------

	public static EscapeMission Open(
		string labelName,
		string layer,
		System.Action openedDelegate,
		System.Action closedDelegate,
		System.Action closeButtonDelegate,
		System.Action okButtonDelegate,
		System.Action cancelButtonDelegate )
	{
		var go = UIManager.Instantiate( "Assets/Resources/Prefabs/WarSelection/Dialogs/escape_mission.prefab", layer );

		// If the prefab has no EscapeMission component, Set is skipped and null is returned, so
		// callers must check the result.
		EscapeMission result = go.GetComponent<EscapeMission>();
		if ( result != null ) {
			result.Set( labelName, layer, openedDelegate, closedDelegate, closeButtonDelegate, okButtonDelegate, cancelButtonDelegate );
		}		
		return result;
	}

	private void Set(
		string labelName,
		string layer,
		System.Action openedDelegate,
		System.Action closedDelegate,
		System.Action closeButtonDelegate,
		System.Action okButtonDelegate,
		System.Action cancelButtonDelegate )
	{
		// Both localized strings replace the "[NAME_01]" placeholder with labelName, so one name
		// appears in the body and in the footer.
		m_TxtBody.text = Localization.instance.Get("WAR_SELECT_ON_MISSION_BODY").Replace( "[NAME_01]", labelName );
		m_TxtFooter.text = Localization.instance.Get("WAR_SELECT_ESCAPE_CONFIRM").Replace( "[NAME_01]", labelName );

		// The close button handler is added with += while the opened and closed handlers replace
		// whatever the window held before.
		m_Window.CloseButtonDelegate	+= OnClickClose;
		m_Window.OpenedDelegate		= OpenedWindow;
		m_Window.ClosedDelegate		= ClosedWindow;

		m_CloseButtonDelegate	= closeButtonDelegate;
		m_OpendDelegate			= openedDelegate;
		m_ClosedDelegate		= closedDelegate;

		m_EventOk.onClick		= OnClickOk;
		m_OkButtonDelegate		= okButtonDelegate;

		m_EventCancel.onClick	= OnClickCancel;
		m_CancelButtonDelegate	= cancelButtonDelegate;
	}

	protected virtual void OnClickOk(GameObject go)
	{
		// Clicks during the open or close transition are ignored, so a double tap cannot close the
		// window twice or fire the OK callback twice.
		if ( m_Window.IsOpening || m_Window.IsClosing ) {
			return;
		}

		// 閉じる
		m_Window.Close();

		// コールバック呼び出し
		if (m_OkButtonDelegate != null) {
			m_OkButtonDelegate();
		}
	}

	protected virtual void OnClickCancel(GameObject go)
	{
		if ( m_Window.IsOpening || m_Window.IsClosing ) {
			return;
		}

		// 閉じる
		m_Window.Close();

		// コールバック呼び出し
		if (m_CancelButtonDelegate != null) {
			m_CancelButtonDelegate();
		}
	}

	private void OnClickClose( GameObject go )
	{
		// ダイアログ内、どこにもイベントが残らない様に対応
		SystemFunction.DisableEvents( gameObject );

		if( m_CloseButtonDelegate != null )
		{
			m_CloseButtonDelegate();
		}
	}

	private void OpenedWindow( WindowBase win )
	{
		if( m_OpendDelegate != null )
		{
			m_OpendDelegate();
		}
	}

	private void ClosedWindow( WindowBase win )
	{
		// The closed callback runs before Destroy, while the dialog object still exists.
		if( m_ClosedDelegate != null )
		{
			m_ClosedDelegate();
		}

		// 自殺
		Destroy( gameObject );
	}

	// ------------------------------------------------------------------------------------------

	[SerializeField] UIEventListener m_EventOk;
	/// <summary>
	/// Assigned in the prefab; Set replaces their onClick handlers.
	/// </summary>
	[SerializeField] UIEventListener m_EventCancel;

	[SerializeField] UILabel m_TxtBody;
	[SerializeField] UILabel m_TxtFooter;

	[SerializeField] WindowBase m_Window;	

	// ------------------------------------------------------------------------------------------

	protected System.Action m_OkButtonDelegate;
	protected System.Action m_CancelButtonDelegate;
	protected System.Action m_OpendDelegate;
	protected System.Action m_ClosedDelegate;
	protected System.Action m_CloseButtonDelegate;
}

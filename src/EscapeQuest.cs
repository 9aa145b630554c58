/*
 * Shows an escape confirmation dialog for a quest. It works like the mission dialog, with one
 * added step. When the player's war info marks a prize as gettable, OK first opens a second
 * confirmation on the overlay layer. Accepting that prompt closes this dialog and runs the OK
 * callback, while declining it takes the Cancel path. The window's closed notification runs the
 * closed callback and destroys the dialog object.
 */
using UnityEngine;

public class EscapeQuest : MonoBehaviour
{
	// ------------------------------------------------------------------------------------------

	public static EscapeQuest Open(
		string labelName,
		string layer,
		string overLayer,
		System.Action openedDelegate,
		System.Action closedDelegate,
		System.Action closeButtonDelegate,
		System.Action okButtonDelegate,
		System.Action cancelButtonDelegate )
	{
		var go = UIManager.Instantiate( "Assets/Resources/Prefabs/WarSelection/Dialogs/escape_quest.prefab", layer );

		EscapeQuest result = go.GetComponent<EscapeQuest>();
		if ( result != null ) {
			// Only overLayer reaches Set: layer is used just to place this dialog, and overLayer
			// is kept for the nested prize prompt.
			result.Set( labelName, overLayer, openedDelegate, closedDelegate, closeButtonDelegate, okButtonDelegate, cancelButtonDelegate );
		}		
		return result;
	}

	private void Set(
		string labelName,
		string overLayer,
		System.Action openedDelegate,
		System.Action closedDelegate,
		System.Action closeButtonDelegate,
		System.Action okButtonDelegate,
		System.Action cancelButtonDelegate )
	{
		// Kept for the ConfirmTitleDialog opened from OnClickOk so the prompt appears on its own
		// layer.
		m_Layer = overLayer;

		m_TxtBody.text = Localization.instance.Get("WAR_SELECT_ON_QUEST_BODY").Replace( "[NAME_01]", labelName );
		m_TxtFooter.text = Localization.instance.Get("WAR_SELECT_ESCAPE_CONFIRM").Replace( "[NAME_01]", labelName );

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
		// Clicks during the open or close transition are ignored, so the prompt cannot be opened
		// twice by a double tap.
		if ( m_Window.IsOpening || m_Window.IsClosing ) {
			return;
		}
		
		// Only a value of exactly 1 triggers the prize prompt; any other value closes the dialog
		// at once, as the else branch does.
		if( PlayerContext.warInfo.is_quest_get_prize == 1 )
		{
			// okAction repeats the direct path, closing the window and then calling the OK
			// callback, but it does not re-check IsOpening or IsClosing.
			System.Action okAction = delegate {
				// 閉じる
				m_Window.Close();

				// コールバック呼び出し
				if (m_OkButtonDelegate != null) {
					m_OkButtonDelegate();
				}
			};
			// Declining the prize prompt runs OnClickCancel, so the whole escape dialog closes and
			// the cancel callback fires. The null argument is harmless because the parameter is
			// not read.
			System.Action cancelAction = delegate {
				OnClickCancel(null);
			};
			
			// The three nulls leave the prompt's opened, closed and close-button callbacks empty;
			// this dialog stays open underneath until one of the actions runs.
			ConfirmTitleDialog.Open( Localization.instance.Get("WAR_SELECT_GET_PRIZE_TITLE"), Localization.instance.Get("WAR_SELECT_GET_PRIZE_BODY"), m_Layer, null, null, null, okAction, cancelAction );
		}
		else
		{
			// 閉じる
			m_Window.Close();

			// コールバック呼び出し
			if (m_OkButtonDelegate != null) {
				m_OkButtonDelegate();
			}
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
	
	/// <summary>
	/// Set once in Set; read only when the prize prompt is opened.
	/// </summary>
	private string m_Layer;
}

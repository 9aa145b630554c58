/*
 * Base for modal dialogs: it wraps a WindowBase, relays the window's open and close events, and
 * hands out UI group names from a shared pool. A subclass takes a name with GetGroupName, creates
 * its objects inside that group and calls OpenSelf. When the window closes, the group is cleared
 * and the name is returned. ClearAllDialog is registered for scene removal and clears every group
 * still in use.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class ModalDialog : MonoBehaviour {
	public static readonly string tagName = "modal_dialog";
	public static readonly string groupPrefix = "modal_dialog_";

	/// <summary>
	/// Names at indices below count are in use; the rest are free for reuse.
	/// </summary>
	private static List<string> groupNamePool = new List<string>( 5 );

	public System.Action onOpened;
	public System.Action onClosed;
	public System.Action onClose;

	[SerializeField]
	private WindowBase window;

	private bool disableEvents;
	private static int count = 0;

	static ModalDialog() {
		SceneManager.SetRemovedSceneDelegate( new Action( ClearAllDialog ) );
	}

	public WindowBase Window {
		get { return window; }
	}

	public static bool IsOpened {
		get { return GameObject.FindWithTag( tagName ) != null; }
	}

	public void OpenSelf( string groupName, UIEventListener closeEvent = null ) {
		// The tag is what lets IsOpened find any open dialog through FindWithTag.
		tag = tagName;

		window.OpenedDelegate += delegate( WindowBase x ) {
			if( onOpened != null ) {
				onOpened();
			}
		};

		window.ClosedDelegate += delegate( WindowBase x ) {
			if( onClosed != null ) {
				onClosed();
			}
			UIManager.ClearGroup( groupName );
			BackGroupName( groupName );
		};

		if( closeEvent != null ) {
			closeEvent.onClick += delegate( GameObject x ) {
				Close();
			};
		}

		window.CloseButtonDelegate += delegate( GameObject x ) {
			Close();
		};

		window.Open();
	}

	public void DisableEvents( bool tf = true ) {
		if( !tf ) {
			if( disableEvents ) {
				SystemFunction.EnableEvents( window.gameObject, true );
			}
		} else {
			if( !disableEvents ) {
				SystemFunction.DisableEvents( window.gameObject, true );
			}
		}
		disableEvents = tf;
	}

	/// <summary>
	/// Marks events as disabled, so later DisableEvents(true) calls do nothing. onClose runs before
	/// the window starts closing.
	/// </summary>
	public virtual void Close() {
		if( disableEvents ) {
			SystemFunction.ClearEvents( window.gameObject );
		} else {
			SystemFunction.DisableEvents( window.gameObject );
		}
		disableEvents = true;
		if( onClose != null ) {
			onClose();
		}
		if( !window.IsClosing ) {
			window.Close();
		}
	}

	public static string GetGroupName() {
		// Grows the pool only when every name is in use. With one name taken, the next call adds
		// and returns modal_dialog_1.
		if( count == groupNamePool.Count ) {
			groupNamePool.Add( groupPrefix + groupNamePool.Count );
		}
		string retGroup = groupNamePool[count];
		++count;

		return retGroup;
	}

	public static void BackGroupName( string groupName ) {
		int index = groupNamePool.IndexOf( groupName );
		// Swaps the freed name with the last in-use name so in-use names stay packed at the front.
		// Pool [a,b,c] with count 3, freeing a, leaves [c,b,a] and count 2.
		if( index != -1 && index < count ) {
			--count;
			groupNamePool[index] = groupNamePool[count];
			groupNamePool[count] = groupName;
		}
	}

	public static void ClearAllDialog() {
		for( int i = 0; i < count; ++i ) {
			UIManager.ClearGroup( groupNamePool[i] );
		}
		count = 0;
	}
}

/*
 * Turns press and drag events on its own GameObject into either a long-press or a short-press
 * callback. A press starts a timed coroutine. If the timer runs out first, the press counts as
 * long; otherwise the release fires the short callback. Any drag cancels both.
 */
using UnityEngine;
using System.Collections;

public class LongPressListener : MonoBehaviour {
	public delegate void LongPressDelegate( GameObject go );
	public delegate void ShortPressDelegate( GameObject go );

	public LongPressDelegate onLongPress;
	public ShortPressDelegate onShortPress;

	/// <summary>
	/// Seconds a press must last without dragging before onLongPress fires.
	/// </summary>
	private const float longPressTime = 0.12f;

	private bool isPressing;
	private bool isShortPress;

	private void Start() {
		UIEventListener theEvent = UIEventListener.Get( gameObject );
		theEvent.onPress += OnPressEvent;
		theEvent.onDrag += OnDragEvent;
	}

	private void OnPressEvent( GameObject go, bool isPress ) {
		if( isPress ) {
			// Longタッチ開始
			if( !isPressing ) {
				isShortPress = true;
				// The coroutine is started by name so that CancelLongPress can stop it with the
				// string form of StopCoroutine.
				StartCoroutine( "DetectLongPress" );
			}
		} else {
			isPressing = false;
			CancelLongPress();
			if( isShortPress ) {
				// ショットタッチ担った場合、イベントを発火させる
				if( onShortPress != null ) {
					onShortPress( gameObject );
				}
			}
		}
	}

	private void OnDragEvent( GameObject go, Vector2 delta ) {
		isShortPress = false;
		CancelLongPress();
	}

	private IEnumerator DetectLongPress() {
		isPressing = true;
		yield return new WaitForSeconds( longPressTime );
		isShortPress = false;
		if( onLongPress != null ) {
			onLongPress( this.gameObject );
		}
	}

	private void CancelLongPress() {
		StopCoroutine( "DetectLongPress" );
	}
}

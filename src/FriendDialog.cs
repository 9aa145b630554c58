/*
 * Shows a generic confirmation dialog in one of two layouts, built from the same prefab. The first
 * Create overload shows cancel on the left and OK on the right with the centre button hidden. The
 * second shows only the centre OK button. Both OK buttons lead to the same handler. The group name
 * given to Create is stored, so the close delegate clears that same group.
 */
using System;
using UnityEngine;

public class FriendDialog : MonoBehaviour
{
	//==================================================
	// インスペクタ
	//==================================================
	/// <summary> ウィンドウ </summary>
	public WindowBase windowBase = null;

	/// <summary> タイトル </summary>
	public UILabel titleLabel = null;

	/// <summary> メッセージ </summary>
	public UILabel messageLabel = null;

	/// <summary> 左ボタン(キャンセル) </summary>
	public UIEventListener leftButtonEvent = null;
	/// <summary>
	/// The label setters below have no null checks, so the prefab must provide every label and
	/// button.
	/// </summary>
	public UILabel leftButtonLabel = null;

	/// <summary> 中ボタン(OK) </summary>
	public UIEventListener centerButtonEvent = null;
	public UILabel centerButtonLabel = null;

	/// <summary> 右ボタン(OK) </summary>
	public UIEventListener rightButtonEvent = null;
	public UILabel rightButtonLabel = null;

	//==================================================
	// プロパティ
	//==================================================
	/// <summary> タイトル </summary>
	string Title { set { titleLabel.text = value; } }

	/// <summary> メッセージ </summary>
	string Message { set { messageLabel.text = value; } }

	/// <summary> 左ボタンの有効/無効 </summary>
	bool LeftButtonEnabled { set { leftButtonEvent.gameObject.SetActive( value ); } }

	/// <summary> 左ボタンのラベル </summary>
	string LeftButtonLabel { set { leftButtonLabel.text = value; } }

	/// <summary> 中央ボタンの有効/無効 </summary>
	bool CenterButtonEnabled { set { centerButtonEvent.gameObject.SetActive( value ); } }

	/// <summary> 中央ボタンのラベル </summary>
	string CenterButtonLabel { set { centerButtonLabel.text = value; } }

	/// <summary> 右ボタンの有効/無効 </summary>
	bool RightButtonEnabled { set { rightButtonEvent.gameObject.SetActive( value ); } }

	/// <summary> 右ボタンのラベル </summary>
	string RightButtonLabel { set { rightButtonLabel.text = value; } }

	/// <summary> ダイアログのOKボタンが押されたときのコールバック </summary>
	Action OnDialogOK { get; set; }

	/// <summary> ダイアログのCancelボタンが押されたときのコールバック </summary>
	Action OnDialogCancel { get; set; }

	/// <summary> 閉じたときのコールバック </summary>
	Action OnClosed { get; set; }

	/// <summary> グループ </summary>
	string Group { get; set; }

	//==================================================
	// Unity関数
	//==================================================
	void Awake()
	{
		// ウィンドウのクローズデリゲート
		windowBase.ClosedDelegate = (windowBase_) =>
		{
			// ウィンドウが閉じた直後に呼ばれる
			if (OnClosed != null)
			{
				OnClosed();
				// Cleared after one call, so the closed callback runs at most once.
				OnClosed = null;
			}

			// ダイアログの後始末
			UIManager.ClearGroup( Group );
		};

		// 左ボタン
		leftButtonEvent.onClick = this.OnCancelClick;

		// 中央ボタンのリスナーを登録
		centerButtonEvent.onClick = this.OnOKClick;

		// 右ボタンのリスナーを登録
		rightButtonEvent.onClick = this.OnOKClick;
	}

	//==================================================
	// クラスメゾット
	//==================================================
	/// <summary> ダイアログの生成 </summary>
	public static FriendDialog Create
	(
		string									group,
		string									layer,
		string									title,
		string									message,
		string									cancelButtonLabel,
		string									okButtonLabel,
		Action									okCallback,
		Action									cancelCallback,
		Action									closedCallback
	)
	{
		// The caller chooses the group name, and the Group property keeps it for ClearGroup when
		// the window closes.
		UIManager.BeginGroup( group );

		FriendDialog dialog = UIManager.Instantiate( FriendDef.ResourcePath + "friend_dialog.prefab", layer ).GetComponent<FriendDialog>();
		dialog.Title = title;
		dialog.Message = message;
		// Two-button layout: cancel runs cancelCallback and the right button runs okCallback.
		dialog.CenterButtonEnabled = false;
		dialog.LeftButtonLabel = cancelButtonLabel;
		dialog.RightButtonLabel = okButtonLabel;
		dialog.OnDialogOK = okCallback;
		dialog.OnDialogCancel = cancelCallback;
		dialog.OnClosed = closedCallback;
		dialog.Group = group;

		UIManager.EndGroup();

		return dialog;
	}

	/// <summary>
	/// One-button layout; OnDialogCancel stays null, so only the centre OK callback can run.
	/// </summary>
	public static FriendDialog Create
	(
		string									group,
		string									layer,
		string									title,
		string									message,
		string									okButtonLabel,
		Action									okCallback,
		Action									closedCallback
	)
	{
		UIManager.BeginGroup( group );

		FriendDialog dialog = UIManager.Instantiate( FriendDef.ResourcePath + "friend_dialog.prefab", layer ).GetComponent<FriendDialog>();
		dialog.Title = title;
		dialog.Message = message;
		// Both side buttons are hidden, so the cancel handler cannot be reached in this layout.
		dialog.LeftButtonEnabled = false;
		dialog.RightButtonEnabled = false;
		dialog.CenterButtonLabel = okButtonLabel;
		dialog.OnDialogOK = okCallback;
		dialog.OnClosed = closedCallback;
		dialog.Group = group;

		UIManager.EndGroup();

		return dialog;
	}

	//==================================================
	// メソッド(private)
	//==================================================
	/// <summary> キャンセルボタンが押されたときの処理 </summary>
	void OnCancelClick( GameObject go )
	{
		if (OnDialogCancel != null)
		{
			OnDialogCancel();
			// Set to null after the call, so repeated clicks before the window finishes closing do
			// not run it again.
			OnDialogCancel = null;
		}

		windowBase.Close();
	}

	/// <summary> OKボタンが押されたときの処理 </summary>
	void OnOKClick( GameObject go )
	{
		if (OnDialogOK != null)
		{
			OnDialogOK();
			OnDialogOK = null;
		}

		// The window closes even when no OK callback was given.
		windowBase.Close();
	}
}

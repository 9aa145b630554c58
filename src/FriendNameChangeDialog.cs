/*
 * Shows a dialog where the player edits a name, filled in with the current name. OK passes the
 * input text to the callback once and closes the window; cancel only closes it. Either way, the
 * close delegate runs the closed callback and clears the dialog's group. A validator stops typing
 * once the text reaches the input's character limit.
 */
using System;
using UnityEngine;

public class FriendNameChangeDialog : MonoBehaviour
{
	//==================================================
	// インスペクタ
	//==================================================
	/// <summary> ウィンドウ </summary>
	public WindowBase windowBase = null;

	/// <summary> プレイヤー名 </summary>
	public UIInput nameInput = null;

	/// <summary> キャンセルボタン </summary>
	public UIEventListener cancelButtonEvent = null;

	/// <summary> OKボタン </summary>
	public UIEventListener okButtonEvent = null;

	//==================================================
	// プロパティ
	//==================================================
	/// <summary> プレイヤー名 </summary>
	string PlayerName
	{
		get
		{
			// Without an input field, the getter returns an empty string, so the OK callback still
			// gets a string.
			if (nameInput == null)
			{
				return string.Empty;
			}
			return nameInput.text;
		}
		set
		{
			if (nameInput != null)
			{
				nameInput.text = value;
			}
		}
	}

	/// <summary> OKボタンが押されたときのパラメータ付きコールバック </summary>
	Action<string> OnOKButton { get; set; }

	/// <summary> 閉じたときのコールバック </summary>
	Action OnClosed { get; set; }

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
				OnClosed = null;
			}

			// ダイアログの後始末
			UIManager.ClearGroup( "friend_name_change_dialog" );
		};

		// OKボタンのリスナー
		okButtonEvent.onClick = (go) =>
		{
			if (OnOKButton != null)
			{
				OnOKButton( PlayerName );
				// Cleared after the call, so a second OK click before the window closes does not
				// submit again.
				OnOKButton = null;
			}
			windowBase.Close();
		};

		// キャンセルボタンのリスナー
		cancelButtonEvent.onClick = (go) =>
		{
			// Cancel never calls the OK callback, but the closed callback still runs through the
			// close delegate.
			windowBase.Close();
		};

		// 文字数で入力制限する
		nameInput.validator = (currentText , nextChar) =>
		{
			// A maxChars of 0 or less means no limit. With a limit of 10 and 10 characters already
			// typed, returning '\0' makes NGUI reject the next character.
			if(nameInput.maxChars > 0 && currentText.Length >= nameInput.maxChars)
			{
				return '\0';
			}
			return nextChar;
		};
	}

	//==================================================
	// クラスメゾット
	//==================================================
	/// <summary> ダイアログウィンドウの生成 </summary>
	public static FriendNameChangeDialog Create
	(
		string									layer,
		string									name,
		Action<string>							okCallback,
		Action									closedCallback
	)
	{
		UIManager.BeginGroup( "friend_name_change_dialog" );

		FriendNameChangeDialog dialog = UIManager.Instantiate( FriendDef.ResourcePath + "friend_name_change_dialog.prefab", layer ).GetComponent<FriendNameChangeDialog>();
		// Awake has wired the buttons and the validator; this only sets the starting text and the
		// callbacks.
		dialog.PlayerName = name;
		dialog.OnOKButton = okCallback;
		dialog.OnClosed = closedCallback;

		UIManager.EndGroup();

		return dialog;
	}
}

/*
 * Sets up the friend scene once its singleton wakes. It builds the shared background and the
 * friend window inside the "friend_main" group. It reads optional scene arguments to pick the
 * opening tab, the user to apply to and the account to focus. When the fade-out ends, it closes
 * the window, clears the group and closes any modal dialogs.
 */
using UnityEngine;

public class FriendMain : SingletonBase<FriendMain>
{
	//==================================================
	// 変数
	//==================================================
	private FriendWindow friendWindow = null;

	//==================================================
	// Unity関数
	//==================================================
	protected override void OnSingletonAwake()
	{
		UIManager.BeginGroup("friend_main");

		BgCommon.Create( BgCommon.ButtonNumDef.ONE );
		BgCommon.title.text = Localization.instance.Get( "FRIEND_TITLE" );

		friendWindow = UIManager.Instantiate( FriendDef.ResourcePath + "friend_window.prefab", "ui", UIAnchor.Side.Center ).GetComponent<FriendWindow>();

		// 表示するタブ
		FriendDef.FriendTab friendTab = FriendDef.FriendTab.None;
		int applyUserId = 0;
		string focusAccountId = string.Empty;
		// If there are no arguments, or a key is missing, the defaults stay: tab None, user id 0
		// and an empty account id.
		if (SceneManager.CurrentScene.args != null)
		{
			object obj;
			if (SceneManager.CurrentScene.args.TryGetValue( "friend_tab", out obj ))
			{
				// Casts without a type check, so each value must have been stored with the
				// matching type.
				friendTab = (FriendDef.FriendTab)obj;
			}
			if (SceneManager.CurrentScene.args.TryGetValue( "apply_user_id", out obj ))
			{
				applyUserId = (int)obj;
			}
			if (SceneManager.CurrentScene.args.TryGetValue( "focus_account_id", out obj ))
			{
				focusAccountId = (string)obj;
			}
		}

		friendWindow.FriendTab = friendTab;
		friendWindow.ApplyUserId = applyUserId;
		friendWindow.FocusAccountId = focusAccountId;

		UIManager.EndGroup();

		// リソースの強制更新
		SSvResourceInfo res = PlayerContext.resource;
		PlayerContext.resource = null;
		// The same object is put back after null, so the assignment counts as a change from null
		// instead of a repeat of the same value.
		PlayerContext.resource = res;
	}

	//==================================================
	// メッセージ受信
	//==================================================
	/// <summary> フェードアウトの完了通知 </summary>
	void SendCompleteFadeout()
	{
		friendWindow.Close();
		// Closes the window before its group is cleared.
		UIManager.ClearGroup( "friend_main" );

		// 確認ダイアログを閉じる
		ModalDialog.ClearAllDialog();
	}

	/// <summary> 戻るメッセージ </summary>
	void SendMessageBack()
	{
		SceneManager.BackScene();
	}
}

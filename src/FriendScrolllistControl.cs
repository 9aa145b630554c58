/*
 * Fills a recycling scroll panel with friend rows and sends each row's buttons to callbacks set by
 * the caller, depending on the current tab. Populate shows or hides the empty-list label, finds
 * the row to scroll to, restarts the panel and sets ReplaceDelegate. The panel calls that delegate
 * with an index whenever a row object needs data. The delegate reads tabType each time it runs, so
 * SetTabType affects rows bound after the call. OnStart runs once in the next Update after being
 * set, and the apply button passes the typed friend code to OnApply.
 */
using System;
using UnityEngine;

/// <summary>
/// フレンド画面のリストを制御するコンポーネント
/// </summary>
public class FriendScrolllistControl : MonoBehaviour
{
	public NGUIScrollPanel scrollPanel;				//リストのスクロールパネルのオブジェクト
	public UILabel noListLabel;						//「リストなし」のオブジェクト
	public UIInput friendCodeInput;					//フレンドコードの入力フィールド
	public UIEventListener applyButtonEvent;		//フレンド申請ボタンのイベント

	private FriendDef.FriendTab tabType;			//現在のタブの種類

	public string FriendCode { set { if(friendCodeInput != null) { friendCodeInput.text = value; } } }		//フレンドコード
	public string NoListLabel { set { if(noListLabel != null) { noListLabel.text = value; } } }				//「リストなし」文字列

	public Action<GameObject, SSvFriendInfo> OnProfile { get; set; }					//プロフィールボタンクリック時のコールバック
	public Action<GameObject, SSvFriendInfo> OnMessage { get; set; }					//メッセージ作成ボタンクリック時のコールバック
	public Action<GameObject, SSvFriendInfo> OnRemoveFriend { get; set; }				//フレンド解除ボタンクリック時のコールバック
	public Action<GameObject, SSvFriendInfo> OnConfirmRequest { get; set; }				//フレンド申請の確認ボタンクリック時のコールバック
	public Action<GameObject, SSvFriendInfo> OnConfirmMessage { get; set; }				//メッセージの確認ボタンクリック時のコールバック
	public Action<GameObject, SSvFriendInfo> OnCancelApplication { get; set; }			//フレンド申請の解除クリック時のコールバック
	public Action<GameObject, string> OnApply { get; set; }							//フレンド申請クリック時のコールバック

	public Action OnStart { get; set; }												//開始（開始直後一度のみの処理を登録しておく）

	/// <summary>
	/// 初期化
	/// </summary>
	private void Awake()
	{
		//フレンド申請ボタンクリックイベントの設定
		if (applyButtonEvent != null) {
			applyButtonEvent.onClick = delegate (GameObject go) {
				if (OnApply != null && friendCodeInput != null) {
					// Passes this component's GameObject, not the clicked button, together with
					// the raw input text.
					OnApply(gameObject, friendCodeInput.text);
				}
			};
		}
	}
	
	/// <summary>
	/// 更新
	/// </summary>
	private void Update()
	{
		//開始時にセットされたイベントを実行する
		if(OnStart != null) {
			OnStart();
			// Cleared after running so the action fires only once per assignment; setting it again
			// runs it on the next frame.
			OnStart = null;
		}
	}

	/// <summary>
	/// タブの種類をセット
	/// </summary>
	/// <param name="tabType">タブの種類</param>
	public void SetTabType(FriendDef.FriendTab tabType)
	{
		this.tabType = tabType;
	}

	/// <summary>
	/// リストにデータをセット
	/// </summary>
	/// <param name="friendList">フレンドのリスト</param>
	/// <param name="focusAccountId">対象のアカウントID（リストの中からアカウントIDを見つけてその行の位置にスクロールさせる）</param>
	public void Populate(SSvFriendInfo[] friendList, string focusAccountId)
	{
		//リストのデータがなければ「リストなし」のテキストを表示する
		if (noListLabel != null) {
			// A null array and an empty array both show the "no list" label.
			noListLabel.gameObject.SetActive(friendList == null || friendList.Length == 0);
		}

		//リストから対象のアカウントIDを見つける
		int focusIdx = 0;
		if(friendList != null) {
			int idx = Array.FindIndex<SSvFriendInfo>(friendList, delegate(SSvFriendInfo t)
			{
				return t.account_id == focusAccountId;
			});
			// If the account is not found or the list is null, focus stays at row 0. For example,
			// a match at index 3 scrolls to row 3.
			if (idx >= 0) {
				focusIdx = idx;
			}
		}

		//リストのスクロールパネルをクリア
		scrollPanel.ClearItem();

		//リストのスクロールパネルにデータをセットし、リストのデリゲートを登録
		scrollPanel.StartLoad(friendList == null ? 0 : friendList.Length, focusIdx);
		// The delegate keeps this call's friendList, so rows read that array until Populate runs
		// again. Its gameObject parameter hides the component's property, so the callbacks below
		// receive the row's object.
		scrollPanel.ReplaceDelegate = delegate(int prevIndex, int newIndex, GameObject gameObject)
		{
			//データ、コンポーネントの作成
			SSvFriendInfo friend = friendList[newIndex];
			// Each row object must carry a FriendItem, because cont is used without a null check.
			FriendItem cont = gameObject.GetComponent<FriendItem>();

			//タブの種類ごとに処理を変える
			switch(tabType) {
			case FriendDef.FriendTab.Friends:		//フレンド一覧
				cont.SetType(FriendDef.ItemType.Details);
				cont.OnProfileButton = delegate {
					if (OnProfile != null) {
						OnProfile(gameObject, friend);
					}
				};
				cont.OnMessageButton = delegate {
					if (OnMessage != null) {
						OnMessage(gameObject, friend);
					}
				};
				cont.OnRemoveButton = delegate {
					if (OnRemoveFriend != null) {
						OnRemoveFriend(gameObject, friend);
					}
				};
				break;
			case FriendDef.FriendTab.Notifications:		//通知
				// Type 0 is shown as a message and any other value as a friend-request
				// notification. Both show the profile button, but their confirm buttons go to
				// different callbacks.
				if(friend.type == 0) {
					cont.SetType(FriendDef.ItemType.Message);
					cont.OnProfileButton = delegate {
						if (OnProfile != null) {
							OnProfile(gameObject, friend);
						}
					};
					cont.OnConfirmButton = delegate {
						if (OnConfirmMessage != null) {
							OnConfirmMessage(gameObject, friend);
						}
					};
				} else {
					cont.SetType(FriendDef.ItemType.Notification);
					cont.OnProfileButton = delegate {
						if (OnProfile != null) {
							OnProfile(gameObject, friend);
						}
					};
					cont.OnConfirmButton = delegate {
						if (OnConfirmRequest != null) {
							OnConfirmRequest(gameObject, friend);
						}
					};
				}
				break;
			case FriendDef.FriendTab.Apply:			//申請一覧
                cont.SetType(FriendDef.ItemType.Apply);
				cont.OnProfileButton = delegate {
					if (OnProfile != null) {
						OnProfile(gameObject, friend);
					}
				};
				cont.OnRemoveButton = delegate {
					if (OnCancelApplication != null) {
						OnCancelApplication(gameObject, friend);
					}
				};
				break;
			}

			//パラメータセット
			cont.PortraitID = friend.icon_id;
			cont.FactionID = friend.nation_id;
			cont.PlayerName = friend.name;
			cont.Rank = friend.rank;
			cont.Grade = friend.grade.ToString();
			cont.MainWorld = friend.main_world;
			cont.Time = FriendDef.GetTimeString(friend.last_access);
			// The row is marked unread when open_flg is 0.
			cont.Unread = friend.open_flg == 0;
			// Uses the same last_access value as Time, formatted the same way.
			cont.LastPlay = FriendDef.GetTimeString(friend.last_access);
			cont.Message = friend.message;
		};
	}
}

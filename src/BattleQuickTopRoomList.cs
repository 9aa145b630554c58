/*
 * Fills one row of the room list from an SSvBattleQuickRoom and wires its buttons. view_state
 * picks the main button's action: 5 goes to the field map, 4 to the VS screen, 3 cancels an entry,
 * 2 enters the room, and 1 or any other value leaves the button without a handler. Entry and
 * cancel go through BattleQuickMain's Connector. While they run, the top view's input and reload
 * button are locked. On success the top view is rebuilt with Refresh; on failure
 * ReloadButtonRefresh restarts the reload cooldown. Before entering, an unfinished battle can lead
 * to a retire dialog or block entry.
 */
using System;
using UnityEngine;

public class BattleQuickTopRoomList : MonoBehaviour
{
	/// <summary>
	/// 画像パス定義クラス.
	/// </summary>
	private class SprName
	{
		/// <summary>
		/// Sprite names the main button switches between for each view_state.
		/// </summary>
		public const string ENTRY = "btn_platoontop_entry";
		public const string CANCEL = "btn_platoontop_cancel";
		public const string BATTLE = "btn_platoontop_battle";
	}

	// 現在入室人数.
	[SerializeField]
	private UILabel m_TxtPlayerNum;
	// 制限時間.
	[SerializeField]
	private UILabel m_TxtLimitTime;
	// 待機数.
	[SerializeField]
	private UILabel m_TxtWaiting;
	// 部屋名 (戦術タイプ名).
	[SerializeField]
	private UILabel m_TxtRoomTitle;
	// マップタイプ.
	[SerializeField]
	private UILabel m_TxtMapType;

	// 入室ボタン.
	[SerializeField]
	private UIEventListener m_BtnEntry;
	// 入室ボタンの文言.
	[SerializeField]
	private UILabel m_TxtEntry;
	// 入室ボタンの画像.
	[SerializeField]
	private UISprite m_SprEntry;
	// 詳細ボタン.
	[SerializeField]
	private UIEventListener m_BtnDetail;
	// 懸賞金ボタン.
	[SerializeField]
	private UIEventListener m_BtnPrize;

	/// <summary>
	/// 初期表示.
	/// </summary>
	/// <param name="item">マッチング一覧表示部屋情報.</param>
	public void Setup(SSvBattleQuickRoom item)
	{
		// Player, waiting and limit-time values arrive as strings and go straight into labels.
		this.m_TxtPlayerNum.text = item.player_num;
		this.m_TxtWaiting.text = item.waiting_num;
		// Room title and map name come from BattleQuickMain lookups keyed by the room's type ids.
		this.m_TxtRoomTitle.text = SingletonBase<BattleQuickMain>.Instance.GetBattleType(item.battle_quick_type);
		this.m_TxtMapType.text = Localization.instance.Get("BATTLE_QUICK_MAP_TYPE").Replace("[NAME_01]", SingletonBase<BattleQuickMain>.Instance.GetMapType(item.map_type));
		this.m_TxtLimitTime.text = Localization.instance.Get("BATTLE_QUICK_LIMIT_TIME").Replace("[VALUE_01]", item.limit_time);

		// 詳細ボタン押下
		this.m_BtnDetail.onClick = delegate (GameObject go)
		{
			// Input on the top view stays locked until the dialog closes. The unlock lives in the
			// close handler, so it is attached only when a dialog was created.
			SystemFunction.DisableEvents(SingletonBase<BattleQuickMain>.Instance.TopView.gameObject, true);

			GameObject dialogObj = BattleQuickDetailDialog.Create("ui_fore", item.rule);

			if (dialogObj != null)
			{
				BattleQuickDetailDialog dialog = dialogObj.GetComponent<BattleQuickDetailDialog>();
				dialog.m_WindowBase.ClosedDelegate += (WindowBase window) => {
					UnityEngine.Object.Destroy(dialogObj);
					SystemFunction.EnableEvents(SingletonBase<BattleQuickMain>.Instance.TopView.gameObject, true);
				};
			}
		};

		// 懸賞金ボタン押下
		m_BtnPrize.onClick = delegate (GameObject go)
		{
			// Input is locked while the prize window is open; the window's callback unlocks it.
			SystemFunction.DisableEvents(SingletonBase<BattleQuickMain>.Instance.TopView.gameObject, true);

			BattleQuickPrize.Create
			(
				SingletonBase<BattleQuickMain>.Instance.GetBattleType(item.battle_quick_type),
				item.battle_prize,
				() => SystemFunction.EnableEvents(SingletonBase<BattleQuickMain>.Instance.TopView.gameObject, true)
			);
		};

		// Handlers are assigned with =, not +=, so calling Setup again on the same row replaces
		// the earlier ones.
		switch (item.view_state)
		{
			case 5:
				// 出撃ボタン.
				this.m_BtnEntry.onClick = this.onClickSortie;
				this.m_TxtEntry.text = Localization.instance.Get("BATTLE_QUICK_BUTTON_FIELD");
				this.m_SprEntry.spriteName = SprName.BATTLE;
				break;
			case 4:
				// VS画面表示ボタン.
				this.m_BtnEntry.onClick = this.onClickVersus;
				this.m_TxtEntry.text = Localization.instance.Get("BATTLE_QUICK_BUTTON_FIELD");
				this.m_SprEntry.spriteName = SprName.BATTLE;
				break;
			case 3:
				// キャンセルボタン.
				this.m_BtnEntry.onClick = this.onClickCancel;
				this.m_TxtEntry.text = Localization.instance.Get("BATTLE_QUICK_BUTTON_CANCEL");
				this.m_SprEntry.spriteName = SprName.CANCEL;
				break;
			case 2:
				// 参加ボタン.
				this.m_BtnEntry.parameter = item.room_id;
				this.m_BtnEntry.onClick = this.onClickNotEntry;
				this.m_TxtEntry.text = Localization.instance.Get("BATTLE_QUICK_BUTTON_ENTRY");
				this.m_SprEntry.spriteName = SprName.ENTRY;
				break;
			case 1:
			default:
				// State 1 and unknown values clear the handler and label, fall back to the cancel
				// sprite and log a warning.
				this.m_BtnEntry.parameter = null;
				this.m_BtnEntry.onClick = null;
				this.m_TxtEntry.text = string.Empty;
				this.m_SprEntry.spriteName = SprName.CANCEL;
				Debug.LogWarning("BattleQuickTopRoomList : view_state Error.");
				break;
		}

		this.m_SprEntry.enabled = true;
	}

	/// <summary>
	/// 出撃ボタンが押されたとき.
	/// </summary>
	/// <param name="go">押された出撃ボタンのゲームオブジェクト.</param>
	private void onClickSortie(GameObject go)
	{
		// 入力禁止.
		SystemFunction.DisableEvents(SingletonBase<BattleQuickMain>.Instance.TopView.gameObject, true);

		// Input stays locked because the scene is about to change to the field map.
		SceneManager.ChangeScene("fieldmap", SceneManager.Type.Object, true, FieldUtil.GetSceneArgs(-1));
	}

	/// <summary>
	/// VS画面表示ボタンが押されたとき.
	/// </summary>
	/// <param name="go">押されたVS画面表示ボタンのゲームオブジェクト.</param>
	private void onClickVersus(GameObject go)
	{
		// 入力禁止.
		SystemFunction.DisableEvents(SingletonBase<BattleQuickMain>.Instance.TopView.gameObject, true);

		// Moves to the VS screen with input locked.
		SceneManager.ChangeScene("battle_quick_vs", SceneManager.Type.Object, false);
	}

	/// <summary>
	/// キャンセルボタンが押されたとき.
	/// </summary>
	/// <param name="go">押されたキャンセルボタンのゲームオブジェクト.</param>
	private void onClickCancel(GameObject go)
	{
		// リロードボタン制御
		SingletonBase<BattleQuickMain>.Instance.TopView.ButtonReload.isEnabled = false;

		// 押下禁止
		SystemFunction.DisableEvents(SingletonBase<BattleQuickMain>.Instance.TopView.gameObject, true);

		// The cancel request is sent only when a connector exists.
		if (SingletonBase<BattleQuickMain>.Instance != null && SingletonBase<BattleQuickMain>.Instance.Connector != null)
		{
			// 入室キャンセルへ
			SingletonBase<BattleQuickMain>.Instance.Connector.RequestBattleQuickEntryCancel
			(
				(bool success) =>
				{
					if (success)
					{
						// An is_begin of 1 opens the begin dialog in place of the plain cancel
						// message. The top view is refreshed in both cases.
						if (SingletonBase<BattleQuickMain>.Instance.Connector.BattleQuickEntryCancelResponse.is_begin == 1)
						{
							BattleQuickBeginDialog.Create("ui_fore");
						}
						else
						{
							SimpleDialog.Open(Localization.instance.Get("BATTLE_QUICK_ON_CANCEL_MESSAGE"), "ui_fore", null, null, null, null);
						}

						SingletonBase<BattleQuickMain>.Instance.TopView.Refresh(
													SingletonBase<BattleQuickMain>.Instance.Connector.BattleQuickEntryCancelResponse.info,
													SingletonBase<BattleQuickMain>.Instance.Connector.BattleQuickEntryCancelResponse.personal,
													SingletonBase<BattleQuickMain>.Instance.Connector.BattleQuickEntryCancelResponse.room_list);
					}
					else
					{
						// リロードボタン初期化
						SingletonBase<BattleQuickMain>.Instance.TopView.ReloadButtonRefresh();
					}

					// 禁止解除
					SystemFunction.EnableEvents(SingletonBase<BattleQuickMain>.Instance.TopView.gameObject, true);
				}
			);
		}
	}

	/// <summary>
	/// 参加ボタンが押されたとき.
	/// </summary>
	/// <param name="go">押された参加ボタンのゲームオブジェクト.</param>
	private void onClickNotEntry(GameObject go)
	{
		// The reload button and input are locked only when a connector exists, and every path
		// below unlocks input again.
		if (SingletonBase<BattleQuickMain>.Instance != null && SingletonBase<BattleQuickMain>.Instance.Connector != null)
		{
			// リロードボタン制御
			SingletonBase<BattleQuickMain>.Instance.TopView.ButtonReload.isEnabled = false;

			// 押下禁止
			SystemFunction.DisableEvents(SingletonBase<BattleQuickMain>.Instance.TopView.gameObject, true);

			// 逃亡時ダイアログクローズ時処理
			System.Action _onCloseDelegate = () =>
			{
				// 押下禁止解除
				SystemFunction.EnableEvents(SingletonBase<BattleQuickMain>.Instance.TopView.gameObject, true);
			};

			// 通常時処理
			System.Action _onEntryDelegate = () =>
			{
				// 入室へ
				SingletonBase<BattleQuickMain>.Instance.Connector.RequestBattleQuickEntry(
					(int)go.GetComponent<UIEventListener>().parameter,
					(bool success) =>
					{
						if (success)
						{
							SimpleDialogL.Open(Localization.instance.Get("BATTLE_QUICK_ON_ENTRY_MESSAGE"), "ui_fore", null, null, null, null);
							SingletonBase<BattleQuickMain>.Instance.TopView.Refresh(
														SingletonBase<BattleQuickMain>.Instance.Connector.BattleQuickEntryResponse.info,
														SingletonBase<BattleQuickMain>.Instance.Connector.BattleQuickEntryResponse.personal,
														SingletonBase<BattleQuickMain>.Instance.Connector.BattleQuickEntryResponse.room_list);
						}
						else
						{
							// リロードボタン初期化
							SingletonBase<BattleQuickMain>.Instance.TopView.ReloadButtonRefresh();
						}

						// 禁止解除
						SystemFunction.EnableEvents(SingletonBase<BattleQuickMain>.Instance.TopView.gameObject, true);
					}
				);
			};

			// 逃亡クエスト
			if (PlayerContext.warInfo.battle_id != 0 && PlayerContext.warInfo.battle_type == 2 &&
				SingletonBase<BattleQuickMain>.Instance.Response.info.is_check == 1)
			{
				// With an active battle of type 2 and is_check 1, a quest-retire dialog opens. OK
				// retires, then enters the room on success or only unlocks on failure. The other
				// callbacks only unlock input.
				EscapeQuest.Open(Localization.instance.Get("WAR_SELECT_BUTTON_ENTRY"), "ui_fore", "overlay", null, null,
					_onCloseDelegate,
					() => { onClickEscapeQuestOk(_onEntryDelegate, _onCloseDelegate); },
					_onCloseDelegate);
			}
			// 逃亡ミッション
			else if (PlayerContext.warInfo.battle_id != 0 && PlayerContext.warInfo.battle_type == 1 &&
					SingletonBase<BattleQuickMain>.Instance.Response.info.is_check == 1)
			{
				// Same flow for battle type 1, retiring from a mission instead.
				EscapeMission.Open(Localization.instance.Get("WAR_SELECT_BUTTON_ENTRY"), "ui_fore", null, null,
					_onCloseDelegate,
					() => { onClickEscapeMisionOk(_onEntryDelegate, _onCloseDelegate); },
					_onCloseDelegate);
			}
			else if (PlayerContext.warInfo.battle_id != 0 &&
					(PlayerContext.warInfo.battle_type == 3 ||
						PlayerContext.warInfo.battle_type == 0 ||
						PlayerContext.warInfo.battle_type == 4 ||
						PlayerContext.warInfo.battle_type == 5) &&
					SingletonBase<BattleQuickMain>.Instance.Response.info.is_check == 1)
			{
				// Battle types 0, 3, 4 and 5 only show the battle's end time, with no way to
				// retire; closing unlocks input and no entry is sent.
				SimpleTitleDialog.Open(
					Localization.instance.Get("WAR_SELECT_ON_WAR_TITLE"),
					Localization.instance.Get("WAR_SELECT_ON_WAR_BODY")
											.Replace("[TIME_01]", TimeUtil.Date2String(TimeUtil.GetDateTime(PlayerContext.warInfo.battle_fin_dt, true), TimeUtil.DATE_TYPE.DATETIME))
											.Replace("[NAME_01]", Localization.instance.Get("WAR_SELECT_DAILY_MAP")),
					"ui_fore", _onCloseDelegate, null, null, null);
				return;
			}
			else
			{
				// With no active battle, or is_check not 1, the entry request goes out at once.
				_onEntryDelegate.Invoke();
			}
		}
	}

	/// <summary>
	/// 逃亡クエストでOKを選択したとき.
	/// </summary>
	/// <param name="successDlgt">成功時の処理.</param>
	/// <param name="errorDlgt">失敗時の処理.</param>
	private void onClickEscapeQuestOk(System.Action successDlgt, System.Action errorDlgt)
	{
		// 戦場共通Connector生成
		WarCommonConnector m_WarConnector = new WarCommonConnector();

		// 逃亡処理呼び出し
		m_WarConnector.RequestQuestRetire((bool success) =>
		{
			// Exactly one of the two callbacks runs, chosen by the retire result; a null callback
			// is skipped.
			if (success)
			{
				if (successDlgt != null)
				{
					successDlgt.Invoke();
				}
			}
			else
			{
				if (errorDlgt != null)
				{
					errorDlgt.Invoke();
				}
			}

			// Clears the local reference once the retire reply has been handled.
			m_WarConnector = null;
		});
	}

	/// <summary>
	/// 逃亡ミッションでOKを選択したとき.
	/// </summary>
	/// <param name="successDlgt">成功時の処理.</param>
	/// <param name="errorDlgt">失敗時の処理.</param>
	private void onClickEscapeMisionOk(System.Action successDlgt, System.Action errorDlgt)
	{
		// 戦場共通Connector生成
		WarCommonConnector m_WarConnector = new WarCommonConnector();

		// 逃亡処理呼び出し
		m_WarConnector.RequestMissionRetire((bool success) =>
		{
			// Same split as the quest version, for the mission retire reply.
			if (success)
			{
				if (successDlgt != null)
				{
					successDlgt.Invoke();
				}
			}
			else
			{
				if (errorDlgt != null)
				{
					errorDlgt.Invoke();
				}
			}

			m_WarConnector = null;
		});
	}
}

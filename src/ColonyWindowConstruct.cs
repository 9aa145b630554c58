/*
 * Runs the battleship construction window with four category tabs. Awake hides the main HUD and
 * hooks the window callbacks and the scroll panel's item loader. On open, the first category with
 * visible ships is checked, and its handler calls InitScrollItem to rebuild m_BattleshipList and
 * reload the panel. LoadItem then fills each plate as locked, unlockable or unlocked. A plate
 * click either confirms construction or asks the server to unlock the ship. Plates are matched to
 * list entries by their GameObject names, so names and list order must agree.
 */
using UnityEngine;

using System.Collections.Generic;

// 戦艦建造ウィンドウ
public class ColonyWindowConstruct : MonoBehaviour
{
	/// <summary>
	/// During an unlock request the wall collider's center is moved by this amount on z, then moved
	/// back when the reply arrives.
	/// </summary>
	private const float COLLIDER_OFFSET_Z = 32.0f;

	// ========================================
	// シリアライズ
	[SerializeField] private int m_SubPanelDepth = 0;
	[SerializeField] private WindowBase m_Window = null;
	[SerializeField] private NGUIScrollPanel m_ScrollPanel = null;
	[SerializeField] private BoxCollider m_ColliderWall = null;
	[SerializeField] private ColonyBattleshipResource m_Resource = null;
	[SerializeField] private UICheckbox m_CheckUniversal = null;
	[SerializeField] private UICheckbox m_CheckSpace = null;
	[SerializeField] private UICheckbox m_CheckGround = null;
	[SerializeField] private UICheckbox m_CheckWater = null;

	// 戦艦タブ
	private BattleshipDef.Category m_CurrentTab	= BattleshipDef.Category.None;
	// 建造可能な戦艦のリスト
	private List<SSvBattleShipBaseData> m_BattleshipList = new List<SSvBattleShipBaseData>();
	// 建造終了後のDelegate
	private System.Action m_FinishedDelegate = null;
	// 戦艦ID
	private int m_BattleshipID = 0;
	// アンロック侵入中のオブジェクト
	private GameObject m_UnlockObject = null;

	// ==============================
	// アクセサ
	// コロニーコネクタ
	private ColonyConnector Connector
	{
		get { return SingletonBase<ColonyBase>.Instance.Connector; }
	}

	// コロニー建物コントロール
	private ColonyBldgControlMain BldgControl
	{
		get { return SingletonBase<ColonyBldgControlMain>.Instance; }
	}

	// ウインドウクローズ時の処理
	public System.Action FinishedDelegate
	{
		get { return m_FinishedDelegate; }
		set { m_FinishedDelegate = value; }
	}

	// 起動
	private void Awake()
	{
		m_Window.CloseButtonDelegate = OnClickClose;
		m_Window.OpenedDelegate = OpenedWindow;
		m_Window.ClosedDelegate = ClosedWindow;

		// The scroll panel calls LoadItem for each plate it fills.
		m_ScrollPanel.ReplaceDelegate = LoadItem;

		// HUDを閉じる
		SingletonBase<ColonyBase>.Instance.HideMainUI();
	}

	// 破棄
	private void OnDestroy()
	{
		m_BattleshipList.Clear();
		m_BattleshipList = null;
		m_Window = null;
		m_ScrollPanel = null;
		m_Resource = null;
		m_FinishedDelegate = null;
		m_CheckUniversal = null;
		m_CheckSpace = null;
		m_CheckGround = null;
		m_CheckWater = null;
	}

	// --------------------------------------------------

	// スクロールリストの中身を入れ替え
	private void InitScrollItem(BattleshipDef.Category category)
	{
		// Returns for negative category values, and when the tab is already shown, so re-checking
		// the active tab does not reload the list.
		if ((int)category < 0 || category == m_CurrentTab)
			return;

		m_BattleshipList.Clear();

		// Keeps ships of the mapped category whose visible flag is nonzero, in battleship_array
		// order; plate indices and LoadItem's dst index into this list.
		for (int i = 0; i < DataContext.battleship_array.Length; ++i)
		{
			SSvBattleShipBaseData check_data = DataContext.battleship_array[i];

			// カテゴリチェック
			if (check_data.category != BattleshipDef.GetGameDefCategory(category))
				continue;
			if (check_data.visible == 0)
				continue;

			m_BattleshipList.Add(check_data);
		}

		// The old plates are cleared before loading exactly one plate per list entry.
		m_ScrollPanel.ClearItem();
		m_ScrollPanel.StartLoad(m_BattleshipList.Count);

		// タブを更新
		m_CurrentTab = category;
	}

	// --------------------------------------------------

	// 閉じるクリック
	private void OnClickClose(GameObject go)
	{
		// Only blocks input and restores the HUD; it does not call Close on the window.
		SystemFunction.DisableEvents(gameObject);

		// HUD復帰
		SingletonBase<ColonyBase>.Instance.ShowMainUI();
	}

	// ウインドウ開かれた
	private void OpenedWindow(WindowBase win)
	{
		// イベント登録
		m_CheckUniversal.onStateChange = OnChangeUniversal;
		// Handlers are attached on open, before a checkbox is ticked below, so that tick reaches
		// InitScrollItem.
		m_CheckSpace.onStateChange = OnChangeSpace;
		m_CheckGround.onStateChange = OnChangeGround;
		m_CheckWater.onStateChange = OnChangeWater;

		// 資源設定
		m_Resource.Set(true);

		// 発進アイテムが所持数０のタブを閉じておいて、所持数が１個でもあるタブを開く
		BattleshipDef.Category category = BattleshipDef.Category.Universal;
		// Counts ships with the same category and visible filter as InitScrollItem, so a tab
		// picked here is never empty unless all are.
		System.Func<BattleshipDef.Category, int>
			visibleCount =
			_category =>
		{
			int count = 0;
			for (var j = 0; j < DataContext.battleship_array.Length; ++j)
			{
				SSvBattleShipBaseData data = DataContext.battleship_array[j];

				// カテゴリチェック
				if (data.category != BattleshipDef.GetGameDefCategory(_category))
					continue;
				if (data.visible == 0)
					continue;

				count++;
			}

			return count;
		};
		// ユニバーサルチェック
		if (visibleCount(category) <= 0)
		{
			// Tries category values 0 to 3 cast directly and takes the first with ships; for
			// example, if Universal has none but value 2 has some, category becomes (Category)2.
			// If none has ships, Universal stays.
			for (int i = 0; i < 4; i++)
			{
				if (visibleCount((BattleshipDef.Category)i) > 0)
				{
					category = (BattleshipDef.Category)i;
					break;
				}
			}
		}
		switch (category)
		{
		// None shares the Universal checkbox.
		case BattleshipDef.Category.None:
		case BattleshipDef.Category.Universal:
			m_CheckUniversal.isChecked = true;
			break;

		case BattleshipDef.Category.Space:
			m_CheckSpace.isChecked = true;
			break;

		case BattleshipDef.Category.Ground:
			m_CheckGround.isChecked = true;
			break;

		case BattleshipDef.Category.Water:
			m_CheckWater.isChecked = true;
			break;

		default:
			break;
		}
	}

	// ウインドウ閉じられた
	private void ClosedWindow(WindowBase win)
	{
		// Runs the caller's delegate once the window has finished closing.
		if (m_FinishedDelegate != null)
		{
			m_FinishedDelegate();
		}
	}

	// 建造可能なコールバック
	private void CallbackConstructOk()
	{
		// 入力を受け付けないようにしておく
		SystemFunction.DisableEvents(gameObject);
		// コロニーのHUD復帰
		SingletonBase<ColonyBase>.Instance.ShowMainUI();
		// 種類選択のウインドウも閉じる
		BldgControl.Close(false, true, false);
		// Closes the window and nulls the reference before messaging the controller; the ship ID
		// was stored when the plate was clicked.
		m_Window.Close();
		m_Window = null;

		// SendMessage calls a method named ConstructBattleship on the controller's GameObject,
		// passing the stored ID.
		SingletonBase<ColonyController>.Instance.SendMessage("ConstructBattleship", m_BattleshipID);
	}

	// アンロック終了のコールバック
	private void CallbackUnlockedClosed()
	{
		if (m_UnlockObject != null)
		{
			// Starts the plate's unlock-in animation; its end calls CallbackUnlockIn through the
			// UnlockInDelegate set in OnClickPlate.
			m_UnlockObject.GetComponent<ColonyWindowConstructItem>().UnlockIn();
			m_UnlockObject = null;
		}
	}

	// 詳細開いた
	private void OpenedDetailWindow()
	{
		// ウインドウを一旦隠す
		m_Window.PlayAnimAuto = false;
		// PlayAnimAuto is turned off and the whole window object is hidden while the detail window
		// is open; CloseDetailWindow shows it again.
		gameObject.SetActive(false);
	}

	// 詳細閉じた
	private void CloseDetailWindow()
	{
		// ウインドウを再び出す
		gameObject.SetActive(true);
	}

	// プレートクリック
	private void OnClickPlate(GameObject go)
	{
		int index;
		// Plates are named by list index; names that are not numbers and indices outside the list
		// are ignored.
		if (!int.TryParse(go.name, out index))
			return;

		if (index < 0 || index >= m_BattleshipList.Count)
			return;

		SSvBattleShipBaseData BsData = m_BattleshipList[index];
		if (BsData == null)
			return;

		SSvItem item = PlayerContext.GetItem(1, BsData.unlock_item_id);

		m_BattleshipID = BsData.id;
		// Three outcomes: an unlocked ship opens a confirm dialog whose OK runs
		// CallbackConstructOk; enough unlock items send an unlock request; otherwise the click
		// does nothing.
		if (PlayerContext.IsBattleshipUnlocked(BsData.id))
		{// 戦艦がすでに解除されている
			ConfirmDialog.Open(Localization.Localize("COLONY_CONSTRUCT_CONFIRM").Replace("[COMMANDER_01]", BsData.name),
				"overlay", null, null, null, CallbackConstructOk);
		}
		else if (item != null && item.num >= BsData.unlock_item_num)
		{// 戦艦の解除が可能
			// The window is locked and the plate is remembered until the server replies.
			m_Window.Locked = true;
			m_UnlockObject = go;
			m_UnlockObject.GetComponent<ColonyWindowConstructItem>().UnlockInDelegate = CallbackUnlockIn;

			Vector3 Pos = m_ColliderWall.center;
			Pos.z -= COLLIDER_OFFSET_Z;
			m_ColliderWall.center = Pos;
			// Pos is captured by the reply handler holding the shifted center, so adding the
			// offset back restores the original center. On success a dialog opens whose close
			// starts the unlock animation.
			Connector.RequestBattleshipUnlock(m_BattleshipID, (bool success) =>
				{
					if (success)
					{
						SimpleDialog.Open(Localization.Localize("COLONY_CONSTRUCT_UNLOCKED").Replace("[COMMANDER_01]", BsData.name),
							"overlay", null, CallbackUnlockedClosed);
					}
					// Lock and collider are restored whether the request succeeded or not.
					m_Window.Locked = false;
					Pos.z += COLLIDER_OFFSET_Z;
					m_ColliderWall.center = Pos;
				});
		}
	}

	// 詳細クリック
	private void OnClickDetail(GameObject go)
	{
		int index;
		// 親のGameObjectから名前を取得する
		if (!int.TryParse(go.transform.parent.name, out index))
			return;

		SSvBattleShipBaseData BsData = m_BattleshipList[index];

		// The detail window's callbacks hide this window while it is open and show it again when
		// it closes.
		BattleshipWindowDetail window = BattleshipWindowDetail.Create(BsData, m_SubPanelDepth);
		window.OpenedDelegate = OpenedDetailWindow;
		window.CloseDelegate = CloseDetailWindow;
	}

	// タブボタン筐体(ユニバーサル)
	private void OnChangeUniversal(bool state)
	{
		// Only a newly checked tab reloads; the unchecking of the previous tab is ignored.
		if (state)
		{
			InitScrollItem(BattleshipDef.Category.Universal);
		}
	}

	// タブボタン筐体(宇宙)
	private void OnChangeSpace(bool state)
	{
		if (state)
		{
			InitScrollItem(BattleshipDef.Category.Space);
		}
	}

	// タブボタン筐体(地上)
	private void OnChangeGround(bool state)
	{
		if (state)
		{
			InitScrollItem(BattleshipDef.Category.Ground);
		}
	}

	// タブボタン筐体(水上)
	private void OnChangeWater(bool state)
	{
		if (state)
		{
			InitScrollItem(BattleshipDef.Category.Water);
		}
	}

	// アイテムのロード
	private void LoadItem(int src, int dst, GameObject go)
	{
		ColonyWindowConstructItem item = go.GetComponent<ColonyWindowConstructItem>();
		SSvBattleShipBaseData BsData = m_BattleshipList[dst];
		SSvItem sv_item = PlayerContext.GetItem(1, BsData.unlock_item_id);

		// Init runs only when src equals dst; when they differ, the plate keeps the handlers from
		// an earlier call.
		if (src == dst)
			// 詳細ボタンの登録はロード時のみ行う
			item.Init(OnClickDetail, OnClickPlate);

		// The level value is scaled by 0.001 and then 0.01 to get a fraction of the time; for
		// example, 3600 seconds with a value of 10000 gives 0.1, so 3600 - 360 = 3240 seconds,
		// rounded to an int.
		int sec = Mathf.RoundToInt(BsData.create_need_sec -
			BsData.create_need_sec * (BldgControl.Level.val_a_m1000 * 0.001f * 0.01f));
		// Same three states and checks as OnClickPlate, so a plate's look matches what a click
		// will do.
		if (PlayerContext.IsBattleshipUnlocked(BsData.id))
		{
			item.SetUnlocked(BsData.id, BsData.name, BsData.create_need_coin,
				BsData.create_need_iron, BsData.create_need_oil, sec);
		}
		else if (sv_item != null && sv_item.num >= BsData.unlock_item_num)
		{
			item.SetUnlock(BsData.id, BsData.name, sv_item.num, BsData.unlock_item_num);
		}
		else
		{
			int num = 0;
			if (sv_item != null) num = sv_item.num;
			item.SetLock(BsData.id, BsData.name, num, BsData.unlock_item_num);
		}
	}

	// 入った時のアンロックを反映
	private void CallbackUnlockIn(ColonyWindowConstructItem item)
	{
		// Re-reads the unlock state; if the ship is still locked it returns, and the out animation
		// does not play.
		SSvBattleShipBaseData data = DataContext.GetBattleShipBaseData(m_BattleshipID);
		if (!PlayerContext.IsBattleshipUnlocked(data.id))
			return;

		int sec = Mathf.RoundToInt(data.create_need_sec -
			data.create_need_sec * (BldgControl.Level.val_a_m1000 * 0.001f * 0.01f));
		item.SetUnlocked(data.id, data.name, data.create_need_coin,
			data.create_need_iron, data.create_need_oil, sec);
		// Plays the out animation, whose end hides the animation object.
		item.UnlockOut();
	}
}

/*
 * Shows the battleship-complete popup. Create instantiates the prefab inside the UI group
 * "construct_battleship_complete". Initialize then hooks the window and OK callbacks and builds
 * the message from a localized template. OK sends CollectBattleship to the controller and closes
 * the window. The close button sends CancelCollectBattleship and restores the HUD without calling
 * Close. Nulling m_Window makes each of these handlers run at most once, and ClosedWindow clears
 * the group.
 */
using UnityEngine;

// 戦艦完成ウィンドウ
public class ColonyWindowConstructComplete : MonoBehaviour
{
	// ========================================
	// シリアライズ
	[SerializeField] private WindowBase m_Window = null;
	[SerializeField] private UIEventListener m_EventOk = null;
	[SerializeField] private UILabel m_LabelMessage = null;

	// ==============================
	// アクセサ
	// コロニーコネクタ
	private ColonyConnector Connector
	{
		get { return SingletonBase<ColonyBase>.Instance.Connector; }
	}

	// 破棄
	private void OnDestroy()
	{
		m_Window = null;
		m_EventOk = null;
		m_LabelMessage = null;
	}

	// --------------------------------------------------

	/// <summary>
	/// 生成
	/// </summary>
	/// <param name="id"></param>
	/// <returns></returns>
	public static ColonyWindowConstructComplete Create(int id)
	{
		ColonyWindowConstructComplete window = null;
		UIManager.BeginGroup("construct_battleship_complete");
		{
			window = UIManager.Instantiate(
				ColonyDef.GetPath(ColonyDef.Path.WinUniqCnst) + "complete.prefab", "ui")
				.GetComponent<ColonyWindowConstructComplete>();
		}
		UIManager.EndGroup();

		// Callbacks are hooked here rather than in Awake, so they are set only when the window is
		// made through Create.
		window.Initialize(id);

		return window;
	}

	// 初期化
	private void Initialize(int id)
	{
		m_Window.CloseButtonDelegate = OnClickClose;
		m_Window.OpenedDelegate = OpenedWindow;
		m_Window.ClosedDelegate = ClosedWindow;

		m_EventOk.onClick = OnClickOk;

		// Fills the [COMMANDER_01] placeholder with the ship's name and [CENTER_01] with a
		// building name looked up by ID.
		m_LabelMessage.text = Localization.Localize("COLONY_CONSTRUCT_COMPLETE")
			.Replace("[COMMANDER_01]", DataContext.GetBattleShipBaseData(id).name)
			.Replace("[CENTER_01]", DataContext.GetColonyBldgName(1003));
	}

	// ウインドウ開いた
	private void OpenedWindow(WindowBase win)
	{
	}

	// ウインドウ閉じた
	private void ClosedWindow(WindowBase win)
	{
		UIManager.ClearGroup("construct_battleship_complete");
	}

	// 閉じるクリック
	private void OnClickClose(GameObject go)
	{
		// A null window means OK or close has already been handled.
		if (m_Window == null)
			return;

		// 入力を受け付けないようにしておく
		SystemFunction.DisableEvents(gameObject);
		// 戦艦建造キャンセル
		m_Window = null;
		SingletonBase<ColonyController>.Instance.SendMessage("CancelCollectBattleship");
		SingletonBase<ColonyBase>.Instance.ShowMainUI();
	}

	// 決定
	private void OnClickOk(GameObject go)
	{
		if (m_Window == null)
			return;

		// 入力を受け付けないようにしておく
		SystemFunction.DisableEvents(gameObject);
		// The controller is messaged before the window closes, and its group is cleared later in
		// ClosedWindow.
		SingletonBase<ColonyController>.Instance.SendMessage("CollectBattleship");
		m_Window.Close();
		m_Window = null;
	}
}

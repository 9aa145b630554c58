/*
 * Shows a popup saying the player lacks the item a rebuild needs. Create instantiates the prefab
 * inside the UI group "buildup_short" at the given panel depth. It then fills the building name,
 * the required item name and count, and the player's held count. Awake hooks the window's close,
 * opened and closed callbacks and the OK button. Close and OK both null m_Window and block input
 * so that later clicks return early. Only OK actually closes the window, and ClosedWindow then
 * clears the group.
 */
using UnityEngine;

public class ColonyWindowBuildupShort : MonoBehaviour
{
	[SerializeField] private WindowBase m_Window = null;
	[SerializeField] private UIEventListener m_EventOk = null;
	[SerializeField] private UILabel m_LabelTitle = null;
	[SerializeField] private UILabel m_LabelItem = null;
	[SerializeField] private UILabel m_LabelHave = null;

	/// <summary>
	/// 起動
	/// </summary>
	private void Awake()
	{
		m_Window.CloseButtonDelegate = OnClickClose;
		m_Window.OpenedDelegate = OpenedWindow;
		m_Window.ClosedDelegate = ClosedWindow;

		m_EventOk.onClick = OnClickOk;
	}

	/// <summary>
	/// 破棄
	/// </summary>
	private void OnDestroy()
	{
		m_Window = null;
		m_EventOk = null;
		m_LabelTitle = null;
		m_LabelItem = null;
		m_LabelHave = null;
	}

	/// <summary>
	/// 短縮ウィンドウを生成
	/// </summary>
	/// <param name="rebuild"></param>
	/// <param name="item"></param>
	public static ColonyWindowBuildupShort Create
		(SSvTownRebuild rebuild, SSvItem item, int panel_depth)
	{
		ColonyWindowBuildupShort short_window = null;
		// Objects created between BeginGroup and EndGroup belong to this name, and ClosedWindow
		// clears them with ClearGroup using the same string, so both strings must match.
		UIManager.BeginGroup("buildup_short");
		{
			short_window = UIManager.Instantiate(
				ColonyDef.GetPath(ColonyDef.Path.WinUniqBldup) + "short.prefab",
				"ui_fore", UIAnchor.Side.Center, null, null, panel_depth
				).GetComponent<ColonyWindowBuildupShort>();
			short_window.Initialize(rebuild, item);
		}
		UIManager.EndGroup();

		return short_window;
	}

	// 初期化
	private void Initialize(SSvTownRebuild rebuild, SSvItem item)
	{
		SSvTownTileBaseData bldg_data = DataContext.GetColonyBldgData(rebuild.rebuild_tile_id);
		SSvConsumeItemBaseData use_item = DataContext.GetConsumeItem(rebuild.need_item_id);

		// A null item means none is held, so the label shows 0.
		int num = 0;
		if (item != null)
		{
			num = item.num;
		}

		m_LabelTitle.text = bldg_data.name;
		m_LabelItem.text = use_item.name + ":" + rebuild.need_item_num;
		// The localized template's [VALUE_01] placeholder is replaced with the held count.
		m_LabelHave.text = Localization.Localize("COLONY_BUILDUP_POSSESS").Replace("[VALUE_01]", num.ToString());
	}

	// --------------------------------------------------

	/// <summary>
	/// 閉じる
	/// </summary>
	private void OnClickClose(GameObject go)
	{
		// A null window means close or OK has already been handled; this handler does not call
		// Close itself.
		if (m_Window == null)
			return;
		m_Window = null;
		SystemFunction.DisableEvents(gameObject);
	}
	/// <summary>
	/// ウインドウ開いた
	/// </summary>
	/// <param name="win"></param>
	private void OpenedWindow(WindowBase win)
	{
	}
	/// <summary>
	/// ウインドウ閉じた
	/// </summary>
	/// <param name="win"></param>
	private void ClosedWindow(WindowBase win)
	{
		UIManager.ClearGroup("buildup_short");
	}

	/// <summary>
	/// 決定
	/// </summary>
	/// <param name="go"></param>
	private void OnClickOk(GameObject go)
	{
		if (m_Window == null)
			return;
		// Input is blocked before Close so a second tap cannot run this again, and nulling
		// m_Window makes any later handler return early.
		SystemFunction.DisableEvents(gameObject);
		m_Window.Close();
		m_Window = null;
	}
}

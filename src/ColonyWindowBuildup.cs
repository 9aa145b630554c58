/*
 * Shows the upgrade options for the colony building currently selected by ColonyController and
 * sends a chosen option to a confirm panel or a shortage panel. Awake loads and sorts the options
 * and hooks up the window. OpenedWindow creates the overlay and scroll root inside the
 * "buildup_sub" UI group, binds the scroll viewport to the overlay's corner transforms and starts
 * one row per option. LoadItem fills each row and moves building models between rows and a shared
 * pool, which GetBldg reads from. The UI groups used here are cleared on close, on start of an
 * upgrade and in OnDestroy.
 */
using UnityEngine;
using System;

public class ColonyWindowBuildup : MonoBehaviour
{
	[SerializeField] private int m_DetailPanelDepth;
	[SerializeField] private int m_ConfirmPanelDepth;
	[SerializeField] private int m_ShortPanelDepth;
	
	[SerializeField] private WindowBase m_Window;
	
	/// <summary>
	/// Sorted once in Awake. A row's index is its position in this array, and the click handlers
	/// parse object names back into it.
	/// </summary>
	private SSvTownRebuild[] m_Rebuild;
	
	private NGUIScrollCamera m_ScrollCamera;
	private UIDraggableCamera m_DraggableCamera;
	
	private Transform m_BldgPoolRoot;
	
	private System.Action m_FinishedDelegate;
	
	private ColonyBldgControlMain BldgControl { get { return SingletonBase<ColonyBldgControlMain>.Instance; } }

	public System.Action FinishedDelegate {
		get {return m_FinishedDelegate;}
		set {m_FinishedDelegate = value;}
	}
	
	
	private void Awake ()
	{
		// 増築可能データ
		m_Rebuild = DataContext.GetColonyRebuildArray(SingletonBase<ColonyController>.Instance.SelectBldgTile.cur_tile_id);
		
		// ソート
		Array.Sort(m_Rebuild, (SSvTownRebuild l, SSvTownRebuild r) => {
			if (l.rebuild_tile_id < r.rebuild_tile_id) {
				return -1;
			} else if (l.rebuild_tile_id > r.rebuild_tile_id) {
				return 1;
			}
			return 0;
		} );
		
		m_Window.CloseButtonDelegate = OnClickClose;
		m_Window.OpenedDelegate = OpenedWindow;
		m_Window.ClosedDelegate = ClosedWindow;
		
		SingletonBase<ColonyBase>.Instance.HideMainUI();
	}
	
	private void OnDestroy ()
	{
		UIManager.ClearGroup("buildup_sub");
		UIManager.ClearGroup("buildup_confirm");
		UIManager.ClearGroup("buildup_short");
		
		m_Window = null;
		
		m_Rebuild = null;
		
		m_ScrollCamera = null;
		m_DraggableCamera = null;
		
		m_BldgPoolRoot = null;
		
		m_FinishedDelegate = null;
	}

	private Transform GetBldg (short id)
	{
		// 検索
		Transform bldg = m_BldgPoolRoot.FindChild(string.Format("{0:D4}", id));
		if (bldg == null) {
			// 施設を追加
			SSvTownTileBaseData data = DataContext.GetColonyBldgData(id);
			bldg = ColonyDef.CreateBldg(data, m_BldgPoolRoot).transform;
		}
		
		return bldg;
	}

	private void OnClickClose (GameObject go)
	{
		// ウィンドウを閉じる
		UIManager.ClearGroup("buildup_sub");

		SingletonBase<ColonyBase>.Instance.ShowMainUI();
		SystemFunction.DisableEvents(this.gameObject);
	}

	private void OpenedWindow (WindowBase win)
	{
		// Everything instantiated before EndGroup belongs to "buildup_sub", so a single ClearGroup
		// removes it.
		UIManager.BeginGroup("buildup_sub");
		
		UIManager.Instantiate(ColonyDef.GetPath(ColonyDef.Path.WinUniqBldup) + "over.prefab", "ui_fore");

		// 施設パネルを取得
		m_ScrollCamera = UIManager.InstantiateRoot(ColonyDef.GetPath(ColonyDef.Path.WinUniqBldup) + "scroll_root_2d.prefab").GetComponent<NGUIScrollCamera>();
		m_ScrollCamera.ReplaceDelegate = LoadItem;
		
		// 施設プール
		m_BldgPoolRoot = ((Component)m_ScrollCamera).transform.FindChild("bldg_pool");
		
		// These path lookups rely on the two prefabs instantiated just above.
		Transform view = UIManager.GetUIObject("scroll_root_2d/scroll_camera").transform;
		m_DraggableCamera = ((Component)view).GetComponent<UIDraggableCamera>();
		
		UIAnchor anchor = UIManager.GetUIObject("scroll_root_2d/scroll_panel/anc_center").GetComponent<UIAnchor>();
		anchor.uiCamera = UIManager.GetCamera("ui");
		
		UIViewport viewport = ((Component)view).GetComponent<UIViewport>();
		
		GameObject ov = UIManager.GetUIObject("over/slc_frame");
		
		// The scroll camera's viewport follows the overlay frame's corner transforms as seen by
		// the ui_fore camera.
		viewport.sourceCamera = UIManager.GetCamera("ui_fore");
		viewport.topLeft = ov.transform.FindChild("scroll_viewport_top_left");
		viewport.bottomRight = ov.transform.FindChild("scroll_viewport_bottom_right");
		
		m_ScrollCamera.ScrollFirstSignObject = UIManager.GetUIObject("over/spr_scroll_l");
		m_ScrollCamera.ScrollLastSignObject = UIManager.GetUIObject("over/spr_scroll_r");
		
		UIManager.EndGroup();
		
		// スクロールリストを生成
		m_ScrollCamera.StartLoad(m_Rebuild.Length);
	}

	private void ClosedWindow (WindowBase win)
	{
		if (m_FinishedDelegate != null) m_FinishedDelegate();
	}
	
	private void OnClickBuildup (GameObject go)
	{
		int index;
		
		// The button's name is the row index, and a non-numeric name is ignored.
		if (!int.TryParse(go.name, out index)) {
			return;
		}
		
		// 増築に必要なアイテムの数
		SSvItem item = PlayerContext.GetItem(1, m_Rebuild[index].need_item_id);
		// A missing item counts as too few. Only enough items open the confirm panel, whose OK
		// runs OnStartBuildup.
		if (item != null && item.num >= m_Rebuild[index].need_item_num) {
			// 増築確認パネル
			ColonyWindowBuildupConfirm handler = ColonyWindowBuildupConfirm.Create(m_Rebuild[index], item, m_DetailPanelDepth);
			handler.OkButtonDelegate = OnStartBuildup;
		} else {
			// 増築不足パネル
			ColonyWindowBuildupShort.Create(m_Rebuild[index], item, m_DetailPanelDepth);
		}
	}
	
	private void OnClickDetail (GameObject go)
	{
		int index;
		
		// The detail button sits directly under the row, so the row index comes from its parent's
		// name.
		if (!int.TryParse(go.transform.parent.name, out index)) {
			return;
		}
		
		BldgWindowDetail handler = BldgWindowDetail.Create(m_Rebuild[index].rebuild_tile_id, "ui_fore", m_DetailPanelDepth, BldgWindowDetail.Type.Colony);
	}
	
	private void LoadItem (int src, int dst, GameObject go)
	{
		ColonyWindowBuildupItem handler = go.GetComponent<ColonyWindowBuildupItem>();
		
		// When src differs from dst, the row is being reused for another option, so its current
		// models are moved back to the pool first.
		if (src != dst) {
			foreach (Transform t in go.transform.FindChild("transform_bldg/rotation")) {
				Vector3 p_ = t.localPosition;
				Quaternion r_ = t.localRotation;
				Vector3 s_ = t.localScale;
				
				// Assigning parent keeps world placement, so the saved local values are restored
				// to leave each model with the same local transform under the pool.
				t.parent = m_BldgPoolRoot;

				t.localPosition = p_;
				t.localRotation = r_;
				t.localScale = s_;
			}

		} else {
			// Runs only when src equals dst.
			handler.Init(m_DraggableCamera, OnClickDetail);
		}
		
		// 施設
		Transform bldg = GetBldg(m_Rebuild[dst].rebuild_tile_id);
		
		handler.Set(m_Rebuild[dst], OnClickBuildup, bldg);
	}
	
	private void OnStartBuildup ()
	{
		UIManager.ClearGroup("buildup_sub");
		
		SingletonBase<ColonyBase>.Instance.ShowMainUI();
		
		// 施設の詳細を閉じる
		BldgControl.Close(false, true, false);

		m_Window.Close();
		m_Window = null;
	}
}

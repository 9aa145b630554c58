/*
 * Adds to the level-up window a scrolling list of the buildings that the next rank unlocks. Awake
 * fetches that list. OpenedWindow instantiates a scroll root with its own camera and viewport and
 * starts loading one entry per element. LoadItem then fills each item and moves building models
 * between a shared pool and the item. The "bldg_base_lvup_sub" group is cleared on every exit path
 * and in OnDestroy.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class ColonyWindowBldgLevelupBase : ColonyWindowBldgLevelup
{
	[SerializeField] private int					m_DetailPanelDepth	= 0;
	[SerializeField] private Transform				m_ViewportTL		= null;
	[SerializeField] private Transform				m_ViewportBR		= null;

	[SerializeField] private GameObject				m_ScrollSignObjectL	= null;
	[SerializeField] private GameObject				m_ScrollSignObjectR	= null;

	private NGUIScrollCamera						m_ScrollCamera		= null;
	private UIDraggableCamera						m_DraggableCamera	= null;
	private Transform								m_BldgPoolRoot		= null;

	/// <summary>
	/// Item1 is the building data, Item2 turns on the item's new badge, and Item3 is the count
	/// shown after an "x".
	/// </summary>
	private List<Tuple<SSvTownTileBaseData, bool, int>>	m_UnlockList	= new List<Tuple<SSvTownTileBaseData, bool, int>>();
	
	// Awake is called when the script instance is being loaded.
	protected override void Awake()
	{
		base.Awake();

		// 閉じるボタンのイベント登録
		m_Window.CloseButtonDelegate = OnClickClose;
		// 開いた時のイベント
		m_Window.OpenedDelegate     = OpenedWindow;

		// 解禁される建物リストを取得
		m_UnlockList = DataContext.GetColonyUnlockBldg(Connector.GetNextSimRank());
	}

	// This function is called when the MonoBehaviour will be destroyed.
	protected override void OnDestroy()
	{
		base.OnDestroy();

		UIManager.ClearGroup("bldg_base_lvup_sub");
	}
	
	private Transform GetBldg(short id)
	{
		// Models are pooled under a four-digit zero-padded name; for example, id 37 is looked up
		// as "0037". On a miss, a new model is created under the pool root.
		Transform find = m_BldgPoolRoot.FindChild(string.Format("{0:D4}", id));
		if (find == null)
		{
			SSvTownTileBaseData data = DataContext.GetColonyBldgData(id);
			find = ColonyDef.CreateBldg(data, m_BldgPoolRoot).transform;
		}
		return find;
	}

	private void OnClickDetail(int index)
	{
		// The index comes from a parsed GameObject name, and values at or past the end of the list
		// are ignored.
		if (index >= m_UnlockList.Count)
			return;

		BldgWindowDetail.Create(m_UnlockList[index].Item1.id, "overlay", m_DetailPanelDepth, BldgWindowDetail.Type.Colony);
	}

	protected override void OnClickOk(GameObject go)
	{
		if (m_Window == null)
			return;

		SSvCpShopItemBaseData pdata = DataContext.GetCpShopItemBaseData(10000002);
		if (BldgControl.IsCp && PlayerContext.resource.cp < pdata.price)
		{
			// CP足りない
			ConfirmDialog.Open(Localization.Localize("COLONY_BUILD_LIST_MISSING_CP_MESSAGE").Replace("[VALUE_01]", pdata.price.ToString()),
				"overlay", null, null, null, OnClickCpBuyOk);
		}
		else
		{
			// Unlike the base version, this clears the scroll group before the window is closed.
			UIManager.ClearGroup("bldg_base_lvup_sub");

			m_Window.Close();
			m_Window = null;

			if (m_OnClickOkDelegate != null)
				m_OnClickOkDelegate();

			SingletonBase<ColonyBase>.Instance.ShowMainUI();

			SystemFunction.DisableEvents(this.gameObject);
		}
	}

	protected override void OnClickCancel(GameObject go)
	{
		// This check comes before base.OnClickCancel clears m_Window, so only the click that
		// closes the window also clears the group.
		if (m_Window == null)
			return;
		
		base.OnClickCancel(go);

		UIManager.ClearGroup("bldg_base_lvup_sub");
	}
	
	protected override void OnClickClose(GameObject go)
	{
		if (m_Window == null)
			return;
		
		base.OnClickClose(go);

		UIManager.ClearGroup("bldg_base_lvup_sub");
	}
	
	protected override void OpenedWindow(WindowBase win)
	{
		base.OpenedWindow(win);

		// The setup up to EndGroup uses the same group name that the exit paths clear.
		UIManager.BeginGroup("bldg_base_lvup_sub");

		// カメラ回りつくる
		string path = ColonyDef.GetPath(ColonyDef.Path.WinLvup) + "scroll_root_2d.prefab";
		m_ScrollCamera = UIManager.InstantiateRoot(path).GetComponent<NGUIScrollCamera>();
		m_ScrollCamera.ReplaceDelegate = LoadItem;

		m_BldgPoolRoot = m_ScrollCamera.transform.FindChild("bldg_pool");

		Transform cameraTrs = UIManager.GetUIObject("scroll_root_2d/scroll_camera").transform;
		m_DraggableCamera = cameraTrs.GetComponent<UIDraggableCamera>();

		UIAnchor achor = UIManager.GetUIObject("scroll_root_2d/scroll_panel/anc_center").GetComponent<UIAnchor>();
		achor.uiCamera = UIManager.GetCamera("ui");
		UIViewport viewport = cameraTrs.GetComponent<UIViewport>();
		viewport.sourceCamera = UIManager.GetCamera("ui_fore");
		viewport.topLeft = m_ViewportTL;
		viewport.bottomRight = m_ViewportBR;

		m_ScrollCamera.ScrollFirstSignObject = m_ScrollSignObjectL;
		m_ScrollCamera.ScrollLastSignObject = m_ScrollSignObjectR;

		UIManager.EndGroup();

		m_ScrollCamera.StartLoad(m_UnlockList.Count);
	}

	private void LoadItem(int src, int dst, GameObject go)
	{
		ColonyWindowBldgLevelupBaseItem item = go.GetComponent<ColonyWindowBldgLevelupBaseItem>();
		// When src equals dst, the item comes fresh from the pool and only needs the drag camera.
		// Otherwise the item is being reused, and its old models go back to the pool.
		if (src == dst)
		{
			// プールからサムネするときにはカメラいれかえる
			item.Init(m_DraggableCamera);
		}
		else
		{
			foreach (Transform trs in item.BldgTransform)
			{
				// 古いのはもどす
				Vector3 cacheP = trs.localPosition;
				Quaternion cacheR = trs.localRotation;
				Vector3 cacheS = trs.localScale;
				// Setting parent keeps the world transform, so the local values are cached and
				// restored to stay unchanged under the new parent.
				trs.parent = m_BldgPoolRoot;
				trs.localPosition = cacheP;
				trs.localRotation = cacheR;
				trs.localScale = cacheS;
			}
		}

		SSvTownTileBaseData bldg = m_UnlockList[dst].Item1;
		Transform bldg_trs = GetBldg(bldg.id);

		item.Set(bldg, bldg_trs, m_UnlockList[dst].Item2, m_UnlockList[dst].Item3, OnClickDetail);
	}
}

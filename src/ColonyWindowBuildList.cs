/*
 * Shows the colony's build schedules in a scrolling list and lets the player cancel one schedule
 * or finish all of them at once for CP. After each server reply it brings the colony tiles back in
 * step. Awake wires the window, scroll panel and controller reload callbacks and hides the main
 * UI. Opening the window builds the sorted list, and LoadItem fills its rows on demand.
 * m_ScheduleList is the sorted copy that row indices refer to, so it is rebuilt whenever schedules
 * change. Setting m_Window to null marks the window as closing and makes the click handlers return
 * early.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class ColonyWindowBuildList : MonoBehaviour
{
	[SerializeField] private WindowBase m_Window;
	[SerializeField] private NGUIScrollPanel m_ScrollPanel;
	
	[SerializeField] private UIEventListener m_EventInstant;
	[SerializeField] private NGUIWidgetSwitch m_SwitchInstant;
	
	/// <summary>
	/// Invoked from ClosedWindow once the window has finished closing.
	/// </summary>
	private System.Action m_FinishedDelegate;
	
	/// <summary>
	/// Schedule picked in OnClickCancel, kept while the confirm dialog is open and cleared in the
	/// cancel request's callback.
	/// </summary>
	private SSvTownTileScheduleData m_CancelSchedule;
	
	/// <summary>
	/// Sorted copy of Connector.Schedules. Row indices given to LoadItem and OnClickCancel index
	/// into this list, not into the connector's array.
	/// </summary>
	private List<SSvTownTileScheduleData> m_ScheduleList = new List<SSvTownTileScheduleData>();
	
	private ColonyController Controller { get { return SingletonBase<ColonyController>.Instance; } }
	private ColonyConnector Connector { get { return SingletonBase<ColonyBase>.Instance.Connector; } }
	
	public System.Action FinishedDelegate {
		get {return m_FinishedDelegate;}
		set {m_FinishedDelegate = value;}
	}
	
	private void Awake ()
	{
		m_Window.CloseButtonDelegate = OnClickClose;
		m_Window.OpenedDelegate = OpenedWindow;
		m_Window.ClosedDelegate = ClosedWindow;
		
		m_ScrollPanel.ReplaceDelegate = LoadItem;
		
		// Removed again in OnDestroy. A reload raised by the controller rebuilds this list through
		// CallbackReload.
		Controller.ReloadDelegate += CallbackReload;
		
		// The instant-finish button is hidden when there is nothing to finish. CallbackReload and
		// the cancel callback show or hide it again later.
		if (Connector.ScheduleNum <= 0) {
			m_SwitchInstant.SetActive(false);
		}
		
		SingletonBase<ColonyBase>.Instance.HideMainUI();
	}
	private void Start ()
	{
	}
	private void Update ()
	{
	}
	private void OnDestroy ()
	{
		if (Controller != null) {
			Controller.ReloadDelegate -= CallbackReload;
		}
		
		m_ScheduleList.Clear();
		m_ScheduleList = null;
		
		m_Window = null;
		m_ScrollPanel = null;
		
		m_FinishedDelegate = null;
	}
	
	private void CreateScrollItem ()
	{
		// Sorting this list leaves the order of Connector.Schedules itself unchanged.
		m_ScheduleList.Clear();
		m_ScheduleList.AddRange(Connector.Schedules);
		
		// Schedules for which IsBuildExecute is true come first, and each group is ordered by
		// earlier sche_end_tm. Example: reserved A ending at 100, executing B at 500 and executing
		// C at 300 sort as C, B, A.
		m_ScheduleList.Sort( (SSvTownTileScheduleData l, SSvTownTileScheduleData r) => {
			if (Connector.IsBuildExecute(l) && !Connector.IsBuildExecute(r)) {
				return -1;
			} else if (!Connector.IsBuildExecute(l) && Connector.IsBuildExecute(r)) {
				return 1;
			} else if (l.sche_end_tm < r.sche_end_tm) {
				return -1;
			} else if (l.sche_end_tm > r.sche_end_tm) {
				return 1;
			}
			return 0;
		} );
		
		// The panel then calls LoadItem for rows 0 to Count-1 as it needs them.
		m_ScrollPanel.StartLoad(m_ScheduleList.Count);
	}
	
	private void OnClickClose (GameObject go)
	{
		// Once closing has started, further close clicks are ignored.
		if (m_Window == null) return;
		
		m_Window = null;
		SystemFunction.DisableEvents(this.gameObject);
		
		SingletonBase<ColonyBase>.Instance.ShowMainUI();
	}
	
	private void OpenedWindow (WindowBase win)
	{
		// The instant-finish click handler and the list are set up only after the window reports
		// it has opened.
		m_EventInstant.onClick = OnClickInstant;
		
		CreateScrollItem();
	}
	private void ClosedWindow (WindowBase win)
	{
		if (m_FinishedDelegate != null) m_FinishedDelegate();
	}
	
	private void OnClickInstant (GameObject go)
	{
		if (m_Window == null) return;
		
		// If the player's CP is below this shop entry's price, the dialog offers the CP purchase
		// scene instead of the instant-finish confirmation.
		SSvCpShopItemBaseData shop = DataContext.GetCpShopItemBaseData(10000000);
		if (PlayerContext.resource.cp < shop.price) {	// CPが足りない
			ConfirmDialog.Open(Localization.Localize("COLONY_BUILD_LIST_MISSING_CP_MESSAGE").Replace("[VALUE_01]", shop.price.ToString()), "overlay", null, null, null, OnClickCpBuyOk);
			return;
		}
		
		ConfirmDialog.Open(Localization.Localize("COLONY_BUILD_LIST_INSTANT_MESSAGE").Replace("[CP_01]", shop.price.ToString()), "ui_fore", null, null, null, OnClickInstantDialogOk);
	}
	
	private void OnClickCpBuyOk ()
	{
		SceneManager.ChangeScene("cpbuy", SceneManager.Type.Object);
	}
	
	/// <summary>
	/// When src equals dst, the row's cancel callback is hooked up first. The row is then filled
	/// from m_ScheduleList[dst], and a dst past the end leaves the row untouched.
	/// </summary>
	private void LoadItem (int src, int dst, GameObject go)
	{
		if (src == dst) {
			ColonyWindowBuildListItem handler = go.GetComponent<ColonyWindowBuildListItem>();
			handler.Init(OnClickCancel);
		}
		
		SSvTownTileScheduleData sche = null;
		if (dst < m_ScheduleList.Count) {
			sche = m_ScheduleList[dst];
		} else {
			return;
		}
		
		SSvTownTileInfo tile = Connector.GetTileInfo(sche);
		SSvTownTileBaseData bldg = DataContext.GetColonyBldgData(sche.view_tile_id);
		
		bool execute = Connector.IsBuildExecute(sche);
		
		go.GetComponent<ColonyWindowBuildListItem>().Set(bldg, tile, sche, execute);
	}
	
	private void OnClickCancel (int index)
	{
		// The index comes from the row object's name, so a stale index beyond the current list is
		// ignored.
		if (index >= m_ScheduleList.Count) {
			return;
		}
		
		m_CancelSchedule = m_ScheduleList[index];
		
		SSvTownTileBaseData bldg = DataContext.GetColonyBldgData(m_CancelSchedule.view_tile_id);
		
		string message = string.Empty;
		// sche_type 1 uses the level-up cancel message with the schedule's view_tile_lv. Any other
		// type uses the generic message.
		if (m_CancelSchedule.sche_type == 1) {
			message = Localization.Localize("COLONY_BUILD_LIST_LVUP_CANCEL_MESSAGE");
			message = message.Replace("[VALUE_01]", m_CancelSchedule.view_tile_lv.ToString());
		} else {
			message = Localization.Localize("COLONY_BUILD_LIST_CANCEL_MESSAGE");
		}
		message = message.Replace("[CENTER_01]", bldg.name);
		message = message.Replace("[STRING_01]", ColonyDef.GetScheduleName(m_CancelSchedule));
		
		ConfirmDialog.Open(message, "ui_fore", null, null, null, OnClickCancelDialogOk);
	}
	
	private void OnClickInstantDialogOk ()
	{
		if (m_Window == null) return;
		
		// The window stays locked under a translucent fade while the request runs. Failure only
		// unlocks it, and the fade is cleared in both outcomes.
		m_Window.Locked = true;
		Fade.SetColor(new Color(0, 0, 0, 0.25f));
		
		// Tiles are gathered before the request so that, after a successful reply, the loop below
		// can visit every tile that had a schedule.
		List<SSvTownTileInfo> tileList = new List<SSvTownTileInfo>();
		for (int i = 0; i < Connector.Schedules.Length; ++i) {
			SSvTownTileInfo tile = Connector.GetTileInfo(Connector.Schedules[i]);
			// A tile shared by several schedules is added only once.
			if (tileList.Contains(tile)) {
				continue;
			}
			tileList.Add(tile);
		}
		
		Connector.RequestImmediate((bool success) => {
			if (success) {
				SystemFunction.DisableEvents(this.gameObject);
				m_ScrollPanel.ClearItem();
				
				m_Window.Close();
				m_Window = null;
				
				for (int i = 0; i < tileList.Count; ++i) {
					// Each tile is looked up again after the reply. Tiles that still exist are
					// reloaded, and those no longer found are removed from the colony.
					SSvTownTileInfo tile = Connector.GetTileInfo(tileList[i]);
					if (tile != null) {
						Controller.UpdateTile(tile, ColonyBldg.Type.Reload);
					} else {
						Controller.RemoveTile(tileList[i]);
					}
				}
				
				// 新しいオブジェクト判定
				if (ColonyDef.GetNewBldgList().Count > 0 &&
					SingletonBase<SimMainUI>.Instance != null) {
					SingletonBase<SimMainUI>.Instance.FarmBuildNewObject.SetActive(true);
				}
			} else {
				m_Window.Locked = false;
			}
			
			Fade.SetColor(Color.clear);
		});
	}
	
	private void OnClickCancelDialogOk ()
	{
		Fade.SetColor(new Color(0, 0, 0, 0.25f));
		
		// Captured before the request so RemoveTile and the skip checks below still have the tile
		// if the reply removes it.
		SSvTownTileInfo cancelTile = Connector.GetTileInfo(m_CancelSchedule);

		Connector.RequestScheduleCancel(m_CancelSchedule.uid, m_CancelSchedule.tile_uid, m_CancelSchedule.obstacle_idx, (bool success) => {
			if (success) {
				if (Connector.ScheduleNum <= 0) {
					m_SwitchInstant.SetActive(false);
				} else {
					m_SwitchInstant.SetActive(true);
				}
				
				// リストを再読み込み
				m_ScrollPanel.ClearItem();
				CreateScrollItem();
				
				SSvTownTileInfo tile = Connector.GetTileInfo(m_CancelSchedule);
				if (tile != null) {
					Controller.UpdateTile(tile, ColonyBldg.Type.Cancel);
				} else {
					Controller.RemoveTile(cancelTile);
				}
				
				// Tiles of the remaining schedules are refreshed with Type.None, skipping the
				// cancelled tile. A schedule is matched to it by tile_uid when that is nonzero,
				// otherwise by obstacle_idx against the tile's init_id.
				for (int i = 0; i < Connector.ScheduleNum; ++i) {
					SSvTownTileScheduleData sche = Connector.Schedules[i];
					
					if (sche.tile_uid != 0 && sche.tile_uid == cancelTile.uniq_id) {
						continue;
					} else if (sche.tile_uid == 0 && sche.obstacle_idx == cancelTile.init_id) {
						continue;
					}
					
					SSvTownTileInfo info = Connector.GetTileInfo(sche);
					Controller.UpdateTile(info, ColonyBldg.Type.None);
				}
			}
			
			// Cleared after both success and failure.
			m_CancelSchedule = null;
			
			Fade.SetColor(Color.clear);
		});
	}

	private void CallbackReload ()
	{
		if (Connector.ScheduleNum <= 0) {
			m_SwitchInstant.SetActive(false);
		} else {
			m_SwitchInstant.SetActive(true);
		}
		// Rebuilds the rows from the connector's current schedules.
		m_ScrollPanel.ClearItem();
		CreateScrollItem();
	}
}

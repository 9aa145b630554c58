/*
 * Lists the battle schedules for one schedule and day, grouped into tabs by level range. Create
 * instantiates the window prefab inside its own UI group and calls Init to wire the window and
 * scroll-panel delegates. It then asks WarSelectionMain's data model for entry info, and
 * callback_ConnectorResponse builds the list from the reply. LoadList fills the sortie count and
 * either the banner or the nation panel, enables one tab per level range and checks the first
 * range holding the player's battle level. onChangeTab reloads the scroll panel for the checked
 * tab, and LoadItem fills each row on demand. Destroying the window runs any pending close
 * delegate, aborts an in-flight request and clears the UI group.
 */
using UnityEngine;

public class WarSelectionLevelSelectWindow : SingletonBase<WarSelectionLevelSelectWindow> {
	/// <summary>
	/// Sprite names for tab backgrounds: ENABLE marks a tab backed by a level range, DISABLE marks
	/// a tab left without one.
	/// </summary>
	private class BackSprite {
		public const string ENABLE = "ckb_checkbox_background";
		public const string DISABLE = "ckb_checkbox_checkmark_nouse";
	}

	[System.Serializable]
	private class NationInfo {
		[SerializeField] private string              name;
		         public UITexture                    TexEmblem;
		         public UILabel                      TxtNationName;
		         public GameObject                   ObjColoredRoot;
	}

	[SerializeField] private NationInfo[]           m_NationInfo;
	[SerializeField] private UILabel                m_TxtSortieLabel;
	[SerializeField] private UILabel                m_TxtSortieCount;
	[SerializeField] private UILabel                m_TxtTitle;
	[SerializeField] private GameObject             m_EntryLimit;
	[SerializeField] private GameObject             m_NothingSchedule;
	[SerializeField] private GameObject             m_ObjFinalBanner;
	[SerializeField] private GameObject             m_ObjNationPanel;
	/// <summary>
	/// m_ChkRank and m_BackRank are index-parallel, and index i also addresses level_list[i] when
	/// that range exists.
	/// </summary>
	[SerializeField] private UICheckbox[]           m_ChkRank;
	[SerializeField] private UISprite[]             m_BackRank;
	[SerializeField] private NGUIScrollPanel        m_ScrollPanel;
	[SerializeField] private WindowBase             m_Window;
	private                  SSvWarSelectionLevelSelectSchedule[] m_ScheduleList;
	/// <summary>
	/// Update runs Func every frame; it stays null until a successful response sets it to Process.
	/// </summary>
	private                  Procedure              m_Proc = new Procedure();
	private                  System.Action          m_CloseDelegate;

	#region public property
	/// <summary>
	/// Returns the index of the first checked box, or 0 when none is checked, so an unchecked tab
	/// row reads the first level range. Example: boxes 0 and 1 unchecked and 2 checked gives 2.
	/// </summary>
	public int SelectedTab {
		get { for (int i = 0; i < m_ChkRank.Length; ++i) {
				if (m_ChkRank[i].isChecked) {
					return i;
				}
			}
			return 0;
		}
	}

	public WindowBase Window { get { return m_Window; } }
	#endregion

	#region MonoBehaviour methods
	private void Start() { }
	private void Update() { m_Proc.Execute(); }

	protected override void OnSingletonAwake() {
		m_Proc.Func = ( null );
	}

	/// <summary>
	/// Invokes the close delegate only if ClosedWindow has not already consumed it, then aborts a
	/// still-running request so its callback does not reach a destroyed window.
	/// </summary>
	protected override void OnSingletonDestroy() {
		if (m_CloseDelegate != null) { m_CloseDelegate(); }

		if (SingletonBase<WarSelectionMain>.Instance != null &&
		    SingletonBase<WarSelectionMain>.Instance.DataModel != null &&
		    SingletonBase<WarSelectionMain>.Instance.DataModel.IsConnecting) {
			SingletonBase<WarSelectionMain>.Instance.DataModel.Abort();
		}
		m_Proc = null;
		m_ScrollPanel = null;

		UIManager.ClearGroup("war_selection_level_select_window");
	}
	#endregion

	#region public method
	/// <summary>
	/// Returns false and does nothing if a window already exists. Init runs before the request so
	/// the delegates are set before the reply is handled. WarSelectionMain and its DataModel must
	/// already exist.
	/// </summary>
	public static bool Create( int schedule_id, int day_id, System.Action closeDelegate ) {
		bool result = false;
		if (SingletonBase<WarSelectionLevelSelectWindow>.Instance == null) {
			UIManager.BeginGroup("war_selection_level_select_window");
			UIManager.Instantiate("Assets/Resources/Prefabs/WarSelection/LevelSelect/panel_main.prefab", "ui_fore");
			UIManager.EndGroup();

			SingletonBase<WarSelectionLevelSelectWindow>.Instance.Init(closeDelegate);
			SingletonBase<WarSelectionMain>.Instance.DataModel.GetBattleEntryInfo( schedule_id, day_id, SingletonBase<WarSelectionLevelSelectWindow>.Instance.callback_ConnectorResponse );
			result = true;
		}
		;
		return result;
	}

	/// <summary>
	/// Reloads the current tab as if it had just been checked; needs a live window instance.
	/// </summary>
	public static void UpdateList() {
		SingletonBase<WarSelectionLevelSelectWindow>.Instance.onChangeTab(true);
	}

	#endregion

	#region private method
	/// <summary>
	/// Builds the list only when the request succeeds and entry info is present. A success with
	/// null info leaves the window open and empty, while a failure closes it.
	/// </summary>
	private void callback_ConnectorResponse( bool success ) {
		if( success == true ) {
			if( SingletonBase<WarSelectionMain>.Instance.DataModel.BattleEntryInfo != null ) {
				LoadList();
				m_Proc.Func = (Process);
				SingletonBase<WarSelectionUi>.Instance.ViewUpdate(false);
			}
		} else {
			// 参加出来ないので作戦参加選択画面を閉じる
			m_Window.Close();
		}
	}

	/// <summary>
	/// Only disables input events under this window so no further clicks arrive; it does not close
	/// anything itself.
	/// </summary>
	private void OnClickClose( GameObject go ) {
		SystemFunction.DisableEvents(gameObject);
	}

	private void OpenedWindow( WindowBase win ) { }
	/// <summary>
	/// Clears the delegate after calling it so OnSingletonDestroy does not call it a second time.
	/// </summary>
	private void ClosedWindow( WindowBase win ) {
		if( m_CloseDelegate != null ) { m_CloseDelegate(); m_CloseDelegate = null; }
		Destroy( gameObject );
	}

	private void Init( System.Action closeDelegate ) {
		m_CloseDelegate = closeDelegate;

		m_Window.CloseButtonDelegate = (OnClickClose);
		m_Window.OpenedDelegate      = (OpenedWindow);
		m_Window.ClosedDelegate      = (ClosedWindow);
		// The scroll panel calls LoadItem to fill each row it lays out.
		m_ScrollPanel.ReplaceDelegate = (LoadItem);
	}

	/// <summary>
	/// dst indexes the schedule array of the tab selected at the time of the call. A dst past the
	/// end leaves the row as it was.
	/// </summary>
	private void LoadItem( int src, int dst, GameObject go ) {
		SSvWarSelectionLevelSelectSchedule schedule = null;
		if (dst < SingletonBase<WarSelectionMain>.Instance.DataModel.BattleEntryInfo.level_list[SelectedTab].schedule.Length) {
			schedule = SingletonBase<WarSelectionMain>.Instance.DataModel.BattleEntryInfo.level_list[SelectedTab].schedule[dst];
		}

		if (schedule != null) {
			go.GetComponent<WarSelectionLevelSelectListItem>().Setup(schedule);
		}
	}

	private void Process() { }

	private void LoadList() {
		// Empties the panel before the rows are rebuilt.
		m_ScrollPanel.ClearItem();

		// Uses assignment rather than +=, so calling LoadList again does not attach onChangeTab
		// twice.
		foreach (UICheckbox chk in m_ChkRank) {
			chk.onStateChange = (onChangeTab);
		}

		// battle_type picks which sortie counter is shown. Type 0 shows sortie_fullscale, type 3
		// shows sortie_limited, and every other type hides the entry-limit block.
		switch (SingletonBase<WarSelectionMain>.Instance.DataModel.BattleEntryInfo.battle_type) {
		// フリー作戦
		case 0:
			m_EntryLimit.SetActive(true);
			m_TxtSortieLabel.text = Localization.instance.Get("WAR_SELECT_LARGE_SCALE_WAR");
			m_TxtSortieCount.text = SingletonBase<WarSelectionMain>.Instance.DataModel.BattleEntryInfo.sortie_fullscale.ToString();
			break;

		// 小規模作戦
		case 3:
			m_EntryLimit.SetActive(true);
			m_TxtSortieLabel.text = Localization.instance.Get("WAR_SELECT_SMALL_SCALE_WAR");
			m_TxtSortieCount.text = SingletonBase<WarSelectionMain>.Instance.DataModel.BattleEntryInfo.sortie_limited.ToString();
			break;

		// ファイナル決戦
		case 4:
			m_EntryLimit.SetActive(false);
			break;

		default:
			m_EntryLimit.SetActive(false);
			break;
		}

		// All tabs start disabled; the loop further down re-enables only those that have a level
		// range.
		foreach (UICheckbox chk in m_ChkRank) {
			chk.collider.enabled = false;
		}
		m_TxtTitle.text = SingletonBase<WarSelectionMain>.Instance.DataModel.BattleEntryInfo.view_date;
		// LEVEL情報が含まれていない場合は何にもできないので終了する
		if (SingletonBase<WarSelectionMain>.Instance.DataModel.BattleEntryInfo.level_list != null && SingletonBase<WarSelectionMain>.Instance.DataModel.BattleEntryInfo.level_list.Length > 0) {
			// タブの選択肢を修正する
			Mathf.Clamp(SelectedTab, 0, SingletonBase<WarSelectionMain>.Instance.DataModel.BattleEntryInfo.level_list.Length - 1);
			// スケジュールを格納
			m_ScheduleList = SingletonBase<WarSelectionMain>.Instance.DataModel.BattleEntryInfo.level_list[SelectedTab].schedule;

			// ファイナル決戦時はバナーが表示され、それ以外はバナーが非表示
			if (SingletonBase<WarSelectionUi>.Instance.DataModel.BattleEntryInfo.level_banner_id.Length > 0) {
				m_ObjFinalBanner.SetActive(true);
				m_ObjNationPanel.SetActive(false);
				// バナー差し替え
				TextureLoader.Set(m_ObjFinalBanner.GetComponent<UITexture>(), TextureUtil.Path.WAR_RULE, SingletonBase<WarSelectionUi>.Instance.DataModel.BattleEntryInfo.prize_banner_id + ".png");

			} else {
				m_ObjNationPanel.SetActive(true);
				m_ObjFinalBanner.SetActive(false);
				// 陣営情報
				if (SingletonBase<WarSelectionMain>.Instance.DataModel.BattleEntryInfo != null) {
					// ファイナル戦なら自国を上部に表示する
					int[] idx = {0, 1};
					// When the second nation is the player's, the order is swapped so the player's
					// side fills the first slot. Example: nation_id {X, player} gives idx {1, 0}.
					if (SingletonBase<WarSelectionMain>.Instance.DataModel.BattleEntryInfo.nation_id.Length > 1 && SingletonBase<WarSelectionMain>.Instance.DataModel.BattleEntryInfo.nation_id[1] == PlayerContext.nationID) {
						idx = new int[]{1, 0};
					}

					// The bound is the smallest of 2, the number of nations sent and the number of
					// panel slots, so no index runs past any of these arrays.
					for (int i = 0, iMax = Mathf.Min(new int[]{ 2, SingletonBase<WarSelectionMain>.Instance.DataModel.BattleEntryInfo.nation_id.Length, m_NationInfo.Length }); i < iMax; ++i) {
						// 陣営ＩＤ
						int nation_id = SingletonBase<WarSelectionMain>.Instance.DataModel.BattleEntryInfo.nation_id[idx[i]];
						// 陣営詳細ＩＤ
						int nation_detail = SingletonBase<WarSelectionMain>.Instance.DataModel.BattleEntryInfo.nation_detail_id[idx[i]];

						// Puts the nation's name into the [FORCE_01] placeholder of the localized
						// template.
						m_NationInfo[i].TxtNationName.text = Localization.instance.Get("WAR_SELECT_FORCE_NAME").Replace("[FORCE_01]", DataContext.GetNationBaseData(nation_id, nation_detail).name);
						// The emblem file name is the fixed prefix with nation_id appended.
						TextureLoader.Set(m_NationInfo[i].TexEmblem, TextureUtil.Path.NATION_ICON, "em_ic_90000" + nation_id + ".png");

						NationColored[] nationColories = m_NationInfo[i].ObjColoredRoot.GetComponentsInChildren<NationColored>();
						if( nationColories != null ) {
							foreach( NationColored colored in nationColories ) {
								colored.SetColor( nation_id );
							}
						}
					}
				}
			}

			// タブ組み立て
			bool isCheck = false;
			// Example: with 3 level ranges and 5 boxes, tabs 0–2 get labels and the enabled
			// background, and tabs 3–4 get the disabled background.
			for (int i = 0, iMax = m_ChkRank.Length; i < iMax; ++i) {
				if (i < SingletonBase<WarSelectionMain>.Instance.DataModel.BattleEntryInfo.level_list.Length) {
					m_ChkRank[i].collider.enabled = true;
					m_BackRank[i].spriteName = BackSprite.ENABLE;
					m_ChkRank[i].GetComponentInChildren<UILabel>().text = 
						Localization.instance.Get("WAR_SELECT_RANK") + 
						Localization.instance.Get("WAR_SELECT_RANK_FROM_TO")
							.Replace("[VALUE_01]", SingletonBase<WarSelectionMain>.Instance.DataModel.BattleEntryInfo.level_list[i].level_min.ToString())
							.Replace("[VALUE_02]", SingletonBase<WarSelectionMain>.Instance.DataModel.BattleEntryInfo.level_list[i].level_max.ToString());
					
					// Both bounds are inclusive, and only the first matching range is checked.
					// Example: battle level 25 with ranges 1–20 and 21–40 checks tab 1.
					if (isCheck == false && SingletonBase<WarSelectionMain>.Instance.DataModel.BattleEntryInfo.level_list[i].level_min <= PlayerContext.resource.battle_level && SingletonBase<WarSelectionMain>.Instance.DataModel.BattleEntryInfo.level_list[i].level_max >= PlayerContext.resource.battle_level) {
						isCheck = true;
						m_ChkRank[i].isChecked = true;
					}
				} else {
					m_ChkRank[i].collider.enabled = false;
					m_BackRank[i].spriteName = BackSprite.DISABLE;
				}
			}

			//バトルスケジュール配置
			if( SingletonBase<WarSelectionMain>.Instance.DataModel.BattleEntryInfo != null ) {
				// m_ScheduleList holds the schedules of the selected tab, refreshed by
				// onChangeTab when a tab is checked above.
				m_ScrollPanel.StartLoad(m_ScheduleList.Length);
				m_NothingSchedule.SetActive( m_ScheduleList.Length == 0 );
			}
		} else {
			// With no level ranges the tabs stay disabled and only the empty-schedule notice is
			// shown.
			m_NothingSchedule.SetActive( true );
		}
	}
	#endregion

	#region event method
	/// <summary>
	/// Ignores uncheck events (status false). It copies the sortie counts from
	/// WarSelectionMain.Response into the entry info before showing them. For type 4 it hides the
	/// entry limit, and for other unlisted types it leaves the labels as they were.
	/// </summary>
	void onChangeTab( bool status ) {
		if (status) {
			SingletonBase<WarSelectionMain>.Instance.DataModel.BattleEntryInfo.sortie_fullscale = SingletonBase<WarSelectionMain>.Instance.Response.sortie_fullscale;
			SingletonBase<WarSelectionMain>.Instance.DataModel.BattleEntryInfo.sortie_limited   = SingletonBase<WarSelectionMain>.Instance.Response.sortie_limited;
			switch (SingletonBase<WarSelectionMain>.Instance.DataModel.BattleEntryInfo.battle_type) {
				// フリー作戦
				case 0:
					m_TxtSortieLabel.text = Localization.instance.Get("WAR_SELECT_LARGE_SCALE_WAR");
					m_TxtSortieCount.text = SingletonBase<WarSelectionMain>.Instance.DataModel.BattleEntryInfo.sortie_fullscale.ToString();
					break;
	
				// 小規模作戦
				case 3:
					m_TxtSortieLabel.text = Localization.instance.Get("WAR_SELECT_SMALL_SCALE_WAR");
					m_TxtSortieCount.text = SingletonBase<WarSelectionMain>.Instance.DataModel.BattleEntryInfo.sortie_limited.ToString();
					break;
	
				// ファイナル決戦
				case 4:
					m_EntryLimit.SetActive(false);
					break;
			}

			// Reloads with m_ScheduleList taken from the newly selected tab; rows themselves
			// read the current tab in LoadItem.
			m_ScheduleList = SingletonBase<WarSelectionMain>.Instance.DataModel.BattleEntryInfo.level_list[SelectedTab].schedule;
			// The panel is cleared before StartLoad so rows from the previous tab do not remain.
			m_ScrollPanel.ClearItem();
			m_ScrollPanel.StartLoad(m_ScheduleList.Length);
			m_NothingSchedule.SetActive( m_ScheduleList.Length == 0 );
		}
	}
	#endregion
}

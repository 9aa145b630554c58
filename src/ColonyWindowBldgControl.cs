/*
 * Runs the building-control panel inside a colony window for the tile held in
 * ColonyController.SelectBldgTile. When the window finishes opening, Initialize looks up the
 * building and level data and builds or reuses child prefabs under this transform. Onboard
 * buildings get only an explanation and a support count. Other buildings get level-up or expansion
 * controls, a type-specific button, a production countdown, size, management and support. Clicks
 * load additive scenes, and confirmed level-ups or expansions close the window and later send
 * LvupBldg or ExpansionBldg to the controller. The m_Release and m_Done flags set at close decide
 * what ClosedWindow does.
 */
using System;
using UnityEngine;

public class ColonyWindowBldgControl : MonoBehaviour 
{
	/// <summary>
	/// Awake assigns this window's delegates without a null check, so the field must be set in the
	/// inspector before the object wakes.
	/// </summary>
	[SerializeField] WindowBase m_Window;
	[SerializeField] UILabel m_LabelTitle;

	/// <summary>
	/// Read from the tile's cur_tile_id, while m_Level is read from fin_tile_id and fin_level, so
	/// the level data follows the finished state even though the label shows cur_level.
	/// </summary>
	SSvTownTileBaseData m_Bldg;
	SSvTownTileLevel m_Level;
	UIEventListener m_EventManagement;
	UIEventListener m_EventLvup;
	UIEventListener m_EventUnique;
	/// <summary>
	/// Non-null only while the production panel is in use; Update stops touching it once SetProduct
	/// clears it.
	/// </summary>
	UILabel m_ProductTimeLabel;
	long m_ProductTime;
	bool m_Produce;
	/// <summary>
	/// Set by CloseWindow or OnClickClose, then read and reset in ClosedWindow.
	/// </summary>
	bool m_Release;
	bool m_Done;
	/// <summary>
	/// Cleared on every level-up or expansion click and set only by an OK handler, so a dialog
	/// closed without OK sends nothing to the controller.
	/// </summary>
	bool m_ConfirmOk;
	bool m_Expansion;
	
	/// <summary>
	/// Panel prefabs are created on first need under this transform, then reused on later
	/// Initialize calls by toggling SetActive.
	/// </summary>
	GameObject m_ButtonObject;
	GameObject m_CostObject;
	GameObject m_ExplanationObject;
	GameObject m_InfoObject;
	GameObject m_LockObject;
	GameObject m_ProductObject;
	GameObject m_SupportObject;

	/// <summary>
	/// Assigned only when the button prefab is first created, so they stay null in a panel that has
	/// only shown an onboard building.
	/// </summary>
	Transform m_TransformManagement;
	Transform m_TransformUnique;
	Transform m_TransformLvup;

	// Delegate
	public Action FinishedDelegate { set; get; }

	ColonyController Controller
	{
		get { return SingletonBase<ColonyController>.Instance; }
	}

	ColonyConnector Connector
	{
		get { return SingletonBase<ColonyBase>.Instance.Connector; }
	}

	public SSvTownTileBaseData Bldg
	{
		get { return m_Bldg; }
	}

	public bool IsExpansion
	{
		get { return m_Expansion; }
	}

	public bool IsCp
	{
		get; private set;
	}

	public bool IsLvupCost
	{
		get; private set;
	}

	public bool IsLvupRank
	{
		get; private set;
	}

	public bool IsLvupReserve
	{
		get; private set;
	}

	/// <summary>
	/// Written only on the rank-lock path of SetLevel; on other paths it keeps whatever value it
	/// had before.
	/// </summary>
	public Tuple<string, int> BaseLevel
	{
		get; private set;
	}

	public SSvTownTileLevel Level
	{
		get { return m_Level; }
	}

	public Transform TransformUniqueButton
	{
		get { return m_EventUnique != null ? m_EventUnique.transform : null; }
	}

	public bool IsOpening
	{
		get { return (m_Window != null && m_Window.IsOpening); }
	}

	public bool IsClosing
	{
		get { return (m_Window != null && m_Window.IsClosing); }
	}

	// Use this for initialization
	void Awake () 
	{
		m_Window.CloseButtonDelegate = OnClickClose;
		m_Window.OpenedDelegate = OpenedWindow;
		m_Window.ClosedDelegate = ClosedWindow;
	}

	// Update is called once per frame
	void Update () 
	{
		// The countdown runs only while SetProduct has armed it and the selected tile still has a
		// production entry.
		if( m_ProductTimeLabel != null &&
			Controller.SelectBldgTile != null && 
			m_Produce == true &&
			Controller.SelectBldgTile.product_commander != null)
		{
			// Example: fin_tm 1000 and CurrentTime 940 give 60, shown as HHMMSS; at zero or below
			// the value is clamped and m_Produce turns off, so the label stays at zero.
			m_ProductTime = Controller.SelectBldgTile.product_commander.fin_tm - StaticManager.CurrentTime;
			if( m_ProductTime <= 0 )
			{
				m_ProductTime = 0;
				m_Produce = false;
			}
			m_ProductTimeLabel.text = TimeUtil.Time2String(m_ProductTime, TimeUtil.TIME_TYPE.HHMMSS);
		}
	}

	/// <summary>
	/// Requires a selected tile, and runs from OpenedWindow on every open. Buttons from a previous
	/// open are removed before new ones are created, so reopening does not stack duplicates.
	/// </summary>
	public void Initialize()
	{
		// 変数初期化
		m_Done = false;
		m_Release = false;
		m_Produce = false;

		// 建物のデータ取得
		m_Bldg = DataContext.GetColonyBldgData(Controller.SelectBldgTile.cur_tile_id);
		m_Level = DataContext.GetColonyBldgLevelData(Controller.SelectBldgTile.fin_tile_id, Controller.SelectBldgTile.fin_level);

		m_Expansion = false;

		if( m_EventManagement != null )
		{
			UIManager.RemoveUIObject(m_EventManagement.gameObject);
			m_EventManagement = null;
		}
		if( m_EventLvup != null )
		{
			UIManager.RemoveUIObject(m_EventLvup.gameObject);
			m_EventLvup = null;
		}
		if( m_EventUnique != null )
		{
			UIManager.RemoveUIObject(m_EventUnique.gameObject);
			m_EventUnique = null;
		}
		if( m_EventUnique != null )
		{
			UIManager.RemoveUIObject(m_EventUnique.gameObject);
			m_EventUnique = null;
		}

		// IsCp turns on when building is limited. Reservation stays allowed unless the CP limit
		// also applies; for example, IsBuildLimited true and IsBuildCpLimited false gives IsCp
		// true and IsLvupReserve true.
		IsCp = false;
		IsLvupReserve = true;	// コロニー進化予約状態

		if( Connector.IsBuildLimited == true )
		{
			IsCp = true;
			if( Connector.IsBuildCpLimited == true )
			{
				IsLvupReserve = false;
			}
		}

		// For an onboard building, every action panel is hidden and only the detail text and
		// support count are shown.
		if( m_Bldg.is_onboard != 0 )
		{
			// 城将管理
			if( m_ButtonObject != null )
			{
				m_ButtonObject.SetActive(false);
			}
			if( m_CostObject != null )
			{
				m_CostObject.SetActive(false);
			}
			if( m_InfoObject != null )
			{
				m_InfoObject.SetActive(false);
			}
			if( m_LockObject != null )
			{
				m_LockObject.SetActive(false);
			}
			if( m_ProductObject != null )
			{
				m_ProductObject.SetActive(false);
			}
			if( m_ExplanationObject != null )
			{
				m_ExplanationObject.SetActive(true);
			}
			else
			{
				// A freshly instantiated object is active, so only the reuse branch needs
				// SetActive(true).
				m_ExplanationObject = SystemFunction.Instantiate(ColonyDef.GetPath(ColonyDef.Path.WinBldg) + "control_explanation.prefab", transform);
			}

			// 説明
			m_ExplanationObject.transform.FindChild("txt_explanation").GetComponent<UILabel>().text = m_Bldg.detail;

			// 支援ボタン
			SetSupport();
		}
		else
		{
			if( m_ButtonObject != null )
			{
				m_ButtonObject.SetActive(true);
			}
			else
			{
				// The three anchor transforms found here are the parents for the management,
				// unique and level-up buttons created below.
				m_ButtonObject = SystemFunction.Instantiate(ColonyDef.GetPath(ColonyDef.Path.WinBldg) + "control_button.prefab", transform);
				m_TransformManagement = m_ButtonObject.transform.FindChild("management/transform");
				m_TransformUnique = m_ButtonObject.transform.FindChild("unique/transform");
				m_TransformLvup = m_ButtonObject.transform.FindChild("lvup/transform");
			}
			if( m_InfoObject != null )
			{
				m_InfoObject.SetActive(true);
			}
			else
			{
				m_InfoObject = SystemFunction.Instantiate(ColonyDef.GetPath(ColonyDef.Path.WinBldg) + "control_info.prefab", transform);
			}
			if( m_ExplanationObject != null )
			{
				m_ExplanationObject.SetActive(false);
			}

			// レベル更新処理
			SetLevel();

			// 独自ボタン設定処理
			SetUniqueButton();

			// 生産
			SetProduct();

			// サイズ
			SetSize();

			// 管理ボタン
			SetManagementButton();

			// 支援ボタン
			SetSupport();
		}

		// ラベル変更
		m_LabelTitle.text = m_Bldg.name;
	}

	/// <summary>
	/// Returns early if there is no window or it is already closing, so repeated calls are ignored.
	/// The selection release and the finish callback happen later in ClosedWindow, driven by the
	/// flags stored here.
	/// </summary>
	public void CloseWindow(bool release, bool done, bool show_ui)
	{
		if( m_Window == null )
		{
			return;
		}
		if( m_Window.IsClosing == true )
		{
			return;
		}
		SystemFunction.DisableEvents(gameObject);
		m_Release = release;
		m_Done = done;
		if( show_ui == true )
		{
			SingletonBase<ColonyBase>.Instance.ShowExceptResource();
		}
		m_Window.Close();
		UIManager.Unset("control");
	}

	// レベル
	void SetLevel()
	{
		// Level-up controls exist only in the player's own colony. Visitors and inactive tiles see
		// the cost panel with dashes instead of prices.
		if( SingletonBase<ColonyBase>.Instance.IsOwn == true )
		{
			IsLvupCost = true;
			IsLvupRank = true;
			bool enabled = true;
			bool rank_info = false;
			int rank_value = 0;
			if( Controller.SelectBldgTile.is_active != 0 )
			{
				// 通常強化
				if( m_Level != null )
				{
					// Example: a sim rank of 5 against lvup_simrank 6 takes the else branch,
					// giving a level-up button, IsLvupRank false and a lock panel that asks for
					// rank 6.
					if( Connector.GetSimRank() >= m_Level.lvup_simrank )
					{
						// At maximum level, rebuild data turns the button into an expansion.
						// Without it, a level-up button is shown with no click handler and is then
						// disabled.
						if( m_Level.is_level_max != 0 )
						{
							// 拡張
							SSvTownRebuild rebuild = DataContext.GetColonyRebuild(Controller.SelectBldgTile.fin_tile_id);
							if( rebuild != null )
							{
								m_Expansion = true;
								if( IsCp == true )
								{
									m_EventLvup = UIManager.Instantiate(ColonyDef.GetPath(ColonyDef.Path.WinBldg) + "btn_expansion_cp.prefab", "ui", UIAnchor.Side.Center, m_TransformLvup).GetComponent<UIEventListener>();
								}
								else
								{
									m_EventLvup = UIManager.Instantiate(ColonyDef.GetPath(ColonyDef.Path.WinBldg) + "btn_expansion.prefab", "ui", UIAnchor.Side.Center, m_TransformLvup).GetComponent<UIEventListener>();
								}
								// コールバック
								m_EventLvup.onClick = OnClickExpansion;
								// The expansion has its own rank gate; if that gate fails, no cost
								// is shown and the lock panel shows the rebuild's required rank.
								if( Connector.GetSimRank() >= rebuild.need_simrank )
								{
									// False when any of the three resources is short, and this
									// sets IsLvupCost for the expansion cost.
									IsLvupCost = SetLevelUpResource(rebuild.need_coin, rebuild.need_iron, rebuild.need_oil);
								}
								else
								{
									IsLvupRank = false;
									rank_info = true;
									rank_value = rebuild.need_simrank;
								}
							}
							else
							{
								if( IsCp == true )
								{
									m_EventLvup = UIManager.Instantiate(ColonyDef.GetPath(ColonyDef.Path.WinBldg) + "btn_lvup_cp.prefab", "ui", UIAnchor.Side.Center, m_TransformLvup).GetComponent<UIEventListener>();
								}
								else
								{
									m_EventLvup = UIManager.Instantiate(ColonyDef.GetPath(ColonyDef.Path.WinBldg) + "btn_lvup.prefab", "ui", UIAnchor.Side.Center, m_TransformLvup).GetComponent<UIEventListener>();
								}
								enabled = false;
								ClearLevelUpResource();
							}
						}
						else
						{
							// 強化
							if( IsCp == true )
							{
								m_EventLvup = UIManager.Instantiate(ColonyDef.GetPath(ColonyDef.Path.WinBldg) + "btn_lvup_cp.prefab", "ui", UIAnchor.Side.Center, m_TransformLvup).GetComponent<UIEventListener>();
							}
							else
							{
								m_EventLvup = UIManager.Instantiate(ColonyDef.GetPath(ColonyDef.Path.WinBldg) + "btn_lvup.prefab", "ui", UIAnchor.Side.Center, m_TransformLvup).GetComponent<UIEventListener>();
							}
							// コールバック
							m_EventLvup.onClick = OnClickLvup;
							IsLvupCost = SetLevelUpResource(m_Level.lvup_coin, m_Level.lvup_iron, m_Level.lvup_oil);
						}
					}
					else
					{
						if( IsCp == true )
						{
							m_EventLvup = UIManager.Instantiate(ColonyDef.GetPath(ColonyDef.Path.WinBldg) + "btn_lvup_cp.prefab", "ui", UIAnchor.Side.Center, m_TransformLvup).GetComponent<UIEventListener>();
						}
						else
						{
							m_EventLvup = UIManager.Instantiate(ColonyDef.GetPath(ColonyDef.Path.WinBldg) + "btn_lvup.prefab", "ui", UIAnchor.Side.Center, m_TransformLvup).GetComponent<UIEventListener>();
						}
						// コールバック
						m_EventLvup.onClick = OnClickLvup;
						IsLvupRank = false;
						rank_info = true;
						rank_value = m_Level.lvup_simrank;
					}

					// The label shows the current level, while the costs come from m_Level.
					m_InfoObject.transform.FindChild("txt_lv").GetComponent<UILabel>().text = Localization.Localize("OTHER_LEVEL_INDEX") + Controller.SelectBldgTile.cur_level;
				}
				else
				{
					enabled = false;
					ClearLevelUpResource();
					m_InfoObject.transform.FindChild("txt_lv").GetComponent<UILabel>().text = String.Empty;
				}

				// During the tutorial, the level-up or expansion button is disabled whatever its
				// costs are.
				if( TutorialManager.IsTutorial == true )
				{
					enabled = false;
				}
				if( enabled == false )
				{
					if( m_EventLvup != null )
					{
						SystemFunction.DisableButton(m_EventLvup.gameObject);
					}
				}

				// The lock panel replaces the cost panel; the rank is turned into a base-level
				// name and number for the localized text.
				if( rank_info == true )
				{	
					// ロック表示
					if( m_LockObject != null )
					{
						m_LockObject.SetActive(true);
					}
					else
					{
						m_LockObject = SystemFunction.Instantiate(ColonyDef.GetPath(ColonyDef.Path.WinBldg) + "control_lock.prefab", transform);
					}

					BaseLevel = ColonyDef.GetBaseLevel(rank_value);

					// Item1 fills [CENTER_01] and Item2 fills [VALUE_01] in the localized
					// template.
					m_LockObject.transform.FindChild("txt_limit_value").GetComponent<UILabel>().text = Localization.Localize("COLONY_POLITICS_LV_MORE_THAN").Replace("[CENTER_01]", BaseLevel.Item1).Replace("[VALUE_01]", BaseLevel.Item2.ToString());

					// 資源表示なし
					if( m_CostObject != null )
					{
						m_CostObject.SetActive(false);
					}
				}
				else
				{
					if( m_LockObject != null )
					{
						m_LockObject.SetActive(false);
					}
				}
			}
			else
			{
				// ロック表示なし
				if( m_CostObject != null )
				{
					m_CostObject.SetActive(true);
				}
				else
				{
					m_CostObject = SystemFunction.Instantiate(ColonyDef.GetPath(ColonyDef.Path.WinBldg) + "control_cost.prefab", transform);
				}
				
				if( m_LockObject != null )
				{
					m_LockObject.SetActive(false);
				}
				ClearLevelUpResource();
				if( m_Level != null )
				{
					m_InfoObject.transform.FindChild("txt_lv").GetComponent<UILabel>().text = Localization.Localize("OTHER_LEVEL_INDEX") + Controller.SelectBldgTile.cur_level;
				}
				else
				{
					m_InfoObject.transform.FindChild("txt_lv").GetComponent<UILabel>().text = String.Empty;
				}
			}
		}
		else
		{
			// 資源表示
			if( m_CostObject != null )
			{
				m_CostObject.SetActive(true);
			}
			else
			{
				m_CostObject = SystemFunction.Instantiate(ColonyDef.GetPath(ColonyDef.Path.WinBldg) + "control_cost.prefab", transform);
			}
			if( m_Level != null )
			{
				m_InfoObject.transform.FindChild("txt_lv").GetComponent<UILabel>().text = Localization.Localize("OTHER_LEVEL_INDEX") + Controller.SelectBldgTile.cur_level;
			}
			else
			{
				m_InfoObject.transform.FindChild("txt_lv").GetComponent<UILabel>().text = String.Empty;
			}
			ClearLevelUpResource();
		}
	}

	// 独自ボタン
	void SetUniqueButton()
	{
		// Unique buttons are made only for active tiles. The owner gets a button chosen by
		// building type, and a visitor may get a support button.
		if( Controller.SelectBldgTile.is_active != 0 )
		{
			if( SingletonBase<ColonyBase>.Instance.IsOwn == true )
			{
				SSvTownTileBaseData bldg = DataContext.GetColonyBldgData(Controller.SelectBldgTile.cur_tile_id);

				// Types not listed in the switch get no unique button.
				switch( bldg.type )
				{
				case 11300:	// 交易所
				{
					m_EventUnique = UIManager.Instantiate(ColonyDef.GetPath(ColonyDef.Path.WinBldg) + "btn_market.prefab", "ui", UIAnchor.Side.Center, m_TransformUnique).GetComponent<UIEventListener>();
					m_EventUnique.onClick = OnClickMarket;
				}
				break;
				case 21400:	// ドック
				{
					m_EventUnique = UIManager.Instantiate(ColonyDef.GetPath(ColonyDef.Path.WinBldg) + "btn_dock.prefab", "ui", UIAnchor.Side.Center, m_TransformUnique).GetComponent<UIEventListener>();
					// The dock button is clickable only when IsProductSleep reports true for the
					// tile; otherwise it is shown disabled.
					if( Controller.IsProductSleep(Controller.SelectBldgTile) == false )
					{
						SystemFunction.DisableButton(m_EventUnique.gameObject);
					}
					else
					{
						m_EventUnique.onClick = OnClickDock;
					}
				}
				break;
				case 10600:	// 研究所
				{
					m_EventUnique = UIManager.Instantiate(ColonyDef.GetPath(ColonyDef.Path.WinBldg) + "btn_repair.prefab", "ui", UIAnchor.Side.Center, m_TransformUnique).GetComponent<UIEventListener>();
					m_EventUnique.onClick = OnClickRepair;
				}
				break;
				case 22600:	// 建造施設
				{
					if( IsCp == true )
					{
						m_EventUnique = UIManager.Instantiate(ColonyDef.GetPath(ColonyDef.Path.WinBldg) + "btn_buildup_cp.prefab", "ui", UIAnchor.Side.Center, m_TransformUnique).GetComponent<UIEventListener>();
						m_EventUnique.onClick = OnClickBuildupCp;
					}
					else
					{
						m_EventUnique = UIManager.Instantiate(ColonyDef.GetPath(ColonyDef.Path.WinBldg) + "btn_buildup.prefab", "ui", UIAnchor.Side.Center, m_TransformUnique).GetComponent<UIEventListener>();
						m_EventUnique.onClick = OnClickBuildup;
					}
				}
				break;
				case 10700:	// 中央
				{
					m_EventUnique = UIManager.Instantiate(ColonyDef.GetPath(ColonyDef.Path.WinBldg) + "btn_dispose.prefab", "ui", UIAnchor.Side.Center, m_TransformUnique).GetComponent<UIEventListener>();
					m_EventUnique.onClick = OnClickDispose;
				}
				break;
				default:
				break;
				}
			}
			else
			{
				// State 2 is clickable only while Connector.SupportTile is 0, state 1 is always
				// shown disabled, and any other state gets no button.
				if( Controller.SelectBldgTile.support_button_state == 2 ||
					Controller.SelectBldgTile.support_button_state == 1 )
				{
					// 支援
					m_EventUnique = UIManager.Instantiate(ColonyDef.GetPath(ColonyDef.Path.WinBldg) + "btn_support.prefab", "ui", UIAnchor.Side.Center, m_TransformUnique).GetComponent<UIEventListener>();
					if( Controller.SelectBldgTile.support_button_state == 2 )
					{
						if( Connector.SupportTile == 0 )
						{
							m_EventUnique.onClick = OnClickSupport;
						}
						else
						{	
							SystemFunction.DisableButton(m_EventUnique.gameObject);
						}
					}
					else if( Controller.SelectBldgTile.support_button_state == 1 )
					{
						SystemFunction.DisableButton(m_EventUnique.gameObject);
					}
				}
			}
		}
		// Whatever button was made is disabled when ColonyDef.IsTileBuild is true for the tile's
		// first schedule entry.
		if( m_EventUnique != null )
		{
			SSvTownTileScheduleData s = Connector.GetScheduleFirst(Controller.SelectBldgTile.uniq_id);
			if( ColonyDef.IsTileBuild(s) == true )
			{
				SystemFunction.DisableButton(m_EventUnique.gameObject);
			}
		}
	}

	// 生産
	void SetProduct()
	{
		// Production is shown only for an active tile whose production entry has a nonzero
		// commander_id; m_Produce then arms the countdown in Update.
		if( Controller.SelectBldgTile.product_commander != null && 
			Controller.SelectBldgTile.product_commander.commander_id != 0 &&
			Controller.SelectBldgTile.is_active != 0 )
		{
			if( m_ProductObject != null )
			{
				m_ProductObject.SetActive(true);
			}
			else
			{
				m_ProductObject = SystemFunction.Instantiate(ColonyDef.GetPath(ColonyDef.Path.WinBldg) + "control_product.prefab", transform);
			}

			m_ProductTimeLabel = m_ProductObject.transform.FindChild("txt_value").GetComponent<UILabel>();
			// Only the remaining time is stored here; the label text is first written by the next
			// Update.
			m_ProductTime = Controller.SelectBldgTile.product_commander.fin_tm - StaticManager.CurrentTime;
			m_Produce = true;
		}
		else
		{
			if( m_ProductObject != null )
			{
				m_ProductObject.SetActive(false);
			}
			m_ProductTimeLabel = null;
		}
	}

	// サイズ
	void SetSize()
	{
		// Example: size_w 2 and size_h 3 display as "2x3".
		m_InfoObject.transform.FindChild("txt_size_value").GetComponent<UILabel>().text = m_Bldg.size_w + "x" + m_Bldg.size_h;
	}

	// 管理ボタン
	void SetManagementButton()
	{
		// Created on every non-onboard Initialize, and left disabled when the colony is not the
		// player's own.
		m_EventManagement = UIManager.Instantiate(ColonyDef.GetPath(ColonyDef.Path.WinBldg) + "btn_management.prefab", "ui", UIAnchor.Side.Center, m_TransformManagement).GetComponent<UIEventListener>();
		if( SingletonBase<ColonyBase>.Instance.IsOwn == true )
		{
			m_EventManagement.onClick = OnClickManagement;
		}
		else
		{
			SystemFunction.DisableButton(m_EventManagement.gameObject);
		}
	}

	// 支援ボタン設定処理
	void SetSupport()
	{
		// The support count is shown for support states 1 or 2 on an active tile, and hidden in
		// every other case.
		if( Controller.SelectBldgTile.support_button_state == 2 || 
			Controller.SelectBldgTile.support_button_state == 1 )
		{
			if( Controller.SelectBldgTile.is_active != 0 )
			{
				if( m_SupportObject == null )
				{
					m_SupportObject = SystemFunction.Instantiate(ColonyDef.GetPath(ColonyDef.Path.WinBldg) + "control_support.prefab", transform);
				}
				else
				{
					m_SupportObject.SetActive(true);
				}

				m_SupportObject.transform.FindChild("txt_value").GetComponent<UILabel>().text = Controller.SelectBldgTile.support_num.ToString();
			}
			else
			{
				if( m_SupportObject != null )
				{
					m_SupportObject.SetActive(false);
				}
			}
		}
		else
		{
			if( m_SupportObject != null )
			{
				m_SupportObject.SetActive(false);
			}
		}
	}

	// 強化時に必要な資源を表示
	bool SetLevelUpResource(int capital, int metal, int oil)
	{
		if( m_CostObject != null )
		{
			m_CostObject.SetActive(true);
		}
		else
		{
			m_CostObject = SystemFunction.Instantiate(ColonyDef.GetPath(ColonyDef.Path.WinBldg) + "control_cost.prefab", transform);
		}

		bool enable = true;
		UILabel label;
		label = m_CostObject.transform.FindChild("capital/txt_value").GetComponent<UILabel>();
		label.text = String.Format("{0:N0}", capital);
		if( PlayerContext.resource.coin < capital )
		{
			enable = false;
			label.color = Color.red;
		}
		else
		{
			label.color = Color.white;
		}
		
		label = m_CostObject.transform.FindChild("metal/txt_value").GetComponent<UILabel>();
		label.text = String.Format("{0:N0}", metal);
		if( PlayerContext.resource.iron < metal )
		{
			enable = false;
			label.color = Color.red;
		}
		else
		{
			label.color = Color.white;
		}
		
		label = m_CostObject.transform.FindChild("oil/txt_value").GetComponent<UILabel>();
		label.text = String.Format("{0:N0}", oil);
		if( PlayerContext.resource.oil < oil )
		{
			enable = false;
			label.color = Color.red;
		}
		else
		{
			label.color = Color.white;
		}

		return enable;
	}

	/// <summary>
	/// Also activates the cost panel, then resets all three amounts to dashes in white so no red
	/// from an earlier building remains.
	/// </summary>
	void ClearLevelUpResource()
	{
		if( m_CostObject != null )
		{
			m_CostObject.SetActive(true);
		}
		else
		{
			m_CostObject = SystemFunction.Instantiate(ColonyDef.GetPath(ColonyDef.Path.WinBldg) + "control_cost.prefab", transform);
		}

		UILabel label;
		label = m_CostObject.transform.FindChild("capital/txt_value").GetComponent<UILabel>();
		label.text = "---";
		label.color = Color.white;
		
		label = m_CostObject.transform.FindChild("metal/txt_value").GetComponent<UILabel>();
		label.text = "---";
		label.color = Color.white;
		
		label = m_CostObject.transform.FindChild("oil/txt_value").GetComponent<UILabel>();
		label.text = "---";
		label.color = Color.white;
	}
	
	// クリック
	void OnClickClose(GameObject go)
	{
		// Unlike CloseWindow, this does not call m_Window.Close. It sets both flags so
		// ClosedWindow releases the selection and calls FinishedDelegate.
		SystemFunction.DisableEvents(this.gameObject);
		m_Release = true;
		m_Done = true;
		SingletonBase<ColonyBase>.Instance.ShowExceptResource();
		UIManager.Unset("control");
	}

	// オープン
	void OpenedWindow(WindowBase win)
	{
		// 情報初期化
		Initialize();
	}

	// クローズ
	void ClosedWindow(WindowBase win)
	{
		// UI解放
		UIManager.RemoveUIObject(this.gameObject);

		// 選択施設解除
		if( m_Release == true )
		{
			// Each flag is cleared before it is acted on, so a later close does not repeat the
			// release or the callback.
			m_Release = false;
			Controller.ReleaseSelectBldg();
		}

		// 終了
		if( m_Done == true )
		{
			m_Done = false;
			if( FinishedDelegate != null )
			{
				FinishedDelegate();
			}
		}
	}

	// サポートアニメ終了
	void FinishedTweenSupport(UITweener tween)
	{
		// Reached by name through the TweenScale callback set in OnClickSupport, once the support
		// count animation ends.
		CloseWindow(true, true, true);
	}

	// レベルアップウィンドウ終了時
	void CallbackLevelUpClosed()
	{
		if( m_ConfirmOk == true )
		{
			// Runs when the level-up scene reports it has finished, and forwards IsCp so the
			// controller can tell the CP variant apart.
			Controller.SendMessage("LvupBldg", IsCp);
		}
	}
	
	// 拡張ウィンドウ終了時
	void CallbackExpansionClosed()
	{
		if( m_ConfirmOk == true )
		{
			Controller.SendMessage("ExpansionBldg",  IsCp);
		}
	}

	// レベルアップ
	void OnClickLvup(GameObject go)
	{
		m_ConfirmOk = false;

		// Type 1000 loads the base level-up scene and other types load the general one; both are
		// wired to the same OK and finished handlers.
		if( m_Bldg.type == 1000 )
		{
			// 首都
			ColonyBldgLevelupBaseMain main = SceneManager.LoadAdditive("colony_bldg_base_lvup").GetComponent<ColonyBldgLevelupBaseMain>();
			main.OnClickOkDelegate += OnClickLevelUpOk;
			main.FinishedDelegate += CallbackLevelUpClosed;
		}
		else
		{
			// 一般
			ColonyBldgLevelupGeneralMain main = SceneManager.LoadAdditive("colony_bldg_lvup").GetComponent<ColonyBldgLevelupGeneralMain>();
			main.OnClickOkDelegate += OnClickLevelUpOk;
			main.FinishedDelegate += CallbackLevelUpClosed;
		}
	}

	// 拡張
	void OnClickExpansion(GameObject go)
	{
		m_ConfirmOk = false;
		
		if( m_Bldg.type == 1000 )
		{
			// 首都
			ColonyBldgLevelupBaseMain main = SceneManager.LoadAdditive("colony_bldg_base_lvup").GetComponent<ColonyBldgLevelupBaseMain>();
			main.OnClickOkDelegate += OnClickExpansionOk;
			main.FinishedDelegate += CallbackExpansionClosed;
		}
		else
		{
			// 一般
			ColonyBldgLevelupGeneralMain main = SceneManager.LoadAdditive("colony_bldg_lvup").GetComponent<ColonyBldgLevelupGeneralMain>();
			main.OnClickOkDelegate += OnClickExpansionOk;
			main.FinishedDelegate += CallbackExpansionClosed;
		}
	}

	// 施設管理
	void OnClickManagement(GameObject go)
	{
		SceneManager.LoadAdditive("colony_bldg_management");
	}

	// 交易所
	void OnClickMarket(GameObject go)
	{
		SceneManager.LoadAdditive("colony_trade");
	}

	// ドック
	void OnClickDock(GameObject go)
	{
		SceneManager.LoadAdditive("colony_construct");
	}

	// 研究所
	void OnClickRepair(GameObject go)
	{
		SceneManager.LoadAdditive("colony_repair");
	}

	// 建造施設
	void OnClickBuildup(GameObject go)
	{
		SceneManager.LoadAdditive("colony_buildup");
	}

	// 建造施設CP
	void OnClickBuildupCp(GameObject go)
	{
		// When reservation is allowed, this opens the buildup scene and a reminder showing the
		// price of CP shop item 10000002. Otherwise it only shows a dialog naming the buildup
		// list.
		if( IsLvupReserve == true )
		{
			OnClickBuildup(null);
			SSvCpShopItemBaseData cp_shop = DataContext.GetCpShopItemBaseData(10000002);
			SimpleDialog.Open(Localization.Localize("COLONY_BUILD_RESERVE_CP_REMINDER").Replace("[CP_01]", cp_shop.price.ToString()), "overlay");
		}
		else
		{
			SimpleDialog.Open(Localization.Localize("COLONY_CENTER_LVUP_NG_RESERVE").Replace("[STRING_01]", Localization.Localize("COLONY_BUILD_LIST_BUILDUP")), "overlay");
		}
	}

	// 施設解体
	void OnClickDispose(GameObject go)
	{
		SceneManager.LoadAdditive("colony_dispose");
	}

	// 支援
	void OnClickSupport(GameObject go)
	{
		// Events stay disabled while the request is pending; on failure they are re-enabled, and
		// on success they are cleared.
		SystemFunction.DisableEvents(this.gameObject, true);
		Connector.RequestSupport(SingletonBase<ColonyBase>.Instance.VisitID, Controller.SelectBldgTile.uniq_id, (bool success) => 
		{
			if( success == true )
			{
				// Tile info is fetched again so the label shows the support count after the
				// request.
				SSvTownTileInfo cur_info = Connector.GetTileInfo(Controller.SelectBldgTile);
				SSvTownTileBaseData cur_bldg = DataContext.GetColonyBldgData(cur_info.cur_tile_id);

				Transform transform = m_SupportObject.transform.FindChild("txt_value");
				TweenScale tween = transform.GetComponent<TweenScale>();
				tween.enabled = true;
				tween.eventReceiver = this.gameObject;
				tween.callWhenFinished = "FinishedTweenSupport";
				transform.GetComponent<TweenColor>().enabled = true;
				transform.GetComponent<UILabel>().text = cur_info.support_num.ToString();

				// The effect prefab is chosen by footprint; for example, a 2x2 building loads
				// ef_support_os_2x2.prefab.
				SystemFunction.Instantiate(ColonyDef.GetPath(ColonyDef.Path.Efct) + "ef_support_os_" + cur_bldg.size_w + "x" + cur_bldg.size_h + ".prefab", Controller.SelectBldgObject.transform);

				// 報酬
				if( Connector.IsPrizeGet == true )
				{
					UIManager.BeginGroup("main_ui_visit");
					GameObject goProductPrize = UIManager.Instantiate(ColonyDef.GetPath(ColonyDef.Path.Sign) + "product_prize.prefab", "ui_back", UIAnchor.Side.Center);
					UIManager.EndGroup();
					ColonyBldgSignPrize prize = goProductPrize.GetComponent<ColonyBldgSignPrize>();
					prize.SetTarget(Controller.SelectBldgObject.transform, Controller.ColonyCamera, UIManager.GetCamera("ui_back"), new Vector3(0.0f, 1.0f, 0.0f), cur_bldg, cur_info);
					prize.Prize = Connector.SupportPrize;
				}
				else
				{
					// ハーベスト表示
					if( SingletonBase<VisitMainUI>.Instance != null )
					{
						SingletonBase<VisitMainUI>.Instance.GetNotPrize();
					}
				}

				// 報酬受取ボタンに表示していたものを更新
				if( SingletonBase<VisitMainUI>.Instance != null )
				{
					SingletonBase<VisitMainUI>.Instance.SetPrizeCount();
				}

				SystemFunction.ClearEvents(this.gameObject);
				// The selection is released directly here, and when the tween ends
				// FinishedTweenSupport closes the window with release set again.
				m_Release = false;
				Controller.ReleaseSelectBldg();

			}
			else
			{
				SystemFunction.EnableEvents(this.gameObject, true);
			}
		});
	}

	// レベルアップOK
	void OnClickLevelUpOk()
	{
		// Closes without releasing the selection but with done set, then sets the confirm flag
		// that CallbackLevelUpClosed checks.
		CloseWindow(false, true, false);
		m_ConfirmOk = true;
	}

	// 拡張OK
	void OnClickExpansionOk()
	{
		CloseWindow(false, true, false);
		m_ConfirmOk = true;
	}

	// 移動拡張OK
	void OnClickExpansionMoveOk()
	{
		CloseWindow(false, true, false);
		m_ConfirmOk = true;
	}
}

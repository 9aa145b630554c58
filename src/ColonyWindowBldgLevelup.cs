/*
 * Shows the confirmation window for levelling up or expanding the colony building tile that is
 * selected, and lets the player accept or back out. Awake reads the current level from the
 * building-control singleton and looks up the next-level and maximum-level records. It then fills
 * the title, the message and the effect gauge, and enables OK only when rank, resources and
 * reserve space all pass. OK, Cancel and the close button each clear m_Window so later clicks do
 * nothing, show the main UI again and disable events on this object. The window's close callback
 * then runs FinishedDelegate.
 */
using System;
using UnityEngine;

public class ColonyWindowBldgLevelup : MonoBehaviour
{
	public enum Type
	{
		Levelup,
		Expansion,
	}
	
	[SerializeField] protected WindowBase		m_Window			= null;
	[SerializeField] protected UILabel			m_LabelTitle		= null;
	[SerializeField] protected UILabel			m_LabelMessage		= null;
	[SerializeField] protected SliderView		m_GrowBase			= null;
	
	/// <summary>
	/// Holds one effect row: sliderBase shows the current value and sliderPlus the next-level
	/// value, both as fractions of the maximum-level value.
	/// </summary>
	[Serializable]
	public class SliderView
	{
		public UISlider							sliderBase			= null;
		public UISlider							sliderPlus			= null;
		public UILabel							labelIndex			= null;
		public UILabel							labelValue			= null;
	}
	
	[SerializeField] protected UIEventListener	m_EventOk			= null;
	[SerializeField] protected UIEventListener	m_EventCancel		= null;
	[SerializeField] protected ColonyStatus		m_Status			= null;
	[SerializeField] protected ColonyBldgCost	m_Cost				= null;
	
	/// <summary>
	/// Both are filled by Awake. m_MaxLevel also stays null when no next level exists, and in that
	/// case Awake stops before any button is wired.
	/// </summary>
	protected SSvTownTileLevel					m_NextLevel			= null;
	protected SSvTownTileLevel					m_MaxLevel			= null;

	protected ColonyController Controller
	{
		get { return SingletonBase<ColonyController>.Instance; }
	}

	protected ColonyBldgControlMain BldgControl
	{
		get { return SingletonBase<ColonyBldgControlMain>.Instance; }
	}

	protected ColonyConnector Connector
	{
		get { return SingletonBase<ColonyBase>.Instance.Connector; }
	}

	protected System.Action m_FinishedDelegate = null;

	public System.Action FinishedDelegate
	{
		set { m_FinishedDelegate = value; }
		get { return m_FinishedDelegate; }
	}

	/// <summary>
	/// Runs only on the OnClickOk path that closes the window, not when the CP purchase dialog is
	/// offered instead.
	/// </summary>
	protected System.Action m_OnClickOkDelegate = null;

	public System.Action OnClickOkDelegate
	{
		set { m_OnClickOkDelegate = value; }
		get { return m_OnClickOkDelegate; }
	}
	
	// Awake is called when the script instance is being loaded.
	protected virtual void Awake()
	{
		// Each early return below leaves the window with no title, no message and no handlers, and
		// the main UI is not hidden.
		if (BldgControl.Level == null)
			return;

		// コロニーで表示するマスタデータを取得
		SSvTownTileBaseData bldg = DataContext.GetColonyBldgData(Controller.SelectBldgTile.fin_tile_id);
		// 次のレベルのマスタデータを取得
		m_NextLevel = DataContext.GetColonyBldgNextLevelData(bldg, BldgControl.Level);
		if (m_NextLevel == null)
			return;
		// 最大値のマスタデータを取得
		m_MaxLevel = DataContext.GetColonyBldgMaxLevelData(bldg);
		if (m_MaxLevel == null)
			return;
		
		// かかる資財を表示
		m_Cost.Set(Controller.SelectBldgTile);

		// 閉じるボタンのイベント登録
		m_Window.CloseButtonDelegate = OnClickClose;
		// 開いた時のイベント
		m_Window.OpenedDelegate = OpenedWindow;
		// 閉じた時のイベント
		m_Window.ClosedDelegate = ClosedWindow;

		// No
		m_EventCancel.onClick = OnClickCancel;

		string work = string.Empty;
		if (BldgControl.IsExpansion)
		{
			// 増築
			work = Localization.Localize("COLONY_BUTTON_CENTER_EXTENSION");
		}
		else
		{
			// レベルアップ
			work = Localization.Localize("COLONY_BUTTON_ADMIN_LVUP");
		}

		m_LabelTitle.text = work;

		// 確認文
		if (!BldgControl.IsLvupRank)
		{
			// シムランクが足りない
			m_LabelMessage.text = Localization.Localize("COLONY_CENTER_LVUP_NG_RANK")
							.Replace("[STRING_01]", work)
							.Replace("[CENTER_01]", BldgControl.BaseLevel.Item1)
							.Replace("[VALUE_01]", BldgControl.BaseLevel.Item2.ToString());
		}
		else if (!BldgControl.IsLvupCost)
		{
			// 必要資財が足りない
			m_LabelMessage.text = Localization.Localize("COLONY_CENTER_LVUP_NG_RESOURCE")
							.Replace("[STRING_01]", work);
		}
		else if (!BldgControl.IsLvupReserve)
		{
			// 空き予定地が足りない
			m_LabelMessage.text = Localization.Localize("COLONY_CENTER_LVUP_NG_RESERVE")
							.Replace("[STRING_01]", work);
		}
		else if (BldgControl.IsCp)
		{
			// CP足りない
			SSvCpShopItemBaseData pdata = DataContext.GetCpShopItemBaseData(10000002);
			// The price comes from the CP shop item with the fixed id passed above, the same item
			// OnClickOk compares against the player's CP.
			m_LabelMessage.text = Localization.Localize("COLONY_BUILD_LIST_RESERVE_LVUP_CP_CONFIRM")
							.Replace("[CP_01]", pdata.price.ToString())
							.Replace("[CENTER_01]", bldg.name)
							.Replace("[STRING_01]", work);
		}
		else 
		{
			// 判定ＯＫ
			m_LabelMessage.text = Localization.Localize("COLONY_CENTER_LVUP_CONFIRM")
							.Replace("[CENTER_01]", bldg.name)
							.Replace("[STRING_01]", work);
		}

		m_Status.Set(
			PlayerContext.resource,
			Connector.GetTileInfoType(1000));

		if (!string.IsNullOrEmpty(BldgControl.Bldg.eff_1))
		{
			// The thousandths values are integer-divided before the ratio is taken. If they give 3
			// now, 4 next and 10 at maximum, the sliders show 0.3 and 0.4. The float casts stop
			// the ratio from truncating to 0.
			int base_val = BldgControl.Level.val_a_m1000 / ColonyDef.kColonyEffectMillUnit;
			int next_val = m_NextLevel.val_a_m1000 / ColonyDef.kColonyEffectMillUnit;
			int max_val = m_MaxLevel.val_a_m1000 / ColonyDef.kColonyEffectMillUnit;
			m_GrowBase.labelIndex.text = BldgControl.Bldg.eff_1;
			m_GrowBase.labelValue.text = ColonyDef.GetEffectString(base_val, BldgControl.Bldg.id, 1) + " " + 
				Localization.Localize("COLONY_EFFECT_UP_ARROW") + " " + 
				ColonyDef.GetEffectString(next_val, BldgControl.Bldg.id, 1);

			m_GrowBase.sliderBase.sliderValue = (float)base_val / (float)max_val;
			m_GrowBase.sliderPlus.sliderValue = (float)next_val / (float)max_val;
		}

		// OKボタンの状態で処理を変える
		if (BldgControl.IsLvupCost && BldgControl.IsLvupRank && BldgControl.IsLvupReserve)
		{
			// OK
			m_EventOk.onClick = OnClickOk;
		}
		else
		{
			// NG
			SystemFunction.DisableButton(m_EventOk.gameObject);
		}

		SingletonBase<ColonyBase>.Instance.HideMainUI();
	}

	// This function is called when the MonoBehaviour will be destroyed.
	protected virtual void OnDestroy()
	{
		m_Window			= null;
		m_LabelTitle		= null;
		m_LabelMessage		= null;
		m_GrowBase			= null;

		m_EventOk			= null;
		m_EventCancel		= null;
		m_Status			= null;
		m_Cost				= null;

		m_NextLevel			= null;
		m_MaxLevel			= null;

		m_FinishedDelegate	 = null;
		m_OnClickOkDelegate	 = null;
	}
	
	/// <summary>
	/// m_Window is cleared without calling Close, and this check makes any later close, OK or
	/// Cancel click do nothing.
	/// </summary>
	protected virtual void OnClickClose(GameObject go)
	{
		if (m_Window == null)
			return;
		
		m_Window = null;

		SystemFunction.DisableEvents(this.gameObject);

		SingletonBase<ColonyBase>.Instance.ShowMainUI();
	}
	
	protected virtual void OpenedWindow(WindowBase win)
	{
	}

	protected virtual void ClosedWindow(WindowBase win)
	{
		if (m_FinishedDelegate != null)
			m_FinishedDelegate();
	}

	protected virtual void OnClickOk(GameObject go)
	{
		if (m_Window == null)
			return;

		SSvCpShopItemBaseData pdata = DataContext.GetCpShopItemBaseData(10000002);
		// When CP is needed and short, the window stays open, and the confirm dialog's OK leads to
		// the CP purchase scene.
		if (BldgControl.IsCp && PlayerContext.resource.cp < pdata.price)
		{
			// CP足りない
			ConfirmDialog.Open(Localization.Localize("COLONY_BUILD_LIST_MISSING_CP_MESSAGE").Replace("[VALUE_01]", pdata.price.ToString()),
				"overlay", null, null, null, OnClickCpBuyOk);
		}
		else
		{
			// Events on this object are disabled last, after the OK delegate has run, so no
			// further clicks are handled.
			m_Window.Close();
			m_Window = null;

			if (m_OnClickOkDelegate != null)
				m_OnClickOkDelegate();

			SingletonBase<ColonyBase>.Instance.ShowMainUI();

			SystemFunction.DisableEvents(this.gameObject);
		}
	}

	protected virtual void OnClickCancel(GameObject go)
	{
		if (m_Window == null)
			return;
		
		m_Window.Close();
		m_Window = null;

		SingletonBase<ColonyBase>.Instance.ShowMainUI();

		SystemFunction.DisableEvents(this.gameObject);
	}

	protected virtual void OnClickCpBuyOk()
	{
		SceneManager.ChangeScene("cpbuy", SceneManager.Type.Object);
	}
}

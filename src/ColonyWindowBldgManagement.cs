/*
 * Shows details of the selected colony building and lets the player sell it or put it into
 * storage. Awake wires the window callbacks and hides the main UI. OpenedWindow fills the name,
 * description, level-up messages, model, size, level and effect gauges, and enables the sell and
 * store buttons when allowed. Each of those two actions goes through a confirm dialog whose OK
 * sends a message to the controller, restores the main UI, closes the building control and closes
 * this window. Closing the window runs FinishedDelegate.
 */
using UnityEngine;
using System;

public class ColonyWindowBldgManagement : MonoBehaviour
{
	/// <summary>
	/// Unlike the level-up window, each row has a single slider: the current value relative to the
	/// maximum level.
	/// </summary>
	[Serializable]
	public class SliderView
	{
		public UISlider							sliderBase			= null;
		public UILabel							labelIndex			= null;
		public UILabel							labelValue			= null;
	}

	[SerializeField] private WindowBase			m_Window			= null;
	[SerializeField] private UILabel			m_LabelName			= null;
	[SerializeField] private UILabel			m_LabelExplanation	= null;
	[SerializeField] private Transform			m_BldgTransform		= null;
	[SerializeField] private UISprite			m_SpriteSize		= null;
	[SerializeField] private UILabel			m_LabelSize			= null;
	[SerializeField] private UILabel			m_LabelLevel		= null;
	[SerializeField] private SliderView			m_GrowBase			= null;
	[SerializeField] private SliderView			m_GrowExt			= null;
	
	[SerializeField] private UIEventListener	m_EventSell			= null;
	[SerializeField] private UIEventListener	m_EventStore		= null;

	private System.Action						m_FinishedDelegate	= null;

	public System.Action FinishedDelegate
	{
		set { m_FinishedDelegate = value; }
		get { return m_FinishedDelegate; }
	}

	private ColonyConnector Connector
	{
		get { return SingletonBase<ColonyBase>.Instance.Connector; }
	}

	private ColonyController Controller
	{
		get { return SingletonBase<ColonyController>.Instance; }
	}

	private ColonyBldgControlMain BldgControl
	{
		get { return SingletonBase<ColonyBldgControlMain>.Instance; }
	}

	// Awake is called when the script instance is being loaded.
	private void Awake()
	{
		// 閉じるボタンのイベント登録
		m_Window.CloseButtonDelegate = OnClickClose;
		// 開いた時のイベント
		m_Window.OpenedDelegate = OpenedWindow;
		// 閉じた時のイベント
		m_Window.ClosedDelegate = ClosedWindow;

		SingletonBase<ColonyBase>.Instance.HideMainUI();
	}

	// Use this for initialization
	private void Start()
	{

	}

	// Update is called once per frame
	private void Update()
	{
		
	}

	// This function is called when the MonoBehaviour will be destroyed.
	private void OnDestroy()
	{
		m_Window			= null;
		m_LabelName			= null;
		m_LabelExplanation	= null;
		m_BldgTransform		= null;
		m_SpriteSize		= null;
		m_LabelSize			= null;
		m_LabelLevel		= null;

		m_EventSell			= null;
		m_EventStore		= null;

		m_FinishedDelegate	 = null;
	}
	
	/// <summary>
	/// Unlike the sell and store paths, this neither clears m_Window nor closes the building
	/// control.
	/// </summary>
	private void OnClickClose(GameObject go)
	{
		SingletonBase<ColonyBase>.Instance.ShowMainUI();

		SystemFunction.DisableEvents(this.gameObject);
	}
	
	private void OpenedWindow(WindowBase win)
	{
		m_LabelName.text = BldgControl.Bldg.name;
		m_LabelExplanation.text = BldgControl.Bldg.detail;

		// Only one or two messages are shown, each with its own labels. Any other length, or null,
		// shows none.
		if (Controller.SelectBldgTile.lvup_msg != null)
		{
			if (Controller.SelectBldgTile.lvup_msg.Length == 1)
			{
				UILabel text = base.transform.FindChild("window/info/lvup_msg/txt_msg").GetComponent<UILabel>();
				text.gameObject.SetActive(true);
				text.text = Controller.SelectBldgTile.lvup_msg[0];
			}
			else if (Controller.SelectBldgTile.lvup_msg.Length == 2)
			{ 
				base.transform.FindChild("window/info/lvup_msg/slc_line").gameObject.SetActive(true);

				UILabel text = base.transform.FindChild("window/info/lvup_msg/txt_msg_00").GetComponent<UILabel>();
				text.gameObject.SetActive(true);
				text.text = Controller.SelectBldgTile.lvup_msg[0];

				text = base.transform.FindChild("window/info/lvup_msg/txt_msg_01").GetComponent<UILabel>();
				text.gameObject.SetActive(true);
				text.text = Controller.SelectBldgTile.lvup_msg[1];
			}
		}
		
		// The model and size icon are created only when is_onboard is 0. For example, a building 2
		// wide and 3 high gets sprite "spr_icon_size_2x3" and label "2x3".
		if (BldgControl.Bldg.is_onboard == 0)
		{
			ColonyDef.CreateBldg(BldgControl.Bldg, m_BldgTransform);
			m_SpriteSize.spriteName = "spr_icon_size_" + BldgControl.Bldg.size_w + "x" + BldgControl.Bldg.size_h;
			m_LabelSize.text =  BldgControl.Bldg.size_w + "x" + BldgControl.Bldg.size_h;
		}

		// 建設予定は除外
		SSvTownTileScheduleData schedule = Connector.GetScheduleFirst(Controller.SelectBldgTile.uniq_id);
		// Inactive tiles, and tiles whose first schedule entry counts as a build, get both buttons
		// disabled whatever is_sell and is_move say.
		if (Controller.SelectBldgTile.is_active == 0 || ColonyDef.IsTileBuild(schedule))
		{
			// ボタンをとめて、本体にいけないようにする・・・ボタンの色とか非表示が難しい
			SystemFunction.DisableButton(m_EventSell.gameObject);
			SystemFunction.DisableButton(m_EventStore.gameObject);
		}
		else
		{
			if (BldgControl.Bldg.is_sell == 0)
			{
				SystemFunction.DisableButton(m_EventSell.gameObject);
			}
			else
			{
				m_EventSell.onClick = OnClickSell;
			}
			if (BldgControl.Bldg.is_move == 0)
			{
				SystemFunction.DisableButton(m_EventStore.gameObject);
			}
			else
			{
				m_EventStore.onClick = OnClickStorage;
			}
		}

		// レベル
		SSvTownTileLevel prev = DataContext.GetColonyBldgLevelData(Controller.SelectBldgTile.cur_tile_id, Controller.SelectBldgTile.cur_level);
		if (prev != null)
		{
			m_LabelLevel.text = Localization.Localize("OTHER_LEVEL_INDEX") + prev.level;
		}

		// 追加効果が一定以上の場合だけ
		SSvTownTileLevel max = DataContext.GetColonyBldgMaxLevelData(BldgControl.Bldg);
		// Without a maximum-level record, neither effect row is filled, since both sliders divide
		// by it.
		if (max == null)
			return;

		if (!string.IsNullOrEmpty(BldgControl.Bldg.eff_1))
		{
			// Only the current value is shown. For example, 5 against a maximum of 10 sets the
			// slider to 0.5.
			int base_val = BldgControl.Level.val_a_m1000 / ColonyDef.kColonyEffectMillUnit;
			int max_val = max.val_a_m1000 / ColonyDef.kColonyEffectMillUnit;
			m_GrowBase.labelIndex.text = BldgControl.Bldg.eff_1;
			m_GrowBase.labelValue.text = ColonyDef.GetEffectString(base_val, BldgControl.Bldg.id, 1);
			
			m_GrowBase.sliderBase.sliderValue = (float)base_val / (float)max_val;
		}

		// 追加効果が一定以上の場合だけ
		if (!string.IsNullOrEmpty(BldgControl.Bldg.eff_2))
		{
			int base_val = BldgControl.Level.val_b_m1000 / ColonyDef.kColonyEffectMillUnit;
			int max_val = max.val_b_m1000 / ColonyDef.kColonyEffectMillUnit;
			m_GrowExt.labelIndex.text = BldgControl.Bldg.eff_2;
			m_GrowExt.labelValue.text = ColonyDef.GetEffectString(base_val, BldgControl.Bldg.id, 2);
			
			m_GrowExt.sliderBase.sliderValue = (float)base_val / (float)max_val;
		}
	}

	private void ClosedWindow(WindowBase win)
	{
		if (m_FinishedDelegate != null)
			m_FinishedDelegate();
	}

	private void OnClickSell(GameObject go)
	{
		// The flag is checked again at click time. When it is 0, a plain message replaces the
		// confirmation.
		if (BldgControl.Bldg.is_sell == 0)
		{
			// 確認なし
			SimpleDialog.Open(Localization.Localize("COLONY_CENTER_NOT_SOLD"), "overlay");
		}
		else
		{
			// 売却の確認
			ConfirmDialog.Open(
				Localization.Localize("COLONY_CENTER_SELL").Replace("[CENTER_01]", BldgControl.Bldg.name).Replace("[CAPITAL_01]", BldgControl.Level.sell_coin.ToString()),
				"overlay", null, null, null, OnClickSellOk);
		}
	}
	
	private void OnClickStorage(GameObject go)
	{
		// Same shape as the sell handler, but it checks is_move.
		if (BldgControl.Bldg.is_move == 0)
		{
			// 確認なし
			SimpleDialog.Open(Localization.Localize("COLONY_CENTER_NOT_STORAGE"), "overlay");
		}
		else
		{
			// 保管の確認
			ConfirmDialog.Open(
				Localization.Localize("COLONY_CENTER_STORAGE").Replace("[CENTER_01]", BldgControl.Bldg.name),
				"overlay", null, null, null, OnClickStorageOk);
		}
	}
	
	private void OnClickSellOk()
	{
		// Together with the reset at the end, this check keeps a second OK from sending the sell
		// message twice.
		if (m_Window == null)
			return;

		// Events are disabled first so that no other button reacts while the sell is processed.
		SystemFunction.DisableEvents(this.gameObject);

		// Unity's SendMessage calls a method named SellBldg on the controller's GameObject.
		Controller.SendMessage("SellBldg");

		SingletonBase<ColonyBase>.Instance.ShowMainUI();
		BldgControl.Close(false, true, false);
		
		m_Window.Close();
		m_Window = null;
	}
	
	private void OnClickStorageOk()
	{
		if (m_Window == null)
			return;

		SystemFunction.DisableEvents(this.gameObject);

		// Same order as the sell path, with StoreBldg as the message name.
		Controller.SendMessage("StoreBldg");

		SingletonBase<ColonyBase>.Instance.ShowMainUI();
		BldgControl.Close(false, true, false);

		m_Window.Close();
		m_Window = null;
	}
}

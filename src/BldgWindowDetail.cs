/*
 * Shows a detail window for one building, filling its name, picture, description and footprint
 * from the building data, and offers either an OK button or a sell button. Create instantiates the
 * prefab inside the "bldg_detail" UI group and records the building id and mode. The window's
 * opened callback then reads those values to build the view, and its closed callback clears the
 * group the window was created in. Awake wires these window callbacks so they are in place when
 * the window opens.
 */
using System;
using UnityEngine;

public class BldgWindowDetail : MonoBehaviour
{
	public enum Type
	{
		Colony,
		Inventory
	}

	[SerializeField]
	private WindowBase m_Window;

	[SerializeField]
	private UIEventListener m_EventOk;

	[SerializeField]
	private UIEventListener m_EventSell;

	[SerializeField]
	private UILabel m_LabelName;

	[SerializeField]
	private Transform m_BldgTransfrom;

	[SerializeField]
	private UILabel m_LabelExplanation;

	[SerializeField]
	private UISprite m_SpriteSize;

	[SerializeField]
	private UILabel m_LabelSize;
	
	private short m_BldgID;
	
	private BldgWindowDetail.Type m_Type;


	public Action ButtonSellDelegate { get; set; }

	private void Awake()
	{
		this.m_Window.CloseButtonDelegate = new Action<GameObject>(this.OnClickClose);
		this.m_Window.OpenedDelegate = new Action<WindowBase>(this.OpenedWindow);
		this.m_Window.ClosedDelegate = new Action<WindowBase>(this.ClosedWindow);
	}

	private void OnDestroy()
	{
		this.m_Window = null;
		this.m_EventOk = null;
	}

	/// <summary>
	/// Initialize runs right after instantiation and before EndGroup, so the id and mode are
	/// already set when OpenedWindow reads them.
	/// </summary>
	public static BldgWindowDetail Create(short id, string layer, int panel_depth, BldgWindowDetail.Type type)
	{
		BldgWindowDetail result = null;
		UIManager.BeginGroup("bldg_detail");
		result = UIManager.Instantiate(ColonyDef.GetPath(ColonyDef.Path.WinBldg) + "detail.prefab", layer, UIAnchor.Side.Center, null, null, panel_depth).GetComponent<BldgWindowDetail>();
		result.Initialize(id, type);
		UIManager.EndGroup();
		return result;
	}

	private void Initialize(short id, BldgWindowDetail.Type type)
	{
		this.m_BldgID = id;
		this.m_Type = type;
	}
	
	private void OnClickClose(GameObject go)
	{
		SystemFunction.DisableEvents(base.gameObject);
	}
	
	private void OpenedWindow(WindowBase win)
	{
		SSvTownTileBaseData colonyBldgData = DataContext.GetColonyBldgData(this.m_BldgID);
		this.m_LabelName.text = colonyBldgData.name;
		ColonyDef.CreateBldg(colonyBldgData, this.m_BldgTransfrom);
		this.m_LabelExplanation.text = colonyBldgData.detail;
		// For a building 2 wide and 3 high this picks the sprite "spr_icon_size_2x3" and shows the
		// label "2x3".
		this.m_SpriteSize.spriteName = "spr_icon_size_" + colonyBldgData.size_w + "x" + colonyBldgData.size_h;
		this.m_LabelSize.text = colonyBldgData.size_w + "x" + colonyBldgData.size_h;
		// Colony mode only activates and wires OK, and Inventory mode only activates and wires
		// Sell; the other button is left as the prefab set it.
		if (this.m_Type == BldgWindowDetail.Type.Colony)
		{
			this.m_EventOk.gameObject.SetActive(true);
			this.m_EventOk.onClick = new UIEventListener.VoidDelegate(this.OnClickOk);
		}
		else if (this.m_Type == BldgWindowDetail.Type.Inventory)
		{
			this.m_EventSell.gameObject.SetActive(true);
			this.m_EventSell.onClick = new UIEventListener.VoidDelegate(this.OnClickSell);
		}
	}

	private void ClosedWindow(WindowBase win)
	{
		UIManager.ClearGroup("bldg_detail");
	}
	
	private void OnClickOk(GameObject go)
	{
		this.m_Window.Close();
		SystemFunction.DisableEvents(base.gameObject);
	}

	/// <summary>
	/// The window is closed before the sell callback runs, and input to this object is turned off
	/// only after that callback returns.
	/// </summary>
	private void OnClickSell(GameObject go)
	{
		this.m_Window.Close();
		if (this.ButtonSellDelegate != null)
		{
			this.ButtonSellDelegate();
		}
		SystemFunction.DisableEvents(base.gameObject);
	}
}

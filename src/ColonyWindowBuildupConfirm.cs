/*
 * Confirmation panel for upgrading a building. Create instantiates it in the "buildup_confirm" UI
 * group at the given depth and fills the title, the required item and the owned count. OK checks
 * CP when IsCp is set, closes the panel, runs OkButtonDelegate and then asks ColonyController to
 * upgrade the stored building id. Cancel and the close button only close the panel, and
 * ClosedWindow clears the group.
 */
using UnityEngine;
using System;

public class ColonyWindowBuildupConfirm : MonoBehaviour
{
	[SerializeField] private WindowBase m_Window;
	[SerializeField] private UIEventListener m_EventOk;
	[SerializeField] private UIEventListener m_EventCancel;
	
	[SerializeField] private UILabel m_LabelTitle;
	[SerializeField] private UILabel m_LabelItem;
	[SerializeField] private UILabel m_LabelHave;
	
	/// <summary>
	/// Set in Initialize and sent with the upgrade request in OnClickOk.
	/// </summary>
	private short m_BldgID;
	
	private System.Action m_OkButtonDelegate;
	
	private ColonyBldgControlMain BldgControl { get { return SingletonBase<ColonyBldgControlMain>.Instance; } }

	public System.Action OkButtonDelegate {
		get {return m_OkButtonDelegate;}
		set {m_OkButtonDelegate = value;}
	}
	
	
	private void Awake ()
	{
		m_Window.CloseButtonDelegate = OnClickClose;
		m_Window.OpenedDelegate = OpenedWindow;
		m_Window.ClosedDelegate = ClosedWindow;
		
		m_EventOk.onClick = OnClickOk;
		m_EventCancel.onClick = OnClickCancel;
	}
	
	private void OnDestroy ()
	{
		m_Window = null;
		m_EventOk = null;
		m_EventCancel = null;
		m_LabelTitle = null;
		m_LabelItem = null;
		m_LabelHave = null;
		
		m_OkButtonDelegate = null;
	}
	
	/// <summary>
	/// Initialize runs before EndGroup, so the labels are filled while the panel is still inside
	/// the group.
	/// </summary>
	public static ColonyWindowBuildupConfirm Create (SSvTownRebuild rebuild, SSvItem item, int panel_depth)
	{
		ColonyWindowBuildupConfirm inst = null;
		
		UIManager.BeginGroup("buildup_confirm");
		
		GameObject go = UIManager.Instantiate(ColonyDef.GetPath(ColonyDef.Path.WinUniqBldup) + "confirm.prefab", "ui_fore", UIAnchor.Side.Center, null, null, panel_depth);
		inst = go.GetComponent<ColonyWindowBuildupConfirm>();
		inst.Initialize(rebuild, item);
		
		UIManager.EndGroup();
		
		return inst;
	}
	
	private void Initialize (SSvTownRebuild rebuild, SSvItem item)
	{
		SSvTownTileBaseData bldg = DataContext.GetColonyBldgData(rebuild.rebuild_tile_id);
		SSvConsumeItemBaseData needItem = DataContext.GetConsumeItem(rebuild.need_item_id);
		
		m_LabelTitle.text = bldg.name;
		m_LabelItem.text = needItem.name + ":" + rebuild.need_item_num;
		// item is dereferenced here, so it must not be null. OnClickBuildup opens this panel only
		// when the item exists.
		m_LabelHave.text = Localization.Localize("COLONY_BUILDUP_POSSESS").Replace("[VALUE_01]", item.num.ToString());
		
		m_BldgID = rebuild.rebuild_tile_id;
	}

	private void OnClickClose (GameObject go)
	{
		// A null m_Window means closing has already begun, so repeated clicks do nothing.
		if (m_Window == null) return;
		
		m_Window = null;
		SystemFunction.DisableEvents(this.gameObject);
	}

	private void OpenedWindow (WindowBase win)
	{
	}

	private void ClosedWindow (WindowBase win)
	{
		UIManager.ClearGroup("buildup_confirm");
	}
	
	private void OnClickOk (GameObject go)
	{
		if (m_Window == null) return;
		
		// CPが足りないかチェック
		SSvCpShopItemBaseData shop = DataContext.GetCpShopItemBaseData(10000002);
		// CP is checked only when IsCp is set. If CP is short, the panel stays open and the dialog
		// offers the CP purchase scene.
		if( BldgControl.IsCp && PlayerContext.resource.cp < shop.price ){
			ConfirmDialog.Open(	Localization.Localize("COLONY_BUILD_LIST_MISSING_CP_MESSAGE").Replace("[VALUE_01]", shop.price.ToString()), "overlay", null, null, null, OnClickCpBuyOk);
			return;
		}
		
		SystemFunction.DisableEvents(this.gameObject);
		
		m_Window.Close();
		m_Window = null;
		
		// The delegate closes the build-up window before BuildupBldg is called with the same IsCp
		// flag that was checked above.
		if (m_OkButtonDelegate != null) m_OkButtonDelegate();
		
		SingletonBase<ColonyController>.Instance.BuildupBldg(m_BldgID, SingletonBase<ColonyBldgControlMain>.Instance.IsCp);
	}
	
	private void OnClickCancel (GameObject go)
	{
		if (m_Window == null) return;
		
		SystemFunction.DisableEvents(this.gameObject);
		
		m_Window.Close();
		m_Window = null;
	}
	
	protected virtual void OnClickCpBuyOk (){
		// Leaves for the CP purchase scene.
		SceneManager.ChangeScene("cpbuy", SceneManager.Type.Object);
	}
}

/*
 * Shows a single detail panel for one siege area: its title, the occupying nation's name, icons
 * and colors, and a scrolling list of past sieges. Create instantiates the prefab inside a UI
 * group only when no instance exists, then Init fills the panel and wires the window events. The
 * close callback runs once, either from ClosedWindow, which clears it, or from the singleton
 * destroy handler. Destroying the panel also clears the UI group so a later Create can build it
 * again.
 */
using UnityEngine;

public class WarSelectionAreaInfo : SingletonBase<WarSelectionAreaInfo>
{
	[SerializeField] UILabel m_TxtTitle;
	[SerializeField] UILabel m_TxtNationName;
	[SerializeField] UITexture m_TexNationIcon;
	[SerializeField] UITexture m_TexNationFace;

	[SerializeField] GameObject m_ObjHistoryNone;		// 対戦歴なしGO
	[SerializeField] GameObject[] m_ObjNationNone;		// 攻め国無しGO
	[SerializeField] UISprite m_SprNationA;				// 攻め国A
	[SerializeField] UISprite m_SprNationB;				// 攻め国B
	[SerializeField] NationColor[] m_NationColor;		// 攻め国色
	
	[SerializeField] NGUIScrollPanel m_ScrollPanel;
	
	[SerializeField] WindowBase m_Window;

	private System.Action m_CloseDelegate;
	private SSvWarSelectionAreaSiegeList m_AreaSiege;


    // ------------------------------------------------------------------------------------------
    // MonoBehaviourメソッド(継承)
    // ------------------------------------------------------------------------------------------


	// ----------------------------------------------------------------------
	/// <summary>
	/// Awake is called when the script instance is being loaded.
	/// </summary>
	// ----------------------------------------------------------------------
	protected override void OnSingletonAwake()
	{}

	// ----------------------------------------------------------------------
	/// <summary>
	/// This function is called when the MonoBehaviour will be destroyed.
	/// </summary>
	// ----------------------------------------------------------------------
	protected override void OnSingletonDestroy()
	{
		if( m_CloseDelegate != null )
		{
			m_CloseDelegate();
		}

		// Calls the close callback on destroy only if the window has not already closed normally.
		UIManager.ClearGroup("war_selection_area_info_window");
	}

	// ----------------------------------------------------------------------
	// 作成
	// ----------------------------------------------------------------------
	public static bool Create(SSvWarSelectionAreaSiegeList area, System.Action closeDelegate)
	{
		// Only one panel can exist at a time; while one is open this returns false and ignores the
		// new area and callback.
		if( SingletonBase<WarSelectionAreaInfo>.Instance == null )
		{
			// Wrapping the instantiation in a named group lets OnSingletonDestroy remove it with
			// ClearGroup.
			UIManager.BeginGroup( "war_selection_area_info_window" );
			UIManager.Instantiate( "Assets/Resources/Prefabs/WarSelection/Status/ui_area.prefab", "ui_fore" );
			UIManager.EndGroup();

			// Instance is read right after instantiation, so the prefab's component must already
			// be registered as the singleton here.
			SingletonBase<WarSelectionAreaInfo>.Instance.Init(area, closeDelegate);
			return true;
		}

		return false;
	}

	private void Init(SSvWarSelectionAreaSiegeList area, System.Action closeDelegate)
	{
		m_AreaSiege = area;
		m_CloseDelegate = closeDelegate;

		// The row loader is set before StartLoad below, so rows are filled as the panel creates
		// them.
		m_ScrollPanel.ReplaceDelegate = LoadItem;

		m_Window.CloseButtonDelegate = OnClickClose;
		m_Window.OpenedDelegate		= OpenedWindow;
		m_Window.ClosedDelegate		= ClosedWindow;

		// Non-null base data marks the area as occupied by that nation; null means no nation is
		// placed there.
		SSvNationBaseDetailData baseNationData = DataContext.GetNationBaseData( area.nation_id, area.nation_detail_id );
        // 占領している場合
		if ( baseNationData != null ) {
			// (A/B)国詳細を表示
			foreach (GameObject obj in m_ObjNationNone ) {
	            // These objects are shown when nation data exists and hidden otherwise.
	            obj.SetActive(true);
	        }
			// 国名
			m_TxtNationName.text = baseNationData.name;
        	// 国地図
        	TextureLoader.Set( m_TexNationIcon, TextureUtil.Path.NATION_ICON, "em_ic_90000"+area.nation_id+".png" );
        	// 国旗
        	TextureLoader.Set( m_TexNationFace, TextureUtil.Path.NATION_FACE, "fc_ic_90000"+area.nation_id+".png");
			// 国色
			m_SprNationA.color = m_NationColor[GetNationIdx(area.nation_id)].SprA;
			m_SprNationB.color = m_NationColor[GetNationIdx(area.nation_id)].SprB;
        }
        // 占領していない場合
        else {
        	// 攻め国表示
        	foreach (GameObject obj in m_ObjNationNone ) {
	            obj.SetActive(false);
	        }
			// 設置していない旨表示
	        m_TxtNationName.text = Localization.instance.Get("WAR_SELECT_SIEGE_NONE");
        }

        // 持ち場名
        m_TxtTitle.text = area.area_name;

        // 対戦歴項目作成
        if (m_AreaSiege.history != null && m_AreaSiege.history.Length > 0)
        {
        	// The empty-history marker is hidden and one row is requested for each history entry;
        	// a null or empty history shows the marker instead.
        	m_ObjHistoryNone.SetActive(false); 
        	m_ScrollPanel.StartLoad(m_AreaSiege.history.Length);
        }
        else
        {
	        m_ObjHistoryNone.SetActive(true);
        }
	}

	/// <summary>
	/// Only disables events; the close callback runs later in ClosedWindow or the destroy handler.
	/// </summary>
	private void OnClickClose( GameObject go )
	{
		// ダイアログ内、どこにもイベントが残らない様に対応
		SystemFunction.DisableEvents( gameObject );
	}

	private void OpenedWindow( WindowBase win )
	{}

	private void ClosedWindow( WindowBase win )
	{
		if( m_CloseDelegate != null )
		{
			m_CloseDelegate();
			// Cleared so the destroy handler does not call it a second time.
			m_CloseDelegate = null;
		}

		// 自殺
		Destroy( gameObject );
	}

	/// <summary>
	/// dst is the history index for row go, and src is not read. Indexes past the end of the
	/// history leave the row as it is.
	/// </summary>
	private void LoadItem(int src, int dst, GameObject go)
	{
		SSvWarSelectionAreaSiegeHistory listData = null;
		if (dst < m_AreaSiege.history.Length) {
			listData = m_AreaSiege.history[dst];
		}

		if( listData != null )
		{
			go.GetComponent<WarSelectionAreaInfoItem>().Setup( listData );
		}
	}
	
	/// <summary>
	/// Maps the four listed nation ids to color entries 0 to 3; any other id falls back to 0.
	/// </summary>
	private int GetNationIdx(int id)
	{
		switch (id)
		{
			case 1010: return 0;
			case 1020: return 1;
			case 1030: return 2;
			case 1040: return 3;
		}
		return 0;
	}

	[System.Serializable]
	private class NationColor
	{
		/// <summary>
		/// Serialized only to name the entry; the code never reads it.
		/// </summary>
		[SerializeField] private string name;			// 国名(GO名使用)
		public Color32 SprA = new Color32(1,1,1,1);		// 国スプライトA
		public Color32 SprB = new Color32(1,1,1,1);		// 国スプライトB
	}
}

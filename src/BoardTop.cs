/*
 * Shows the alliance board's thread list as a singleton screen. Create builds the prefab once with
 * a one-button background and re-runs Init on later calls. Init takes the scroll panel from its
 * own object, requests page data if none is cached, and calls LoadList. LoadList sizes the panel,
 * toggles the empty-board notice, reopens BoardManager's Proc gate and sets the six pager buttons.
 * LoadItem fills each row from the cached thread array.
 */
using UnityEngine;

public class BoardTop : SingletonBase<BoardTop>
{
    ///////////////////////////////////////////////////////////////

    [SerializeField]
	private UIEventListener		m_BtnNew;
	[SerializeField]
	private GameObject			m_Nothing;
	[SerializeField]
    private NGUIScrollPanel     m_ScrollPanel;

    ///////////////////////////////////////////////////////////////
	
	public static bool Create()
	{
		if( BoardTop.Instance == null )
		{
			UIManager.BeginGroup( "board_child" );
			
			BoardTop bt = UIManager.Instantiate("Assets/Resources/Prefabs/Board/ui_board_top.prefab", "ui").GetComponent<BoardTop>();
			bt.Init();
			
			UIManager.EndGroup();
			
			BgCommon.Create( BgCommon.ButtonNumDef.ONE );
		}else{
			BoardTop.Instance.Init();
		}
		return true;
	}
	
	public void Refresh()
	{
        // Requests the current page of threads. Proc stays null until a later LoadList call sets
        // it back to BoardManager.Process.
        BoardMain.Instance.Connector.RequestAllianceBbs( BoardManager.Instance.Page, BoardManager.Instance.callback_ConnectorResponseTop );
        BoardManager.Instance.Proc = null;
    }
	
	public void LoadList()
	{
        m_ScrollPanel.ClearItem();

		// The notice shows only when a page has loaded and holds zero threads; with no data loaded
		// it stays hidden.
		m_Nothing.SetActive( BoardMain.Instance.Connector.AllianceBbs != null && BoardMain.Instance.Connector.AllianceBbs.threads.Length == 0 );

        if ( BoardMain.Instance.Connector.AllianceBbs != null )
        {
			m_ScrollPanel.StartLoad( BoardMain.Instance.Connector.AllianceBbs.threads.Length );
			
	        BoardManager.Instance.m_TxtPage.text = BoardManager.Instance.Page+"/"+BoardManager.Instance.PageMax;
        }
		
		// Reopens the gate so OnClickNew acts again.
		BoardManager.Instance.Proc = BoardManager.Process;

		// Uses the same pager rule as the thread screen: one page disables all six buttons, the
		// first page disables the back buttons and the last page disables the next buttons. It
		// runs even when no data is cached.
		if( BoardManager.Instance.PageMax == 1 )
		{
			BoardManager.Instance.m_BackFirst.GetComponent<UIButton>().isEnabled = false;
			BoardManager.Instance.m_Back10.GetComponent<UIButton>().isEnabled = false;
			BoardManager.Instance.m_Back01.GetComponent<UIButton>().isEnabled = false;
			BoardManager.Instance.m_NextEnd.GetComponent<UIButton>().isEnabled = false;
			BoardManager.Instance.m_Next10.GetComponent<UIButton>().isEnabled = false;
			BoardManager.Instance.m_Next01.GetComponent<UIButton>().isEnabled = false;
		}else if( BoardManager.Instance.Page == 1 ){
			BoardManager.Instance.m_BackFirst.GetComponent<UIButton>().isEnabled = false;
			BoardManager.Instance.m_Back10.GetComponent<UIButton>().isEnabled = false;
			BoardManager.Instance.m_Back01.GetComponent<UIButton>().isEnabled = false;
			BoardManager.Instance.m_NextEnd.GetComponent<UIButton>().isEnabled = true;
			BoardManager.Instance.m_Next10.GetComponent<UIButton>().isEnabled = true;
			BoardManager.Instance.m_Next01.GetComponent<UIButton>().isEnabled = true;
		}else if( BoardManager.Instance.Page == BoardManager.Instance.PageMax ){
			BoardManager.Instance.m_BackFirst.GetComponent<UIButton>().isEnabled = true;
			BoardManager.Instance.m_Back10.GetComponent<UIButton>().isEnabled = true;
			BoardManager.Instance.m_Back01.GetComponent<UIButton>().isEnabled = true;
			BoardManager.Instance.m_NextEnd.GetComponent<UIButton>().isEnabled = false;
			BoardManager.Instance.m_Next10.GetComponent<UIButton>().isEnabled = false;
			BoardManager.Instance.m_Next01.GetComponent<UIButton>().isEnabled = false;
		}else{
			BoardManager.Instance.m_BackFirst.GetComponent<UIButton>().isEnabled = true;
			BoardManager.Instance.m_Back10.GetComponent<UIButton>().isEnabled = true;
			BoardManager.Instance.m_Back01.GetComponent<UIButton>().isEnabled = true;
			BoardManager.Instance.m_NextEnd.GetComponent<UIButton>().isEnabled = true;
			BoardManager.Instance.m_Next10.GetComponent<UIButton>().isEnabled = true;
			BoardManager.Instance.m_Next01.GetComponent<UIButton>().isEnabled = true;
		}
    }
	
    ///////////////////////////////////////////////////////////////
    
	protected override void OnSingletonAwake()
	{
	}

	protected override void OnSingletonDestroy()
	{
        m_ScrollPanel = null;
	}
	
    ///////////////////////////////////////////////////////////////
	
	void Init()
	{
        // Replaces the serialized reference with the panel on this object before hooking up
        // LoadItem.
        m_ScrollPanel = GetComponent<NGUIScrollPanel>();
        m_ScrollPanel.ReplaceDelegate = LoadItem;
		
		// LoadList still runs immediately afterwards. With nothing cached, it only clears the
		// panel and sets the pager.
		if( BoardMain.Instance.Connector.AllianceBbs == null ){
			Refresh();
		}
		
        // -1 is passed here where the thread screen passes its thread id.
        m_BtnNew.parameter = -1;
        m_BtnNew.onClick = this.OnClickNew;
		
		LoadList();
	}

	private void LoadItem( int src, int dst, GameObject go )
	{
		SSvBoardThread item = null;
		
		// An out-of-range index leaves the row object as it was.
		if( dst < BoardMain.Instance.Connector.AllianceBbs.threads.Length ){
			item = BoardMain.Instance.Connector.AllianceBbs.threads[dst];
		}

		if( item != null ){
			go.GetComponent<BoardTopList>().Setup(item);
		}
	}
	
	private void OnClickNew( GameObject go )
	{
		// Ignored while the gate is closed; closing it before acting blocks repeat clicks.
		if( BoardManager.Instance.Proc == null )
			return;
		BoardManager.Instance.Proc = null;
		
		BoardManager.Instance.OnClickNew( go );
	}
}

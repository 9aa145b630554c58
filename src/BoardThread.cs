/*
 * Shows one alliance board thread as a singleton screen. Create builds the prefab the first time;
 * later calls only re-run Init for the new thread id. Init either requests the thread through
 * BoardMain's connector or reuses the cached one, wires the back, new and delete buttons, and
 * fills the list. LoadList sizes the scroll panel, whose rows LoadItem fills from the cached
 * messages. BoardManager's Proc field acts as a gate: the handlers return while it is null and
 * clear it before acting, and the cancel and failure paths put BoardManager.Process back. A
 * successful thread delete sets a flag that Update consumes on the next frame by calling
 * BoardManager.OnClickTop.
 */
using UnityEngine;

public class BoardThread : SingletonBase<BoardThread>
{
    ///////////////////////////////////////////////////////////////

    [SerializeField]
    private UIEventListener		m_BtnBack;
	[SerializeField]
	private UIEventListener		m_BtnNew;
	[SerializeField]
	private UIEventListener		m_BtnDelete;
	[SerializeField]
	private UILabel				m_Title;
    [SerializeField]
    private NGUIScrollPanel     m_ScrollPanel;
	/// <summary>
	/// Set by the delete callback and consumed in Update, so the follow-up runs on the next frame
	/// rather than inside the connector callback.
	/// </summary>
	private bool				m_Refresh		= false;

    ///////////////////////////////////////////////////////////////
	
	void Start()
	{
	}

	void Update()
	{
		if(m_Refresh){
			m_Refresh = false;
			BoardManager.Instance.OnClickTop( null );
		}
	}
		
	///////////////////////////////////////////////////////////////
	
	public static bool Create( int thread_id )
	{
		// The first call builds the screen inside the board_child UI group and adds a two-button
		// background. Later calls only re-initialise the live instance, so no second copy or
		// background is made.
		if( BoardThread.Instance == null )
		{
			UIManager.BeginGroup( "board_child" );
			BoardThread bt = UIManager.Instantiate("Assets/Resources/Prefabs/Board/ui_board_thread.prefab", "ui").GetComponent<BoardThread>();
			bt.Init(thread_id);
			UIManager.EndGroup();
			BgCommon.Create( BgCommon.ButtonNumDef.TWO );
		}else{
			BoardThread.Instance.Init(thread_id);
		}

		return true;
	}
	
	public void Refresh()
	{
		Refresh( BoardManager.Instance.ThreadId );
	}

	public void Refresh( int thread_id )
	{
        // Requests the current page of the given thread. Proc is nulled right after, so the New
        // and Delete handlers ignore clicks while it stays null.
        BoardMain.Instance.Connector.RequestAllianceBbsThread( thread_id, BoardManager.Instance.Page, BoardManager.Instance.callback_ConnectorResponseThread );
        BoardManager.Instance.Proc = null;
    }
	
	public void LoadList()
	{
		m_BtnNew.GetComponent<UIButton>().isEnabled = true;
		m_BtnNew.onClick = this.OnClickNew;

        m_ScrollPanel.ClearItem();

        if ( BoardMain.Instance.Connector.AllianceBbsThread != null )
        {
			m_Title.text = BoardMain.Instance.Connector.AllianceBbsThread.subject;

			// The row count is the number of messages on this page. Each row is filled later
			// through LoadItem.
			m_ScrollPanel.StartLoad( BoardMain.Instance.Connector.AllianceBbsThread.messages.Length );
			
	        BoardManager.Instance.m_TxtPage.text = BoardManager.Instance.Page+"/"+BoardManager.Instance.PageMax;

			// With one page, all six pager buttons are disabled. Page 1 disables only the back
			// buttons, the last page disables only the next buttons, and a middle page enables all
			// six. The single-page test must come first, or Page 1 of 1 would take the second
			// branch and enable the next buttons. Example: Page 3 of 5 enables all six, while Page
			// 5 of 5 disables the three next buttons.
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
	
	void Init( int thread_id )
	{
		// Without a cached thread, a request goes out, the title is left as it was, and LoadList
		// below leaves the panel empty. With a cached thread, the subject is shown at once.
		if( BoardMain.Instance.Connector.AllianceBbsThread == null ){
			Refresh(thread_id);
		}else{
			m_Title.text = BoardMain.Instance.Connector.AllianceBbsThread.subject;
		}
        m_ScrollPanel.ReplaceDelegate = LoadItem;

        m_BtnBack.onClick = this.OnClickBack;

        m_BtnNew.parameter = thread_id;
        m_BtnNew.GetComponent<UIButton>().isEnabled = true;
        m_BtnNew.onClick = this.OnClickNew;
		
		// The delete button is only shown when the flag is 1 and is hidden otherwise, so a
		// reused screen does not keep its previous state.
		if( BoardManager.Instance.SelectBoardThread.del_enable_flg == 1 )
		{
			m_BtnDelete.gameObject.SetActive( true );
			m_BtnDelete.parameter = thread_id;
			m_BtnDelete.onClick = this.OnClickDelete;
		}else{
			m_BtnDelete.gameObject.SetActive( false );
		}

		LoadList();
	}

	private void LoadItem( int src, int dst, GameObject go )
	{
		SSvBoardMessage item = null;
		
		// A row index past the message array leaves the row object untouched. This step assumes
		// the cached thread is not null.
		if( dst < BoardMain.Instance.Connector.AllianceBbsThread.messages.Length ){
			item = BoardMain.Instance.Connector.AllianceBbsThread.messages[dst];
		}

		if( item != null ){
			go.GetComponent<BoardThreadList>().Setup(item);
		}
	}
	
	private void OnClickNew( GameObject go )
	{
		// Returns while the gate is closed. Nulling Proc before acting makes a repeated click do
		// nothing.
		if( BoardManager.Instance.Proc == null )
			return;
		BoardManager.Instance.Proc = null;
		
		BoardManager.Instance.OnClickNew( go );
	}
	
	private void OnClickBack( GameObject go )
	{
		BoardMain.ObjStacker.Pop();
		BoardManager.Instance.BackTop();
	}
	
	private void OnClickDelete( GameObject go )
	{
		if( BoardManager.Instance.Proc == null )
			return;
		BoardManager.Instance.Proc = null;
		
		// Both cancel callbacks reopen the gate; OK sends the delete request.
		ConfirmDialog.Open(Localization.instance.Get( "BBS_THREAD_DELETE" ),"ui_fore",null,null,OnClickDelCancel,OnClickDelOk,OnClickDelCancel);
	}
	
	private void OnClickDelOk()
	{
		BoardMain.ObjStacker.Pop();
		// The thread id was stored on the delete button's parameter in Init.
		BoardMain.Instance.Connector.RequestAllianceBbsDeleteThread( (int)m_BtnDelete.parameter, callback_Delete );
	}

	private void OnClickDelCancel()
	{
		BoardManager.Instance.Proc = BoardManager.Process;
	}
	
	private void callback_Delete(bool success)
	{
		// On success, the Update flag triggers the move on the next frame. On failure, the gate
		// reopens so the user can try again.
		if( success ){
			m_Refresh = true;
		}else{
			BoardManager.Instance.Proc = BoardManager.Process;
		}
	}
}

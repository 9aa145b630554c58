/*
 * Controls the board's page buttons and switches between the thread list (view 0) and a single
 * thread (view 1), keeping a separate current page for each view. Switching views clears the
 * "board_child" UI group, drops both cached responses from BoardMain's connector and requests
 * fresh data. The response callback then creates or reloads BoardTop or BoardThread. The
 * Procedure's function doubles as a busy flag: it is null while a request is pending and Process,
 * an empty method, once the screen is idle, and the paging handlers act only in that idle state.
 */
using UnityEngine;
using System;

public class BoardManager : SingletonBase<BoardManager>
{
	public GameObject m_Buttons = null;
    public UIEventListener m_Back01 = null;
	public UIEventListener m_Back10 = null;
	public UIEventListener m_BackFirst = null;
    public UIEventListener m_Next01 = null;
	public UIEventListener m_Next10 = null;
    public UIEventListener m_NextEnd = null;
    public UILabel m_TxtPage = null;

	private int m_View;
	/// <summary>
	/// One current page per view, indexed by m_View; Start sets both to 1.
	/// </summary>
	private int[] m_Page;

	private int m_ThreadId;

    private SSvBoardThread m_SelectBoardThread;

    private Procedure m_Proc = new Procedure();

    public	SSvBoardThread SelectBoardThread
    {
        set { m_SelectBoardThread = value; }
        get { return m_SelectBoardThread; }
    }

    public int ThreadId
    {
		set { m_ThreadId = value; }
		get { return m_ThreadId; }
	}
	
	public Action Proc
    {
        set { m_Proc.Func = value; }
        get { return m_Proc.Func; }
    }

    public	int Page
    {
        set { m_Page[m_View] = value; }
        get { return m_Page[m_View]; }
    }

	public	int PageMax
    {
		get
		{
			// Starts at 1, takes the thread's page_max, then the list's page_max if that response
			// is present, and is raised to 1 when below; a page_max of 0 therefore gives 1.
			int count = 1;
			if (BoardMain.Instance.Connector.AllianceBbsThread != null)
			{
			    count = (int)BoardMain.Instance.Connector.AllianceBbsThread.page_max;
			}
			if (BoardMain.Instance.Connector.AllianceBbs != null)
			{
			    count = (int)BoardMain.Instance.Connector.AllianceBbs.page_max;
			}
			if (count < 1)
			{
				count = 1;
			}
			return count;
        }
    }

    void Start()
    {
		m_Page = new int[2];
		for (int i = 0; i < 2; i++)
		{
			m_Page[i] = 1;
		}
        BoardTop.Create();
		
		m_BackFirst.onClick = OnClickFirst;
		m_Back10.onClick = OnClickBack10;
		m_Back01.onClick = OnClickBack01;
		m_NextEnd.onClick = OnClickEnd;
		m_Next10.onClick = OnClickNext10;
		m_Next01.onClick = OnClickNext01;
    }
	
    void Update()
    {
		m_Proc.Execute();
    }
	
    public static void Process()
    {
    }

    public void OnClickTop(GameObject go)
    {
		UIManager.ClearGroup("board_child");
		m_Buttons.SetActive(true);
		BoardMain.Instance.Connector.AllianceBbs = null;
		BoardMain.Instance.Connector.AllianceBbsThread = null;
		m_View = 0;
		BoardMain.Instance.Connector.RequestAllianceBbs(Page, callback_ConnectorResponseTop);
		m_Proc.Func = null;
	}

	public void callback_ConnectorResponseTop(bool success)
	{
        if (success)
        {
			if (BoardTop.Instance == null)
			{
				BoardTop.Create();
			}
			else
			{
				BoardTop.Instance.LoadList();
			}
        }

		m_Proc.Func = Process;
	}

	public void OnClickThread(GameObject go)
    {
		UIManager.ClearGroup("board_child");
		m_Buttons.SetActive(true);
		BoardMain.Instance.Connector.AllianceBbs = null;
		BoardMain.Instance.Connector.AllianceBbsThread = null;
		// The button's parameter must hold a boxed int thread id, or this cast throws.
		ThreadId = (int)go.GetComponent<UIEventListener>().parameter;
		m_View = 1;
		BoardMain.Instance.Connector.RequestAllianceBbsThread(ThreadId, Page, callback_ConnectorResponseThread);
		m_Proc.Func = null;
		// Pushing TOP makes a back action from the thread return to the list.
		BoardMain.ObjStacker.Push(BoardMain.ScreenStack.TOP);
	}

	public void callback_ConnectorResponseThread(bool success)
	{
        if (success)
        {
			if (BoardThread.Instance == null)
			{
				BoardThread.Create(ThreadId);
			}
			else
			{
				BoardThread.Instance.LoadList();
			}
        }

		m_Proc.Func = Process;
	}

	public void OnClickNew(GameObject go)
	{
		UIManager.ClearGroup("board_child");
		ThreadId = (int)go.GetComponent<UIEventListener>().parameter;
		m_Proc.Func = WaitDestory;
		// A non-negative id means a reply inside a thread, so back returns to that thread; a
		// negative id means a new thread started from the list.
		if (ThreadId >= 0)
		{
			BoardMain.ObjStacker.Push(BoardMain.ScreenStack.LIST);
		}
		else
		{
			BoardMain.ObjStacker.Push(BoardMain.ScreenStack.TOP);
		}
	}
	
	/// <summary>
	/// Polls each frame until both the list and thread screens are gone after the group clear, and
	/// only then hides the paging buttons and opens the compose screen.
	/// </summary>
	public void WaitDestory()
	{
		if (BoardTop.Instance != null)
		{
			return;
		}
		if (BoardThread.Instance != null)
		{
			return;
		}
		m_Buttons.SetActive(false);
		BoardNew.Create(ThreadId);
		m_Proc.Func = Process;
	}

	public void BackTop()
	{
		UIManager.ClearGroup("board_child");
		m_Buttons.SetActive(true);
		BoardMain.Instance.Connector.AllianceBbs = null;
		BoardMain.Instance.Connector.AllianceBbsThread = null;
		m_View = 0;
		BoardMain.Instance.Connector.RequestAllianceBbs(Page, callback_ConnectorResponseTop);
		m_Proc.Func = null;
	}
	
	public void BackThread()
	{
		UIManager.ClearGroup("board_child");
		m_Buttons.SetActive(true);
		BoardMain.Instance.Connector.AllianceBbs = null;
		BoardMain.Instance.Connector.AllianceBbsThread = null;
		m_View = 1;
		BoardMain.Instance.Connector.RequestAllianceBbsThread(ThreadId, Page, callback_ConnectorResponseThread);
		m_Proc.Func = null;
	}

    protected override void OnSingletonAwake()
    {
    }
	
    protected override void OnSingletonDestroy()
    {
        m_Proc = null;
    }

    private void Refresh()
    {
		if (BoardThread.Instance != null)
		{
			BoardThread.Instance.Refresh(this.ThreadId);
		}
		if (BoardTop.Instance != null)
		{
			BoardTop.Instance.Refresh();
		}
		// Leaving the function null blocks further paging clicks until something sets it back to
		// Process.
		m_Proc.Func = null;
    }

    private void OnClickBack01(GameObject go)
    {
		// Delegates to the same static method compare equal, so this passes only when the function
		// is exactly Process.
		if (m_Proc == null || m_Proc.Func != new Action(Process))
		{
			return;
		}
		
		if (Page > 1)
		{
        	Page--;
		}

        Refresh();
    }

    private void OnClickNext01(GameObject go)
    {
		if (m_Proc == null || m_Proc.Func != new Action(Process))
		{
			return;
		}
		
		if (Page < PageMax)
		{
        	Page++;
		}

        Refresh();
    }

    private void OnClickBack10(GameObject go)
    {
		if (m_Proc == null || m_Proc.Func != new Action(Process))
		{
			return;
		}
		
		// For page 7 this gives -3, which is raised to 1.
		Page -= 10;
		if (Page < 1)
		{
			Page = 1;
		}

        Refresh();
    }

    private void OnClickNext10(GameObject go)
    {
		if (m_Proc == null || m_Proc.Func != new Action(Process))
		{
			return;
		}
		
		// For page 5 with PageMax 12 this gives 15, which is lowered to 12.
		Page += 10;
		if (Page > PageMax)
		{
			Page = PageMax;
		}

        Refresh();
    }

    private void OnClickFirst(GameObject go)
    {
		if (m_Proc == null || m_Proc.Func != new Action(Process))
		{
			return;
		}
		
		Page = 1;

        Refresh();
    }

    private void OnClickEnd(GameObject go)
    {
		if (m_Proc == null || m_Proc.Func != new Action(Process))
		{
			return;
		}
		
		Page = PageMax;

        Refresh();
    }
}

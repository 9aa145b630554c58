/*
 * Runs the board scene: a Procedure steps each frame from Init, which builds the common background
 * and title, to WaitLoad, which waits for the list response delivered to SendCompleteConnect.
 * WaitLoad then creates the board panel and hands over to a step that waits for the fade to
 * finish. The static stacker records which board screen a back action returns to, and
 * SendMessageBack pops it to choose between leaving the scene, the thread list and a thread.
 */
using System;
using UnityEngine;

public class BoardMain : SingletonBase<BoardMain>
{
	public enum ScreenStack
	{
		TOP,
		LIST,
		NEW
	}

    /// <summary>
    /// Static, so the stack is shared by every instance and keeps its entries after this object is
    /// destroyed.
    /// </summary>
    private static ObjectStacker m_ObjStacker = new ObjectStacker();

	private Procedure m_Proc;

	private BoardConnector m_Connector = new BoardConnector();

	private AllianceBbsResponse m_Response;
	
	private bool m_ResponseFlg;
	
	public BoardConnector Connector
	{
		get { return m_Connector; }
	}

	public static ObjectStacker ObjStacker
	{
		get { return m_ObjStacker; }
	}
	
	private void Start()
	{
		this.m_Proc = new Procedure(new Action(this.Init));
	}
	
	private void Update()
	{
		this.m_Proc.Execute();
	}

	protected override void OnSingletonAwake()
	{
	}	
	
	protected override void OnSingletonDestroy()
	{
		UIManager.ClearGroup("board");
		UIManager.ClearGroup("board_child");
		// An unfinished request is aborted and the busy indicator it showed is hidden.
		if (this.Connector != null && this.Connector.IsConnecting)
		{
			SystemFunction.ShowIndicator(false);
			this.Connector.Abort();
		}
	}

	private void SendCompleteFadein()
	{
	}

	private void SendCompleteConnect()
	{
		this.m_Response = ConnectManager.Response<AllianceBbsResponse>();
		this.Connector.AllianceBbs = this.m_Response;
		this.m_ResponseFlg = true;
	}

	private void SendCompleteAssetBundle()
	{
	}

	private void SendCompleteFadeout()
	{
		UIManager.ClearGroup("board");
		UIManager.ClearGroup("board_child");
	}
	
	private void SendMessageBack()
	{
		object obj = m_ObjStacker.Pop();
		if (obj == null)
		{
			SceneManager.BackScene();
		}
		else if (obj.Equals(ScreenStack.TOP))
		{
			BoardManager.Instance.BackTop();
		}
		else if (obj.Equals(ScreenStack.LIST))
		{
			BoardManager.Instance.BackThread();
		}
	}
	
	private void Init()
	{
		UIManager.BeginGroup("board");
		BgCommon.Create(BgCommon.ButtonNumDef.ONE);
		UIManager.EndGroup();
		BgCommon.title.text = Localization.instance.Get("BBS_TITLE");
		this.m_Proc.Func = new Action(this.WaitLoad);
	}

	private void WaitLoad()
	{
		if (this.m_ResponseFlg)
		{
			this.m_ResponseFlg = false;
			UIManager.BeginGroup("board");
			UIManager.InstantiatePanel("Assets/Resources/Prefabs/Board/ui_board.prefab", "ui");
			UIManager.EndGroup();
			this.m_Proc.Func = new Action(this.WaitFadeIn);
		}
	}
	
	private void WaitFadeIn()
	{
		if (Fade.IsDone)
		{
			this.m_Proc.Func = new Action(this.Process);
		}
	}

	private void Process()
	{
	}
}

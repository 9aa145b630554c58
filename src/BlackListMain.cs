/*
 * Controls the block-list scene and keeps the state the block-list screens share in statics: the
 * connector, the current page and the selected user ids. A Procedure steps once per frame from
 * Init to WaitLoad, WaitFadeIn and then Process. SendCompleteConnect stores the list response and
 * sets the flag that lets WaitLoad create BlackListTop. The statics outlive any instance, and
 * Start clears only the selection, not the page.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BlackListMain : SingletonBase<BlackListMain>
{
	private static BlockuserListViewResponse m_Response = null;

	private static BlackListConnector	m_Connector = new BlackListConnector();

	private static int  m_Page			 = 1;

	private static List<long> m_Selected = new List<long>();

	private Procedure m_Proc;

	private bool m_ResponseFlg;

	public static BlackListConnector Connector
	{
		get
		{
			return m_Connector;
		}

		set
		{
			m_Connector = value;
		}
	}

	public static int Page
	{
		get
		{
			return m_Page;
		}

		set
		{
			m_Page = value;
		}
	}

	public static List<long> Selected
	{
		get { return m_Selected; }
	}

	void Start()
	{
		m_Selected.Clear();
		m_Proc = new Procedure(this.Init);
	}

	void Update()
	{
		m_Proc.Execute();
	}

	/// <summary>
	/// Returns false on both paths, and when no instance exists it creates BlackListTop rather than
	/// BlackListMain.
	/// </summary>
	public static bool Create()
	{
		// 既に出来てるときは作らない
		if(BlackListMain.Instance != null)
		{
			return false;
		}
		BlackListTop.Create();

		return false;
	}

	protected override void OnSingletonAwake()
	{
	}

	protected override void OnSingletonDestroy()
	{
		// 一括削除
		UIManager.ClearGroup("black_list");
		// Removes the popup's group too, and aborts a request that is still running.
		UIManager.ClearGroup("black_list_child");

		if(Connector != null && Connector.IsConnecting)
		{
			// まだ通信中なら中断する
			Connector.Abort();
		}
	}

	private void SendCompleteFadein()
	{
	}

	private void SendCompleteConnect()
	{
		// Places the response in the shared connector, where BlackListTop reads it.
		m_Response = ConnectManager.Response<BlockuserListViewResponse>();
		Connector.BlockuserList = m_Response;

		m_ResponseFlg = true;
	}

	private void SendCompleteAssetBundle()
	{
	}

	private void SendCompleteFadeout()
	{
	}

	private void SendMessageBack()
	{
		SceneManager.BackScene();
	}

	// 初期化
	private void Init()
	{
		UIManager.BeginGroup("black_list");

		BgCommon.Create(BgCommon.ButtonNumDef.ONE);

		UIManager.EndGroup();

		BgCommon.title.text = Localization.instance.Get("MAIL_BUTTON_BLACK_LIST");

		// Init runs once and then hands the Procedure to WaitLoad.
		m_Proc.Func = this.WaitLoad;
	}

	private void WaitLoad()
	{
		if(m_ResponseFlg)
		{
			m_ResponseFlg = false;

			// ロード完了
			BlackListTop.Create();

			m_Proc.Func = this.WaitFadeIn;
		}
	}

	private void WaitFadeIn()
	{
		if(Fade.IsDone)
		{
			m_Proc.Func = this.Process;
		}
	}

	// 処理
	private void Process()
	{
	}
}

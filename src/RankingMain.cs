/*
 * Runs the ranking screen as a singleton state machine: Start sets the procedure to Init, and
 * Update executes the current step every frame. Init builds the shared background and title, then
 * WaitLoad polls two flags. These flags are set by the connect-complete and asset-bundle-complete
 * message handlers. Once both are set, it creates the RankingManager panel and waits for the
 * fade-in. The connect handler puts the personal ranking response into the shared connector, which
 * RankingManager reads through the static Connector accessor. On destroy, it clears the screen's
 * UI groups and aborts any request still running.
 */
using UnityEngine;

/// <summary>
/// ランキング画面制御.
/// </summary>
public class RankingMain : SingletonBase<RankingMain> {
	///////////////////////////////////////////////////////////////////
	///// フィールド.
	///////////////////////////////////////////////////////////////////	
	/// <summary>通信制御.</summary>
	private RankingConnector m_Connector = new RankingConnector();
	/// <summary>
	/// Holds the current per-frame step; Init moves it to WaitLoad, then WaitFadeIn, then the empty
	/// Process.
	/// </summary>
	private Procedure m_Proc;
	private RankingViewPersonalResponse m_Response;
	/// <summary> 通信結果. </summary>
	private bool m_ResponseFlg;
	/// <summary> リソース読み込み. </summary>
	private bool m_ResourceFlg;
	
	private static UILocalize m_Title;
	
	/// <summary>通信制御.</summary>
	public static RankingConnector Connector { get { return Instance.m_Connector; } }
	 

	
	///////////////////////////////////////////////////////////////////
	///// 処理内容.
	///////////////////////////////////////////////////////////////////
	/// <summary>
	/// 初期化.
	/// 各変数の初期化処理等を実行.
	/// </summary>
	void Start() 
	{
		m_Proc = new Procedure(Init);
	}


	/// <summary>
	/// 1ループの処理
	/// 各変数の内容を更新して処理を行う。
	/// </summary>
	void Update() 
	{		
		m_Proc.Execute();		
	}
	
	///////////////////////////////////////////////////////////////////
	protected override void OnSingletonAwake()
	{
	}
	
	/// <summary>
	/// シーン破棄タイミングコール.
	/// </summary>
	protected override void OnSingletonDestroy()
	{
		UIManager.ClearGroup("ranking");
		UIManager.ClearGroup("ranking_child");
				
		// Aborting here means no connector callback should run against UI that has already been
		// destroyed.
		if (m_Connector != null && m_Connector.IsConnecting) {
			m_Connector.Abort();
		}
	}
	
	
	///////////////////////////////////////////////////////////
	///// メッセージ受信.
	///////////////////////////////////////////////////////////
	void SendCompleteFadein()
	{
		// フェードイン完了
	}
	
	void SendCompleteConnect()
	{
		// Caching the response in the connector lets RankingManager read paging without a second
		// request for the personal tab.
		m_Response = ConnectManager.Response<RankingViewPersonalResponse>();
		m_Connector.rankingPersonal = m_Response;
		m_ResponseFlg   = true;
	}

	void SendCompleteAssetBundle()
	{
		m_ResourceFlg = true;
	}
	
	void SendCompleteFadeout()
	{
	}

	private void SendMessageBack()
	{
		SceneManager.BackScene();
	}
	
	///////////////////////////////////////////////////////////
	/// <summary>
	/// Initialize.
	/// </summary>
	private void Init()
	{		
		// 背景はシーン文を記述して表示.
		UIManager.BeginGroup("ranking");
		
		BgCommon.Create(BgCommon.ButtonNumDef.ONE);
		
		UIManager.EndGroup();
		
		BgCommon.title.text = Localization.instance.Get("RANKING_TITLE");
		m_Proc.Func = WaitLoad;
	}
	
	private void WaitLoad()
	{	
		// The connection and the asset bundle can finish in either order, so both flags are
		// required and reset before the panel is created.
		if (m_ResponseFlg && m_ResourceFlg) {
			m_ResponseFlg = false;
			m_ResourceFlg = false;
			RankingManager.Create();
			m_Proc.Func = WaitFadeIn;
		}
	}
	
	private void WaitFadeIn()
	{
		//フェードイン終わり待ち
		if(Fade.IsDone)
		{
			m_Proc.Func = Process;
		}
	}
	
	private void Process()
	{		
	}
}

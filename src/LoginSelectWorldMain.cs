/*
 * Runs the world selection scene. A Procedure steps from Init, which builds the panel and hooks
 * the buttons, through WaitList, which waits for the world list and fills a centering scroll grid,
 * to WaitFadeIn and then the idle Process step. The buttons act only while Process is current.
 * Settling the scroll updates the info labels for the centered world. Starting either jumps to the
 * prologue or logs in and starts the tutorial, and the connector is kept so destroying the
 * singleton can abort it.
 */
using UnityEngine;

public class LoginSelectWorldMain : SingletonBase<LoginSelectWorldMain>
{
	private Procedure m_Proc;

	private UIDraggablePanel m_Drag;
	private UICenterOnChild m_Center;

	/// <summary>
	/// Filled by SendCompleteConnect; m_ConnectComplete tells WaitList that it is ready.
	/// </summary>
	private CommonWorldSelectResponse m_WorldSelect = null;
	/// <summary>
	/// True when any listed world has is_regist_user set. It is passed on to
	/// LoginUtil.SetContextFromWorldInfo.
	/// </summary>
	private bool m_RegisteredWorldExist = false;
	private bool m_ConnectComplete = false;

	/// <summary>
	/// コネクターの明示的呼び出しを外部から管理することによって
	/// シーン遷移での中断ができなくなるのを防ぐためメンバ変数に保持しておく
	/// </summary>
	private LoginConnector m_Connector;

	
	//==============================
	// MonoBehaviour
	//==============================
	
	void Start()
	{
		m_Proc = new Procedure(Init);
	}

	void Update()
	{
		m_Proc.Execute();
	}

	/// <summary>
	/// Sington初期化
	/// </summary>
	protected override void OnSingletonAwake()
	{
		// SceneCommonに任せる
	}

	/// <summary>
	/// Singleton廃棄
	/// </summary>
	protected override void OnSingletonDestroy() 
	{
		if (m_Connector != null && m_Connector.IsConnecting)
		{
			// フルスクリーン状態でのシーン終了が失敗する場合があるのでコネクタの明示的管理に戻し必ず中断する
			m_Connector.Abort();
		}
	}
	
	//==============================
	// SceneCommonへの伝達イベント
	//==============================
	
	void SendCompleteFadein()
	{
		// 呼び出しなし
	}
	
	void SendCompleteConnect()
	{
		m_WorldSelect = ConnectManager.Response<CommonWorldSelectResponse>();
		if (m_WorldSelect.world_list != null)
		{
			foreach (SSvWorldInfo info in m_WorldSelect.world_list)
			{
				if (info.is_regist_user != 0)
				{
					m_RegisteredWorldExist = true;
				}
			}
		}
		m_ConnectComplete = true;
	}
	
	void SendCompleteAssetBundle()
	{
		// 呼び出しなし
	}
	
	void SendCompleteFadeout()
	{
		UIManager.ClearGroup("login_select_world");
	}
	
	void SendMessageBack()
	{
		SceneManager.BackScene();
	}

	//==============================
	// ユーザ定義メソッド
	//==============================

	private void Init()
	{
		UIManager.BeginGroup("login_select_world");
		BgCommon.Create(BgCommon.ButtonNumDef.ONE);
		BgCommon.title.text = Localization.instance.Get("LOGIN_TITLE_WORLD_SELECT");
		UIManager.InstantiatePanel("Assets/Resources/Prefabs/Login/ui_login_select_world.prefab", "ui");
		UIManager.EndGroup();

		UIManager.GetUIObject("ui_login_select_world/anc_center/btn_start").GetComponent<UIEventListener>().onClick += OnClickStart;
		UIManager.GetUIObject("ui_login_select_world/anc_bottom_right/btn_back").GetComponent<UIEventListener>().onClick += OnClickBack;
		
		m_Drag = UIManager.GetUIObject("ui_login_select_world/drag_panel").GetComponent<UIDraggablePanel>();
		m_Center = UIManager.GetUIObject("ui_login_select_world/drag_panel/grid").GetComponent<UICenterOnChild>();
		// The list is built on a later update, once the connect result has arrived.
		m_Proc.Func = WaitList;
	}
	
	void WaitList()
	{
		if (m_ConnectComplete == false)
		{
			return;
		}
		
		if (m_WorldSelect != null && m_WorldSelect.world_list != null)
		{
			UIGrid grid = UIManager.GetUIObject("ui_login_select_world/drag_panel/grid").GetComponent<UIGrid>();
			int idx = 0;
			// world_list is null-checked here, as in SendCompleteConnect.
			foreach (SSvWorldInfo info in m_WorldSelect.world_list)
			{
				// Buttons are named by index with three digits, so 7 becomes 007. int.Parse on the
				// centered button's name turns it back into the index into world_list.
				GameObject btn = UIManager.Instantiate(
					"Assets/Resources/Prefabs/Login/btn_world.prefab", "ui",
					UIAnchor.Side.Center, grid.transform, string.Format("{0:D3}", idx++));
				btn.transform.FindChild("label").GetComponent<UILabel>().text = info.world_name;
			}
			grid.Reposition();
			grid.GetComponent<UICenterOnChild>().enabled = true;
			m_Drag.onDragFinished += OnDragFinished;
			// Called directly so the initial centering can also refresh the info labels when a
			// SpringPanel is already present.
			OnDragFinished();
		}
		
		// Reached even without a list, so the scene still goes idle with an empty grid.
		m_Proc.Func = WaitFadeIn;  
	}
	
	void WaitFadeIn()
	{
		if (Fade.IsDone == false)
		{
			return;
		}

		m_Proc.Func = Process;
	}
	
	/// <summary>
	/// Idle step; both button handlers check for it as the current Func before acting.
	/// </summary>
	void Process()
	{
	}
	
	#region Callback
	
	// 戻る
	void OnClickBack(GameObject go)
	{
		if (m_Proc == null || m_Proc.Func != Process)
		{
			return;
		}
		
		SceneManager.BackScene();
	}
	
	// 開始
	void OnClickStart(GameObject go)
	{
		if (m_Proc == null || m_Proc.Func != Process)
		{
			return;
		}
		
		// With nothing centered there is no world to choose, and the step stays Process.
		if (m_Center.centeredObject == null)
		{
			return;
		}
		
		// Clearing Func makes both button handlers return early until the login result puts
		// Process back.
		m_Proc.Func = null;
		
		if (m_WorldSelect != null && m_WorldSelect.world_list != null)
		{
			// 次に進んだ時に戻って来た時に戻すので記録しておく
			SSvWorldInfo info = m_WorldSelect.world_list[int.Parse(m_Center.centeredObject.name)];
			SaveContext.loginWorld = info.world_id;
			LoginUtil.SetContextFromWorldInfo(info, m_RegisteredWorldExist);
			
			if (LoginUtil.ShouldJumpToPrologue(info))
			{
				// プロローグへ
				SceneManager.ChangeScene("prologue", SceneManager.Type.Object, true, new System.Collections.Generic.KeyValuePair<string, object>("world", info));
			}
			else
			{
				// ログインリクエスト
				PlayerContext.userID = info.user_id;
				// Kept in a field so OnSingletonDestroy can abort the request if the scene ends
				// while it is running.
				m_Connector = new LoginConnector();
				m_Connector.RequestLogin(SaveContext.loginAccount, SaveContext.language,
				                         (success) =>
           		{
					if( success )
					{
        				VelreniaNoahFacade.Instance.SetGUID();
        				// チュートリアル開始
        				TutorialManager.StartScene();
						// Func stays cleared because the scene is moving on to the tutorial.
						m_Proc.Func = null;
					}
					else
					{
						// 戦闘中の断片適用等のエラーチェックが入った為、失敗したら一つ前の状態に戻す
						m_Proc.Func = Process;
					}
				});
			}
		}
		else
		{
			// リクエスト前に戻る
			m_Proc.Func = Process;
		}
	}
	
	void OnDragFinished()
	{
		if (m_Drag.gameObject.GetComponent<SpringPanel>() != null)
		{
			// The labels are refreshed only when the spring motion ends and the grid has settled
			// on a child.
			m_Drag.gameObject.GetComponent<SpringPanel>().onFinished += OnFinished;
		}
	}

	void OnFinished()
	{
		if (m_WorldSelect != null && m_WorldSelect.world_list != null)
		{
			UILabel rubyLabel = UIManager.GetUIObject("ui_login_select_world/drag_panel/grid/" + m_Center.centeredObject.name).GetComponent<UILabel>();
			// Uses the same name-to-index mapping as OnClickStart.
			SSvWorldInfo info = m_WorldSelect.world_list[int.Parse(m_Center.centeredObject.name)];
			UIManager.GetUIObject("ui_login_select_world/anc_center/info/txt_world").GetComponent<UILabel>().text = info.world_name;
			UIManager.GetUIObject("ui_login_select_world/anc_center/info/txt_date").GetComponent<UILabel>().text = info.start_tm_str;
			UIManager.GetUIObject("ui_login_select_world/anc_center/info/txt_ver").GetComponent<UILabel>().text = info.version;
			// A nonzero user_id marks a world that already has a record for this player.
			UIManager.GetUIObject("ui_login_select_world/anc_center/info/txt_history").GetComponent<UILabel>().text =
				(info.user_id != 0) ? "履歴あり" : Localization.instance.Get("LOGIN_LABEL_NO_RECORD");
			UIManager.GetUIObject("ui_login_select_world/anc_center/info/txt_comment").GetComponent<UILabel>().text = info.info;
		}
	}
	#endregion
}

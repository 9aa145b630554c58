/*
 * Runs the battle-report detail scene as a singleton and connects scene arguments, the
 * ReportDetail view and the back navigation. On awake it reads the selected report entries, and
 * either the event mode with its detail response or a plain NORMAL request, from the current
 * scene's args, then builds the view through ReportDetail.Create. On destroy it clears the UI
 * groups the scene used and aborts a connection that is still running. BackScene and
 * SendMessageBack decide how the player leaves: by exiting a running battle scene, exiting a raid
 * view, or handing the detail response to BattleManager before ReportMain.BackScene.
 */
using UnityEngine;

public class ReportDetailMain : SingletonBase<ReportDetailMain>
{
	/// <summary>
	/// Set only when the event_mode path built a view from a non-null event_detail. SendMessageBack
	/// uses it to choose between ReportDetail.Exit and BackScene. The NORMAL path leaves it false.
	/// </summary>
	private bool m_isCreate;
	private ReportDetail.ReportEventType m_EventMode;
	private ReportBattleDetailResponse m_ReportBattleDetail;
	private SSvBattleReportBattleList m_SelectBattleReportBattleList;
	private SSvBattleReportDailyBattle m_SelectBattleReportDailyBattle;

	/// <summary>コネクター</summary>
	private ReportConnector m_Connector = new ReportConnector();

	/// <summary>
	/// 接続用コネクタ
	/// </summary>
	public ReportConnector Connector
	{
		get { return m_Connector; }
	}
	/// <summary>
	/// 選択された戦報情報
	/// </summary>
	public SSvBattleReportBattleList SelectBattleReportBattleList
	{
		get { return m_SelectBattleReportBattleList; }
		set { m_SelectBattleReportBattleList = value; }
	}
	/// <summary>
	/// 選択された戦報情報
	/// </summary>
	public SSvBattleReportDailyBattle SelectBattleReportDailyBattle
	{
		get { return m_SelectBattleReportDailyBattle; }
		set { m_SelectBattleReportDailyBattle = value; }
	}
	// Use this for initialization
	void Start()
	{
	}

	// Update is called once per frame
	void Update()
	{
	}

	/// <summary>
	/// 遷移後のイベント
	/// </summary>
	protected override void OnSingletonAwake()
	{
		// Clears the connector's stored detail before the args are read; SendCompleteConnect is
		// the only method here that fills it again.
		Connector.ReportBattleDetail = null;

		// 選択された戦報の受け取り
		object obj = null;
		SceneManager.CurrentScene.args.TryGetValue("SelectBattleReportBattleList", out obj);
		SelectBattleReportBattleList = (SSvBattleReportBattleList)obj;

		// 選択された戦報の受け取り
		obj = null;
		SceneManager.CurrentScene.args.TryGetValue("SelectBattleReportDailyBattle", out obj);
		SelectBattleReportDailyBattle = (SSvBattleReportDailyBattle)obj;

		// The mode arrives boxed as an int and is unboxed to int before the enum cast. With
		// event_mode present, no view is built unless event_detail is also present and non-null.
		// Without event_mode, a NORMAL view is built with no detail.
		if (SceneManager.CurrentScene.args.TryGetValue("event_mode", out obj))
		{
			m_EventMode = (ReportDetail.ReportEventType)(int)obj;
			if (SceneManager.CurrentScene.args.TryGetValue("event_detail", out obj))
			{
				m_ReportBattleDetail = (ReportBattleDetailResponse)obj;
				if (m_ReportBattleDetail != null)
				{
					ReportDetail.Create(m_ReportBattleDetail, m_EventMode);
					m_isCreate = true;
				}
			}
		}
		else
		{
			ReportDetail.Create(ReportDetail.ReportEventType.NORMAL);
		}

		if (SceneManager.CurrentScene.args.TryGetValue("event_id", out obj) && ReportDetail.Instance != null)
		{
			// Set after creation so it applies to whichever view was built; if event_mode was
			// present but no view was created, the id is not set.
			ReportDetail.Instance.EventId = (int)obj;
		}
	}

	/// <summary>
	/// 離脱前のイベント
	/// </summary>
	protected override void OnSingletonDestroy()
	{
		// Removes this scene's UI groups and the other report groups, so nothing from the detail
		// screen stays on screen after leaving.
		UIManager.ClearGroup("report_detail");
		UIManager.ClearGroup("battle_scene_bg");
		ReportMain.OtherGroupClear(ReportMain.Group.OTHER);
		// Hides the indicator before aborting, and only while a request is in flight.
		if (Connector != null && Connector.IsConnecting)
		{
			SystemFunction.ShowIndicator(false);
			Connector.Abort();
		}
	}

	/// <summary>
	/// 戻るボタン処理
	/// </summary>
	public static void BackScene()
	{
		// When returning to the battle scene, battle_manager is loaded additively only if it is
		// not already present. It then receives the current view's detail response.
		if (SceneManager.PrevScene.name == "battle_scene")
		{
			if (!SceneManager.IsExistScene("battle_manager"))
			{
				SceneManager.LoadAdditive("battle_manager");
			}
			BattleManager.ReportBattleDetailResponse = ReportDetail.Instance.ReportBattleDetail;
		}

		//戦報リプレイ時にバトル動画が表示されない現象の修正// 
		{
			object obj = null;
			// Runs after the battle_scene check, so a true rec_prev_battle with an event_detail
			// arg replaces the response set above with the one passed into this scene.
			if (SceneManager.CurrentScene.args.TryGetValue("rec_prev_battle", out obj))
			{
				bool is_prev_battle = (bool)obj;
				if (is_prev_battle == true)
				{   // コマ送り戦闘開始用の値を取得
					if (SceneManager.CurrentScene.args.TryGetValue("event_detail", out obj))
					{
						BattleManager.ReportBattleDetailResponse = (ReportBattleDetailResponse)obj;
					}
				}
			}
		}
		// Navigation itself is left to ReportMain, after BattleManager already holds its response.
		ReportMain.BackScene();
	}

	// Send通信コールバック
	private void SendCompleteFadein()
	{
	}

	// Connect通信コールバック
	private void SendCompleteConnect()
	{
		// Stores the typed response from the finished request on the connector.
		Connector.ReportBattleDetail = ConnectManager.Response<ReportBattleDetailResponse>();
	}

	// AssetBundle通信コールバック
	private void SendCompleteAssetBundle()
	{
	}

	// FadeOut通信コールバック
	private void SendCompleteFadeout()
	{

	}

	/// <summary>
	/// Back handler. It does nothing while a fade is running. A live BattleSceneMain takes
	/// priority. Next, a view built from RAID, or from RAID_ALLIANCE when opened from a unit, exits
	/// with "event_passive". Everything else, such as RAID_ALLIANCE not from a unit or the NORMAL
	/// view, goes through BackScene.
	/// </summary>
	void SendMessageBack()
	{
		if (!Fade.IsDone) return;

		// バトル演出からの戻る
		if (SingletonBase<BattleSceneMain>.Instance != null)
		{
			SingletonBase<BattleSceneMain>.Instance.Exit();
		}
		else if (m_isCreate)
		{
			if (m_EventMode == ReportDetail.ReportEventType.RAID
				|| (m_EventMode == ReportDetail.ReportEventType.RAID_ALLIANCE && ReportDetail.IsFromUnit())
				)
			{
				if (ReportDetail.Instance != null)
				{
					ReportDetail.Exit("event_passive");
				}
			}
			else
			{
				BackScene();
			}
		}
		else
		{
			BackScene();
		}
	}
}

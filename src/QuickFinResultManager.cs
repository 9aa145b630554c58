/*
 * Hosts the quick-battle result screen: a panel with the war name, end time and three tabs (total,
 * prize, ranking) whose detail views are built by separate singletons in a shared detail group.
 * Create instantiates the panel once and afterwards only toggles its visibility. WaitLoad polls
 * for the quick result, then Init chooses the display order, fills the header, wires the tabs and
 * opens the total view. Each tab change disables the buttons, clears the old detail group and lets
 * the new view's creation callback re-enable them.
 */
using System;
using UnityEngine;

public class QuickFinResultManager : SingletonBase<QuickFinResultManager>
{
	#region シリアライズ変数

	[SerializeField]
	private Transform m_Center;

	[SerializeField]
	private GameObject m_RootButton;

	[SerializeField]
	private GameObject m_RootCheck;

	public UICheckbox m_CkbTotal;
	public UICheckbox m_CkbPrize;
	public UICheckbox m_CkbRanking;

	public UIEventListener m_BtnReportList;

	public UILabel m_WarName;
	public UILabel m_FinTime;
	public GameObject m_EndTime;

	public ReportSlideIO m_Slide;

	[SerializeField]
	private GameObject[] m_AnchorObjects;

	#endregion

	#region 変数

	private Procedure m_Proc = new Procedure();

	private SelectTab m_Tab;

	private int m_CurPage = 1;
	private int m_IsSearch = 1;

	private RankingConnector m_Connector = new RankingConnector();

	private int[] m_Idx = new int[2];

	/// <summary>
	/// Static so that later Create calls can toggle the panel without going through Instance.
	/// </summary>
	private static GameObject m_Go = null;

	#endregion

	#region プロパティ

	/// <summary>
	/// These static accessors forward to Instance, so they need a live instance; reading one with
	/// no instance throws NullReferenceException.
	/// </summary>
	public static int curPage
	{
		get { return Instance.m_CurPage; }
		set { Instance.m_CurPage = value; }
	}

	public static int isSearch
	{
		get { return Instance.m_IsSearch; }
		set { Instance.m_IsSearch = value; }
	}

	/// <summary>戦力表示順</summary>
	public static int[] idx
	{
		get { return Instance.m_Idx; }
		set { Instance.m_Idx = value; }
	}

	public static ReportSlideIO Slide
	{
		get { return Instance.m_Slide; }
	}

	public static Transform Center
	{
		get { return Instance.m_Center; }
	}

	public static RankingConnector Connector
	{
		get { return Instance.m_Connector; }
	}
	#endregion


	#region メソッド

	private void Start()
	{
	}

	private void Update()
	{
		m_Proc.Execute();
	}

	public enum SelectTab
	{
		Total,
		Prize,
		Ranking
	}

	/// <summary>生成</summary>
	public static bool Create(bool view, int idx, bool reverse)
	{
		if (Instance == null)
		{
			int groupID = UIManager.BeginGroup(ReportMain.GetGroupName(ReportMain.Group.FIN_RESULT));

			m_Go = UIManager.InstantiatePanel(
				"Assets/Resources/Prefabs/Report/ui_fin_result_quick.prefab",
				"ui");
			m_Go.SetActive(view);
			UIManager.EndGroup();

			BgCommon.ButtonNum(BgCommon.ButtonNumDef.ONE);
			BgCommon.title.text = Localization.instance.Get("WAR_RESULT_TITLE");
			
			Instance.m_Proc.Func = Instance.WaitLoad;
		}
		else
		{
			// 表示ON/OFF
			m_Go.SetActive(view);
		}

		// Returns true on every path.
		return true;
	}

	protected override void OnSingletonAwake()
	{
	}

	protected override void OnSingletonDestroy()
	{
		// A ranking request still in flight is aborted before teardown; the detail group is
		// cleared before the screen group.
		if (m_Connector != null)
		{
			if (m_Connector.IsConnecting)
				m_Connector.Abort();
		}

		// タブのグループの破棄
		UIManager.ClearGroup(ReportMain.GetGroupName(ReportMain.Group.FIN_RESULT_DETAIL));

		// 画面のグループの破棄
		UIManager.ClearGroup(ReportMain.GetGroupName(ReportMain.Group.FIN_RESULT));
	}

	/// <summary>ロード待ち</summary>
	private void WaitLoad()
	{
		if (FinResultMain.Connector.BattleQuickFinResult != null)
		{
			Init();
			m_Proc.Func = Process;
		}
	}

	/// <summary>初期化</summary>
	private void Init()
	{
		// Four results keep {0, 1, 2, 3}, and win_side 0 puts the player's side first. Otherwise
		// the winning side comes first, e.g. win_side equal to nation_result[1].side gives {1, 0}.
		if (FinResultMain.Connector.BattleQuickFinResult.nation_result.Length == 4)
		{
			m_Idx = new[] {0, 1, 2, 3};
		}
		else if (FinResultMain.Connector.BattleQuickFinResult.win_side == 0)
		{
			if (FinResultMain.Connector.BattleQuickFinResult.nation_result[1].side == FinResultMain.Connector.BattleQuickFinResult.join_side)
				m_Idx = new[] { 1, 0 };
			else
				m_Idx = new[] { 0, 1 };
		}
		else
		{
			if(FinResultMain.Connector.BattleQuickFinResult.nation_result[1].side == FinResultMain.Connector.BattleQuickFinResult.win_side)
				m_Idx = new[] { 1, 0 };
			else
				m_Idx = new[] { 0, 1 };

		}

		// リスト表示ボタンのコールバック設定
		m_BtnReportList.onClick = (go) => { SingletonBase<FinResultMain>.Instance.OnClickReportList(go); };

		// Hyphens in the time string become slashes.
		m_FinTime.text = FinResultMain.Connector.BattleQuickFinResult.time.Replace("-", "/");
		m_WarName.text = FinResultMain.Connector.BattleQuickFinResult.battle_name;

		// コールバック設定
		m_CkbTotal.onStateChange = OnChangeTab;
		m_CkbPrize.onStateChange = OnChangeTab;
		m_CkbRanking.onStateChange = OnChangeTab;

		// The total view opens first. m_Tab starts as Total, the enum default, so checking Total
		// later plays no tab sound until another tab has been chosen.
		QuickFinResultTotal.Create(callback_Create);

	}

	/// <summary>メイン処理</summary>
	private void Process()
	{
	}
	#endregion

	/// <summary>タブ切り替え</summary>
	private void OnChangeTab(bool chk)
	{
		// Checkboxes report both states; only the newly checked one goes on.
		if (!chk) return;

		// The buttons stay off until the new view calls callback_Create; if no box is checked they
		// are restored right away.
		SetActiveButton(false);

		if (m_CkbTotal.isChecked)
		{
			if (m_Tab != SelectTab.Total)
				SeManager.PlaySE(SeManager.Cue.SE_7101);

			m_Tab = SelectTab.Total;
			m_EndTime.SetActive(true);

			// Clearing the detail group removes the previous view, so only one detail view exists
			// at a time.
			UIManager.ClearGroup(ReportMain.GetGroupName(ReportMain.Group.FIN_RESULT_DETAIL));

			QuickFinResultTotal.Create(callback_Create);

		}
		else if (m_CkbPrize.isChecked)
		{
			if (m_Tab != SelectTab.Prize)
			{
				// Prize and Ranking stop the playing sound effect before the tab sound; Total does
				// not.
				SeManager.StopSE();
				SeManager.PlaySE(SeManager.Cue.SE_7101);
			}

			m_Tab = SelectTab.Prize;
			m_EndTime.SetActive(true);

			UIManager.ClearGroup(ReportMain.GetGroupName(ReportMain.Group.FIN_RESULT_DETAIL));

			QuickFinResultPrize.Create(callback_Create);

		}
		else if (m_CkbRanking.isChecked)
		{
			if (m_Tab != SelectTab.Ranking)
			{
				SeManager.StopSE();
				SeManager.PlaySE(SeManager.Cue.SE_7101);
			}

			m_Tab = SelectTab.Ranking;
			m_EndTime.SetActive(true);

			UIManager.ClearGroup(ReportMain.GetGroupName(ReportMain.Group.FIN_RESULT_DETAIL));

			QuickFinResultRanking.Create(callback_Create);

		}
		else
		{
			SetActiveButton(true);
		}
	}

	/// <summary>画面生成コールバック</summary>
	private void callback_Create()
	{
		SetActiveButton(true);
	}

	/// <summary>スライド画面とかを表示とか非表示とか</summary>
	private void SetAnchorObject(bool dsp)
	{
		foreach (var go in m_AnchorObjects)
		{
			go.SetActive(dsp);
		}
	}

	private void SetActiveButton(bool set)
	{
		foreach (var t in m_RootButton.transform.GetComponentsInChildren<NGUIWidgetSwitch>())
			t.SetActive(set);

		foreach (var t in m_RootCheck.transform.GetComponentsInChildren<NGUIWidgetSwitch>())
			t.SetActive(set);
	}
}

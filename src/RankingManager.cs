/*
 * Controls the ranking panel's personal and alliance tabs and keeps paging state for each in View
 * (index 0 personal, index 1 alliance). Create instantiates the panel prefab once and calls Init,
 * which copies paging from responses already in the connector and hooks the tab checkboxes. A tab
 * change requests data only when the connector has none cached for that tab. While it waits, the
 * tabs stay disabled and the step stays null. callback_RequestRanking copies the page numbers
 * back, clamps them to at least 1, re-enables the tabs and returns to Process.
 */
using UnityEngine;

public class RankingManager : SingletonBase<RankingManager> 
{
	[SerializeField] private UICheckbox m_CkbPersonal;
	[SerializeField] private UICheckbox m_CkbAlliance;
	
	private Procedure m_Proc = new Procedure();
	
	/// <summary>
	/// Index into View for the active tab: 0 personal, 1 alliance, and -1 until a tab is first
	/// changed.
	/// </summary>
	private int Tab = -1;
	
	public static UICheckbox CkbPersonal { get{return Instance.m_CkbPersonal;}}
	public static UICheckbox CkbAlliance { get{return Instance.m_CkbAlliance;}}
	
	
	public struct RankStruct
	{
		public int WarPlanetKey;
		public int Faction;
		public int Focus;
		public int Sort;
		public int CurPage;
		public int MaxPage;
		public int IsSearch;
		public string SerchWord;
		
		public float pos;
		
		/// <summary>
		/// Faction and Sort are restored from saved user settings, defaulting to 0 and 4. Paging
		/// starts at page 1 of 1.
		/// </summary>
		public RankStruct(bool serch)
		{
			WarPlanetKey = 0;
			Faction = SystemFunction.LoadUserInt("RankingFaction", 0);
			Focus = 0;
			Sort = SystemFunction.LoadUserInt("RankingSort", 4);
			CurPage = 1;
			MaxPage = 1;
			IsSearch = serch ? 1 : 0;
			SerchWord = string.Empty;
			pos = 0f;
		}
	}
	
	
	public RankStruct[] View = new RankStruct[2] { new RankStruct(true),
												   new RankStruct(true), };
	
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		m_Proc.Execute();
	}
	
	///////////////////////////////////////////////////////////
	/// <summary>
	/// Create.
	/// </summary>
	public static bool Create()
	{
		// Returns false without building anything if a panel already exists.
		if(Instance != null) return false;
			
		UIManager.BeginGroup("ranking");
		
		GameObject panel = UIManager.InstantiatePanel("Assets/Resources/Prefabs/Ranking/ui_ranking.prefab", "ui");
		
		RankingManager ranking = panel.GetComponent<RankingManager>();
		ranking.Init();
		
		UIManager.EndGroup();
		
		return true;
	}
	
	private void Init()
	{
		// Called directly because RankingMain has already put the personal response in the
		// connector before this panel is created.
		callback_RequestRanking(true);
			
		RankingPersonal.Create();
		
		m_CkbPersonal.onStateChange = OnChangeTab;
		m_CkbAlliance.onStateChange = OnChangeTab;
		
		m_Proc.Func = WaitFadeIn;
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
	
	
	private void OnChangeTab(bool chk)
	{
		// Ignores tab events until the fade-in is done and while a tab request is pending, because
		// the step is then WaitFadeIn or null rather than Process.
		if (m_Proc == null || m_Proc.Func != Process) return;
		
		// Only the newly checked state acts, so the unchecked event from the other tab does
		// nothing.
		if (!chk) return;
		
		SeManager.PlaySE(89);
			
		// Tabs stay unclickable until callback_RequestRanking re-enables them, including on the
		// cached path where it runs at once.
		m_CkbPersonal.collider.enabled = false;
		m_CkbAlliance.collider.enabled = false;
		
		if (m_CkbPersonal.isChecked) {
			m_Proc.Func = null;
			Tab = 0;
			
			if (RankingMain.Connector.rankingPersonal == null)
			{
				// Requests with is_search 1 and an empty search word, using this tab's stored
				// faction, sort and page.
				RankingMain.Connector.RequestRankingViewPersonal(View[Tab].WarPlanetKey, View[Tab].Faction, View[Tab].Focus, View[Tab].Sort,  View[Tab].CurPage, 1, string.Empty, callback_RequestRanking);
			}
			else
			{
				callback_RequestRanking(true);
			}
			RankingPersonal.Create();
		} else if (m_CkbAlliance.isChecked) {
			m_Proc.Func = null;
			Tab = 1;
			
			if (RankingMain.Connector.rankingAlliance == null)
			{
				RankingMain.Connector.RequestRankingViewAlliance(View[Tab].WarPlanetKey, View[Tab].Faction, View[Tab].Sort, View[Tab].CurPage, 1, string.Empty, callback_RequestRanking);
			}
			else
			{
				callback_RequestRanking(true);
			}
			RankingPersonal.Create();
		}
	}
	
	private void callback_RequestRanking(bool success)
	{
		// The success flag is not checked; paging is refreshed from whichever responses are
		// cached. A cur_page or max_page below 1, such as 0 for an empty ranking, is raised to 1.
		if (RankingMain.Connector.rankingPersonal != null) {
			Instance.View[0].CurPage = RankingMain.Connector.rankingPersonal.cur_page;
			if (Instance.View[0].CurPage < 1) Instance.View[0].CurPage = 1;
			Instance.View[0].MaxPage = RankingMain.Connector.rankingPersonal.max_page;
			if (Instance.View[0].MaxPage < 1) Instance.View[0].MaxPage = 1;
		}
		
		if (RankingMain.Connector.rankingAlliance != null) {
			Instance.View[1].CurPage = RankingMain.Connector.rankingAlliance.cur_page;
			if (Instance.View[1].CurPage < 1) Instance.View[1].CurPage = 1;
			Instance.View[1].MaxPage = RankingMain.Connector.rankingAlliance.max_page;
			if (Instance.View[1].MaxPage < 1) Instance.View[1].MaxPage = 1;
		}
		
		m_CkbPersonal.collider.enabled = true;
		m_CkbAlliance.collider.enabled = true;
		
		m_Proc.Func = Process;
	}
}

/*
 * Singleton holding the situation screen's shared state and driving its startup. On awake it sets
 * quick mode from battle_type and restores faction, sort and tab from saved user settings, using
 * separate keys per mode. Start creates a Procedure, and Update runs its current step each frame:
 * Init builds the common background, WaitLoad waits until SendCompleteConnect has stored the
 * server response and then instantiates the main panel, and WaitFadeIn waits for the fade before
 * handing off to an empty Process. On destroy it clears both situation UI groups and aborts a
 * running ranking connection. Other classes read Response, Rule, bgLimit and isQuick.
 */
using System;
using System.IO;
using UnityEngine;

public class SituationMain : SingletonBase<SituationMain> {
    public RankingConnector Connector
    {
        get
        {
            return m_Connector;
        }
    }
    public BattleSituationViewResponse Response
    {
        get
        {
            return m_Response;
        }
    }
    private Procedure m_Proc;
    private BattleSituationViewResponse m_Response;
    /// <summary>
    /// Set by SendCompleteConnect and reset by WaitLoad; it is the only thing that moves the
    /// procedure past the loading step.
    /// </summary>
    private bool m_ResponseFlg;
    private GameObject m_Limit;

    private RankingConnector m_Connector = new RankingConnector();
    private int m_Faction;
    private int m_Sort = 0;
    private int m_Offset = 0;
    private int m_CurPage = 1;
    private int m_IsSearch = 1;
    private string m_SearchWord = string.Empty;


    /// <summary>
    /// Static so that other classes can read isQuick through the type; it is recomputed on each
    /// singleton awake.
    /// </summary>
    private static bool m_IsQuick = false;
    public int faction { get { return m_Faction; } set { m_Faction = value; } }
    public SelectTab Tab
    {
        get { return m_Tab; }

        set { m_Tab = value; }
    }
    public int sort
    {
        get { return m_Sort; }
        set { m_Sort = value; }
    }
    public int offset
    {
        get { return m_Offset; }
        set { m_Offset = value; }
    }
    public int curPage
    {
        get { return m_CurPage; }
        set { m_CurPage = value; }
    }
    public int isSearch
    {
        get { return m_IsSearch; }
        set { m_IsSearch = value; }
    }
    public string searchWord
    {
        get { return m_SearchWord; }
        set { m_SearchWord = value; }
    }
    public SSvBattleQuickRule Rule { get; set; }

    public GameObject bgLimit
    {
        get { return m_Limit; }
    }
    public static bool isQuick
    {
        get { return m_IsQuick; }
    }

    /// <summary>
    /// Defaults to PERSONAL; quick mode always resets it to PERSONAL on awake instead of loading a
    /// saved tab.
    /// </summary>
    SelectTab m_Tab = 0;
    public enum SelectTab
    {
        PERSONAL,
        ALLIANCE
    }


    private void Start()
    {
        m_Proc = new Procedure(Init);
    }
    private void Update()
    {
        m_Proc.Execute();
    }

    protected override void OnSingletonAwake()
    {
        // Quick mode means exactly battle_type == 5; SendCompleteConnect repeats the same test to
        // choose the response type.
        m_IsQuick = PlayerContext.warInfo.battle_type == 5;
        
        if (isQuick)
        {
            m_Faction = SystemFunction.LoadUserInt("QuickSituationFaction", 0);
            m_Sort = SystemFunction.LoadUserInt("QuickSituationSort", 0);

            m_Tab = 0;
        }
        else
        {
            m_Faction = SystemFunction.LoadUserInt("SituationFaction", 0);
            // The sort defaults differ: the normal mode default is 4, while the quick mode default
            // is 0.
            m_Sort = SystemFunction.LoadUserInt("SituationSort", 4);

            m_Tab = (SelectTab)SystemFunction.LoadUserInt("SituationTab", 0);
        }
    }
    protected override void OnSingletonDestroy()
    {
        UIManager.ClearGroup("situation");
        UIManager.ClearGroup("situation_child");
        if (Connector != null && Connector.IsConnecting)
        {
            Connector.Abort();
        }
    }



    private void SendCompleteFadein() { }
    private void SendCompleteConnect()
    {
        if (PlayerContext.warInfo.battle_type == 5)
        {
            // The quick response has its own type, so its four shared fields are copied into a new
            // BattleSituationViewResponse. Readers of Response then work the same way in both
            // modes, and the quick rule is kept separately in Rule.
            m_Response = new BattleSituationViewResponse();
            var res = ConnectManager.Response<BattleQuickSituationViewResponse>();
            m_Response.battle_fin_dt = res.battle_fin_dt;
            m_Response.battle_name = res.battle_name;
            m_Response.situation_data = res.situation_data;
            m_Response.tower_info = res.tower_info;
            Rule = res.rule;
        }
        else
        {
            m_Response = ConnectManager.Response<BattleSituationViewResponse>();
        }
		// The flag is set only after Response is assigned, so WaitLoad always finds a filled
		// Response once it sees the flag.
		m_ResponseFlg = true;
    }
    private void SendCompleteAssetBundle() { }
    private void SendCompleteFadeout() { }
    private void SendMessageBack()
    {
        SceneManager.BackScene();
    }


    
    private void Init()
	{
        UIManager.BeginGroup("situation");
        BgCommon.Create(BgCommon.ButtonNumDef.ONE, Localization.instance.Get("TACTICAL_REPORT_TACTICAL_SITUATION_DETAIL"));
        UIManager.EndGroup();

        // Assigning Func switches the step that Update runs from the next call on; Init itself
        // runs only once.
        m_Proc.Func = WaitLoad;
	}

	private void WaitLoad()
	{
		if (m_ResponseFlg)
		{
			m_ResponseFlg = false;

            UIManager.BeginGroup("situation");
            UIManager.InstantiatePanel("Assets/Resources/Prefabs/Situation/ui_situation.prefab", "ui");
            UIManager.EndGroup();

            // bgLimit is looked up only after the panel exists, so it is null until WaitLoad has
            // finished.
            m_Limit = UIManager.GetUIObject("ui_situation/anc_center/limit");
            

			m_Proc.Func = WaitFadeIn;
		}
	}
	
	private void WaitFadeIn()
	{
		if (Fade.IsDone)
		{
            m_Proc.Func = Process;
		}
    }

	private void Process()
	{
		
    }
}

/*
 * Shows the end-of-war summary for a quick battle, with each side's name, icon, points, win, lose
 * or draw state, and top players. Create instantiates the prefab with its main root hidden, sets
 * the screen title and puts WaitLoad on the per-frame procedure. WaitLoad checks every frame until
 * the connector holds the final result. It then fills the UI through Init, fires the creation
 * callback once and leaves the procedure idling in Process.
 */
using UnityEngine;
using System;

public class QuickFinResultTotal : SingletonBase<QuickFinResultTotal> {

    private Procedure m_Proc = new Procedure();


    private System.Action m_Delegate = null;

    // //////////////////////////////////////////////////////////// Parameter(s)

    [SerializeField]
    private GameObject m_MainRoot; // MainGame Object

    /// <summary>
    /// Widgets of one player row, filled from one player_list entry.
    /// </summary>
    [Serializable]
    private class Players
    {
        public string name;
        public UITexture TexIcon;
        public UILabel TxtRank;
        public UILabel TxtName;
        public UILabel TxtRecord;
    }

    /// <summary>
    /// Widgets of one side's panel; Players holds its player rows and ColNation the parts tinted in
    /// that side's color.
    /// </summary>
    [Serializable]
    private class Nations
    {
        public string name;
        public UITexture TexIcon;
        public UILabel TxtNationName;
        public UILabel TxtPoint;
        public UISprite SprWinLose;
        public Players[] Players;
        public NationColored[] ColNation;
    }

    [SerializeField]
    private Nations[] m_Nation;

    private void Start()
    { // only : Called on a single frame just before the update method is called the first time.
    }

    private void Update()
    {
        m_Proc.Execute();
    }

    /// <summary>
    /// インスタンス生成
    /// </summary>
    public static void Create(System.Action dlgt)
    {
        // A second Create call while an instance exists does nothing, and its callback is not
        // stored.
        if (SingletonBase<QuickFinResultTotal>.Instance == null)
        {
            // GameObject生成
            UIManager.BeginGroup(ReportMain.GetGroupName(ReportMain.Group.FIN_RESULT_DETAIL));

            UIManager.Instantiate("Assets/Resources/Prefabs/Report/ui_fin_result_report_quick.prefab", "ui", UIAnchor.Side.Center, QuickFinResultManager.Center);

            UIManager.EndGroup();

            // The main root stays hidden until Init has data to show.
            SingletonBase<QuickFinResultTotal>.Instance.m_MainRoot.SetActive(false);
            SingletonBase<QuickFinResultTotal>.Instance.m_Delegate = dlgt;
            BgCommon.title.text = Localization.instance.Get("WAR_REPORT_BUTTON_END_OF_WAR_REPORT");
            SingletonBase<QuickFinResultTotal>.Instance.m_Proc.Func = SingletonBase<QuickFinResultTotal>.Instance.WaitLoad;
        }
    }

    // //////////////////////////////////////////////////////////// SingletonBase

    protected override void OnSingletonAwake()
    {
    }

    protected override void OnSingletonDestroy()
    {

    }

    // //////////////////////////////////////////////////////////// function(s)
    private void WaitLoad()
    {
        // Polled every frame until the final result arrives; nothing else moves this step on.
        if (FinResultMain.Connector.BattleQuickFinResult != null)
        {
            Init();
            if (m_Delegate != null)
            {
                m_Delegate();
                m_Delegate = null;
            }

            m_Proc.Func = Process;
        }
    }
    private void Init()
    {
        var data = FinResultMain.Connector.BattleQuickFinResult;
        var memberIndex = new int[2];
        // memberIndex maps a display slot to a nation_result entry. When entry 1 is the player's
        // side, slot 0 shows entry 1 and slot 1 shows entry 0.
        if (data.nation_result[1].side == data.join_side)
        {
            memberIndex = new int[] { 1, 0 };
        }
        else
        {
            memberIndex = new int[] { 0, 1 };
        }
        // Name, color and team icon follow the slot index i. Points, win or lose state and players
        // come from the mapped nation_result entry.
        for (int i = 0; i < Mathf.Min(2, m_Nation.Length); ++i)
        {
            foreach (var colObj in m_Nation[i].ColNation)
            {
                colObj.SetColor(i + 1);
            }
            m_Nation[i].TxtNationName.text = Localization.instance.Get(Enum.GetName(typeof(FinResultMain.TeamName), i));
            // A win_side of zero or below marks a draw for both panels.
            if (data.win_side <= 0)
            {
                m_Nation[i].SprWinLose.spriteName = "spr_draw";
            }
            else
            {
                m_Nation[i].SprWinLose.spriteName = data.win_side == data.nation_result[memberIndex[i]].side ? "spr_win" : "spr_lose";
            }
            m_Nation[i].SprWinLose.MakePixelPerfect();
            TextureLoader.Set(m_Nation[i].TexIcon, TextureUtil.Path.TEAM_ICON , "tm_ic_10000000" + (i + 1) + ".png");
            m_Nation[i].TxtPoint.text = data.nation_result[memberIndex[i]].point.ToString("#,0");
            // Rows are filled up to the smaller of the prefab's slots and the received players;
            // extra slots stay as they are in the prefab.
            for (int j = 0; j < Mathf.Min(m_Nation[i].Players.Length, data.nation_result[memberIndex[i]].player_list.Length); ++j)
            {
                TextureLoader.Set(m_Nation[i].Players[j].TexIcon, TextureUtil.Path.NATION_ICON, "em_ic_90000" + data.nation_result[memberIndex[i]].player_list[j].nation_id + ".png");
                m_Nation[i].Players[j].TxtRank.text = data.nation_result[memberIndex[i]].player_list[j].rank.ToString();
                m_Nation[i].Players[j].TxtName.text = data.nation_result[memberIndex[i]].player_list[j].user_name.ToString();
                // The localized template has the placeholders [VALUE_02], [VALUE_03] and
                // [VALUE_04], which are replaced by the wins, losses and draws.
                m_Nation[i].Players[j].TxtRecord.text = Localization.instance.Get("WAR_RESULT_RECORD_STATUS")
                    .Replace("[VALUE_02]", data.nation_result[memberIndex[i]].player_list[j].total_win.ToString())
                    .Replace("[VALUE_03]", data.nation_result[memberIndex[i]].player_list[j].total_lose.ToString())
                    .Replace("[VALUE_04]", data.nation_result[memberIndex[i]].player_list[j].total_even.ToString());
            }
        }
        m_MainRoot.SetActive(true);
        SeManager.PlaySE(130);
    }

    private void Process()
    {

    }
}

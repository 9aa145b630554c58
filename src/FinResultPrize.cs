/*
 * Shows the player's reward breakdown as one of the result screen's detail views. Create
 * instantiates the prefab into FIN_RESULT_DETAIL, anchored at FinResultManager.Center, stores the
 * callback and runs Init. Init copies scores and ranks from the battle result's reward, builds the
 * personal and alliance prize texts, then fires the callback once. Update keeps the scroll arrows
 * in step with the scroll bar every frame.
 */
using UnityEngine;

/// <summary>
/// 決戦結果報酬
/// </summary>
public class FinResultPrize : SingletonBase<FinResultPrize>
{
    #region インスペクタ
    [SerializeField]
    private UILabel m_TotalScore;
    [SerializeField]
    private UILabel m_TotalRank;
    [SerializeField]
    private UILabel m_AtkScore;
    [SerializeField]
    private UILabel m_AtkRank;
    [SerializeField]
    private UILabel m_DefScore;
    [SerializeField]
    private UILabel m_DefRank;
    [SerializeField]
    private UILabel m_DefeatScore;
    [SerializeField]
    private UILabel m_DefeatRank;
    [SerializeField]
    private UILabel m_AllDefeatScore;
    [SerializeField]
    private UILabel m_AllDefeatRank; 
    [SerializeField]
    private UILabel m_PersonalPrize;
    [SerializeField]
    private UILabel m_AlliancePrize;
    [SerializeField]
    private GameObject m_ScrollUpButton;
    [SerializeField]
    private GameObject m_ScrollDownButton;
    [SerializeField]
    private UIScrollBar m_ScrollBar;
    #endregion

    #region メンバ変数
    /// <summary>
    /// Cleared after it is invoked, so it runs at most once per view.
    /// </summary>
    private System.Action m_Delegate;
    #endregion
    #region プロパティ
    #endregion

    #region メソッド
    void Start()
    {
    }

    void Update()
    {
        updateScrollArrow();
    }
    /// <summary>
    /// 作成
    /// </summary>
    public static bool Create(System.Action callback)
    {
        if (Instance != null)
        {
            // Only one prize view can exist; a new one can be built only after the manager clears
            // the detail group.
            return false;
        }
        UIManager.BeginGroup(ReportMain.GetGroupName(ReportMain.Group.FIN_RESULT_DETAIL));
        // Instance is used immediately afterwards, so the instantiated prefab must supply the
        // singleton.
        UIManager.Instantiate("Assets/Resources/Prefabs/Report/ui_fin_result_prize.prefab", "ui", UIAnchor.Side.Center, FinResultManager.Center);
        UIManager.EndGroup();

        // コールバック設定
        Instance.m_Delegate = callback;

        // 初期化
        Instance.Init();

        return true;
    }
    /// <summary>
    /// 初期化
    /// </summary>
    private void Init()
    {
        // BattleFinResult is already loaded here, because the manager only opens tabs after
        // WaitLoad sees it.
        m_TotalScore.text = FinResultMain.Connector.BattleFinResult.reward.total_score.ToString();
        m_TotalRank.text = FinResultMain.Connector.BattleFinResult.reward.total_rank.ToString();
        m_AtkScore.text = FinResultMain.Connector.BattleFinResult.reward.atk_score.ToString();
        m_AtkRank.text = FinResultMain.Connector.BattleFinResult.reward.atk_rank.ToString();
        m_DefScore.text = FinResultMain.Connector.BattleFinResult.reward.def_score.ToString();
        m_DefRank.text = FinResultMain.Connector.BattleFinResult.reward.def_rank.ToString();
        m_DefeatScore.text = FinResultMain.Connector.BattleFinResult.reward.defeat_score.ToString();
        m_DefeatRank.text = FinResultMain.Connector.BattleFinResult.reward.defeat_rank.ToString();
        m_AllDefeatScore.text = FinResultMain.Connector.BattleFinResult.reward.alliance_defeat_score.ToString();
        m_AllDefeatRank.text = FinResultMain.Connector.BattleFinResult.reward.alliance_defeat_rank.ToString();
        // The personal block starts with the message, with the defeat rank put in place of
        // [VALUE_01]. Each personal bonus prize then adds one line carrying its name and count.
        // With two prizes the label has three lines; with none it holds only the message.
        m_PersonalPrize.text =Localization.instance.Get("WAR_RESULT_PERSONAL_RANKING_MESSAGE").Replace("[VALUE_01]", m_DefeatRank.text);
        foreach(var prize in FinResultMain.Connector.BattleFinResult.reward.bonus_personal.prizes)
        {
            m_PersonalPrize.text += "\n" + Localization.instance.Get("WAR_RESULT_PRIZE_ITEM").Replace("[ITEM_01]", prize.name).Replace("[VALUE_01]", prize.num.ToString());
        }
        // Same layout as the personal block, but using the alliance defeat rank and the alliance
        // bonus prizes.
        m_AlliancePrize.text = Localization.instance.Get("WAR_RESULT_ALLIANCE_RANKING_MESSAGE").Replace("[VALUE_01]", m_AllDefeatRank.text);
        foreach(var prize in FinResultMain.Connector.BattleFinResult.reward.bonus_alliance_defeat.prizes)
        {
            m_AlliancePrize.text += "\n" + Localization.instance.Get("WAR_RESULT_PRIZE_ITEM").Replace("[ITEM_01]", prize.name).Replace("[VALUE_01]", prize.num.ToString());
        }

        // コールバック
        if (m_Delegate != null)
        {
            // The manager's callback_Create re-enables the tab switches, so this is what ends the
            // busy state after the texts are filled.
            m_Delegate();
            m_Delegate = null;
        }
    }
    #endregion

    #region デリゲート
    /// <summary>リストのスクロール矢印のアクティブ状態更新</summary>
    private void updateScrollArrow()
    {
        // The up arrow shows while the value is below 1 and the down arrow while it is above 0. At
        // 0 only up shows, at 1 only down, and at 0.5 both.
        float value = m_ScrollBar.scrollValue;
        m_ScrollUpButton.SetActive(value < 1.0f);
        m_ScrollDownButton.SetActive(0.0f < value);
    }
    #endregion
}

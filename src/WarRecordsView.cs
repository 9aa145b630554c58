/*
 * Fills the war record panel from a WarRecordsDataModel: the nation's results and the ranking of
 * nations, the user's scores and ranks, and the alliance's details. Each section is filled only
 * when the model provides it. It also hooks up the control area, epilogue, monument and back
 * buttons. Reset shrinks the panel's animated objects before it is shown again.
 */
using System;
using UnityEngine;

public class WarRecordsView : MonoBehaviour
{
    #region Member
    // Nation
    [SerializeField]
    private UILabel m_NationLabel;
    [SerializeField]
    private UILabel m_BattleTotalLabel;
    [SerializeField]
    private UILabel m_BattleWinLabel;
    [SerializeField]
    private UILabel m_BattleLoseLabel;
    [SerializeField]
    private UILabel m_AreaGroundLabel;
    [SerializeField]
    private UILabel m_AreaSpaceLabel;
    [SerializeField]
    private UILabel m_NationScoreLabel;
    /// <summary>
    /// Colors picked by rank for the rank sprites. The index is the rank minus one.
    /// </summary>
    [SerializeField]
    private Color[] m_NationRankColorArray;
    [SerializeField]
    private UISprite[] m_NationRankSpriteArray;
    [SerializeField]
    private UILabel[] m_NationRankLabelArray;
    [SerializeField]
    private UILabel[] m_NationNameLabelArray;

    // User
    [SerializeField]
    private UILabel m_UserTotalRankLabel;
    [SerializeField]
    private UILabel m_UserTotalScoreLabel;
    [SerializeField]
    private UILabel m_UserDefeatRankLabel;
    [SerializeField]
    private UILabel m_UserDefeatScoreLabel;
    [SerializeField]
    private UILabel m_UserAttackRankLabel;
    [SerializeField]
    private UILabel m_UserAttackScoreLabel;
    [SerializeField]
    private UILabel m_UserDefenseRankLabel;
    [SerializeField]
    private UILabel m_UserDefenseScoreLabel;

    // Alliance
    [SerializeField]
    private UILabel m_AllianceNameLabel;
    [SerializeField]
    private UILabel m_AllianceLeaderLabel;
    [SerializeField]
    private UILabel m_AllianceLevelLabel;
    [SerializeField]
    private UILabel m_AllianceMemberLabel;
    [SerializeField]
    private UILabel m_AllianceRankLabel;
    [SerializeField]
    private UILabel m_AllianceScoreLabel;

    [SerializeField]
    private UIEventListener m_ControlAreaButtonEventListener;
    [SerializeField]
    private UIEventListener m_EpilogueButtonEventListener;
    [SerializeField]
    private UIEventListener m_CheckMonumentButtonEventListener;
    [SerializeField]
    private UIEventListener m_BackButtonEventListener;
    #endregion

    /// <summary>
    /// WarRecordsMain calls this from setupRecord right after activating the panel. It passes its
    /// own click handlers for the control area and epilogue buttons.
    /// </summary>
    public void Initialize(WarRecordsDataModel dataModel, UIEventListener.VoidDelegate controlAreaButtonAction, UIEventListener.VoidDelegate epilogueButtonAction)
    {
        // Nation
        SSvWarRecordNation nation = dataModel.nation;
        // Each section is skipped when its part of the model is null, leaving its labels
        // untouched.
        if(nation != null)
        {
            m_NationLabel.text           = nation.name;
            // The battle count shown is wins plus losses.
            m_BattleTotalLabel.text      = Localization.Localize("WAR_RECORDS_BATTLE_COUNT").Replace("[VALUE_01]", (nation.win + nation.lose).ToString());
            m_BattleWinLabel.text        = Localization.Localize("WAR_RECORDS_BATTLE_WIN").Replace("[VALUE_01]", nation.win.ToString());
            m_BattleLoseLabel.text       = Localization.Localize("WAR_RECORDS_BATTLE_LOSE").Replace("[VALUE_01]", nation.lose.ToString());
            m_AreaGroundLabel.text       = Localization.Localize("WAR_RECORDS_CONTROL_AREA_GROUND").Replace("[VALUE_01]", nation.ground_area_num.ToString());
            m_AreaSpaceLabel.text        = Localization.Localize("WAR_RECORDS_CONTROL_AREA_SPACE").Replace("[VALUE_01]", nation.space_area_num.ToString());
            m_NationScoreLabel.text      = nation.score.ToString();

            // The number of rows filled is limited by the shortest of the four UI arrays and the
            // nation list. This keeps a longer list, or fewer widgets, from indexing past either.
            int count = Mathf.Min(Mathf.Min(Mathf.Min(Mathf.Min(m_NationRankColorArray.Length, m_NationRankSpriteArray.Length), m_NationRankLabelArray.Length), m_NationNameLabelArray.Length), nation.nation_list.Length);
            for(int i=0,j=count;i<j;++i)
            {
                SSvWarRecordRankName recordRankName = nation.nation_list[i];
                // The rank is clamped to the color range. With four colors, rank 0 uses color 0
                // and rank 6 uses color 3.
                m_NationRankSpriteArray[i].color = m_NationRankColorArray[Mathf.Clamp(recordRankName.rank-1, 0, m_NationRankColorArray.Length-1)];

                m_NationRankLabelArray[i].text = getRankName(recordRankName.rank);
                m_NationNameLabelArray[i].text = getNationName(recordRankName.nation_id);
            }

            // Labels past the filled rows are blanked, but their rank sprites keep their current
            // color.
            for(int i=count,j=m_NationRankLabelArray.Length;i<j;++i)
            {
                m_NationRankLabelArray[i].text = string.Empty;
            }

            for (int i = count, j = m_NationNameLabelArray.Length; i < j; ++i)
            {
                m_NationNameLabelArray[i].text = string.Empty;
            }
        }

        // User
        SSvWarRecordUser user = dataModel.user;
        if(user != null)
        {
            // Each of the user's four categories shows a score and a localized rank, with the rank
            // number in [VALUE_01].
            m_UserTotalScoreLabel.text     = user.total.score.ToString();
            m_UserTotalRankLabel.text      = Localization.Localize("WAR_RECORDS_SCORE_RANK").Replace("[VALUE_01]", user.total.rank.ToString());
            m_UserDefeatScoreLabel.text    = user.defeat.score.ToString();
            m_UserDefeatRankLabel.text     = Localization.Localize("WAR_RECORDS_SCORE_RANK").Replace("[VALUE_01]", user.defeat.rank.ToString());
            m_UserAttackScoreLabel.text    = user.attack.score.ToString();
            m_UserAttackRankLabel.text     = Localization.Localize("WAR_RECORDS_SCORE_RANK").Replace("[VALUE_01]", user.attack.rank.ToString());
            m_UserDefenseScoreLabel.text   = user.defense.score.ToString();
            m_UserDefenseRankLabel.text    = Localization.Localize("WAR_RECORDS_SCORE_RANK").Replace("[VALUE_01]", user.defense.rank.ToString());
        }

        // Alliance
        SSvWarRecordAlliance alliance = dataModel.alliance;
        if(alliance != null)
        {
            // The alliance's score and rank come from its defeat record.
            m_AllianceScoreLabel.text      = alliance.defeat.score.ToString();
            m_AllianceRankLabel.text       = Localization.Localize("WAR_RECORDS_SCORE_RANK").Replace("[VALUE_01]", alliance.defeat.rank.ToString());
            m_AllianceNameLabel.text       = alliance.name;
            m_AllianceLeaderLabel.text     = alliance.leader_name;
            m_AllianceLevelLabel.text      = alliance.level.ToString();
            // The member text fills two placeholders: the current count and the maximum.
            m_AllianceMemberLabel.text     = Localization.Localize("WAR_RECORDS_ALLIANCE_MEMBER_VALUE").Replace("[VALUE_01]", alliance.member_num.ToString()).Replace("[VALUE_02]", alliance.member_max.ToString());
        }

        // Assigned with =, so calling Initialize again replaces these handlers instead of stacking
        // them.
        m_ControlAreaButtonEventListener.onClick = controlAreaButtonAction;
        m_EpilogueButtonEventListener.onClick = epilogueButtonAction;

        m_CheckMonumentButtonEventListener.onClick = go =>
            {
                // The data model is captured, so monuments are read when the button is clicked,
                // not at setup.
                var monumentStatus = dataModel.monuments;
                var dialog = CheckMonumentDialog.Open("ui_fore", monumentStatus);
                // Each opened dialog gets its own OK handler that closes it.
                dialog.okEvent.onClick += _ =>
                    {
                        dialog.Close();
                    };
            };

        int select_season = 0;

        object value;
        // Read the same way as in WarRecordsMain, so a missing argument counts as 0.
        if (SceneManager.CurrentScene.args.TryGetValue("select_season", out value))
        {
            select_season = (int)value;
        }

        // 戻るボタンの表示設定
        if (select_season < 0)
        {
            // Shown only for a negative season argument; in that case it calls
            // SceneManager.BackScene directly.
            m_BackButtonEventListener.gameObject.SetActive(true);
            m_BackButtonEventListener.onClick = o =>
            {
                SceneManager.BackScene();
            };
        }
        else
        {
            m_BackButtonEventListener.gameObject.SetActive(false);
        }
    }

    public void Reset()
    {
        // GetComponentsInChildren also returns this object's own Animation if it has one. Every
        // object found is scaled to 0.01 in x and y, with z kept at 1.
        Animation[] parentAnimations = gameObject.GetComponentsInChildren<Animation>();
        if (parentAnimations != null)
        {
            Array.ForEach(parentAnimations, t =>
                {
                    t.transform.localScale = new Vector3(0.01f, 0.01f, 1f);
                });
        }
    }

    #region Private
    private string getRankName(int rank)
    {
        // Ranks 1 to 4 have localized names. Any other rank gives an empty label.
        switch (rank)
        {
            case 1: return Localization.Localize("WAR_RECORDS_RANK_1ST");
            case 2: return Localization.Localize("WAR_RECORDS_RANK_2ND");
            case 3: return Localization.Localize("WAR_RECORDS_RANK_3RD");
            case 4: return Localization.Localize("WAR_RECORDS_RANK_4TH");
        }

        return string.Empty;
    }

    private string getNationName(int id)
    {
        // Unknown nation ids give an empty label.
        SSvNationBaseData nationBaseData = DataContext.GetNationBaseData(id);
        if (nationBaseData != null)
        {
            return nationBaseData.name;
        }

        return string.Empty;
    }
    #endregion
}

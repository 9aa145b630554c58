/*
 * Shows one pre-fight result in the final faction list: a title chosen by war type, the period
 * text, and rank rows for the nations sorted by rank. It works on a copy so the sort never
 * reorders the ranking array held in the server response.
 */
using System;
using UnityEngine;

public class WarSelectionFinalFactionItem : MonoBehaviour
{
    /// <summary>
    /// One row of rank and nation labels, assigned in the inspector.
    /// </summary>
    [Serializable]
    private class RankInfo
    {
        public UILabel LabelRank;
        public UILabel LabelNation;
    }

    [SerializeField]
    private UILabel m_LabelTitle;
    [SerializeField]
    private UILabel m_LabelSchedule;

    [SerializeField]
    private RankInfo[] m_RankInfo;

    private SSvWarPreFightInfoClone m_PreFightInfo;

	public void Setup (SSvWarPreFightInfo prefight_info) {
        // The copy owns its ranking array, so the sort below leaves the response's array in its
        // original order.
        this.m_PreFightInfo = new SSvWarPreFightInfoClone(prefight_info);

        // War types other than 0 and 3 leave the previous title text in place.
        switch(this.m_PreFightInfo.war_type) {
        case 0:
            this.m_LabelTitle.text = Localization.instance.Get("WAR_SELECT_LARGE_SCALE_WAR");
            break;
        case 3:
            this.m_LabelTitle.text = Localization.instance.Get("WAR_SELECT_SMALL_SCALE_WAR");
            break;
        }

        this.m_LabelSchedule.text = Localization.instance.Get("WAR_SELECT_FINAL_FACTION_WAR_PERIOD").Replace("[VALUE_01]", this.m_PreFightInfo.begin_date).Replace("[VALUE_02]", this.m_PreFightInfo.end_date);

        // Sorts ascending by rank; for example, ranks 2, 1 and 3 become 1, 2 and 3. The label then
        // shows the row position i+1, not the rank value.
        Array.Sort<SSvWarPreFightRanking>(this.m_PreFightInfo.ranking, (SSvWarPreFightRanking x, SSvWarPreFightRanking y) => {
            return x.rank.CompareTo(y.rank);
        });

        for(int i=0; i<this.m_RankInfo.Length; i++)
        {
            RankInfo info = this.m_RankInfo[i];
            // Rows beyond the number of ranked nations are blanked, so a reused item does not keep
            // old text.
            if(i < this.m_PreFightInfo.ranking.Length)
            {
                SSvNationBaseData nationInfo = DataContext.GetNationBaseData(this.m_PreFightInfo.ranking[i].nation_id);
                info.LabelRank.text = Localization.instance.Get("WAR_SELECT_RANKING_LABEL").Replace("[VALUE_01]", (i+1).ToString());
                // A nation id with no base data shows an empty name.
                info.LabelNation.text = (nationInfo != null) ? nationInfo.name_short : string.Empty;
            }
            else
            {
                info.LabelRank.text = string.Empty;
                info.LabelNation.text = string.Empty;
            }
        }
	}
}

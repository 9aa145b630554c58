/*
 * Fills the battleship count and three resource labels from PlayerContext or from given values.
 * The count turns red when it is at or over its maximum and red marking is requested.
 */
using UnityEngine;

/** 戦艦資源 */
public class ColonyBattleshipResource : MonoBehaviour
{
    [SerializeField] private UILabel m_LabelNum = null;
    [SerializeField] private UILabel m_LabelCapital = null;
    [SerializeField] private UILabel m_LabelMetal = null;
    [SerializeField] private UILabel m_LabelOil = null;

    //! 設定
    public void Set(bool red)
    {
        // Nothing is updated unless both resource and battleship data are present.
        if (PlayerContext.resource == null)
        {
            return;
        }

        if( PlayerContext.battleshipNum == null )
        {
            return;
        }

        // The count includes units in production. For example 3 current and 2 in production
        // against a maximum of 5 reads "5 / 5".
        Set(PlayerContext.battleshipNum.cur_num + PlayerContext.battleshipNum.product_num, PlayerContext.battleshipNum.max_num, PlayerContext.resource.coin, PlayerContext.resource.iron, PlayerContext.resource.oil, red);
    }

    //! 設定
    public void Set(int num, int max, int capital, int metal, int oil, bool red)
    {
        m_LabelNum.text = num + " / " + max;
        // This only ever sets red and never resets the color.
        if (num >= max && red)
        {
            m_LabelNum.color = Color.red;
        }
        // N0 adds group separators with no decimals, e.g. 12345 shows as 12,345 under an English
        // culture.
        m_LabelCapital.text = string.Format("{0:N0}", capital);
        m_LabelMetal.text = string.Format("{0:N0}", metal);
        m_LabelOil.text = string.Format("{0:N0}", oil);
    }
}

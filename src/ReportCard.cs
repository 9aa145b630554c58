/*
 * Fills one card of a battle report with a mobile suit and its pilot. The card shows artwork,
 * cost, level, an hc value with its change, a stamina gauge, a level-up badge and a breakdown
 * mark. SetSize can stretch the artwork and breakdown mark for units that take up more card space.
 */
using UnityEngine;

public class ReportCard : MonoBehaviour
{
    // //////////////////////////////////////////////////////////// Parameter(s)

    [SerializeField] UISprite m_Breakdown;

    [SerializeField] UITexture m_Ms;

    [SerializeField] UISprite m_Lvup;

    [SerializeField] UITexture m_Pilot;

    [SerializeField] UISprite m_DamagePlate;

    [SerializeField] UISlider m_SldHc;

    [SerializeField] UILabel m_DamagePoint;

    [SerializeField] UILabel m_TxtCost;

    [SerializeField] UILabel m_TxtHc;

    [SerializeField] UILabel m_TxtLv;

    private readonly Color m_ColDamage = Color.red;
    private readonly Color m_ColHeal = new Color( 39.0f / 255.0f, 232.0f / 255.0f, 79.0f / 255.0f );

    // //////////////////////////////////////////////////////////// function(s)

    public void Setup(SSvBattleDetailMobileSuit report)
    {
        // Ids are zero-padded to nine digits, so monster_id 123 gives "ms_m_000000123.png".
        TextureLoader.Set(m_Ms, TextureUtil.Path.CARD_M_MS, "ms_m_" + report.monster_id.ToString("000000000") + ".png");
        m_Ms.transform.parent.gameObject.SetActive(true);

        var monster = DataContext.GetMobileSuitBaseData(report.monster_id);
        if (monster != null) { m_TxtCost.text = monster.cost.ToString(); }

        m_TxtLv.text = report.lev_after.ToString();
        m_TxtHc.text = report.hc_after.ToString();

        // The gauge is full at stamina 300, so 150 gives 0.5. It is red below 100, green from 100
        // to 199, and blue from 200 up.
        m_SldHc.sliderValue = report.stamina / 300.0f;
        m_SldHc.foreground.GetComponent<UISprite>().color = report.stamina < 100 ? CardUtils.Red : (report.stamina < 200 ? CardUtils.Green : CardUtils.Blue);

        TextureLoader.Set(m_Pilot, TextureUtil.Path.CARD_S_PL, "pl_s_" + report.pilot.pilot_id.ToString("000000000") + ".png");

        // A level change of either the suit or the pilot shows the badge; Setup only ever switches
        // it on.
        if (report.lev_before != report.lev_after || report.pilot.lev_before != report.pilot.lev_after)
        {
            m_Lvup.gameObject.SetActive(true);
        }
        if (report.hc_before != report.hc_after)
        {
            m_DamagePlate.gameObject.SetActive(true);
            m_DamagePoint.gameObject.SetActive(true);
            // A positive difference is damage shown in red. A negative one is healing, shown in
            // green as a positive number; for example, before 10 and after 14 gives -4, shown as
            // "4".
            int hc = report.hc_before - report.hc_after;
            if (hc > 0)
            {
                m_DamagePoint.color = m_ColDamage;
            }
            else
            {
                m_DamagePoint.color = m_ColHeal;
                hc = 0 - hc;
            }
            m_DamagePoint.text = hc.ToString();
        }
        else
        {
            m_DamagePlate.gameObject.SetActive(false);
            m_DamagePoint.gameObject.SetActive(false);
        }

        // The breakdown mark is only switched on here, when hc ends at zero or below.
        if (report.hc_after <= 0)
        {
            m_Breakdown.gameObject.SetActive(true);
        }
    }

    public void SetSize(bool wideUnit, bool longUnit)
    {
        // Each stretch adds localScale.y to one axis and moves the object back by half of that.
        // For example, scale (100, 100) at x 0 becomes (200, 100) at x -50. When both flags are
        // set, the long stretch then reads the unchanged y of 100.
        if (wideUnit)
        {
            m_Ms.transform.localPosition -= new Vector3(m_Ms.transform.localScale.y / 2, 0.0f, 0.0f);
            m_Ms.transform.localScale += new Vector3(m_Ms.transform.localScale.y, 0.0f, 0.0f);
            m_Breakdown.transform.localPosition -= new Vector3(m_Breakdown.transform.localScale.y / 2, 0.0f, 0.0f);
            m_Breakdown.transform.localScale += new Vector3(m_Breakdown.transform.localScale.y, 0.0f, 0.0f);
        }
        if (longUnit)
        {
            m_Ms.transform.localPosition -= new Vector3(0.0f, m_Ms.transform.localScale.y / 2, 0.0f);
            m_Ms.transform.localScale += new Vector3(0.0f, m_Ms.transform.localScale.y, 0.0f);
            m_Breakdown.transform.localPosition -= new Vector3(0.0f, m_Breakdown.transform.localScale.y / 2, 0.0f);
            m_Breakdown.transform.localScale += new Vector3(0.0f, m_Breakdown.transform.localScale.y, 0.0f);
        }
    }

}

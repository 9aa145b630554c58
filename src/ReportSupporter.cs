/*
 * Fills one supporter slot with its card texture, level and stamina bar, and does nothing for a
 * null supporter.
 */
using UnityEngine;

public class ReportSupporter : MonoBehaviour
{
    [SerializeField]
    UITexture m_TexSupport;
    [SerializeField]
    UILabel m_TxtLevel;
    [SerializeField]
    UISlider m_SldStamina;

    public void Setup(SSvBattleDetailSupporter supp)
    {
        if( supp != null ) {
            TextureLoader.Set(this.m_TexSupport, TextureUtil.Path.CARD_M_SP, "sp_m_" + supp.supporter_id + ".png");
            this.m_TxtLevel.text = supp.level.ToString();
            // The float cast avoids integer division, and the bar fills against 300. Stamina 150
            // gives 0.5 and a green bar: under 100 is red, under 200 green, and anything else
            // blue.
            this.m_SldStamina.sliderValue = (float)supp.stamina / 300;
            this.m_SldStamina.foreground.GetComponent<UISprite>().color =
                        supp.stamina < 100 ? CardUtils.Red
                    :   supp.stamina < 200 ? CardUtils.Green
                    :   CardUtils.Blue;
        }
    }
}

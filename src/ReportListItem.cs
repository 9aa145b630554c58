/*
 * Fills one row of the report list from a report. Type 1 treats the viewer as the attacker, and
 * any other value as the defender. The row shows the opponent's alliance and name, both nation
 * icons, the total points, the time, the field, the coordinates, the result, and a style for
 * opened or unopened reports. Each branch sets both of its paired objects, so a recycled row can
 * be set up again without stale state.
 */
using System;
using UnityEngine;

/// <summary>
/// 戦闘レポート一覧項目アイテム
/// </summary>
public class ReportListItem : MonoBehaviour
{
    [SerializeField]
    private GameObject m_PanelOn;
    [SerializeField]
    private GameObject m_PanelOff;
    [SerializeField]
    private UISprite m_SprAttack;
    [SerializeField]
    private UISprite m_SprDefence;
    [SerializeField]
    private UISprite m_SprWin;
    [SerializeField]
    private UISprite m_SprLose;

    [SerializeField]
    private UITexture m_TexPlayer;
    [SerializeField]
    private UITexture m_TexEnemy;

    [SerializeField]
    private UILabel m_TxtAlliance;
    [SerializeField]
    private UILabel m_TxtAreaName;
    [SerializeField]
    private UILabel m_TxtArea;
    [SerializeField]
    private UILabel m_TxtDay;
    [SerializeField]
    private UILabel m_TxtPlayer;
    [SerializeField]
    private UILabel m_TxtEnemy;
    [SerializeField]
    private UILabel m_TxtPoint;

    [SerializeField]
    private UIEventListener m_BtnPanel;

    /// <summary>
    /// Light color with RGB 214, 239, 235 and full alpha, applied to text when open_flg is
    /// non-zero.
    /// </summary>
    private Color m_LightBlue = new Color((float)214 / 255, (float)239 / 255, (float)235 / 255, (float)255 / 255);

    public void Setup(SSvBattleDetailReport item, UIEventListener.VoidDelegate OnClickItem)
    {
        // In type 1 the viewer is the attacker, so the opponent shown is the defender. The else
        // branch swaps the two sides.
        if (item.type == 1)
        {
            this.m_SprAttack.gameObject.SetActive(true);
            this.m_SprDefence.gameObject.SetActive(false);
            this.m_TxtAlliance.text = item.battle.defense.alliance_name;
            this.m_TxtEnemy.text = item.battle.defense.user_name;
            this.m_TxtPlayer.text = item.battle.attack.user_name;
            // nation_id is zero-padded to four digits and appended to a fixed prefix. For example,
            // nation_id 12 adds "0012" before ".png".
            TextureLoader.Set(this.m_TexEnemy, TextureUtil.Path.NATION_ICON, ("em_ic_90000" + item.battle.defense.nation_id.ToString("d4") + ".png"));
            TextureLoader.Set(this.m_TexPlayer, TextureUtil.Path.NATION_ICON, ("em_ic_90000" + item.battle.attack.nation_id.ToString("d4") + ".png"));
        }
        else
        {
            this.m_SprAttack.gameObject.SetActive(false);
            this.m_SprDefence.gameObject.SetActive(true);
            this.m_TxtAlliance.text = item.battle.attack.alliance_name;
            this.m_TxtEnemy.text = item.battle.attack.user_name;
            this.m_TxtPlayer.text = item.battle.defense.user_name;
            TextureLoader.Set(this.m_TexEnemy, TextureUtil.Path.NATION_ICON, ("em_ic_90000" + item.battle.attack.nation_id.ToString("d4") + ".png"));
            TextureLoader.Set(this.m_TexPlayer, TextureUtil.Path.NATION_ICON, ("em_ic_90000" + item.battle.defense.nation_id.ToString("d4") + ".png"));
        }
		// Shows the sum of both sides' points. Example: 30 and 45 show "75".
		this.m_TxtPoint.text = (item.battle.attack.point + item.battle.defense.point).ToString();
		// The report is stored on the listener so that the click handler receives it with the row.
		this.m_BtnPanel.parameter = item;
        this.m_BtnPanel.onClick = OnClickItem;
        this.m_TxtDay.text = TimeUtil.Date2String(TimeUtil.GetDateTime(item.report_dt, true), TimeUtil.DATE_TYPE.DATETIME_S);
        this.m_TxtAreaName.text = Localization.instance.Get("WAR_REPORT_LAND_LABEL").Replace("[NAME_01]", item.battle.field_name);
        // The coordinates always come from the defense side's lx and ly, whatever the report type.
        this.m_TxtArea.text = Localization.instance.Get("WAR_REPORT_LAND")
            .Replace("[VALUE_01]", item.battle.defense.lx.ToString())
            .Replace("[VALUE_02]", item.battle.defense.ly.ToString());
        // battle_result 1 shows the win sprite, and any other value shows the lose sprite.
        if (item.battle.battle_result == 1)
        {
            this.m_SprWin.gameObject.SetActive(true);
            this.m_SprLose.gameObject.SetActive(false);
        }
        else
        {
            this.m_SprWin.gameObject.SetActive(false);
            this.m_SprLose.gameObject.SetActive(true);
        }

        // open_flg 0 shows PanelOn with white text. Any other value shows PanelOff with light blue
        // text.
        if(item.open_flg == 0)
        {
            this.m_PanelOn.SetActive(true);
            this.m_PanelOff.SetActive(false);
            this.m_TxtAlliance.color = Color.white;
            this.m_TxtPlayer.color = Color.white;

            this.m_TxtPoint.color = Color.white;
            this.m_TxtDay.color = Color.white;
            this.m_TxtArea.color = Color.white;
        }
        else
        {
            this.m_PanelOn.SetActive(false);
            this.m_PanelOff.SetActive(true);
            this.m_TxtAlliance.color = this.m_LightBlue;
            this.m_TxtPlayer.color = this.m_LightBlue;
            this.m_TxtPoint.color = this.m_LightBlue;
            this.m_TxtDay.color = this.m_LightBlue;
            this.m_TxtArea.color = this.m_LightBlue;
        }
        // The sprite name is set only on the icon made visible above.
        if (item.type == 1)
        {
            this.m_SprAttack.spriteName = "icon_attack_orange";
        }
        else
        {
            this.m_SprDefence.spriteName = "icon_defence_orange";
        }
    }
}

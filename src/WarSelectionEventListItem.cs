/*
 * Fills one event-point reward row. The point name goes into the localized header, the required
 * points are shown, and the obtained and not-yet marks are toggled by is_get. The normal or
 * special panel is chosen by is_special, and the prize list is passed to PrizeView.
 */
using System;
using UnityEngine;

public class WarSelectionEventListItem : MonoBehaviour
{
    [SerializeField]
    private UILabel m_TxtHeader;

    [SerializeField]
    private UILabel m_NeedPoint;

    [SerializeField]
    private GameObject m_YetMark;

    [SerializeField]
    private GameObject m_GetMark;

    [SerializeField]
    private GameObject m_NormalPanel;

    [SerializeField]
    private GameObject m_SpecialPanel;

    [SerializeField]
    private GameObject m_Star;

    [SerializeField]
    private PrizeView m_Prizes;

    public void Setup(SSvEventPointItem item, string point_name)
    {
        m_TxtHeader.text = Localization.instance.Get("WAR_SELECT_EVENT_NEED_POINT").Replace("[NAME_01]", point_name);
        m_NeedPoint.text = item.need_point.ToString();
        // Only is_get equal to 1 counts as obtained; any other value shows the not-yet mark
        // instead of the star and get mark.
        m_Star.SetActive(item.is_get == 1 ? true : false);
        m_GetMark.SetActive(item.is_get == 1 ? true : false);
        m_YetMark.SetActive(item.is_get == 1 ? false : true);
        m_NormalPanel.SetActive(item.is_special == 1 ? false : true);
        m_SpecialPanel.SetActive(item.is_special == 1 ? true : false);
        m_Prizes.Setup(item.prize);
    }
}

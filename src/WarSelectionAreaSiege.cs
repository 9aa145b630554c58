/*
 * Shows which nation is besieging an area: Awake hides everything, and SetupAreaSiege, given a
 * non-zero nation ID, shows the panel, tints it, picks a plate sprite and loads the nation icon.
 */
using UnityEngine;

public class WarSelectionAreaSiege : MonoBehaviour
{
    [SerializeField]
    private GameObject m_MainPanel;

    [SerializeField]
    private UITexture m_SiegeNation;

    [SerializeField]
    private UISprite m_SiegePlate;

    [SerializeField]
    private NationColored m_NationColor;
    
    private void Awake()
    {
        m_MainPanel.SetActive(false);
        m_SiegeNation.gameObject.SetActive(false);
        m_SiegePlate.gameObject.SetActive(false);
    }

    public void SetupAreaSiege(SSvWarSelectionAreaSiegeList areaList)
    {
        int nationID = areaList.nation_id;
        // Nation ID 0 leaves everything hidden.
        if(nationID == 0)
        {
            return;
        }

        m_MainPanel.SetActive(true);
        m_SiegeNation.gameObject.SetActive(true);
        m_SiegePlate.gameObject.SetActive(true);

        // Color the struct of plate
        m_NationColor.SetColor(nationID);

        // IDs without a case keep the current plate sprite.
        switch(nationID)
        {
            case 1010:
                m_SiegePlate.spriteName = "slc_plate_nation_efsf";
                break;
            case 1020:
                m_SiegePlate.spriteName = "slc_plate_nation_zeon";
                break;
            case 1030:
                m_SiegePlate.spriteName = "slc_plate_nation_omni";
                break;
            case 1040:
                m_SiegePlate.spriteName = "slc_plate_nation_zaft";
                break;
            default :break;
        }

        // The icon file name appends the ID, e.g. 1010 gives em_ic_900001010.png.
        TextureLoader.Set(m_SiegeNation, TextureUtil.Path.NATION_ICON, "em_ic_90000" + nationID.ToString() + ".png");
    }
}

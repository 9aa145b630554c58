/*
 * Shows one of several button layouts for choosing between a land, an enemy and a report.
 * SelectType and LandType must be set before Start, which activates only the layout matching
 * SelectType, labels every land button for the land type, and wires every button in each array to
 * its callback. The callbacks are read at click time, so they can be assigned later.
 */
using UnityEngine;

public class FieldmapDialogSelectFleetOrNPC : MonoBehaviour
{
    public enum SELECT_TYPE
    {
        NONE = -1,
        LAND_OR_NPC,            // 拠点または敵（拠点または守護者）
        LAND_OR_REPORT,         // 拠点または報告書
        NPC_OR_REPORT,          // 敵または報告書
        LAND_OR_NPC_OR_REPORT,  // 拠点、敵、報告書
        MAX
    }

    public enum LAND_TYPE
    {
        NONE = -1,
        FLEET,      // 艦隊拠点
        BASE,       // 防衛ベース
        TOWER,      // 防衛タワー
        TOWER_IMP,  // フレイヤタワー
    }

    public GameObject[] m_SelectTypeObjects;
    public UIEventListener[] m_EventListener_BtnLand;
    public UIEventListener[] m_EventListener_BtnNPC;
    public UIEventListener[] m_EventListener_BtnReport;
    public UILabel[] m_TextFleetButton;

    public SELECT_TYPE SelectType {get;set;}
    public LAND_TYPE LandType { get; set; }

    public System.Action LandButtonCallback { get; set; }
    public System.Action NPCButtonCallback { get; set; }
    public System.Action ReportButtonCallback { get; set; }

    // Use this for initialization
    void Start()
    {
        // m_SelectTypeObjects needs at least MAX (4) entries. A SelectType of NONE leaves every
        // layout hidden.
        for(int i = 0; i < (int)SELECT_TYPE.MAX; i++)
            m_SelectTypeObjects[i].SetActive(i == (int)SelectType);

        string key;
        switch(LandType)
        {
        // NONE and any unlisted value fall into default and use the fleet label.
        case LAND_TYPE.FLEET:
        default:	key = "BATTLEFIELD_BUTTON_SELECT_FLEET";      break;
        case LAND_TYPE.BASE:	key = "BATTLEFIELD_BUTTON_SELECT_BASE";       break;
        case LAND_TYPE.TOWER:	key = "BATTLEFIELD_BUTTON_SELECT_TOWER";      break;
        case LAND_TYPE.TOWER_IMP:	key = "BATTLEFIELD_BUTTON_SELECT_TOWER_IMP";  break;
        }
        foreach(var label in m_TextFleetButton)
            label.text = Localization.instance.Get(key);

        // Every land button in every layout shares one handler, so the callback cannot tell which
        // layout was clicked.
        foreach(var button in m_EventListener_BtnLand)
            button.onClick += (GameObject go) =>
                {
                    if(LandButtonCallback != null)
                        LandButtonCallback();
                };
        foreach(var button in m_EventListener_BtnNPC)
            button.onClick += (GameObject go) =>
                {
                    if(NPCButtonCallback != null)
                        NPCButtonCallback();
                };
        foreach(var button in m_EventListener_BtnReport)
            button.onClick += (GameObject go) =>
                {
                    if(ReportButtonCallback != null)
                        ReportButtonCallback();
                };
    }
}

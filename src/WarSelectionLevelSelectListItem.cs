/*
 * One schedule row in the level select window. It shows the entry and battle time ranges, the busy
 * text, the alliance member count for the player's nation, and a status badge chosen by
 * view_state. The select button carries the schedule and opens the rule window, hiding the level
 * select window until the rule window's closed action brings it back.
 */
using System;
using UnityEngine;

public class WarSelectionLevelSelectListItem : MonoBehaviour
{
    [SerializeField]
    private UILabel m_TxtEntryTime;

    [SerializeField]
    private UILabel m_TxtBattleTime;

    [SerializeField]
    private UILabel m_TxtJoinStatus;

    [SerializeField]
    private UILabel m_TxtAllianceMember;

    [SerializeField]
    private GameObject m_ObjSelect;



    [SerializeField]
    private GameObject m_ObjStatus;

    [SerializeField]
    private UILabel m_TxtSatus;

    [SerializeField]
    private UISprite m_SprSatus;

    public void Setup(SSvWarSelectionLevelSelectSchedule sche)
    {
        // Stays 0 when the player's nation is not in the list, so the first entry's member count
        // is shown instead.
        int nationIndex = 0;

        // 自国のエントリー情報を取得
        for (int i = 0, max = sche.entry_nation_list.Length; i < max; ++i)
        {
            if (sche.entry_nation_list[i].nation_id == PlayerContext.nationID)
            {
                nationIndex = i;
                break;
            }
        }

        this.m_TxtEntryTime.text = Localization.instance.Get("WAR_SELECT_TIME_FORMAT").Replace("[TIME_01]", TimeUtil.Date2String(TimeUtil.GetDateTime(sche.entry_begin_dt, true), TimeUtil.DATE_TYPE.TIME)).Replace("[TIME_02]", TimeUtil.Date2String(TimeUtil.GetDateTime(sche.entry_end_dt, true), TimeUtil.DATE_TYPE.TIME));
        this.m_TxtBattleTime.text = Localization.instance.Get("WAR_SELECT_TIME_FORMAT").Replace("[TIME_01]", TimeUtil.Date2String(TimeUtil.GetDateTime(sche.battle_begin_dt, true), TimeUtil.DATE_TYPE.TIME)).Replace("[TIME_02]", TimeUtil.Date2String(TimeUtil.GetDateTime(sche.battle_end_dt, true), TimeUtil.DATE_TYPE.TIME));
        this.m_TxtJoinStatus.text = sche.busy_state;
        this.m_TxtAllianceMember.text = Localization.instance.Get("WAR_SELECT_MEMBER_NUM").Replace("[VALUE_01]", sche.entry_nation_list[nationIndex].entry_alla_num.ToString());

        this.m_ObjSelect.SetActive(true);
        // The schedule is kept on the listener so onClickSelect can read it back from the clicked
        // object.
        this.m_ObjSelect.GetComponent<UIEventListener>().parameter = sche;
        this.m_ObjSelect.GetComponent<UIEventListener>().onClick = onClickSelect;

        // View states 4 and 5 show the war sprite, 3 the receipt sprite and 2 the accepting
        // sprite; any other state hides the badge.
        if (sche.view_state == 5 || sche.view_state == 4)
        {
            this.m_ObjStatus.SetActive(true);
            this.m_SprSatus.spriteName = "spr_war";
            this.m_TxtSatus.text = Localization.instance.Get("WAR_SELECT_WAR_TIME_01");
        }
        else if (sche.view_state == 3)
        {
            this.m_ObjStatus.SetActive(true);
            this.m_SprSatus.spriteName = "spr_war_receipt";
            this.m_TxtSatus.text = Localization.instance.Get("WAR_SELECT_WAR_TIME_02_END");
        }
        else if (sche.view_state == 2)
        {
            this.m_ObjStatus.SetActive(true);
            this.m_SprSatus.spriteName = "spr_war_accepting";
            this.m_TxtSatus.text = Localization.instance.Get("WAR_SELECT_WAR_TIME_02");
        }
        else
        {
            this.m_ObjStatus.SetActive(false);
        }
    }

    private void onClickSelect(GameObject go)
    {
        // A missing or mistyped parameter makes the click do nothing.
        SSvWarSelectionLevelSelectSchedule sche = go.GetComponent<UIEventListener>().parameter as SSvWarSelectionLevelSelectSchedule;
        if (sche == null) return;

        // Input on the level select window is disabled before it is hidden. The closed action
        // reverses both steps, but only if the window singleton still exists.
        SystemFunction.DisableEvents(SingletonBase<WarSelectionLevelSelectWindow>.Instance.gameObject, true);

        Action closed_action = () =>
        {
            if(SingletonBase<WarSelectionLevelSelectWindow>.Instance != null)
            {
                SingletonBase<WarSelectionLevelSelectWindow>.Instance.gameObject.SetActive(true);
                SystemFunction.EnableEvents(SingletonBase<WarSelectionLevelSelectWindow>.Instance.gameObject, true);
            }
        };
        SingletonBase<WarSelectionLevelSelectWindow>.Instance.gameObject.SetActive(false);
        // The rule window receives closed_action as the step that restores the level select
        // window.
        WarSelectionRule.Create(sche, closed_action);
    }
}

/*
 * Owns the sortie area picker window as a singleton and moves it between its two panels through
 * the Ok and Cancel buttons. Awake loads the panel prefab and wires the buttons; Initialize hands
 * the schedule to the view and opens the window. Ok on the main panel turns the ticked checkbox
 * into a direction and moves to the sub panel. Ok on the sub panel asks for confirmation, then
 * sends a daily or sortie area request and switches to the field map when it answers. Cancel
 * closes from the main panel and steps back from the sub panel.
 */
using System;
using UnityEngine;

public class WarSelectionAreaSelectorWindow : SingletonBase<WarSelectionAreaSelectorWindow>
{
    private WarSelectionDataModel m_DataModel;

    /// <summary>
    /// Caller's callback run when the window closes by cancel or through its own controls; cleared
    /// before a successful request closes the window, so it is not run then.
    /// </summary>
    private Action m_CloseAction;
    
    private WarSelectionAreaSelectorView m_View;

    private WindowBase m_WindowBase;

    /// <summary>
    /// Blocks Ok and Cancel while set; callWhenFinished clears it.
    /// </summary>
    private bool isTween = false;

    public void Initialize(SSvWarSelectionLevelSelectSchedule schedule, WarSelectionDataModel dataModel, Action closeAction)
    {
        m_DataModel = dataModel;
        m_CloseAction = closeAction;

        m_View.Initialize(schedule, dataModel);

        // Closing the window through its own controls goes to close, which runs the callback and
        // removes the scene.
        m_WindowBase.ClosedDelegate = close;
        m_WindowBase.Open();
    }
    
    protected override void OnSingletonAwake()
    {
        UIManager.BeginGroup("war_selection_area_selector_window");
        UIManager.InstantiatePanel("Assets/Resources/Prefabs/WarSelection/AreaSelector/panel_main", "ui_fore", "panel_main");
        WindowUtility.SetupEventListener("panel_main/window/btn_ok", onClickOk);
        WindowUtility.SetupEventListener("panel_main/window/btn_cancel", onClickCancel);
        // The view is taken from the instantiated panel so the button handlers can reach its
        // panels and checkboxes.
        WindowUtility.GetGameObject("panel_main", (go) =>
        {
            m_View = go.GetComponent<WarSelectionAreaSelectorView>();
        });
        m_WindowBase = m_View.GetComponentInChildren<WindowBase>();
        UIManager.EndGroup();
    }

    protected override void OnSingletonDestroy()
    {
        UIManager.ClearGroup("war_selection_flag");
        UIManager.ClearGroup("war_selection_area_selector_window");
    }
    
    private void onClickOk(GameObject go)
    {
        if (isTween)
        {
            return;
        }
        if (m_View.m_PanelMain.activeSelf)
        {
            // get direction selected
            SeManager.PlaySE(87);

            // Direction is reset to -1, then set from the first ticked checkbox in child order,
            // with NE, NW, SE and SW giving 0 to 3.
            m_View.Direction = -1;
            UICheckbox[] checkRoot = m_View.m_CkbRoot.GetComponentsInChildren<UICheckbox>();
            foreach (var check in checkRoot)
            {
                if (check.isChecked)
                {
                    if (check.Equals(m_View.m_ChkNE))
                    {
                        m_View.Direction = 0;
                    }
                    else if (check.Equals(m_View.m_ChkNW))
                    {
                        m_View.Direction = 1;
                    }
                    else if (check.Equals(m_View.m_ChkSE))
                    {
                        m_View.Direction = 2;
                    }
                    else if (check.Equals(m_View.m_ChkSW))
                    {
                        m_View.Direction = 3;
                    }
                    break;
                }
            }

            // if direction is not selected, can't go ahead
            if (m_View.Direction < 0)
            {
                // With no direction ticked, each flash child whose alpha tween is idle is replayed
                // from the start, and the main panel stays up.
                foreach (Transform t in m_View.m_Flash.transform)
                {
                    if (t.GetComponent<TweenAlpha>().enabled == false)
                    {
                        t.GetComponent<TweenAlpha>().Reset();
                        t.GetComponent<TweenAlpha>().Play(true);
                        t.GetComponent<TweenScale>().Reset();
                        t.GetComponent<TweenScale>().Play(true);
                    }
                }
                return;    
            }

            // Setup builds the sub panel while the main panel is still up; callWhenFinished then
            // swaps the panels.
            isTween = true;
            m_View.Setup();
            callWhenFinished();
        }
        else if (m_View.m_PanelSub.activeSelf)
        {
            SSvWarSelectionBattleScheduleBattleArea area = m_View.SelectedBattleArea; // focus info
            if (area != null)
            {
                // A full area is refused here even if Ok was enabled.
                if (area.player_limit <= area.total_all)
                {
                    return;
                }

                // Runs when the dialog is confirmed; a request already in flight makes it return
                // without sending another.
                Action outrange = () =>
                {

                    if (m_DataModel.IsConnecting)
                    {
                        return;
                    }

                    // Both success callbacks store the returned schedule, drop the close callback,
                    // close the window and load the field map.
                    Action<BattleStartPosAreaSelectResponse> cb = (BattleStartPosAreaSelectResponse response) =>
                    {
                        PlayerContext.warInfo = response.battle_sche_info;
                        m_CloseAction = null;
                        m_WindowBase.Close();
                        SceneManager.RemoveScene("war_selection_versus_window");
                        SceneManager.ChangeScene("fieldmap", SceneManager.Type.Object, true, FieldUtil.GetSceneArgs(-1));
                        SystemFunction.ClearEvents(m_View.gameObject);
                    };

                    Action<BattleDailyBeginResponse> daily_cb = (BattleDailyBeginResponse response) =>
                    {
                        PlayerContext.warInfo = response.battle_sche_info;
                        m_CloseAction = null;
                        m_WindowBase.Close();
                        SceneManager.RemoveScene("war_selection_versus_window");
                        SceneManager.ChangeScene("fieldmap", SceneManager.Type.Object, true, FieldUtil.GetSceneArgs(-1));
                        SystemFunction.ClearEvents(m_View.gameObject);
                    };

                    SSvWarSelectionBattleScheduleBeginInfo beginInfo = m_View.SelectedBeginInfo;
                    int battleID = beginInfo.battle_id;
                    int areaID = area.area_id;
                    Action finallyAction = () =>
                    {
                        SystemFunction.EnableEvents(m_View.gameObject);
                    };
                    // A null SelectedBattle means the view was set up for the daily battle, so the
                    // daily request is sent; otherwise the sortie request.
                    if (null == m_View.SelectedBattle)
                    {
                        m_DataModel.DailyDecideArea(battleID, areaID, daily_cb, finallyAction);
                    }
                    else
                    {
                        m_DataModel.DecideArea(battleID, areaID, cb, finallyAction);
                    }
                    
                    // View input stays off until finallyAction turns it back on.
                    SystemFunction.DisableEvents(m_View.gameObject, true);
                };

                string directionName = string.Empty;
                switch (m_View.Direction)
                {
                    case 0:
                        directionName = Localization.instance.Get("WAR_SELECT_NORTH_EAST");
                        break;
                    case 1:
                        directionName = Localization.instance.Get("WAR_SELECT_NORTH_WEST");
                        break;
                    case 2:
                        directionName = Localization.instance.Get("WAR_SELECT_SOUTH_EAST");
                        break;
                    case 3:
                        directionName = Localization.instance.Get("WAR_SELECT_SOUTH_WEST");
                        break;
                    default:
                        directionName = string.Empty;
                        break;
                }

                // The area text fills [AREA_01] with the direction name and [VALUE_01] and
                // [VALUE_02] with dir_x and dir_y; that result then fills [AREA_01] in the
                // confirmation text.
                string msg = Localization.instance.Get("WAR_SELECT_SORTIE_CONFIRMATION").Replace("[AREA_01]", Localization.instance.Get("WAR_SELECT_SORTIE_AREA").Replace("[AREA_01]", directionName).Replace("[VALUE_01]",area.dir_x.ToString()).Replace("[VALUE_02]", area.dir_y.ToString()));

                ConfirmDialog.Open(msg, "overlay", null, null, null, outrange, null);
            }
        }
    }

    private void onClickCancel(GameObject go)
    {
        // Ok is re-enabled on every cancel, even while isTween blocks the rest.
        m_View.m_BtnOk.isEnabled = true;
        if (isTween)
        {
            return;
        }
        if (m_View.m_PanelMain.activeSelf)
        {
            if (m_CloseAction != null)
            {
                m_CloseAction();
            }
            
            SceneManager.RemoveScene("war_selection_area_selector_window");
        }
        else if (m_View.m_PanelSub.activeSelf)
        {
            callWhenFinished();
        }
    }

    /// <summary>
    /// Clears isTween and shows whichever panel is hidden; if neither is active nothing changes.
    /// </summary>
    private void callWhenFinished()
    {
        isTween = false;
        if(m_View.m_PanelMain.activeSelf)
        {
            m_View.m_PanelMain.SetActive(false);
            m_View.m_PanelSub.SetActive(true);
        }
        else if(m_View.m_PanelSub.activeSelf)
        {
            m_View.m_PanelSub.SetActive(false);
            m_View.m_PanelMain.SetActive(true);
        }
    }

    private void close(WindowBase window)
    {
        if (m_CloseAction != null)
        {
            m_CloseAction();
        }
        SceneManager.RemoveScene("war_selection_area_selector_window");
    }
}

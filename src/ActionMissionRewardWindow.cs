/*
 * Shows a reward window that lists mobile suit, pilot and supporter cards in a card selector
 * scroll view, with a message and an OK button. OnSingletonAwake builds the panel and finds the
 * view, scroll view and window; Initialize must be called after that to fill the cards and open
 * the window. Each card is a CardParam that binds one item and its whole array to the matching
 * createCard and showDetail overloads. Closing runs the close callback and removes the window's
 * scene, and pressing OK then also runs the OK callback.
 */
using System;
using System.Collections.Generic;

public class ActionMissionRewardWindow : SingletonBase<ActionMissionRewardWindow>
{
    private System.Action m_OkAction;
    private System.Action m_CloseAction;
    private ActionMissionRewardView m_View;
    private List<CardSelectorCard.CardParam> m_CardParamList;
    private CardSelectorScrollViewController m_Controller;
    private CardSelectorScrollView m_ScrollView;
    private WindowBase m_WindowBase;

    public void Initialize(SSvMobileSuit[] mobileSuitArray, SSvPilot[] pilotArray, SSvSupporter[] supporterArray, string message, System.Action okAction, System.Action closeAction)
    {
        m_OkAction = okAction;
        m_CloseAction = closeAction;

        m_View.Initialize(message);

        // Cards are listed with mobile suits first, then pilots, then supporters. A null array
        // simply adds no cards.
        m_CardParamList = new List<CardSelectorCard.CardParam>();

        if (mobileSuitArray != null)
        {
            foreach (var mobileSuit in mobileSuitArray)
            {
                // Sets recovery_time to zero on the caller's own objects before they are shown.
                mobileSuit.recovery_time = 0;

                // Each param keeps the whole source array so the detail window can be opened on
                // this item within its siblings.
                m_CardParamList.Add(new CardParam<SSvMobileSuit>(mobileSuit, mobileSuitArray, createCard, showDetail));
            }
        }

        if (pilotArray != null)
        {
            foreach (var pilot in pilotArray)
            {
                m_CardParamList.Add(new CardParam<SSvPilot>(pilot, pilotArray, createCard, showDetail));
            }
        }

        if (supporterArray != null)
        {
            foreach (var supporter in supporterArray)
            {
                m_CardParamList.Add(new CardParam<SSvSupporter>(supporter, supporterArray, createCard, showDetail));
            }
        }

        m_Controller = new CardSelectorScrollViewController();
        m_Controller.Setup(m_CardParamList, m_ScrollView);

        // Assigned with =, which replaces any earlier close handler; onClickOk later adds to it.
        m_WindowBase.ClosedDelegate = close;
        m_WindowBase.Open();
    }

    protected override void OnSingletonAwake()
    {
        // The group name matches the ClearGroup call in OnSingletonDestroy.
        UIManager.BeginGroup("action_mission_reward_window");
        UIManager.InstantiatePanel("Assets/Resources/Prefabs/ActionUI/MissionReward/panel_main", "ui_fore", "panel_main");
        WindowUtility.SetupEventListener("panel_main/window/btn_ok", onClickOk);
        WindowUtility.GetGameObject("panel_main", (go) => { m_View = go.GetComponent<ActionMissionRewardView>(); });
        WindowUtility.GetGameObject("panel_main/window/selector_view", (go) => { m_ScrollView = go.GetComponent<CardSelectorScrollView>(); });
        // m_View must already be set by the GetGameObject callback above when this line runs.
        m_WindowBase = m_View.GetComponentInChildren<WindowBase>();
        UIManager.EndGroup();
    }

    protected override void OnSingletonDestroy()
    {
        // Removes any detail window scene that may have been opened from a card, checking each one
        // before removing it.
        if (SceneManager.IsExistScene("mobile_suit_performance_window"))
        {
            SceneManager.RemoveScene("mobile_suit_performance_window");
        }

        if (SceneManager.IsExistScene("mobile_suit_weapon_window"))
        {
            SceneManager.RemoveScene("mobile_suit_weapon_window");
        }

        if (SceneManager.IsExistScene("mobile_suit_skill_detail_window"))
        {
            SceneManager.RemoveScene("mobile_suit_skill_detail_window");
        }

        if (SceneManager.IsExistScene("mobile_suit_detail_window"))
        {
            SceneManager.RemoveScene("mobile_suit_detail_window");
        }

        if (SceneManager.IsExistScene("pilot_detail_window"))
        {
            SceneManager.RemoveScene("pilot_detail_window");
        }

        if (SceneManager.IsExistScene("supporter_detail_window"))
        {
            SceneManager.RemoveScene("supporter_detail_window");
        }

        UIManager.ClearGroup("action_mission_reward_window");
    }

    /// <summary>
    /// Reuses the slot's first child as the card when there is one, so a recycled slot is refilled
    /// instead of getting another prefab.
    /// </summary>
    private void createCard(SSvMobileSuit ms, UnityEngine.Transform transform)
    {
        UnityEngine.GameObject prefab = null;
        if (transform.childCount > 0)
        {
            prefab = transform.GetChild(0).gameObject;
        }
        else
        {
            prefab = SystemFunction.Instantiate("Assets/Resources/Prefabs/Unit/ms_card", transform);
        }

        if (prefab != null)
        {
            var view = prefab.GetComponent<MSCardView>();
            if (view != null)
            {
                // The dummy stays visible until the texture load callback hides it.
                view.Dummy.SetActive(true);

                Action action = () =>
                {
                    view.Dummy.SetActive(false);
                };

                var mid = ms.mid;
                // The id is zero-padded to nine digits, so mid 123 loads "ms_m_000000123.png".
                TextureLoader.Set(view.Picture, TextureUtil.Path.CARD_M_MS, string.Format("ms_m_{0:000000000}.png", mid), action);

                var data = DataContext.GetMobileSuitBaseData(mid);
                view.Cost = data.cost;
                view.Lv = ms.lv;
                view.HP = ms.cur_hp;
                // Stamina is scaled against 300 and coloured by band. For example, 150 gives a
                // half gauge in green; below 100 is red, and 200 or more is blue.
                view.Gauge = ms.stamina / 300.0f;
                view.GaugeFore.color = (ms.stamina < 100) ? CardUtils.Red : ((ms.stamina < 200) ? CardUtils.Green : CardUtils.Blue);
            }
        }
    }

    private void createCard(SSvPilot pilot, UnityEngine.Transform transform)
    {
        UnityEngine.GameObject prefab = null;
        if (transform.childCount > 0)
        {
            prefab = transform.GetChild(0).gameObject;
        }
        else
        {
            prefab = SystemFunction.Instantiate("Assets/Resources/Prefabs/Unit/pilot_card", transform);
        }

        if (prefab != null)
        {
            var view = prefab.GetComponent<PilotCardView>();
            if (view != null)
            {
                view.Dummy.SetActive(true);

                Action action = () =>
                {
                    view.Dummy.SetActive(false);
                };

                var pid = pilot.pid;
                TextureLoader.Set(view.Picture, TextureUtil.Path.CARD_M_PL, string.Format("pl_m_{0:000000000}.png", pid), action);

                // Pilot cards show a fixed level 1 and a full blue gauge; the pilot data is used
                // only for the picture.
                view.Lv = 1;
                view.Gauge = 1.0f;
                view.GaugeFore.color = CardUtils.Blue;
            }
        }
    }

    private void createCard(SSvSupporter supporter, UnityEngine.Transform transform)
    {
        UnityEngine.GameObject prefab = null;
        if (transform.childCount > 0)
        {
            prefab = transform.GetChild(0).gameObject;
        }
        else
        {
            prefab = SystemFunction.Instantiate("Assets/Resources/Prefabs/Unit/support_card", transform);
        }

        if (prefab != null)
        {
            var view = prefab.GetComponent<SupportCardView>();
            if (view != null)
            {
                view.Dummy.SetActive(true);

                Action action = () =>
                {
                    view.Dummy.SetActive(false);
                };

                // Supporter cards get only a picture, with no level or gauge.
                var sid = supporter.sid;
                TextureLoader.Set(view.Picture, TextureUtil.Path.CARD_M_SP, string.Format("sp_m_{0:000000000}.png", sid), action);
            }
        }
    }

    /// <summary>
    /// Hides the reward view while the detail window is open. The closed callback shows the view
    /// again and resets its buttons.
    /// </summary>
    private void showDetail(SSvMobileSuit ms, SSvMobileSuit[] msArray)
    {
        m_View.gameObject.SetActive(false);

        System.Action closed = () =>
        {
            m_View.gameObject.SetActive(true);

            WindowUtility.ResetButton(m_View.gameObject);
        };

        // The start index is the first entry with the same mid; FindIndex returns -1 when nothing
        // matches.
        var index = System.Array.FindIndex<SSvMobileSuit>(msArray, (t) => { return t.mid == ms.mid; });
        var window = CardUtils.ShowMSSimpleDetail(msArray, index, false, closed);
    }

    private void showDetail(SSvPilot pilot, SSvPilot[] pilotArray)
    {
        m_View.gameObject.SetActive(false);

        System.Action closed = () =>
        {
            m_View.gameObject.SetActive(true);

            WindowUtility.ResetButton(m_View.gameObject);
        };

        var index = System.Array.FindIndex<SSvPilot>(pilotArray, (t) => { return t.pid == pilot.pid; });
        var window = CardUtils.ShowPilotSimpleDetail(pilotArray, index, false, closed);
    }

    private void showDetail(SSvSupporter supporter, SSvSupporter[] supporterArray)
    {
        m_View.gameObject.SetActive(false);

        System.Action closed = () =>
        {
            m_View.gameObject.SetActive(true);

            WindowUtility.ResetButton(m_View.gameObject);
        };

        var index = System.Array.FindIndex<SSvSupporter>(supporterArray, (t) => { return t.sid == supporter.sid; });
        var window = CardUtils.ShowSupportSimpleDetail(supporterArray, index, false, closed);
    }

    private void onClickOk(UnityEngine.GameObject go)
    {
        SystemFunction.DisableEvents(m_View.gameObject);

        Action<WindowBase> closed = (window) =>
        {
            if (m_OkAction != null)
            {
                m_OkAction();
            }
        };

        // Added with += after close was assigned in Initialize. Multicast delegates run in the
        // order they were added, so close runs first and the OK callback runs after it.
        m_WindowBase.ClosedDelegate += closed;
        m_WindowBase.Close();
    }

    /// <summary>
    /// Set as the window's ClosedDelegate in Initialize. It calls the close callback and then
    /// removes this window's scene.
    /// </summary>
    private void close(WindowBase window)
    {
        if (m_CloseAction != null)
        {
            m_CloseAction();
        }

        SceneManager.RemoveScene("action_mission_reward_window");
    }

    /// <summary>
    /// Adapts one item of type Type to the selector's CardParam. CreateCrad and ShowDetail forward
    /// to the stored callbacks and do nothing when a callback is null. The createCard and
    /// showDetail method groups passed in resolve to the overload for Type.
    /// </summary>
    private class CardParam<Type> : CardSelectorCard.CardParam where Type : class
    {
        private Type m_Card;
        private Type[] m_CardArray;
        private Action<Type, UnityEngine.Transform> m_CreateCradAction;
        private Action<Type, Type[]> m_ShowDetailAction;

        public CardParam(Type card, Type[] cardArray, Action<Type, UnityEngine.Transform> createCradAction, Action<Type, Type[]> showDetailAction)
        {
            m_Card = card;
            m_CardArray = cardArray;
            m_CreateCradAction = createCradAction;
            m_ShowDetailAction = showDetailAction;
        }

        public override void CreateCrad(UnityEngine.Transform transform)
        {
            if (m_CreateCradAction != null)
            {
                m_CreateCradAction(m_Card, transform);
            }
        }

        public override void ShowDetail()
        {
            if (m_ShowDetailAction != null)
            {
                m_ShowDetailAction(m_Card, m_CardArray);
            }
        }
    }
}

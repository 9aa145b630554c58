/*
 * Shows a window for renaming a unit and choosing whether it is shown, then sends both values to
 * the data model. Open creates the window prefab on the foreground layer inside a named UIManager
 * group. Set fills the name and checkboxes from the unit and wires every button and window
 * callback. The group is cleared both when the window closes and when the object is destroyed.
 * While an update request is pending, events, the checkboxes and the window are locked; they are
 * released again only if the request fails.
 */
using System;
using UnityEngine;

public class UnitComposeNameWindow : MonoBehaviour
{
    private const string k_NAME_WINDOW_GROUP = "unit_name_window";

    [SerializeField] private WindowBase m_Window = null;
    [SerializeField] private UIEventListener m_BtnOk = null;
    [SerializeField] private UIEventListener m_BtnCancel = null;
    [SerializeField] private UIInput m_Input = null;
    [SerializeField] private UICheckbox m_CheckboxOn = null;
    [SerializeField] private UICheckbox m_CheckboxOff = null;
    [SerializeField] private GameObject m_ViweObject = null;

    /// <summary>
    /// Visibility choice sent along with the name; it is set only by whichever of the two
    /// checkboxes becomes checked.
    /// </summary>
    private bool m_View = false;

    /// <summary>
    /// 破棄時
    /// </summary>
    private void OnDestroy()
    {
        UIManager.ClearGroup(k_NAME_WINDOW_GROUP);
    }

    /// <summary>
    /// 開く
    /// </summary>
    public static void Open(UnitComposeDataModel data_model, int unit_idx, Action<bool> del = null)
    {
        UIManager.BeginGroup(k_NAME_WINDOW_GROUP);

        // ウィンドウのプレハブを作成
        UnitComposeNameWindow window = UIManager.Instantiate("Assets/Resources/Prefabs/Unit/name_window.prefab", "ui_fore").GetComponent<UnitComposeNameWindow>();

        // 値をセット
        window.Set(data_model, unit_idx, del);

        UIManager.EndGroup();
    }

    /// <summary>
    /// 値セット
    /// </summary>
    private void Set(UnitComposeDataModel data_model, int unit_idx, Action<bool> del = null)
    {
        // unit may be null. The window then opens with the off checkbox checked and leaves the
        // input text unchanged.
        SSvUnit unit = data_model.GetUnit(unit_idx);

        // 閉じる
        m_Window.CloseButtonDelegate = delegate(GameObject _)
        {
            // 入力受付禁止
            SystemFunction.DisableEvents(gameObject);
        };

        // ウィンドウ開く
        m_Window.OpenedDelegate = delegate(WindowBase window)
        {
        };

        // ウィンドウ閉じる
        m_Window.ClosedDelegate = delegate(WindowBase window)
        {
            // UIManagerからグループを消す
            UIManager.ClearGroup(k_NAME_WINDOW_GROUP);
        };

        // 戦隊名決定
        m_BtnOk.onClick = delegate(GameObject _)
        {
            // イベント無効化
            SystemFunction.DisableEvents(gameObject, true);

            // チェックボックスの入力禁止
            m_CheckboxOn.GetComponent<BoxCollider>().enabled = false;
            m_CheckboxOff.GetComponent<BoxCollider>().enabled = false;

            // ウィンドウ操作禁止
            m_Window.Locked = true;

            // 更新依頼
            data_model.SetUnitName(m_Input.text, unit_idx, m_View, delegate(bool success)
            {
                // On success the window closes and its events are cleared rather than re-enabled.
                // On failure everything locked above is unlocked so the user can retry. In both
                // cases del receives the result after this handling.
                if (success)
                {
                    // ウィンドウ閉じる
                    m_Window.Close();

                    SystemFunction.ClearEvents(gameObject);
                }
                else
                {
                    // イベント有効化
                    SystemFunction.EnableEvents(gameObject, true);

                    // チェックボックスの入力可能
                    m_CheckboxOn.GetComponent<BoxCollider>().enabled = true;
                    m_CheckboxOff.GetComponent<BoxCollider>().enabled = true;

                    // ウィンドウ操作可能
                    m_Window.Locked = false;
                }

                if (del != null)
                    del(success);
            });
        };

        // キャンセル
        m_BtnCancel.onClick = delegate(GameObject _)
        {
            // 入力受付禁止
            SystemFunction.DisableEvents(gameObject);

            // ウィンドウ閉じる
            m_Window.Close();
        };

        // チェックボックスの状態変化時
        m_CheckboxOn.onStateChange = delegate(bool state)
        {
            if (true == state)
            {
                m_View = true;
                m_ViweObject.SetActive(true);
            }
        };
        m_CheckboxOff.onStateChange = delegate(bool state)
        {
            if (true == state)
            {
                m_View = false;
                m_ViweObject.SetActive(false);
            }
        };

        // Checking a box here fires its onStateChange handler assigned above, which sets m_View
        // and the view object to match, so those handlers must be assigned first.
        if (unit == null || unit.view_flag == 0)
        {
            m_CheckboxOff.isChecked = true;
        }
        else
        {
            m_CheckboxOn.isChecked = true;
        }

        if (unit != null)
        {
            m_Input.text = unit.unit_name;
        }
    }
}

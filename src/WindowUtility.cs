/*
 * Static helpers for UI windows: finding objects by name through UIManager and passing them to a
 * callback, attaching click delegates, enabling or colouring buttons with their labels tinted
 * white or gray, and resetting button colours and animations under a root. LockStatus mirrors the
 * GameDef lock constants.
 */
using UnityEngine;
using System;

public class WindowUtility
{
    // 鍵フラグ (is_lock), as GameDef.UNIT_LOCKTYPE_*
    public enum LockStatus
    {
        UNLOCK = GameDef.UNIT_LOCKTYPE_UNLOCKED,
        LOCK = GameDef.UNIT_LOCKTYPE_LOCKED,
    }

    public static void SetupEventListener(string name, UIEventListener.VoidDelegate voidDelegate)
    {
        SetupEventListener(name, voidDelegate, null);
    }

    public static void SetupEventListener(string name, UIEventListener.VoidDelegate voidDelegate, Action<GameObject> getAction)
    {
        Action<GameObject> action = (go) =>
        {
            UIEventListener listener = go.GetComponent<UIEventListener>();
            if (listener != null)
            {
                // Added with +=, so calling this twice for the same name attaches the delegate
                // twice; an object without a UIEventListener gets no click, but getAction still
                // runs.
                listener.onClick += voidDelegate;
            }

            if (getAction != null)
            {
                getAction(go);
            }
        };
        GetGameObject(name, action);
    }

    public static void GetGameObject(string name, Action<GameObject> getAction)
    {
        // If no object is found, getAction is not called and the caller gets no other signal.
        GameObject go = UIManager.GetUIObject(name);
        if (go != null)
        {
            if (getAction != null)
            {
                getAction(go);
            }
        }
    }

    public static void SetButtonStatus(UIButton button, bool enable)
    {
        if (button != null)
        {
            button.isEnabled = enable;
            Color color = enable ? Color.white : Color.gray;
            UILabel[] labels;
            labels = button.GetComponentsInChildren<UILabel>();
            foreach (var label in labels)
            {
                label.color = color;
            }
        }
    }

    public static void SetButtonStatusColor(UIButton button, bool enable)
    {
        if (button != null)
        {
            // Unlike SetButtonStatus, this only updates the colour and leaves isEnabled unchanged.
            button.UpdateColor(enable, false);
            Color color = enable ? Color.white : Color.gray;
            UILabel[] labels;
            labels = button.GetComponentsInChildren<UILabel>();
            foreach (var label in labels)
            {
                label.color = color;
            }
        }
    }

    public static void SetBoxColliderStatus(BoxCollider boxCollider, bool enable)
    {
        if (boxCollider != null)
        {
            boxCollider.enabled = enable;
        }
    }

    public static void ResetButton(GameObject go)
    {
        UIButton[] buttons = go.GetComponentsInChildren<UIButton>();
        if(buttons != null)
        {
            foreach(var button in buttons)
            {
                // Each button's colour is reapplied for its current enabled state.
                button.UpdateColor(button.isEnabled, true);
            }
        }
    }

    public static void ResetButtonPlayAnimation(GameObject go)
    {
        UIButtonPlayAnimation[] buttonAnims = go.GetComponentsInChildren<UIButtonPlayAnimation>();
        if(buttonAnims != null)
        {
            foreach(var button in buttonAnims)
            {
                // Play, then Sample, then Stop puts each target animation at its first frame
                // without leaving it playing.
                button.target.Play();
                button.target.Sample();
                button.target.Stop();
            }
        }
    }
}

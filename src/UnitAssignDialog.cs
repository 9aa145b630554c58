/*
 * Shows a modal, scrolling list of unit assignment items and keeps track of which index is
 * selected. Open builds the prefab and wires the scroll panel's recycle callback through Setup. It
 * then opens the dialog with no close listener and hooks the cancel button to Close. The panel
 * reuses item views: whenever a view moves to a new position, the callback rebinds its index, its
 * selection frame and the caller's content. Loading starts only after the dialog has finished
 * opening.
 */
using System;
using UnityEngine;

/// <summary>
/// 部隊編成一覧ダイアログ
/// </summary>
[RequireComponent(typeof(NGUIScrollPanel))]
public class UnitAssignDialog : ModalDialog
{
    public UIEventListener okEvent;
    public UIEventListener cancelEvent;

    NGUIScrollPanel scrollPanel;
    int currentIndex;

    public int CurrentIndex { get { return currentIndex; } }

    /// <summary>
    /// RequireComponent on the class ensures this GetComponent finds a panel.
    /// </summary>
    void Awake()
    {
        scrollPanel = GetComponent<NGUIScrollPanel>();
    }

    public static UnitAssignDialog Open(string layer, int itemCount, int startIndex, Action<UnitAssignItemView> replaceDelegate)
    {
        UnitAssignDialog component = null;
        string groupName = ModalDialog.GetGroupName();
        UIManager.BeginGroup(groupName);
        component = UIManager.Instantiate("Assets/Resources/Prefabs/Unit/unit_assign.prefab", layer, UIAnchor.Side.Center).GetComponent<UnitAssignDialog>();
        component.Setup(itemCount, startIndex, replaceDelegate);
        component.OpenSelf(groupName, null);
        component.cancelEvent.onClick = delegate(GameObject _)
        {
            component.Close();
        };
        UIManager.EndGroup();
        return component;
    }

    void Setup(int itemCount, int startIndex, Action<UnitAssignItemView> replaceDelegate)
    {
        // 現在の選択番号をセット
        currentIndex = startIndex;

        // ローリングリストのデリゲートをセット
        scrollPanel.ReplaceDelegate = (int src, int dst, GameObject go) =>
        {
            // Positions at or beyond itemCount get no update, so any extra views the panel
            // supplies are left untouched.
            if (dst < itemCount)
            {
                var itemView = go.GetComponent<UnitAssignItemView>();
                if (itemView != null)
                {
                    // A view still at its Awake index of -1 is being bound for the first time. Its
                    // icon is enabled and its click handler attached only then, not on every
                    // recycle.
                    if (itemView.Index == -1)
                    {
                        itemView.Icon.enabled = true;
                        UIEventListener.Get(itemView.gameObject).onClick = OnSelectItem;
                    }
                    itemView.Index = dst;
                    // Selection is recomputed from currentIndex on each rebind, so a recycled view
                    // that showed the frame drops it when it lands on another index.
                    itemView.IsSelected = (currentIndex == dst);
                    if (replaceDelegate != null)
                        replaceDelegate(itemView);
                }
            }
        };

        // ダイアログが開き終わるのを待って、その後でローリングリストを開始する
        onOpened += () =>
        {
            scrollPanel.StartLoad(itemCount, startIndex);
        };
    }

    void OnSelectItem(GameObject go)
    {
        var itemView = go.GetComponent<UnitAssignItemView>();
        // Views with a negative Index have never been bound and are ignored.
        if (itemView != null && itemView.Index >= 0)
        {
            currentIndex = itemView.Index;
            // 表示中のItemViewを走査して、それぞれが指すIndexのインスタンスかどうかで
            // 選択枠の表示・非表示を切り替える
            var views = scrollPanel.ParentTransform.GetComponentsInChildren<UnitAssignItemView>();
            for (int i = 0; i < views.Length; i++)
            {
                views[i].IsSelected = (views[i].Index == currentIndex);
            }
        }
    }
}

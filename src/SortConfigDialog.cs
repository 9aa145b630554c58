/*
 * Opens a modal dialog with one priority row per sortList entry; each entry pairs an index into
 * itemList with an index into orderList. Each set-up row shows its item and order names. Clicking
 * a row opens a SortSettingDialog for that entry, and confirming writes the chosen indices back
 * into the same Tuple object and refreshes the row. The caller's sortList entries are therefore
 * changed in place. Rows with no matching entry are hidden.
 */
using UnityEngine;

//並べ替え設定ダイアログ
public class SortConfigDialog : ModalDialog {
    [System.Serializable]
    public class SortPriority {
        public GameObject root;//パネルが使うと思われる、ボタン全体のGameObject
        public UIButton button;
        public UILabel sortItem;//画面左の項目名
        public UILabel sortOrder;//画面右の昇順/降順表示
    }

    public SortPriority[] priorityList;//優先度ごとの並び替え設定UI
    public UIEventListener okEvent;
    public UIEventListener cancelEvent;
    public System.Action<SortSettingDialog> onOpenSetting;//設定ダイアログ表示時に呼ばれる

    public static SortConfigDialog Open(string layer, string[] itemList, string[] orderList, Tuple<int, int>[] sortList) {
        SortConfigDialog dialog = null;

        // Objects created between BeginGroup and EndGroup are made under this group name, which
        // OpenSelf also receives along with the cancel listener.
        string groupName = GetGroupName();
        UIManager.BeginGroup(groupName);
        {
            string prefab = "Assets/Resources/Prefabs/CardBrowser/sort_config_dialog.prefab";
            dialog = UIManager.Instantiate(prefab, layer, UIAnchor.Side.Center).GetComponent<SortConfigDialog>();
            dialog.transform.localPosition = new Vector3(0.0f, 0.0f, 2.0f);
            dialog.Setup(itemList, orderList, sortList);//itemList----並べ替え設定項目のアイテム達 orderList---昇順/降順    sortList並べ替え現在優先設定項目
            dialog.OpenSelf(groupName, dialog.cancelEvent);
        }
        UIManager.EndGroup();

        return dialog;
    }

    //priorityList["並び順設定ボタンの１つのオブジェクト"]に sortLIst["並び順設定項目"]と setingContainer[昇順/降順設定項目]の名前入れる
    private void Setup(string[] itemList, string[] orderList, Tuple<int, int>[] sortList) {
        // topIndex is shared by both loops, so hiding starts where setup stopped. Example: 3
        // entries and 5 rows set up rows 0 to 2 and hide rows 3 and 4; sortList entries beyond
        // priorityList are ignored.
        int topIndex = 0;

        //並び替え項目が設定されている優先度のボタンを初期化
        for (; topIndex < Mathf.Min(sortList.Length, priorityList.Length); ++topIndex) {
            SortPriority priority = priorityList[topIndex];
            // A row with no button, or with no sort entry, is skipped but still counted, so it is
            // not hidden and keeps whatever text the prefab holds.
            if ((priority == null) || (priority.button == null)) { continue; }
            Tuple<int, int> sort = sortList[topIndex];
            if (sort == null) { continue; }
            //並び順設定項目と昇順降順のUIの入力
            ApplySort2Priority(itemList, orderList, sort, priority);//３番目は並び替え設定決定ボタンを押した後新しく入ったパラメータが入ります
            // The arguments are evaluated now, so the delegate holds this row's entry and flag
            // rather than the shared loop variable. Only row 0 is marked primary.
            UIEventListener.Get(priority.button.gameObject).onClick = CreateSettingDelegate(this, itemList, orderList, sortList[topIndex], priorityList[topIndex], (topIndex == 0));            
        }

        //使わない優先度のボタンは非表示
        for (; topIndex < priorityList.Length; ++topIndex) {
            SortPriority prio = priorityList[topIndex];
            if ((prio == null) || (prio.root == null)) { continue; }
            prio.root.SetActive(false);
        }
    }

    /// <summary>
    /// 並び順設定UIの初期化
    /// </summary>
    /// <param name="itemList">並び替え設定項目</param>
    /// <param name="orderList">昇順/降順</param>
    /// <param name="sort">現在指定している並び替え項目</param>
    /// <param name="priority">サブパネル自体</param>
    private static void ApplySort2Priority(string[] itemList, string[] orderList, Tuple<int, int> sort, SortPriority priority) {
        // Item1 must be a valid index into itemList and Item2 into orderList; for example, (2, 1)
        // shows itemList[2] and orderList[1].
        priority.sortItem.text = itemList[sort.Item1];
        priority.sortOrder.text = orderList[sort.Item2];
    }

    /// <summary>
    /// プライオリティーボタンを押したときのデリゲートを作成
    /// </summary>
    /// <param name="baseDialog">ベースになる並び替え設定ダイアログ</param>
    /// <param name="itemList">並び替え設定項目</param>
    /// <param name="orderList">昇順/降順</param>
    /// <param name="sort">現在指定している並び替え項目</param>
    /// <param name="priority">サブパネル自体</param>
    /// <param name="isPrimary">優先度1のボタンかどうか</param>
    /// <returns>UIEventListener.VoidDelegate</returns>
    private static UIEventListener.VoidDelegate CreateSettingDelegate(SortConfigDialog baseDialog, string[] itemList, string[] orderList, Tuple<int, int> sort, SortPriority priority, bool isPrimary) {
        return (GameObject go) => { //プライオリティーボタンを押したときの処理
            // The setting dialog opens on the layer of the clicked button.
            SortSettingDialog dialog = OnSettingButton(LayerMask.LayerToName(go.layer), itemList, orderList, sort,
                                                        priority, isPrimary);//ここでパネルの作成
            // Only at high shader quality is the base dialog's panel turned off while the setting
            // dialog is open, and turned back on when it closes.
            if (OptionContext.shaderQuality == OptionContext.SHADER_QUALITY.HIGH) {
                UIPanel basePanel = baseDialog.GetComponent<UIPanel>();
                dialog.onOpened += () => {
                    //並び順設定パネルが開いている時に並び替え時設置ボタン類を押せなくします。
                    basePanel.enabled = false;
                };
                dialog.onClose += () => {
                    basePanel.enabled = true;
                };
            }

            if (baseDialog.onOpenSetting != null) {
                baseDialog.onOpenSetting(dialog);//通知 最後に並び替え項目の処理を優先させたいから
            }
        };
    }

    /// <summary>
    /// プライオリティーボタンを押した時に生成されるメソッド（並び替え設定ダイアログのそれぞれのボタンを押した時の処理）
    /// 中で並び替え設定ダイアログを生成してまして
    /// </summary>
    /// <param name="layer"></param>
    /// <param name="itemList">並び替え設定項目</param>
    /// <param name="orderList">昇順/降順</param>
    /// <param name="sort">現在指定している並び替え項目</param>
    /// <param name="priority">サブパネル自体</param>
    /// <param name="isPrimary">優先度1のボタンかどうか</param>
    /// <returns></returns>
    private static SortSettingDialog OnSettingButton(string layer, string[] itemList, string[] orderList, Tuple<int, int> sort, SortPriority priority, bool isPrimary) {
        SortSettingDialog dialog = SortSettingDialog.Open(layer,
                                                          itemList,
                                                          orderList,
                                                          sort,
                                                          isPrimary);

        // Assignment, not +=, replaces any OK handler the setting dialog already had.
        dialog.okEvent.onClick = (GameObject go) => {
            // If a container has no centred object, or that object lacks a SortSettingItem, that
            // half of the entry keeps its old index.
            if (dialog.itemContainer.centeredObject != null) {//並び替え設定項目
                SortSettingItem item = dialog.itemContainer.centeredObject.GetComponent<SortSettingItem>();
                if (item != null) {
                    // sort is the same object held in the caller's sortList, so the new choice is
                    // visible there too.
                    sort.Item1 = item.index;
                }
            }
            if (dialog.orderContainer.centeredObject != null) {//昇順/降順
                SortSettingItem item = dialog.orderContainer.centeredObject.GetComponent<SortSettingItem>();
                if (item != null) {
                    sort.Item2 = item.index;
                }
            }
            ApplySort2Priority(itemList, orderList, sort, priority);
            dialog.Close();
        };
        return dialog;
    }
}

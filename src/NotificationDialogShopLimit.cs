/*
 * Shows a scrollable list of shop items with their end times and lets the user either dismiss it
 * or go to the shop. Setup must supply the items and callbacks before the first Update, because
 * Init runs from Update through m_Proc. Init builds one row per item and wires both buttons. When
 * the window closes, ClosedDelegate is told whether the shop button caused the close, and the
 * dialog removes its own GameObject from the UI manager.
 */
using UnityEngine;

public class NotificationDialogShopLimit : MonoBehaviour
{
    public UIEventListener m_EventListener_BtnOK;
    public UIEventListener m_EventListener_BtnShop;
    public UIDraggablePanel m_DragPanel;
    public UIGrid m_ListGrid;
    public WindowBase m_WindowBase;
    public GameObject m_ListItemPrefab;

    public SSvNotificationShopItemLimit[] Items { get; set; }
    public System.Action ToShopDelegate { get; set; }
    public System.Action<bool>  ClosedDelegate { get; set; }

    private Procedure m_Proc;
    private bool m_toShopFlag;

    void Awake()
    {
    }

    // Use this for initialization
    void Start () 
    {
        // m_toShopFlag is true only when the close came from the shop button; the OK button and
        // any other close report false.
        m_WindowBase.ClosedDelegate += (WindowBase wb) =>
        {
            if (ClosedDelegate != null)
            {
                ClosedDelegate(m_toShopFlag);
            }
            UIManager.RemoveUIObject(gameObject);
        };

        // 初期化処理
        m_Proc = new Procedure(Init);
    }
	
	void Update () 
    {
        m_Proc.Execute();
	}

    void OnDestroy()
    {
    }

    public void Setup(SSvNotificationShopItemLimit[] items, System.Action toShopDelegate, System.Action<bool> closedDelegate)
    {
        Items = items;
        ToShopDelegate = toShopDelegate;
        ClosedDelegate = closedDelegate;
    }


    /// <summary>
    /// 初期化
    /// </summary>
    private void Init()
    {
        foreach(var item in Items)
        {
            // Each row gets its item here. The row fills in its labels in its own Start, so Item
            // must be set before that.
            var newObj = SystemFunction.Instantiate(m_ListItemPrefab, m_ListGrid.transform, null);
            newObj.transform.localScale = Vector3.one;
            var script = newObj.GetComponent<NotificationDialogShopLimitItem>();
            script.Item = item;
        }
        // Reposition lays out the newly created rows, and ResetPosition moves the scroll view back
        // to its start.
        m_ListGrid.Reposition();

        m_DragPanel.ResetPosition();

        m_EventListener_BtnOK.onClick +=
            (go)=>
            {
                m_WindowBase.Close();
            };
        m_EventListener_BtnShop.onClick +=
            (go) =>
            {
                // The shop callback runs before the flag is set and before the window closes.
                if (ToShopDelegate != null)
                {
                    ToShopDelegate();
                }
                // 遷移フラグON
                m_toShopFlag = true;
                m_WindowBase.Close();
            };

        m_toShopFlag = false;
        
        m_Proc.Func = null;
    }

}

/*
 * One row of the shop limit list. In Start it writes the item's name and its end time, converted
 * from server time and formatted as date and time, so Item must be assigned before Start runs.
 */
using UnityEngine;

public class NotificationDialogShopLimitItem : MonoBehaviour
{
    public UILabel m_TextCatalogName;
    public UILabel m_TextTimeLimit;

    public SSvNotificationShopItemLimit Item { get; set; }

    void Awake()
    {
    }

    // Use this for initialization
    void Start () 
    {
        // 表示テキストを設定する
        SetupText();
    }
	
	void Update ()
    {
    }

    void OnDestroy()
    {
    }

    private void SetupText()
    {
        m_TextCatalogName.text = Item.name;
        m_TextTimeLimit.text = TimeUtil.Date2String(TimeUtil.ServerTime2DateTime(Item.end_time), TimeUtil.DATE_TYPE.DATETIME);
    }
}

/*
 * Fills one requirement row with an item name, the amount required and the amount owned.
 */
using UnityEngine;

public class ColonyWindowExpansionConditionItem : MonoBehaviour {

    [SerializeField]
    private UILabel m_LabelItemName;    // 設置するアイテム名
    [SerializeField]
    private UILabel m_LabelItemValue;   // 設置するアイテムの値
    [SerializeField]
    private UILabel m_LabelHaveValue;   // 持っているアイテムの数

    public void Set(string item, int item_value, int have_value)
    {
        m_LabelItemName.text = item;
        m_LabelItemValue.text = item_value.ToString();
        m_LabelHaveValue.text = have_value.ToString();
    }
}

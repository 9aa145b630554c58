using UnityEngine;

/// <summary>
/// 合成设定用的选择项目
/// </summary>
public class SynthSettingItem : MonoBehaviour {
    /// <summary>
    /// Selection entry shared by the type and method lists.
    /// </summary>
    public UILabel label;       // 标签
    /// <summary>
    /// Type position for type items, modeList index for method items.
    /// </summary>
    public int index;           // 数据ID
}

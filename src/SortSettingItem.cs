using UnityEngine;

/// <summary>
/// ソート設定の項目
/// </summary>
public class SortSettingItem : MonoBehaviour {

	public UILabel label;
	/// <summary>
	/// Position in the caller's list, kept even when the row is skipped or shifted.
	/// </summary>
	public int index;
}

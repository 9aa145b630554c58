/*
 * Write-only text setters for one history row: each property copies its string straight into one
 * serialized UILabel, so all four labels have to be assigned on the prefab.
 */
using UnityEngine;

/// <summary>
/// ガシャ履歴の1行: number, pack, date and the prize drawn.
/// </summary>
public class GachaHistoryItemView : MonoBehaviour
{
	[SerializeField]
	private UILabel dispIndex;

	[SerializeField]
	private UILabel dispPackName;

	[SerializeField]
	private UILabel dispDateTime;

	[SerializeField]
	private UILabel dispPrizeName;

	public string Index
	{
		set { dispIndex.text = value; }
	}

	public string PackName
	{
		set { dispPackName.text = value; }
	}

	public string DateTime
	{
		set { dispDateTime.text = value; }
	}

	public string PrizeName
	{
		set { dispPrizeName.text = value; }
	}
}

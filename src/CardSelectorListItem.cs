/*
 * Builds one page of card slots on Awake. Rows times Columns prefab instances are laid out in a
 * grid centred on this transform, each given a trigger collider and this object's layer. GetSlot
 * then hands them out by index.
 */
using UnityEngine;

/// <summary>
/// リストアイテム.
/// </summary>
public class CardSelectorListItem : MonoBehaviour
{
	/// <summary>
	/// パディング.
	/// </summary>
	public int m_Padding;

	/// <summary>
	/// リストカラム数.
	/// </summary>
	public int m_Columns;

	/// <summary>
	/// リスト行数.
	/// </summary>
	public int m_Rows;

	/// <summary>
	/// プレハブのパス.
	/// </summary>
	public string m_Path;

	/// <summary> リストスロットリスト. </summary>
	private CardSelectorCard[] m_CardArray;

	/// <summary> スロット数. </summary>
	public int SlotCount { get { return this.m_CardArray.Length; } }

	/// <summary>
	/// 初期化時の処理を行う
	/// </summary>
	private void Awake()
	{
		this.m_CardArray = new CardSelectorCard[this.m_Rows * this.m_Columns];

		Vector3 size = Vector3.zero;				// スロットのサイズ
		Vector3 firstPosition = Vector3.zero;	// 先頭座標

		int index = 0;
		for (int row = 0; row < this.m_Rows; row++)
		{
			for (int col = 0; col < this.m_Columns; col++)
			{
				// スロットを作る
				var obj = SystemFunction.Instantiate("Assets/Resources/Prefabs/" + this.m_Path, this.transform);
				// A failed instantiate is skipped without advancing index.
				if (obj != null)
				{
					var collider = obj.GetComponent<BoxCollider>();
					if (collider == null)
					{
						collider = obj.AddComponent<BoxCollider>();
					}
					collider.isTrigger = true;
					collider.size = new Vector3(100f, 136f, 1f);

					CardSelectorCard card = obj.GetComponent<CardSelectorCard>();

					// Spacing comes from the first card's Size. With size 100x136, padding 10,
					// three columns and two rows, the first slot sits at (-110, 73); columns step
					// 110 to the right and rows 146 downward.
					if (index == 0)
					{
						// 一個目はサイズ確定
						size = card.Size;
						firstPosition = new Vector3(
							-((size.x + this.m_Padding) * (this.m_Columns - 1) * 0.5f),
							 ((size.y + this.m_Padding) * (this.m_Rows - 1) * 0.5f),
							 0f);
					}

					card.transform.localPosition = new Vector3(
						firstPosition.x + (size.x + this.m_Padding) * col,
						firstPosition.y - (size.y + this.m_Padding) * row,
						0f);

					NGUITools.SetLayer(obj, this.gameObject.layer);

					this.m_CardArray[index++] = card;
				}
			}
		}
	}

	/// <summary>
	/// スロットを取得する
	/// </summary>
	/// <param name="index">要求スロットインデックス.</param>
	/// <returns>要求されたインデックスのスロット.</returns>
	public CardSelectorCard GetSlot(int index)
	{
		// Indices at or beyond SlotCount return null.
		if(index < this.SlotCount){
			return this.m_CardArray[index];
		}

		return null;
	}
}

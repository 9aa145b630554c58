/*
 * One consumable item row in the warehouse list, showing name, price, held count and icon, with a
 * listener for its detail button.
 */
using UnityEngine;


public class WarehouseItemView : MonoBehaviour
{
	[SerializeField] private UILabel dispHasCount;
	[SerializeField] private UILabel dispPrice;
	[SerializeField] private UILabel dispName;
	[SerializeField] private UISprite icon;

	/// <summary>詳細ボタンがタップされたら.</summary>
	public UIEventListener detailEvent;

	public int Index { get; set; }

	void Awake()
	{
		// -1 marks that no list position has been assigned.
		Index = -1;
	}

	public void Setup(string name, int price, int hasCount, int itemId)
	{
		dispName.text = name;
		dispPrice.text = price.ToString();
		dispHasCount.text = hasCount.ToString();
		icon.spriteName = CommonDef.ItemId2SprName(itemId);
	}
}

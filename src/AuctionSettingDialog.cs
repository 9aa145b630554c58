/*
 * Lets the player choose the auction list's card category, sort key, sort order, colour filter and
 * rarity filter. Each choice is stored as a row index into the text-id arrays of the
 * AuctionSetting it is given. The public Card* properties convert between those indexes and enum
 * values, and an unknown index or value falls back to the first row. Each display button opens a
 * SortSettingDialog picker; its OK reads the centred rows back into the indexes and calls
 * UpdateConditions, which copies the converted values into AuctionSetting and refreshes the
 * labels.
 */
using UnityEngine;
using System.Linq;

public class AuctionSettingDialog : MonoBehaviour
{
	public WindowBase WindowBase;
	public UILabel cardTypeLabel;
	public UILabel cardSortLabel;
	public UILabel cardOrderLabel;
	public UILabel cardColorLabel;
	public UILabel cardRarityLabel;
	public UIEventListener okButtonEvent;
	public UIEventListener cancelButtonEvent;
	public UIEventListener displayTypeButtonEvent;
	public UIEventListener displaySortButtonEvent;
	public UIEventListener displayFilterButtonEvent;

	/// <summary>
	/// Invoked by the OK button before the window closes; Cancel closes without calling it.
	/// </summary>
	public System.Action onDialogOK;

	/// <summary>
	/// Row indexes as shown in the pickers; the Card* properties are what map them to and from enum
	/// values.
	/// </summary>
	int cardTypeIndex;
	int cardColorIndex;
	int cardRarityIndex;
	int cardSortIndex;
	int cardOrderIndex;

	/// <summary>
	/// Row 0 is Equip and row 1 is EquipItem; setting any other card type selects row 0, so reading
	/// it back gives Equip.
	/// </summary>
	public int CardType {
		get {
			switch (cardTypeIndex)
			{
				case 0: return (int)MasterDataTable.CardType.Equip;
				case 1: return (int)MasterDataTable.CardType.EquipItem;
				default:
					return (int)MasterDataTable.CardType.Equip;
			}
		}

		set {
			switch (value)
			{
				case (int)MasterDataTable.CardType.Equip:
					cardTypeIndex = 0;
					break;
				case (int)MasterDataTable.CardType.EquipItem:
					cardTypeIndex = 1;
					break;
				default:
					cardTypeIndex = 0;
					break;
			}
		}
	}

	/// <summary>
	/// Rows 0 to 4 are Any, Red, Blue, Green and Yellow; any unlisted value selects Any.
	/// </summary>
	public int CardColor {
		get {
			switch (cardColorIndex)
			{
				case 0: return (int)SortSettingColor.Any;
				case 1: return (int)SortSettingColor.Red;
				case 2: return (int)SortSettingColor.Blue;
				case 3: return (int)SortSettingColor.Green;
				case 4: return (int)SortSettingColor.Yellow;
				default:
					return (int)SortSettingColor.Any;
			}
		}

		set {
			switch (value)
			{
				case (int)SortSettingColor.Any:
					cardColorIndex = 0;
					break;
				case (int)SortSettingColor.Red:
					cardColorIndex = 1;
					break;
				case (int)SortSettingColor.Blue:
					cardColorIndex = 2;
					break;
				case (int)SortSettingColor.Green:
					cardColorIndex = 3;
					break;
				case (int)SortSettingColor.Yellow:
					cardColorIndex = 4;
					break;
				default:
					cardColorIndex = 0;
					break;
			}
		}
	}

	/// <summary>
	/// Rows run from Any through SSSR, SSR, SR and R to N; any unlisted value selects Any.
	/// </summary>
	public int CardRarity {
		get {
			switch (cardRarityIndex)
			{
				case 0: return (int)SortSettingRarity.Any;
				case 1: return (int)SortSettingRarity.SSSR;
				case 2: return (int)SortSettingRarity.SSR;
				case 3: return (int)SortSettingRarity.SR;
				case 4: return (int)SortSettingRarity.R;
				case 5: return (int)SortSettingRarity.N;
				default:
					return (int)SortSettingRarity.Any;
			}
		}

		set {
			switch (value)
			{
				case (int)SortSettingRarity.Any:
					cardRarityIndex = 0;
					break;
				case (int)SortSettingRarity.SSSR:
					cardRarityIndex = 1;
					break;
				case (int)SortSettingRarity.SSR:
					cardRarityIndex = 2;
					break;
				case (int)SortSettingRarity.SR:
					cardRarityIndex = 3;
					break;
				case (int)SortSettingRarity.R:
					cardRarityIndex = 4;
					break;
				case (int)SortSettingRarity.N:
					cardRarityIndex = 5;
					break;
				default:
					cardRarityIndex = 0;
					break;
			}
		}
	}

	/// <summary>
	/// The rows depend on the card type: Equip has 13 rows, including RaidBuff and AdventPeriod,
	/// and EquipItem has 11 rows without them, so one index can name different keys. For example,
	/// index 8 reads RaidBuff for Equip but DateData for EquipItem, and index 11 under EquipItem
	/// falls back to Cost.
	/// </summary>
	public int CardSort {
		get {
			if (CardType == (int)MasterDataTable.CardType.Equip)
			{
				switch (cardSortIndex)
				{
					case 0:
						return (int)SortSettingEquip.Cost;
					case 1:
						return (int)SortSettingEquip.AttackPoint;
					case 2:
						return (int)SortSettingEquip.DefensePoint;
					case 3:
						return (int)SortSettingEquip.LeaderStatus;
					case 4:
						return (int)SortSettingEquip.Habitat;
					case 5:
						return (int)SortSettingEquip.Field;
					case 6:
						return (int)SortSettingEquip.Category;
					case 7:
						return (int)SortSettingEquip.Skill;
					case 8:
						return (int)SortSettingEquip.RaidBuff;
					case 9:
						return (int)SortSettingEquip.DateData;
					case 10:
						return (int)SortSettingEquip.PlayerRank;
					case 11:
						return (int)SortSettingEquip.AcquisitionHistory;
					case 12:
						return (int)SortSettingEquip.AdventPeriod;
					default:
						return (int)SortSettingEquip.Cost;
				}
			}
			else
			{
				switch (cardSortIndex)
				{
					case 0:
						return (int)SortSettingEquipItem.Cost;
					case 1:
						return (int)SortSettingEquipItem.AttackPoint;
					case 2:
						return (int)SortSettingEquipItem.DefensePoint;
					case 3:
						return (int)SortSettingEquipItem.LeaderStatus;
					case 4:
						return (int)SortSettingEquipItem.Habitat;
					case 5:
						return (int)SortSettingEquipItem.Field;
					case 6:
						return (int)SortSettingEquipItem.Category;
					case 7:
						return (int)SortSettingEquipItem.Skill;
					case 8:
						return (int)SortSettingEquipItem.DateData;
					case 9:
						return (int)SortSettingEquipItem.PlayerRank;
					case 10:
						return (int)SortSettingEquipItem.AcquisitionHistory;
					default:
						return (int)SortSettingEquipItem.Cost;
				}
			}
		}

		// The value is looked up in the current card type's list, so CardType must be set before
		// CardSort or the value can land on the wrong row or on row 0.
		set {
			if (CardType == (int)MasterDataTable.CardType.Equip)
			{
				switch (value)
				{
					case (int)SortSettingEquip.Cost:
						cardSortIndex = 0;
						break;
					case (int)SortSettingEquip.AttackPoint:
						cardSortIndex = 1;
						break;
					case (int)SortSettingEquip.DefensePoint:
						cardSortIndex = 2;
						break;
					case (int)SortSettingEquip.LeaderStatus:
						cardSortIndex = 3;
						break;
					case (int)SortSettingEquip.Habitat:
						cardSortIndex = 4;
						break;
					case (int)SortSettingEquip.Field:
						cardSortIndex = 5;
						break;
					case (int)SortSettingEquip.Category:
						cardSortIndex = 6;
						break;
					case (int)SortSettingEquip.Skill:
						cardSortIndex = 7;
						break;
					case (int)SortSettingEquip.RaidBuff:
						cardSortIndex = 8;
						break;
					case (int)SortSettingEquip.DateData:
						cardSortIndex = 9;
						break;
					case (int)SortSettingEquip.PlayerRank:
						cardSortIndex = 10;
						break;
					case (int)SortSettingEquip.AcquisitionHistory:
						cardSortIndex = 11;
						break;
					case (int)SortSettingEquip.AdventPeriod:
						cardSortIndex = 12;
						break;
					default:
						cardSortIndex = 0;
						break;
				}
			}
			else
			{
				switch (value)
				{
					case (int)SortSettingEquipItem.Cost:
						cardSortIndex = 0;
						break;
					case (int)SortSettingEquipItem.AttackPoint:
						cardSortIndex = 1;
						break;
					case (int)SortSettingEquipItem.DefensePoint:
						cardSortIndex = 2;
						break;
					case (int)SortSettingEquipItem.LeaderStatus:
						cardSortIndex = 3;
						break;
					case (int)SortSettingEquipItem.Habitat:
						cardSortIndex = 4;
						break;
					case (int)SortSettingEquipItem.Field:
						cardSortIndex = 5;
						break;
					case (int)SortSettingEquipItem.Category:
						cardSortIndex = 6;
						break;
					case (int)SortSettingEquipItem.Skill:
						cardSortIndex = 7;
						break;
					case (int)SortSettingEquipItem.DateData:
						cardSortIndex = 8;
						break;
					case (int)SortSettingEquipItem.PlayerRank:
						cardSortIndex = 9;
						break;
					case (int)SortSettingEquipItem.AcquisitionHistory:
						cardSortIndex = 10;
						break;
					default:
						cardSortIndex = 0;
						break;
				}
			}
		}
	}

	/// <summary>
	/// Row 0 is ascending and row 1 descending; anything else becomes ascending.
	/// </summary>
	public int CardOrder {
		get {
			switch (cardOrderIndex)
			{
				case 0:
					return (int)SortSettingOrder.Ascending;
				case 1:
					return (int)SortSettingOrder.Descending;
				default:
					return (int)SortSettingOrder.Ascending;
			}
		}

		set {
			switch (value)
			{
				case (int)SortSettingOrder.Ascending:
					cardOrderIndex = 0;
					break;
				case (int)SortSettingOrder.Descending:
					cardOrderIndex = 1;
					break;
				default:
					cardOrderIndex = 0;
					break;
			}
		}
	}

	/// <summary>
	/// Hidden and shown together with this dialog by the full-screen handlers, along with that
	/// view's own ParentView.
	/// </summary>
	public AuctionListView ParentView {
		get;
		set;
	}

	/// <summary>
	/// Must be assigned after Create and before Start runs, because Start's UpdateConditions and
	/// every picker button read and write it.
	/// </summary>
	public AuctionDef.AuctionSetting AuctionSetting {
		get;
		set;
	}

	void Awake()
	{
		// The group that Create opened is cleared on every close, whether OK, Cancel or anything
		// else closed the window.
		WindowBase.ClosedDelegate = delegate (WindowBase windowBase) {
			UIManager.ClearGroup("auction_setting");
		};

		okButtonEvent.onClick = OnOKClick;
		cancelButtonEvent.onClick = OnCancelClick;
		displayTypeButtonEvent.onClick = OnDisplayTypeClick;
		displaySortButtonEvent.onClick = OnDisplaySortClick;
		displayFilterButtonEvent.onClick = OnDisplayFilterClick;
	}

	/// <summary>
	/// Start runs after the caller has had the chance to set AuctionSetting and the Card*
	/// properties following Create, so the labels show those starting choices.
	/// </summary>
	void Start()
	{
		UpdateConditions();
	}

	public static AuctionSettingDialog Create()
	{
		AuctionSettingDialog auctionSettingDialog = null;
		UIManager.BeginGroup("auction_setting");
		GameObject dialogObject = UIManager.InstantiatePanel("Assets/Resources/Prefabs/Auction/auction_setting_dialog.prefab", "ui_fore");
		auctionSettingDialog = dialogObject.GetComponent<AuctionSettingDialog>();
		UIManager.EndGroup();

		return auctionSettingDialog;
	}

	public void UpdateConditions()
	{
		// The values go into AuctionSetting first; the labels are then filled from its text
		// properties.
		AuctionSetting.CardType = CardType;
		AuctionSetting.CardColor = CardColor;
		AuctionSetting.CardRarity = CardRarity;
		AuctionSetting.CardSort = CardSort;
		AuctionSetting.CardOrder = CardOrder;

		cardTypeLabel.text = AuctionSetting.CardTypeText;
		cardColorLabel.text = AuctionSetting.CardColorText;
		cardRarityLabel.text = AuctionSetting.CardRarityText;
		cardSortLabel.text = AuctionSetting.CardSortText;
		cardOrderLabel.text = AuctionSetting.CardOrderText;
	}

	/// <summary>
	/// Keeps a stored index inside the array before it is passed to a picker; for example, index 12
	/// against an 11-row list becomes 10, and a negative index becomes 0.
	/// </summary>
	int ClipToArray(int value, System.Array array)
	{
		return Mathf.Clamp(value, 0, array.Length - 1);
	}

	void OnOKClick(GameObject gameObject)
	{
		if (onDialogOK != null)
		{
			onDialogOK();
		}

		WindowBase.Close();
	}

	void OnCancelClick(GameObject gameObject)
	{
		WindowBase.Close();
	}

	void OnDisplayTypeClick(GameObject gameObject)
	{
		// The index is clamped because the row list comes from AuctionSetting and may be shorter
		// than the stored index.
		cardTypeIndex = ClipToArray(cardTypeIndex, AuctionSetting.CardTypeTextIdArray);
		// The type picker has no second list, so the second tuple entry is a fixed 0.
		SortSettingDialog dialog = SortSettingDialog.Open("overlay", AuctionSetting.CardTypeTextIdArray.Select(x => Localization.Localize(x)).ToArray(), null, new Tuple<int, int>(cardTypeIndex, 0), false);
		dialog.onOpened = OnFullScreenOpen;
		dialog.onClose = OnFullScreenClose;
		dialog.TitleTranslationKey = "AUCTION_CARD_CATEGORY_SELECT";
		// If no row is centred, or the centred row has no SortSettingItem, the previous index is
		// kept; the labels are refreshed either way before the picker closes.
		dialog.okEvent.onClick = delegate (GameObject go) {
			if (dialog.itemContainer.centeredObject != null)
			{
				SortSettingItem item = dialog.itemContainer.centeredObject.GetComponent<SortSettingItem>();

				if (item != null)
				{
					// Changing the type leaves cardSortIndex as it is, so the sort key it names
					// may change or fall back to Cost on the next read.
					cardTypeIndex = item.index;
				}
			}

			UpdateConditions();
			dialog.Close();
		};
	}

	void OnDisplaySortClick(GameObject gameObject)
	{
		cardSortIndex = ClipToArray(cardSortIndex, AuctionSetting.CardSortTextIdArray);
		// Sort key and order share one picker, with the order in its second list.
		cardOrderIndex = ClipToArray(cardOrderIndex, AuctionSetting.CardOrderTextIdArray);
		SortSettingDialog dialog = SortSettingDialog.Open("overlay", AuctionSetting.CardSortTextIdArray.Select(x => Localization.Localize(x)).ToArray(), AuctionSetting.CardOrderTextIdArray.Select(x => Localization.Localize(x)).ToArray(), new Tuple<int, int>(cardSortIndex, cardOrderIndex), false);
		dialog.onOpened = OnFullScreenOpen;
		dialog.onClose = OnFullScreenClose;
		dialog.TitleTranslationKey = "AUCTION_SORT_CONDITION_SELECT";
		dialog.okEvent.onClick = delegate (GameObject go) {
			if (dialog.itemContainer.centeredObject != null)
			{
				SortSettingItem item = dialog.itemContainer.centeredObject.GetComponent<SortSettingItem>();

				if (item != null)
				{
					cardSortIndex = item.index;
				}
			}

			if (dialog.orderContainer.centeredObject != null)
			{
				SortSettingItem item = dialog.orderContainer.centeredObject.GetComponent<SortSettingItem>();

				if (item != null)
				{
					cardOrderIndex = item.index;
				}
			}

			UpdateConditions();
			dialog.Close();
		};
	}

	void OnDisplayFilterClick(GameObject gameObject)
	{
		// Colour and rarity share the filter picker; rarity is read from the picker's second
		// container, the same one the sort picker uses for order.
		cardColorIndex = ClipToArray(cardColorIndex, AuctionSetting.CardColorTextIdArray);
		cardRarityIndex = ClipToArray(cardRarityIndex, AuctionSetting.CardRarityTextIdArray);
		SortSettingDialog dialog = SortSettingDialog.Open("overlay", AuctionSetting.CardColorTextIdArray.Select(x => Localization.Localize(x)).ToArray(), AuctionSetting.CardRarityTextIdArray.Select(x => Localization.Localize(x)).ToArray(), new Tuple<int, int>(cardColorIndex, cardRarityIndex), false);
		dialog.onOpened = OnFullScreenOpen;
		dialog.onClose = OnFullScreenClose;
		dialog.TitleTranslationKey = "AUCTION_FILTER_CONDITION_SELECT";
		dialog.okEvent.onClick = delegate (GameObject go) {
			if (dialog.itemContainer.centeredObject != null)
			{
				SortSettingItem item = dialog.itemContainer.centeredObject.GetComponent<SortSettingItem>();

				if (item != null)
				{
					cardColorIndex = item.index;
				}
			}

			if (dialog.orderContainer.centeredObject != null)
			{
				SortSettingItem item = dialog.orderContainer.centeredObject.GetComponent<SortSettingItem>();

				if (item != null)
				{
					cardRarityIndex = item.index;
				}
			}

			UpdateConditions();
			dialog.Close();
		};
	}

	void OnFullScreenOpen()
	{
		// At HIGH shader quality nothing is hidden. Otherwise this dialog, then its list view,
		// then that view's parent are deactivated while the picker is open, stopping at the first
		// missing parent.
		if (OptionContext.shaderQuality == OptionContext.SHADER_QUALITY.HIGH)
		{
			return;
		}

		gameObject.SetActive(false);

		if (ParentView == null)
		{
			return;
		}

		ParentView.gameObject.SetActive(false);

		if (ParentView.ParentView == null)
		{
			return;
		}

		ParentView.ParentView.gameObject.SetActive(false);
	}

	void OnFullScreenClose()
	{
		// Mirrors OnFullScreenOpen: the same objects are reactivated in the same order, under the
		// same quality check.
		if (OptionContext.shaderQuality == OptionContext.SHADER_QUALITY.HIGH)
		{
			return;
		}

		gameObject.SetActive(true);

		if (ParentView == null)
		{
			return;
		}

		ParentView.gameObject.SetActive(true);

		if (ParentView.ParentView == null)
		{
			return;
		}

		ParentView.ParentView.gameObject.SetActive(true);
	}
}

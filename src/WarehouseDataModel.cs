/*
 * Holds the client-side state of the warehouse screen's three tabs (consumable items, facilities
 * and cards) and sends the server requests that refresh or change them. Each constructor fills
 * only the fields for the tab whose response it receives. The other tabs' fields stay null or zero
 * until a request for that tab succeeds. Paging, selling and receiving calls read the current
 * filter's id, send a request through the inherited Request, and in the callback copy the response
 * into the fields before calling the caller's delegate. Cards are stored as one combined list plus
 * per-type lists, which the private setters reorder to follow the combined list, and a keyed set
 * tracks which cards are checked.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>プレイヤー所持品目データ.</summary>
public class WarehouseDataModel : ConnectBase
{
	/// <summary>現在のアイテム倉庫のページ番号.</summary>
	private int nowStorePage;
	/// <summary>保持しているアイテム倉庫の最大ページ.</summary>
	private int maxStorePage;
	/// <summary>現在の施設倉庫のページ番号.</summary>
	private int nowFacilityPage;
	/// <summary>保持している施設倉庫の最大ページ.</summary>
	private int maxFacilityPage;
	/// <summary>アイテム倉庫のリスト.</summary>
	private SSvInventoryStoreItem[] storeItemList;
	/// <summary>施設倉庫のリスト.</summary>
	private SSvInventoryFacilityItem[] facilityItemList;
	/// <summary>カード倉庫のリスト.</summary>
	private SSvInventoryCardItem[] cardItemList;
	/// <summary>カード倉庫(MS)のリスト.</summary>
	private SSvMobileSuit[] mobilesuitList;
	/// <summary>カード倉庫(Pilot)のリスト.</summary>
	private SSvPilot[] pilotList;
	/// <summary>カード倉庫(Supporter)のリスト.</summary>
	private SSvSupporter[] supporterList;

	/// <summary>チェックされているカード倉庫の項目.</summary>
	private Dictionary<string, SSvInventoryCardItem> checkedCardItem = new Dictionary<string, SSvInventoryCardItem>();

	/// <summary>現在のアイテム倉庫のフィルター.</summary>
	private int nowStoreItemFilter;
	/// <summary>現在の施設倉庫のフィルター.</summary>
	private int nowFacilityItemFilter;
	/// <summary>現在のカード倉庫のフィルター.</summary>
	private int nowCardItemFilter;

	/// <summary>保持しているカード.</summary>
	private int nowCardNum;
	/// <summary>所持上限カード枚数.</summary>
	private int maxCardNum;
	/// <summary>所持しているMSの数.</summary>
	private int nowMsNum;
	/// <summary>所持上限MS枚数.</summary>
	private int maxMsNum;
	/// <summary>所持しているPilotの数.</summary>
	private int nowPlNum;
	/// <summary>所持上限Pilot枚数.</summary>
	private int maxPlNum;
	/// <summary>所持しているSupporterの数.</summary>
	private int nowSpNum;
	/// <summary>所持上限Supporter枚数.</summary>
	private int maxSpNum;

	/// <summary>
	/// Item tab constructor. It also takes the card counts but leaves facility and card lists
	/// unset.
	/// </summary>
	public WarehouseDataModel(InventoryDepotUserItemViewResponse response)
	{
		// The server page is 1-based and stored 0-based, and Mathf.Max clamps 0 or less to page 0.
		// For example, cur_page 3 gives 2 and cur_page 0 gives 0.
		nowStorePage = Mathf.Max(response.cur_page - 1, 0);
		maxStorePage = response.max_page;
		storeItemList = response.consume.items;
		nowCardNum = response.card_cur_num;
		maxCardNum = response.card_max_num;
	}

	/// <summary>
	/// Facility tab constructor. It converts the page the same way as the item constructor.
	/// </summary>
	public WarehouseDataModel(InventoryDepotTownTileViewResponse response)
	{
		nowFacilityPage = Mathf.Max(response.cur_page - 1, 0);
		maxFacilityPage = response.max_page;
		facilityItemList = response.towntile.items;
		nowCardNum = response.card_cur_num;
		maxCardNum = response.card_max_num;
	}

	/// <summary>
	/// Card tab setup goes through SetCardData, which also aligns the per-type lists.
	/// </summary>
	public WarehouseDataModel(InventoryDepotCardViewResponse response)
	{
		SetCardData(response);
	}

	/// <summary>アイテムストレージのフィルター.</summary>
	static private readonly InventoryFilter[] storeItemFilterList = new InventoryFilter[]
	{
		new InventoryFilter(Localization.Localize("INVENTORY_FILTER_ALL"), 0),
		new InventoryFilter(Localization.Localize("INVENTORY_FILTER_FACTORY"), 1),
		new InventoryFilter(Localization.Localize("INVENTORY_FILTER_EXPANSION"), 2),
	};
	/// <summary>施設ストレージのフィルター.</summary>
	static private readonly InventoryFilter[] facilityItemFilterList = new InventoryFilter[]
	{
		new InventoryFilter(Localization.Localize("INVENTORY_FILTER_ALL"), 0),
		new InventoryFilter(DataContext.GetColonyBldgCategoryName(ColonyBldgCategory.Control), 1),
		new InventoryFilter(DataContext.GetColonyBldgCategoryName(ColonyBldgCategory.Supply) , 2),
		new InventoryFilter(DataContext.GetColonyBldgCategoryName(ColonyBldgCategory.Regist), 3),
		new InventoryFilter(DataContext.GetColonyBldgCategoryName(ColonyBldgCategory.History), 4),
	};
	/// <summary>カードストレージのフィルター.</summary>
	static private readonly InventoryFilter[] cardItemFilterList = new InventoryFilter[]
	{
		new InventoryFilter(Localization.Localize("INVENTORY_FILTER_ALL"), 0),
		new InventoryFilter(Localization.Localize("INVENTORY_FILTER_MS"), 1),
		new InventoryFilter(Localization.Localize("INVENTORY_FILTER_PILOT"), 2),
		new InventoryFilter(Localization.Localize("INVENTORY_FILTER_SUPPORTER"), 3),
	};

	/// <summary>現在のアイテムストレージのページ.</summary>
	public int NowStorePage { get { return nowStorePage; } }
	/// <summary>アイテムストレージの最大ページ.</summary>
	public int MaxStorePage { get { return maxStorePage; } }
	/// <summary>現在の施設ストレージのページ.</summary>
	public int NowFacilityPage { get { return nowFacilityPage; } }
	/// <summary>施設ストレージの最大ページ.</summary>
	public int MaxFacilityPage { get { return maxFacilityPage; } }

	/// <summary>アイテムストレージ.</summary>
	public SSvInventoryStoreItem[] StoreItemList { get { return storeItemList; } }
	/// <summary>施設ストレージ.</summary>
	public SSvInventoryFacilityItem[] FacilityItemList { get { return facilityItemList; } }
	/// <summary>カードストレージ.</summary>
	public SSvInventoryCardItem[] CardItemList { get { return cardItemList; } }
	/// <summary>カードストレージ(MS).</summary>
	public SSvMobileSuit[] MobilesuitList
	{
		get { return mobilesuitList; }
		// Reorders the incoming array in place so that the n-th type-0 card in CardItemList and
		// mobilesuitList[n] describe the same unit. CardItemList must be assigned first, and every
		// type-0 card needs an entry with a matching uid.
		private set
		{
			// カードストレージの index と整合性を持たせます
			mobilesuitList = value;
			// src walks the combined list and dst counts the type-0 cards seen, with each match
			// swapped into slot dst. Example: card types [1,0,0] with uids [p1,m7,m3] and a list
			// [m3,m7]. At src 1, m7 is swapped into slot 0, giving [m7,m3]. At src 2, m3 is
			// already in slot 1.
			for (int src = 0, dst = 0; src < CardItemList.Length; ++src)
			{
				var card = CardItemList[src];
				if (card.type != 0)
					continue;

				var temp = mobilesuitList[dst];
				var match = System.Array.Find(mobilesuitList, t => t.uid == card.uniq_id);
				var matchIndex = System.Array.IndexOf(mobilesuitList, match);

				mobilesuitList[dst] = match;
				mobilesuitList[matchIndex] = temp;
				++dst;
			}
		}
	}
	/// <summary>カードストレージ(Pilot).</summary>
	public SSvPilot[] PilotList
	{
		get { return pilotList; }
		// Same alignment as MobilesuitList, matching pilots against type-1 cards.
		private set
		{
			// カードストレージの index と整合性を持たせます
			pilotList = value;
			for (int src = 0, dst = 0; src < CardItemList.Length; ++src)
			{
				var card = CardItemList[src];
				if (card.type != 1)
					continue;

				var temp = pilotList[dst];
				var match = System.Array.Find(pilotList, t => t.uid == card.uniq_id);
				var matchIndex = System.Array.IndexOf(pilotList, match);

				pilotList[dst] = match;
				pilotList[matchIndex] = temp;
				++dst;
			}
		}
	}
	/// <summary>カードストレージ(Supporter).</summary>
	public SSvSupporter[] SupporterList
	{
		get { return supporterList; }
		// Same alignment as MobilesuitList, matching supporters against type-2 cards.
		private set
		{
			// カードストレージの index と整合性を持たせます
			supporterList = value;
			for (int src = 0, dst = 0; src < CardItemList.Length; ++src)
			{
				var card = CardItemList[src];
				if (card.type != 2)
					continue;

				var temp = supporterList[dst];
				var match = System.Array.Find(supporterList, t => t.uid == card.uniq_id);
				var matchIndex = System.Array.IndexOf(supporterList, match);

				supporterList[dst] = match;
				supporterList[matchIndex] = temp;
				++dst;
			}
		}
	}

	/// <summary>カードストレージの選択されている項目.</summary>
	public SSvInventoryCardItem[] CheckedCardItemList { get { return checkedCardItem.Values.ToArray(); } }

	/// <summary>アイテムストレージフィルターのタイトル表記.</summary>
	public string FmtStoreItemFilterTitle { get { return Localization.Localize("INVENTORY_DISPLAY_ITEM_CATEGORY"); } }
	/// <summary>施設フィルターのタイトル表記.</summary>
	public string FmtFacilityItemFilterTitle { get { return Localization.Localize("INVENTORY_DISPLAY_CENTER_CATEGORY"); } }
	/// <summary>消費アイテム売却確認メッセージ.</summary>
	public string FmtStoreItemSellConfirm { get { return Localization.Localize("INVENTORY_ITEM_SELL"); } }
	/// <summary>消費アイテム全売却確認メッセージ.</summary>
	public string FmtStoreAllItemSellConfirm { get { return Localization.Localize("INVENTORY_CHECK_ITEM_ALL_SELL"); } }
	/// <summary>施設売却確認メッセージ.</summary>
	public string FmtFacilityItemSellConfirm { get { return Localization.Localize("INVENTORY_CENTER_SELL"); } }
	/// <summary>カードストレージフィルターのタイトル表記.</summary>
	public string FmtCardItemFilterTitle { get { return Localization.Localize("INVENTORY_FILTER_CARD_TITLE"); } }

	/// <summary>アイテムストレージのフィルターリスト.</summary>
	public InventoryFilter[] StoreItemFilterList { get { return storeItemFilterList; } }
	/// <summary>施設ストレージのフィルターリスト.</summary>
	public InventoryFilter[] FacilityItemFilterList { get { return facilityItemFilterList; } }
	/// <summary>カードストレージのフィルターリスト.</summary>
	public InventoryFilter[] CardItemFilterList { get { return cardItemFilterList; } }

	/// <summary>現在のアイテムストレージのフィルター.</summary>
	public int NowStoreItemFilter
	{
		get { return nowStoreItemFilter; }
		set
		{
			// Out-of-range values are ignored and the previous filter stays, so the index always
			// addresses an entry of storeItemFilterList when the request methods read it.
			if (value >= 0 && value < storeItemFilterList.Length)
				nowStoreItemFilter = value;
		}
	}
	/// <summary>現在の施設ストレージのフィルター.</summary>
	public int NowFacilityItemFilter
	{
		get { return nowFacilityItemFilter; }
		set
		{
			// Same range check, against the facility filters.
			if (value >= 0 && value < facilityItemFilterList.Length)
				nowFacilityItemFilter = value;
		}
	}
	/// <summary>現在のカードストレージのフィルター.</summary>
	public int NowCardItemFilter
	{
		get { return nowCardItemFilter; }
		set
		{
			// Same range check, against the card filters.
			if (value >= 0 && value < cardItemFilterList.Length)
				nowCardItemFilter = value;
		}
	}

	/// <summary>保持しているカード枚数.</summary>
	public int NowCardNum { get { return nowCardNum; } }
	/// <summary>所持上限カード枚数.</summary>
	public int MaxCardNum { get { return maxCardNum; } }
	/// <summary>所持しているMSの数.</summary>
	public int NowMsNum { get { return nowMsNum; } }
	/// <summary>所持上限.</summary>
	public int MaxMsNum { get { return maxMsNum; } }
	/// <summary>所持しているPilotの数.</summary>
	public int NowPlNum { get { return nowPlNum; } }
	/// <summary>所持上限.</summary>
	public int MaxPlNum { get { return maxPlNum; } }
	/// <summary>所持しているSupporterの数.</summary>
	public int NowSpNum { get { return nowSpNum; } }
	/// <summary>所持上限.</summary>
	public int MaxSpNum { get { return maxSpNum; } }

	/// <summary>アイテム要素取得.</summary>
	public SSvInventoryStoreItem GetStoreItem(int idx)
	{
		// Returns null for a missing list or an index outside 0..Length-1 instead of throwing;
		// CheckCardItem relies on this.
		if (storeItemList != null && idx >= 0 && idx < storeItemList.Length)
			return storeItemList[idx];
		return null;
	}

	/// <summary>施設要素取得.</summary>
	public SSvInventoryFacilityItem GetFacilityItem(int idx)
	{
		if (facilityItemList != null && idx >= 0 && idx < facilityItemList.Length)
			return facilityItemList[idx];
		return null;
	}

	/// <summary>カード要素取得.</summary>
	public SSvInventoryCardItem GetCardItem(int idx)
	{
		if (cardItemList != null && idx >= 0 && idx < cardItemList.Length)
			return cardItemList[idx];
		return null;
	}

	/// <summary>カードをチェックリストに入れる.</summary>
	public void CheckCardItem(int idx, bool state)
	{
		// An invalid index gives null and the call does nothing.
		var item = GetCardItem(idx);
		if (item != null)
		{
			if (state)
			{
				// The ContainsKey guards make checking or unchecking the same card twice a no-op.
				if (!checkedCardItem.ContainsKey(item.type + "_" + item.uniq_id))
					checkedCardItem.Add(item.type + "_" + item.uniq_id, item);
			}
			else
			{
				if (checkedCardItem.ContainsKey(item.type + "_" + item.uniq_id))
					checkedCardItem.Remove(item.type + "_" + item.uniq_id);
			}
		}
	}

	/// <summary>全カードをリストに入れる.</summary>
	public void AllCheckCardItems(bool state)
	{
		// Both directions start from an empty set, so false just unchecks everything, and true
		// then adds every card in the current list.
		checkedCardItem.Clear();
		if (state)
		{
			for (var i = 0; i < cardItemList.Length; ++i)
			{
				var item = cardItemList[i];
				checkedCardItem.Add(item.type + "_" + item.uniq_id, item);
			}
		}
	}

	/// <summary>チェックされているかチェック.</summary>
	public bool IsCheckedCardItem(int type, long uniq_id)
	{
		return checkedCardItem.ContainsKey(type + "_" + uniq_id);
	}

	/// <summary>全てチェックされているかチェック.</summary>
	public bool IsAllCheckedCardItems()
	{
		// An absent or empty list returns false, so an empty warehouse never counts as fully
		// checked.
		if (cardItemList == null)
			return false;
		if (cardItemList.Length <= 0)
			return false;
		for (var i = 0; i < cardItemList.Length; ++i)
		{
			var item = cardItemList[i];
			if (!checkedCardItem.ContainsKey(item.type + "_" + item.uniq_id))
				return false;
		}
		return true;
	}

	/// <summary>消費アイテム倉庫ページ変更.</summary>
	public bool ChangeStorePage(int page, System.Action<bool> del = null)
	{
		// Item2 of the selected filter is the id the server receives. In the shown lists it equals
		// the filter's position, so Factory gives 1.
		int filterId = this.StoreItemFilterList[this.NowStoreItemFilter].Item2;
		// The page is 0-based here and sent as page + 1. The callback updates state only when
		// success is true and the response has the expected type, but del is called in every case
		// with the success flag. The method returns whatever Request returns.
		return Request(
				InventoryDepotUserItemViewRequest.Create(page + 1, filterId),
				(bool success, ServerWebResponse response) =>
				{
					if (success)
					{
						var res = response as InventoryDepotUserItemViewResponse;
						if (res != null)
						{
							nowStorePage = Mathf.Max(res.cur_page - 1, 0);
							maxStorePage = res.max_page;
							storeItemList = res.consume.items;
							nowCardNum = res.card_cur_num;
							maxCardNum = res.card_max_num;
						}
					}
					if (del != null)
						del(success);
				}, true);
	}

	/// <summary>施設倉庫ページ変更.</summary>
	public bool ChangeFacilityPage(int page, System.Action<bool> del = null)
	{
		// Same flow as ChangeStorePage, but for the facility tab, with its own filter and response
		// type.
		int filterId = this.FacilityItemFilterList[this.NowFacilityItemFilter].Item2;
		return Request(
				InventoryDepotTownTileViewRequest.Create(page + 1 ,filterId),
				(bool success, ServerWebResponse response) =>
				{
					if (success)
					{
						var res = response as InventoryDepotTownTileViewResponse;
						if (res != null)
						{
							nowFacilityPage = Mathf.Max(res.cur_page - 1, 0);
							maxFacilityPage = res.max_page;
							facilityItemList = res.towntile.items;
							nowCardNum = res.card_cur_num;
							maxCardNum = res.card_max_num;
						}
					}
					if (del != null)
						del(success);
				}, true);
	}

	/// <summary>施設売却.</summary>
	public bool SellFacilityItem(long uniqId, System.Action<bool> del = null)
	{
		// Sends the current 1-based page and filter so the response carries a refreshed facility
		// page. Unlike the paging calls, card counts are not updated from this response.
		int filterId = this.FacilityItemFilterList[this.NowFacilityItemFilter].Item2;
		return Request(
				InventoryDepotTownTileSellRequest.Create(uniqId, filterId, NowFacilityPage+1),
				(bool success, ServerWebResponse response) =>
				{
					if (success)
					{
						var res = response as InventoryDepotTownTileSellResponse;
						if (res != null)
						{
							nowFacilityPage = Mathf.Max(res.cur_page - 1, 0);
							maxFacilityPage = res.max_page;
							facilityItemList = res.towntile.items;
						}
					}
					if (del != null)
						del(success);
				}, true);
	}

	/// <summary>カードストレージページ変更.</summary>
	public bool ChangeCardPage(System.Action<bool> del = null)
	{
		// The card view takes no page; only the filter id is sent.
		int filterId = this.CardItemFilterList[this.NowCardItemFilter].Item2;
		return Request(
				InventoryDepotCardViewRequest.Create(filterId),
				(bool success, ServerWebResponse response) =>
				{
					if (success)
					{
						var res = response as InventoryDepotCardViewResponse;
						// SetCardData returns early on null, so a response of another type leaves
						// card state unchanged.
						SetCardData(res);
					}
					if (del != null)
						del(success);
				}, true);
	}

	/// <summary>カード受取り.</summary>
	public bool ReceiveCardItem(System.Action<bool> del = null)
	{
		// Sends a snapshot of the checked cards. The checked set is cleared only when the request
		// succeeds and SetCardData runs.
		return (ReceiveCardItem(this.checkedCardItem.Values.ToArray(), del));
	}

	/// <summary>カード受取り.</summary>
	public bool ReceiveCardItem(int type, long uniq_id, System.Action<bool> del = null)
	{
		// Wraps one card into one-element arrays.
		return (ReceiveCardItem(new int[] { type }, new long[] { uniq_id }, del));
	}

	/// <summary>カード受取り.</summary>
	public bool ReceiveCardItem(SSvInventoryCardItem item, System.Action<bool> del = null)
	{
		return (ReceiveCardItem(new int[] { item.type }, new long[] { item.uniq_id }, del));
	}

	/// <summary>カード受取り.</summary>
	public bool ReceiveCardItem(SSvInventoryCardItem[] item_list, System.Action<bool> del = null)
	{
		// Splits the cards into two parallel arrays, where index i of each describes the same
		// card.
		var type_list = new int[item_list.Length];
		var uniq_list = new long[item_list.Length];

		for (var i = 0; i < item_list.Length; ++i)
		{
			type_list[i] = item_list[i].type;
			uniq_list[i] = item_list[i].uniq_id;
		}
		return (ReceiveCardItem(type_list, uniq_list, del));
	}

	/// <summary>カード受取り.</summary>
	public bool ReceiveCardItem(int[] type, long[] uniq_id_array, System.Action<bool> del = null)
	{
		// Every overload ends here, and a successful response replaces all card data through
		// SetCardData.
		int filterId = this.CardItemFilterList[this.NowCardItemFilter].Item2;
		return Request(
				InventoryDepotCardReceiveRequest.Create(filterId, type, uniq_id_array),
				(bool success, ServerWebResponse response) =>
				{
					if (success)
					{
						var res = response as InventoryDepotCardReceiveResponse;
						if (res != null)
							SetCardData(res);
					}
					if (del != null)
						del(success);
				}, true);
	}

	/// <summary>カードの中身をリストにアサインする.</summary>
	public void SetCardData(InventoryDepotCardViewResponse res)
	{
		// A null response leaves all fields as they were.
		if (res == null)
			return;

		// cardItemList must be set before the three per-type setters, because each setter reorders
		// its list by walking cardItemList.
		cardItemList = res.card.items;
		MobilesuitList = res.card.monster_list;
		PilotList = res.card.pilot_list;
		SupporterList = res.card.supporter_list;

		nowMsNum = res.monster_now;
		maxMsNum = res.monster_max;
		nowPlNum = res.pilot_now;
		maxPlNum = res.pilot_max;
		nowSpNum = res.supporter_now;
		maxSpNum = res.supporter_max;

		nowCardNum = res.card_cur_num;
		maxCardNum = res.card_max_num;

		// Checked entries refer to the previous list, so the selection is reset.
		checkedCardItem.Clear();
	}

	/// <summary>カードの中身をリストにアサインする.</summary>
	public void SetCardData(InventoryDepotCardReceiveResponse res)
	{
		if (res == null)
			return;

		cardItemList = res.card.items;
		MobilesuitList = res.card.monster_list;
		PilotList = res.card.pilot_list;
		SupporterList = res.card.supporter_list;

		nowMsNum = res.monster_now;
		maxMsNum = res.monster_max;
		nowPlNum = res.pilot_now;
		maxPlNum = res.pilot_max;
		nowSpNum = res.supporter_now;
		maxSpNum = res.supporter_max;

		nowCardNum = res.card_cur_num;
		maxCardNum = res.card_max_num;

		checkedCardItem.Clear();
	}

	/// <summary>カード一覧から個別にデータを削除する.</summary>
	public void RemoveCardData(int type, long uniq_id)
	{
		// Removes only the first card matching both type and id, shifting later entries left and
		// shrinking the array by one. For example, a length-4 array with a match at 1 moves
		// entries 2 and 3 to 1 and 2, and the length becomes 3.
		for (int i = 0; i < cardItemList.Length; i++)
		{
			SSvInventoryCardItem card = cardItemList[i];
			if (card.type == type && card.uniq_id == uniq_id)
			{
				for (int j = i; j < cardItemList.Length - 1; j++)
				{
					cardItemList[j] = cardItemList[j + 1];
				}
				cardItemList[cardItemList.Length - 1] = null;
				System.Array.Resize(ref cardItemList, cardItemList.Length - 1);
				break;
			}
		}

		// Removing the same uid from the matching per-type list keeps the n-th card of a type
		// aligned with the n-th entry of its list. A type outside 0–2 changes only cardItemList.
		// No count fields change here.
		switch (type)
		{
			case 0:
				for (int i = 0; i < mobilesuitList.Length; i++)
				{
					SSvMobileSuit ms = mobilesuitList[i];
					if (ms.uid == uniq_id)
					{
						for (int j = i; j < mobilesuitList.Length - 1; j++)
						{
							mobilesuitList[j] = mobilesuitList[j + 1];
						}
						mobilesuitList[mobilesuitList.Length - 1] = null;
						System.Array.Resize(ref mobilesuitList, mobilesuitList.Length - 1);
						break;
					}
				}
				break;
			case 1:
				for (int i = 0; i < pilotList.Length; i++)
				{
					SSvPilot pl = pilotList[i];
					if (pl.uid == uniq_id)
					{
						for (int j = i; j < pilotList.Length - 1; j++)
						{
							pilotList[j] = pilotList[j + 1];
						}
						pilotList[pilotList.Length - 1] = null;
						System.Array.Resize(ref pilotList, pilotList.Length - 1);
						break;
					}
				}
				break;
			case 2:
				for (int i = 0; i < supporterList.Length; i++)
				{
					SSvSupporter sp = supporterList[i];
					if (sp.uid == uniq_id)
					{
						for (int j = i; j < supporterList.Length - 1; j++)
						{
							supporterList[j] = supporterList[j + 1];
						}
						supporterList[supporterList.Length - 1] = null;
						System.Array.Resize(ref supporterList, supporterList.Length - 1);
						break;
					}
				}
				break;
		}
	}

	/// <summary>MS情報のみUniqIDから探してIndex返す.</summary>
	public int GetMobileSuitIndex(long uniq_id)
	{
		// The returned position is within the combined cardItemList, not within mobilesuitList.
		return GetIndex(0, uniq_id);
	}

	/// <summary>Pilot情報のみUniqIDから探してIndex返す.</summary>
	public int GetPilotIndex(long uniq_id)
	{
		return GetIndex(1, uniq_id);
	}

	/// <summary>引数が一緒ならカード情報のIndex返す.</summary>
	public int GetIndex(int type, long uniq_id)
	{
		// Linear scan that returns -1 when no card has both that type and id.
		for (int i = 0; i < cardItemList.Length; i++)
		{
			SSvInventoryCardItem card = cardItemList[i];
			if (card.type == type && card.uniq_id == uniq_id)
			{
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// Lowers the local card total without a request and clamps it at zero, so 3 minus 5 gives 0.
	/// </summary>
	public void DeleteCard(int num)
	{
		nowCardNum -= num;
		if (nowCardNum < 0)
			nowCardNum = 0;
	}
}

/*
 * Keeps the client-side state of a present box screen with world item, card, other and account
 * views. For each view it holds the current and last page, totals, the items on the loaded page,
 * and the rows the player has checked. Each request method picks a filter kind from the current
 * item type and sends a request through the inherited Request. Its callback copies totals and page
 * data from the response, rebuilds that view's row index list and clears checks that pointed into
 * the replaced page. Card pages also build per-type lookup tables from the MS, pilot and supporter
 * info arrays, so those arrays must be assigned first.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Only the world view is loaded at construction; the card, other and account lists stay null until
/// a page request for that view succeeds, and isItemType starts at None so checking does nothing
/// until the caller sets a type.
/// </summary>
public class PresentboxDataModel : ConnectBase
{
	/// <summary>
	/// Every now*Page field is zero-based: requests send it plus one and responses are converted
	/// back with Mathf.Max(page - 1, 0), so a server page of 1 (or 0) becomes 0.
	/// </summary>
	private int				nowWorldPage;							// 今の世界表示ページ
	private int				maxWorldPage;							// 世界表示の最大ページ
	private int				worldItemNum;							// 世界表示アイテムの数
	
	private int				nowAccountPage;							// 今の個人表示ページ
	private int				maxAccountPage;							// 個人表示の最大ページ
	private int				accountItemNum;							// 個人表示アイテムの数

	private int				nowCardPage;							// 今のカードページ
	private int				maxCardPage;							// カードの最大ページ
	private int				cardItemNum;							// カード表示アイテムの数

	private int				nowOtherPage;							// 今のその他ページ
	private int				maxOtherPage;							// その他の最大ページ
	private int				otherItemNum;							// その他の表示アイテムの数
	
	/// <summary>
	/// These six counts are filled only from card page responses (monster_now/max, pilot_now/max,
	/// supporter_now/max) and stay 0 until one arrives.
	/// </summary>
	private int				nowMsNum;								// 今のMS保持数
	private int				maxMsNum;								// 最大MS保持数
	private int				nowPilotNum;							// 今のパイロット保持数
	private int				maxPilotNum;							// 最大パイロット保持数
	private int				nowSupporterNum;						// 今のサポーター持ち数
	private int				maxSupporterNum;						// 最大サポーター保持数

	private SSvInventoryPresentboxItem[]	accountItemList;		// 個人表示アイテムリスト
	private SSvInventoryPresentboxItem[]	worldItemList;			// 世界表示アイテムリスト
	private SSvInventoryPresentboxItem[]	cardItemList;			// カード表示アイテムリスト
	private SSvInventoryPresentboxItem[]	otherItemList;			// その他表示アイテムリスト
	private SSvInventoryPresentboxMsInfo[]	mobilesuitInfo;			// モビルスーツ情報
	private SSvInventoryPresentboxPilotInfo[]	pilotInfo;			// パイロット情報
	private SSvInventoryPresentboxSupporterInfo[]supporterInfo;		// サポーター情報

	/// <summary>
	/// Each index list maps a display row to a position in the matching item array, skipping null
	/// entries; for presents [A, null, B] the list is [0, 2], so row 1 shows B.
	/// </summary>
	private List<int>			accountItemIndex;					// 個人アイテムのインデックス
	private List<int>			worldItemIndex;						// ワールドアイテムのインデックス
	private List<int>			cardItemIndex;						// カードアイテムのインデックス
	private List<int>			otherItemIndex;						// その他アイテムのインデックス
	private ItemType			isItemType = ItemType.None;			// 今のタイプ

	private int					nowWorldFilter;						// 世界のフィルター状態
	private int					nowCardFilter;						// カードフィルター状態
	private int					nowOtherFilter;						// その他フィルター状態

	/// <summary>
	/// Keys are present item ids and values are the display row where the item was checked, so a
	/// row number is only meaningful against the index list that was current when it was stored.
	/// </summary>
	private Dictionary<long, int>	checkedItem = new Dictionary<long, int>();		// チェックされているアイテム
	private Dictionary<long, int>	checkedOther = new Dictionary<long, int>();		// チェックされているその他
	private Dictionary<long, int>	checkedCard = new Dictionary<long, int>();		// チェックされているカード
	/// <summary>
	/// Holds, for each checked card id, the value GetCardType gave it (0, 1, 2, or -1 when no info
	/// array matches), and is kept in step with checkedCard.
	/// </summary>
	private Dictionary<long, int>	checkedCardForType = new Dictionary<long, int>();	// カードアイテムの種別

	/// <summary>
	/// Keys count only cards of one type on the current card page, in page order, and values are
	/// their present ids; for a page [MS a, pilot b, MS c] the MS table is {0:a, 1:c} and the pilot
	/// table is {0:b}.
	/// </summary>
	private Dictionary<int,long>	mobilesuitListDic = new Dictionary<int, long>();	// MSカード解放リスト
	private Dictionary<int,long>	pilotListDic = new Dictionary<int, long>();			// パイロットカード解放リスト
	private Dictionary<int,long>	supporterListDic = new Dictionary<int, long>();		// サポーターカード解放リスト

	private Dictionary<int, Tuple<long, int, int>>			AllCardInfo = new Dictionary<int, Tuple<long, int, int>>();
		// ソート、表示位置調整用のカード情報
		//<indexOfDataList, <presentUniq_id, 0MS or 1pilot or 2supporter, index of own ms/pilot/supporter data list>>
		
	private List<Tuple<SSvMobileSuit, long>>				mobileListData = new List<Tuple<SSvMobileSuit, long>>();
	/// <summary>
	/// Each tuple pairs a card's data with its present id, in the order the card appears on the
	/// page; the ...ListDecUpdate methods clear and refill these lists together with the matching
	/// dictionaries.
	/// </summary>
	private List<Tuple<SSvPilot, long>>						pilotListData = new List<Tuple<SSvPilot, long>>();
	private List<Tuple<SSvSupporter, long>>					supporterListData = new List<Tuple<SSvSupporter, long>>();
	
	/// PresentboxクラスにPresentBoxViewResponseデータを投げて作成する
	public PresentboxDataModel(InventoryPresentBoxWorldViewResponse response)
	{
		// The constructor applies the same bookkeeping as a world page response, with case 0/1/2
		// of viewtype_world setting the world, card and other totals and unknown view types
		// ignored.
		nowWorldPage = Mathf.Max (response.page-1,0);	// ページが１スタートなので整形
		maxWorldPage = response.page_max;
		foreach(var data in response.world_total){
			switch (data.viewtype_world){
			case 0:
				worldItemNum = data.total_num;
				break;
			case 1:
				cardItemNum = data.total_num;
				break;
			case 2:
				otherItemNum = data.total_num;
				break;
			default:
				break;
			}
		}
		accountItemNum = response.acount_total_num;

		worldItemList = response.presents;

		// The index must be created before any check is made, because CheckItem and AllCheck read
		// worldItemIndex to map rows to array positions.
		CreateWorldItemIndex ();		// 世界アイテムインデックスを作成
		MakeWorldItemIndex ();			// アイテムを並び替え
	}

	// フィルターリストのプロパティ
	private static readonly InventoryFilter[] worldFilterList = new InventoryFilter[]{
		new InventoryFilter (Localization.Localize ("INVENTORY_FILTER_ALL"), 0), 
		new InventoryFilter (Localization.Localize ("INVENTORY_FILTER_GACHAMEDAL"), 12), 
		new InventoryFilter (Localization.Localize ("INVENTORY_FILTER_ITEM"), 10), 
		new InventoryFilter (Localization.Localize ("INVENTORY_FILTER_MARKET_COIN"), 15), 
		new InventoryFilter (Localization.Localize ("INVENTORY_FILTER_ENERGY"), 5),
	};
	/// <summary>
	/// These arrays are static field initializers, so their titles are localized once when the type
	/// is first initialized; an entry's position is the filter state held in now*Filter, and its
	/// second value is read back as Item2 and sent as the request's kind.
	/// </summary>
	private static readonly InventoryFilter[] cardFilterList = new InventoryFilter[]{
		new InventoryFilter (Localization.Localize ("INVENTORY_FILTER_ALL"), 0),
		new InventoryFilter (Localization.Localize ("INVENTORY_FILTER_MS"), 7),
		new InventoryFilter (Localization.Localize ("INVENTORY_FILTER_PILOT"), 9),
		new InventoryFilter (Localization.Localize ("INVENTORY_FILTER_SUPPORTER"), 8)
	};
	private static readonly InventoryFilter[] otherFilterList = new InventoryFilter[]{
		new InventoryFilter (Localization.Localize ("INVENTORY_FILTER_ALL"), 0), 
		new InventoryFilter (Localization.Localize ("INVENTORY_FILTER_CAPITAL"), 2), 
		new InventoryFilter (Localization.Localize ("INVENTORY_FILTER_CP"), 3),
		new InventoryFilter (Localization.Localize ("INVENTORY_FILTER_DP"), 4),
		new InventoryFilter (Localization.Localize ("INVENTORY_FILTER_BATTLESHIP"), 6),
		new InventoryFilter (Localization.Localize ("INVENTORY_FILTER_CENTER"), 11),
		new InventoryFilter (Localization.Localize ("INVENTORY_FILTER_ACT_CHARA"), 13),
	};

	// 値を作るプロパティ
	public int NowWorldPage{
		get{ return nowWorldPage;}
	}
	public int MaxWorldPage{
		get{return maxWorldPage;}
	}
	public int WorldItemNum{
		get{return worldItemNum;}
	}
	public int NowAccountPage{
		get{ return nowAccountPage;}
	}
	public int MaxAccountPage{
		get{return maxAccountPage;}
	}
	public int AccountItemNum{
		get{return accountItemNum;}
	}
	public int NowCardPage{
		get{ return nowCardPage;}
	}
	public int MaxCardPage{
		get{return maxCardPage;}
	}
	public int CardItemNum{
		get{return cardItemNum;}
	}
	public int NowOtherPage{
		get{ return nowOtherPage;}
	}
	public int MaxOtherPage{
		get{return maxOtherPage;}
	}
	public int OtherItemNum{
		get{return otherItemNum;}
	}
	public int NowMsNum{
		get{return nowMsNum;}
	}
	public int MaxMsNum{
		get{return maxMsNum;}
	}
	public int NowPilotNum{
		get{return nowPilotNum;}
	}
	public int MaxPilotNum{
		get{return maxPilotNum;}
	}
	public int NowSupporterNum{
		get{return nowSupporterNum;}
	}
	public int MaxSupporterNum{
		get{return maxSupporterNum;}
	}
	public Dictionary<long, int> CheckedCardForType{
		get{ return checkedCardForType;}
	}

	// フィルターリストをゲットするプロパティ
	public InventoryFilter[] WorldFilterList{
		get{ return worldFilterList;}
	}
	public InventoryFilter[] CardFilterList{
		get{ return cardFilterList;}
	}
	public InventoryFilter[] OtherFilterList{
		get{ return otherFilterList;}
	}

	// 今のフィルター状態をセットするプロパティ
	public int NowWorldFilter{
		get{ return nowWorldFilter;}
		set {
			// Out-of-range values are ignored and the previous filter is kept; with five world
			// filters, 0 to 4 are accepted and 5 or -1 leave nowWorldFilter unchanged.
			if( value >= 0 && value < worldFilterList.Length ){
				nowWorldFilter = value;
			}
		}
	}
	public int NowCardFilter{
		get{ return nowCardFilter;}
		set {
			if( value >= 0 && value < cardFilterList.Length ){
				nowCardFilter = value;
			}
		}
	}
	public int NowOtherFilter{
		get{ return nowOtherFilter;}
		set {
			if( value >= 0 && value < otherFilterList.Length ){
				nowOtherFilter = value;
			}
		}
	}
	
	// アイテムリストプロパティ
	public SSvInventoryPresentboxItem[] AccountItemList{
		get{ return accountItemList;}
	}
	public SSvInventoryPresentboxItem[] WorldItemList{
		get{ return worldItemList;}
	}
	public SSvInventoryPresentboxItem[] OtherItemList{
		get{ return otherItemList;}
	}

	// 今のアイテムタイプをセットするプロパティ
	public ItemType IsItemType{
		get{ return isItemType;}
		set{ isItemType = value; }
	}

	// カードアイテムを取得する
	public SSvInventoryPresentboxItem[] CardItemList{
		get{
			return cardItemList;
		}
	}

	// モビルスーツ情報プロパティ
	public SSvInventoryPresentboxMsInfo[] MobilesuitInfo{
		get{ 
			return mobilesuitInfo;
		}
	}
	
	// パイロット情報プロパティ
	public SSvInventoryPresentboxPilotInfo[] PilotInfo{
		get{
			return pilotInfo;
		}
	}
	
	// サポーター情報プロパティ
	public SSvInventoryPresentboxSupporterInfo[] SupporterInfo{
		get{
			return supporterInfo;
		}
	}
	
	/// <summary>
	/// Returns the present ids of the MS cards in page order, so element i here and element i of
	/// MobileCardList describe the same card; the pilot and supporter versions below follow the
	/// same order.
	/// </summary>
	public long[] MobileSuitUniqIdList{
		get{
			if (mobileListData != null) {
				List<long> result = new List<long>();
				foreach (Tuple<SSvMobileSuit, long> t in mobileListData) {
					result.Add (t.Item2);
				}
				return result.ToArray();
			}
			return null;
		}
	}
	public long[] PilotUniqList{
		get{
			if (pilotListData != null) {
				List<long> result = new List<long>();
				foreach (Tuple<SSvPilot, long> t in pilotListData) {
					result.Add (t.Item2);
				}
				return result.ToArray();
			}
			return null;
		}
	}
	public long[] SupporterUniqList{
		get{
			if (supporterListData != null) {
				List<long> result = new List<long>();
				foreach (Tuple<SSvSupporter, long> t in supporterListData) {
					result.Add (t.Item2);
				}
				return result.ToArray();
			}
			return null;
		}
	}
	
	/// <summary>
	/// Each element is the info GetMsForPresentUniqId returned for that card, in the order of
	/// mobileListData.
	/// </summary>
	public SSvMobileSuit[] MobileCardList{
		get{
			if (mobileListData != null) {
				List<SSvMobileSuit> result = new List<SSvMobileSuit>();
				foreach (Tuple<SSvMobileSuit, long> t in mobileListData) {
					result.Add (t.Item1);
				}
				return result.ToArray();
			}
			return null;
		}
	}

	/// <summary>
	/// The guard tests pilotInfo, which is assigned only by a card page response, so this returns
	/// null until such a response has arrived; the supporter version below behaves the same with
	/// supporterInfo.
	/// </summary>
	public SSvPilot[] PilotCardList{
		get{
			if (pilotInfo != null) {
				List<SSvPilot> result = new List<SSvPilot>();
				foreach (Tuple<SSvPilot, long> t in pilotListData) {
					result.Add (t.Item1);
				}
				return result.ToArray();
			}
			return null;
		}
	}

	public SSvSupporter[] SupporterCardList{
		get{
			if (supporterInfo != null) {
				List<SSvSupporter> result = new List<SSvSupporter>();
				foreach (Tuple<SSvSupporter, long> t in supporterListData) {
					result.Add (t.Item1);
				}
				return result.ToArray();
			}
			return null;
		}
	}
	// アイテムインデックスプロパティ
	public List<int> AccountItemIndex{
		get{return accountItemIndex; }
	}
	public List<int> WorldItemIndex{
		get{return worldItemIndex; }
	}
	public List<int> CardItemIndex{
		get{return cardItemIndex; }
	}
	public List<int> OtherItemIndex{
		get{return otherItemIndex; }
	}

	// 今選択されているアイテムのプロパティ
	public SSvInventoryPresentboxItem[] CheckedWorldItemList{
		get{ 
			// インデックスリストを拾って順番に入ったリストをリザルトに返す
			List<int> list = checkedItem.Values.ToList ();
			list.Sort ();
			// Each stored row must still be valid in worldItemIndex, which holds because every
			// refresh of worldItemList is followed by clearing checkedItem.
			return list.Select( idx => worldItemList[worldItemIndex[idx]] ).ToArray();
		}
	}
	// 今選択されているアイテムのプロパティ
	public SSvInventoryPresentboxItem[] CheckedCardItemList{
		get{
			// インデックスリストを拾って順番に入ったリストをリザルトに返す
			List<int> list = checkedCard.Values.ToList ();
			list.Sort ();
			return list.Select( idx => cardItemList[cardItemIndex[idx]] ).ToArray();
		}
	}
	// 今選択されているアイテムのプロパティ
	public SSvInventoryPresentboxItem[] CheckedOtherItemList{
		get{ 
			// インデックスリストを拾って順番に入ったリストをリザルトに返す
			List<int> list = checkedOther.Values.ToList ();
			list.Sort ();
			return list.Select( idx => otherItemList[otherItemIndex[idx]]).ToArray() ;
		}
	}
	
	public string FmtWorldFilterTitle{
		get{ 
			return Localization.Localize("INVENTORY_DISPLAY_PRESENT_CATEGORY");
		}
	}

	public string FmtItemAcceptConfirm{
		get{
			return Localization.Localize("INVENTORY_GET_ITEM");
		}
	}

	public string FmtAllItemAcceptConfirm{
		get{
			return Localization.Localize("INVENTORY_ITEM_RECEIPT");
		}
	}

	public string FmtLumpItemSellConfirm{
		get{
			return Localization.Localize("INVENTORY_LUMPITEM_SELL");
		}
	}

	/// <summary>
	/// チェックリストを消すメソッド
	/// </summary>
	public void ClearAllList(){
		// Clears the checked sets of all three views at once, regardless of isItemType.
		checkedItem.Clear ();
		checkedCard.Clear ();
		checkedOther.Clear ();
		checkedCardForType.Clear ();
	}

	/// 今のアイテムをチェックし、チェックリストに保存するメソッド
	public void CheckStart ( int idx , bool state){
		// Only the Item, Card and Other types have a check set; with None or Account the call does
		// nothing.
		switch (isItemType) {
		case ItemType.Item:
			CheckItem( idx,	state );
			break;
		case ItemType.Card:
			CheckCard( idx, state );
			break;
		case ItemType.Other:
			CheckOther( idx, state );
			break;
		}
	}
	/// すべてのアイテムをチェックする
	public void AllCheck( bool state ){
		// Passing false only empties the current type's set; passing true rebuilds it from every
		// row whose array position is in range, storing the row number as the value, and
		// Dictionary.Add throws if two rows share an id.
		switch (isItemType) {
		case ItemType.Item:
			if ( worldItemList != null && worldItemIndex != null ) {
				checkedItem.Clear();
				if( state ){
					for( int i = 0 ; i < worldItemIndex.Count ; i++ ){
						if(	 worldItemIndex[i] < worldItemList.Length ){
							SSvInventoryPresentboxItem item = worldItemList[ worldItemIndex[ i ] ];
							checkedItem.Add( item.id, i );
						}
					}
				}
			}
			break;
		case ItemType.Card:
			if ( cardItemList != null && cardItemIndex != null ) {
				checkedCard.Clear();
				checkedCardForType.Clear();
				if( state ){
					for( int i = 0 ; i < cardItemIndex.Count ; i++ ){
						if( cardItemIndex[i] < cardItemList.Length ){
							SSvInventoryPresentboxItem item = cardItemList[ cardItemIndex[ i ] ];
							checkedCard.Add( item.id, i );
							// The card type is recorded alongside so CheckedCardForType stays
							// aligned with checkedCard.
							checkedCardForType.Add( item.id, GetCardType (item.id) );
						}
					}
				}
			}
			break;
		case ItemType.Other:
			if ( otherItemList != null && otherItemIndex != null ) {
				checkedOther.Clear();
				if( state ){
					for( int i = 0 ; i < otherItemIndex.Count ; i++ ){
						if( otherItemIndex[i] < otherItemList.Length ){
							SSvInventoryPresentboxItem item = otherItemList[ otherItemIndex[ i ] ];
							checkedOther.Add( item.id, i );
						}
					}
				}
			}
			break;
		}
	}
	// 選択している間は青くするために開発する
	public bool IsCheckedItem( long uniqId ) {
		// Checks are keyed by item id, so an item stays checked across an index rebuild only if
		// its set was not cleared.
		return checkedItem.ContainsKey( uniqId );
	}

	public bool IsCheckedCard( long uniqId ) {
		return checkedCard.ContainsKey( uniqId );
	}
	
	public bool IsCheckedOther( long uniqId ) {
		return checkedOther.ContainsKey( uniqId );
	}
	
	public int CardIndex( long uniqid , int type){
		// This is a linear search over the current card page. It returns the row of Item3 in
		// cardItemIndex, or -1 when no entry matches both the id and the type.
		foreach (Tuple<long, int, int> info in AllCardInfo.Values) {
			if( info.Item1 == uniqid && info.Item2 == type )
				return cardItemIndex.IndexOf(info.Item3);
		}
		return -1;
	}
	
	// アイテムをすべて選択されている場合の判定
	public bool IsAllChecked() {
		// For None and Account there is no matching case, so the method falls through and returns
		// true.
		switch (isItemType) {
		case ItemType.Item:
			if (worldItemList == null || worldItemIndex == null) {
				return false;
			}
			// An empty page counts as not all checked, so an empty list never shows as fully
			// selected.
			if( worldItemIndex.Count <= 0 || worldItemList.Length <= 0 ){
				return false;
			}
			for( int i = 0 ; i < worldItemIndex.Count ; i++ ){
				// Rows whose array position is out of range are skipped rather than counted as
				// unchecked.
				if( worldItemIndex[i] < worldItemList.Length ){
					SSvInventoryPresentboxItem item = worldItemList[ worldItemIndex[ i ] ];
					if( !checkedItem.ContainsKey( item.id ) ){
						return false;
					}
				}
			}
			break;
		case ItemType.Card:
			if (cardItemList == null || cardItemIndex == null) {
				return false;
			}
			if (cardItemList.Length <= 0 || CardItemIndex.Count <= 0) {
				return false;
			}
			for( int i = 0 ; i < cardItemIndex.Count ; i++ ){
				if( cardItemIndex[i] < cardItemList.Length ){
					SSvInventoryPresentboxItem item = cardItemList[ cardItemIndex[ i ] ];
					if( !checkedCard.ContainsKey( item.id ) ){
						return false;
					}
				}
			}
			break;
		case ItemType.Other:
			if (otherItemList == null || otherItemIndex == null) {
				return false;
			}
			if (otherItemList.Length <= 0 || otherItemIndex.Count <= 0) {
				return false;
			}
			for( int i = 0 ; i < otherItemIndex.Count ; i++ ){
				if( otherItemIndex[i] < otherItemList.Length ){
					SSvInventoryPresentboxItem item = otherItemList[ otherItemIndex[ i ] ];
					if( !checkedOther.ContainsKey( item.id ) ){
						return false;
					}
				}
			}
			break;

		}
		return true;
		
	}

	/// <summary>
	/// 世界の表示ページを変えるメソッド
	/// </summary>
	/// <returns><c>true</c>, if world page was changed, <c>false</c> otherwise.</returns>
	/// <param name="page">Page.</param>
	public bool ChangeWorldPage ( int page, Action<bool> del = null )
	{
		// Item and Card use their own filters; every other type, including None and Account, falls
		// to the other-view filter.
		int kind = 0;
		if (IsItemType == ItemType.Item) {
			kind = WorldFilterList[NowWorldFilter].Item2;
		} else if (IsItemType == ItemType.Card) {
			kind = CardFilterList[NowCardFilter].Item2;
		} else {
			kind = OtherFilterList[NowOtherFilter].Item2;
		}
		// The page argument is zero-based and is sent plus one, and the call's return value is
		// whatever Request returns; the callback then updates state and reports success through
		// del.
		return Request (InventoryPresentBoxWorldViewRequest.Create (kind, (int)IsItemType, page + 1), 
			                                    (success, response) => {
			if (success) {
				var result = response as InventoryPresentBoxWorldViewResponse;
				if (result != null) {
					foreach(var data in result.world_total){
						switch (data.viewtype_world){
						case 0:
							worldItemNum = data.total_num;
							break;
						case 1:
							cardItemNum = data.total_num;
							break;
						case 2:
							otherItemNum = data.total_num;
							break;
						default:
							break;
						}
					}
					accountItemNum = result.acount_total_num;

					// The branch is chosen by the view type echoed in the response, not by
					// isItemType, so a response for another view refreshes that view's data.
					switch (result.viewtype_world) {
					case 0:		// 世界アイテムページだった場合
						nowWorldPage = Mathf.Max (result.page-1,0);	// ページが１スタートなので整形
						maxWorldPage = result.page_max;
						worldItemList = result.presents;
						CreateWorldItemIndex ();		// 世界アイテムインデックスを作成
						MakeWorldItemIndex ();			// アイテムを並び替え
						checkedItem.Clear();
						break;
					case 1:		// カードアイテムページだった場合
						// For cards, the info arrays must be set before CreateCardItemIndex and
						// the ...ListDecUpdate calls, because those call GetCardType, which
						// searches all three arrays and would fail on a null array.
						nowCardPage = Mathf.Max (result.page-1,0);		// ページが１スタートなので整形
						maxCardPage = result.page_max;
						nowMsNum = result.monster_now;
						maxMsNum = result.monster_max;
						nowPilotNum = result.pilot_now;
						maxPilotNum = result.pilot_max;
						nowSupporterNum = result.supporter_now;
						maxSupporterNum = result.supporter_max;
						mobilesuitInfo = result.monster_info;
						pilotInfo = result.pilot_info;
						supporterInfo = result.supporter_info;
						cardItemList = result.presents;
						CreateCardItemIndex ();							// カードアイテムインデックスを作成
						MobilesuitListDecUpdate(result.presents);		// MSリストを更新
						PilotListDecUpdate(result.presents);			// PILリストを更新
						SupporterListDecUpdate(result.presents);		// Supporterリストを更新
						// Checks are cleared after the page changes because their stored row
						// numbers refer to the old page's index list.
						checkedCard.Clear();
						checkedCardForType.Clear();
						break;
					case 2:		// その他アイテムページだった場合
						nowOtherPage = Mathf.Max (result.page-1,0);	// ページが１スタートなので整形
						maxOtherPage = result.page_max;
						otherItemList = result.presents;
						CreateOtherItemIndex ();		// その他アイテムインデックスを作成
						checkedOther.Clear();
						break;
					default:
						break;
					}
				}
			}
			// del is invoked with the request's success flag even when the response was not the
			// expected type and nothing was updated.
			if (del != null) {
				del (success);
			}
		}, true);
	}
	
	/// <summary>
	/// 個人の表示ページを変えるメソッド
	/// </summary>
	/// <returns><c>true</c>, if account page was changed, <c>false</c> otherwise.</returns>
	/// <param name="page">Page.</param>
	public bool ChangeAccountPage ( int page, Action<bool> del = null)
	{
		// The account view always sends the world filter's kind and the Account item type,
		// whatever isItemType is.
		int kind = WorldFilterList[NowWorldFilter].Item2;
		return Request ( InventoryPresentBoxAccountViewRequest.Create (kind, (int)ItemType.Account, page+1), 
			                                    (success, response) => {
			if (success) {
				var result = response as InventoryPresentBoxAccountViewResponse;
				if (result != null) {
					nowAccountPage = Mathf.Max (result.page-1,0);	// ページが１スタートなので整形
					maxAccountPage = result.page_max;
					foreach(var data in result.world_total){
						switch (data.viewtype_world){
						case 0:
							worldItemNum = data.total_num;
							break;
						case 1:
							cardItemNum = data.total_num;
							break;
						case 2:
							otherItemNum = data.total_num;
							break;
						default:
							break;
						}
					}
					accountItemNum = result.acount_total_num;
					// The account page does not clear any check set, since no check set refers to
					// account rows.
					accountItemList = result.presents;

					CreateAccountItemIndex();		// 個人アイテムインデックスを作成
					MakeAccountItemIndex();			// アイテムを並び替え
				}
			}
			if (del != null) {
				del (success);
			}
		}, true);
	}

	/// <summary>
	/// 世界アイテムを受け取るメソッド 1個の時
	/// </summary>
	/// <returns><c>true</c>, if world item was accepted, <c>false</c> otherwise.</returns>
	/// <param name="uniqId">Uniq identifier.</param>
	public bool AcceptWorldItem ( long uniqId, Action<bool, SSvInventoryPresentboxItemNaviInfo[]> del = null )
	{
		// Wraps the single id in a one-element array so the three overloads share one request
		// path.
		return AcceptWorldItem (new long[] { uniqId }, del);
	}

	/// <summary>
	/// 世界アイテムを受け取るメソッド 複数の時
	/// </summary>
	/// <returns><c>true</c>, if world item was accepted, <c>false</c> otherwise.</returns>
	/// <param name="acceptList">Accept list.</param>
	public bool AcceptWorldItem (SSvInventoryPresentboxItem[] acceptList, Action<bool, SSvInventoryPresentboxItemNaviInfo[]> del = null) {
		// Copies each item's id in order; a null element in acceptList would throw here.
		long[] uniqIdList = new long[acceptList.Length];
		for (int i = 0; i < acceptList.Length; i++) {
			var accept = acceptList [i];
			uniqIdList [i] = accept.id;
		}
		return AcceptWorldItem (uniqIdList, del);
	}

	/// <summary>
	/// 世界アイテムを受け取るメソッド uniq_listの時
	/// </summary>
	/// <returns><c>true</c>, if world item was accepted, <c>false</c> otherwise.</returns>
	/// <param name="uniqIdList">Uniq identifier list.</param>
	public bool AcceptWorldItem ( long[] uniqIdList, Action<bool, SSvInventoryPresentboxItemNaviInfo[]> del = null )
	{
		// With None or Account, kind and nowPage stay 0, so the request asks for page 1 with kind
		// 0.
		int kind = 0;
		int nowPage = 0;
		if (IsItemType == ItemType.Item) {
			kind = WorldFilterList[NowWorldFilter].Item2;
			nowPage = NowWorldPage;
		} else if (IsItemType == ItemType.Card) {
			kind = CardFilterList[NowCardFilter].Item2;
			nowPage = NowCardPage;
		} else if (IsItemType == ItemType.Other) {
			kind = OtherFilterList[NowOtherFilter].Item2;
			nowPage = NowOtherPage;
		}
		// The current page is resent so the response can return the same page with the accepted
		// items gone.
		return Request ( InventoryPresentBoxWorldReceiveRequest.Create (kind, (int)IsItemType, nowPage+1, uniqIdList), 
			                                    (success, response) => {
			SSvInventoryPresentboxItemNaviInfo[] naviInfo = null;
			int fail = 0;
			if (success) {
				var result = response as InventoryPresentBoxWorldReceiveResponse;
				if (result != null) {
					// The response's resource value replaces the shared player resource before any
					// page data is applied.
					PlayerContext.resource = result.resource;
					naviInfo = result.navi_info;

					foreach(var data in result.world_total){
						switch (data.viewtype_world){
						case 0:
							worldItemNum = data.total_num;
							break;
						case 1:
							cardItemNum = data.total_num;
							break;
						case 2:
							otherItemNum = data.total_num;
							break;
						default:
							break;
						}
					}
					accountItemNum = result.acount_total_num;
					// Unknown view types have no default branch here and leave the page data
					// untouched.
					switch (result.viewtype_world){
					case 0:		// 世界アイテムページだった場合
						nowWorldPage = Mathf.Max (result.page-1,0);	// ページが１スタートなので整形
						maxWorldPage = result.page_max;
						worldItemList = result.presents;
						CreateWorldItemIndex ();		// 世界アイテムインデックスを作成
						MakeWorldItemIndex ();			// アイテムを並び替え
						break;
					case 1:		// カードアイテムページだった場合
						nowCardPage = Mathf.Max (result.page-1,0);	// ページが１スタートなので整形
						maxCardPage = result.page_max;
						nowMsNum = result.monster_now;
						maxMsNum = result.monster_max;
						nowPilotNum = result.pilot_now;
						maxPilotNum = result.pilot_max;
						nowSupporterNum = result.supporter_now;
						maxSupporterNum = result.supporter_max;
						mobilesuitInfo = result.monster_info;
						pilotInfo = result.pilot_info;
						supporterInfo = result.supporter_info;
						cardItemList = result.presents;
						CreateCardItemIndex ();			// カードアイテムインデックスを作成
						MobilesuitListDecUpdate(result.presents);		// MSリストを更新
						PilotListDecUpdate(result.presents);			// PILリストを更新
						SupporterListDecUpdate(result.presents);		// Supporterリストを更新
						break;
					case 2:		// その他アイテムページだった場合
						nowOtherPage = Mathf.Max (result.page-1,0);	// ページが１スタートなので整形
						maxOtherPage = result.page_max;
						otherItemList = result.presents;
						CreateOtherItemIndex ();		// その他アイテムインデックスを作成
						break;
					}

					// 失敗フラグ
					fail = result.flag_fail;
					// When the server flags a failure, del is deferred until the dialog closes,
					// passed as both dialog callbacks; the later call at the end is skipped
					// because fail is nonzero.
					if (fail != 0) {
						Action action = () => {
							if (del != null) {
								del(success, naviInfo);
							}
						};
						SimpleDialog.Open (result.fail_msg, "overlay", null, null, action, action);
					}
				}
				// After any successful response the check set of the current type is cleared, even
				// when the response refreshed a different view.
				if (IsItemType == ItemType.Item) {
					checkedItem.Clear();
				} else if (IsItemType == ItemType.Card) {
					checkedCard.Clear();
					checkedCardForType.Clear();
				} else if (IsItemType == ItemType.Other) {
					checkedOther.Clear();
				}
			}
			// On failure or an unexpected response type, fail stays 0, so del runs right away with
			// naviInfo still null.
			if (del != null && fail == 0) {
				del (success, naviInfo);
			}
		}, true);
	}

	/// <summary>
	/// 個人アイテムを受け取るメソッド
	/// </summary>
	/// <returns><c>true</c>, if account item was accepted, <c>false</c> otherwise.</returns>
	/// <param name="uniqId">Uniq identifier.</param>
	/// <param name="type">Item Type.</param>
	public bool AcceptAccountItem ( long uniqId, int type, Action<bool> del = null )
	{
		// Sends the single id with its item type and the current account page plus one; the
		// response refreshes the account page and the world total from world_total_num.
		int kind = WorldFilterList[NowWorldFilter].Item2;
		return Request ( InventoryPresentBoxAccountReceiveRequest.Create (kind, NowAccountPage+1, type, uniqId), 
			                                    (success, response) => {
			if (success) {
				var result = response as InventoryPresentBoxAccountReceiveResponse;
				if (result != null) {
					PlayerContext.resource = result.resource;

					nowAccountPage = Mathf.Max (result.page-1,0);	// ページが１スタートなので整形
					maxAccountPage = result.page_max;
					worldItemNum = result.world_total_num;
					accountItemNum = result.acount_total_num;
					accountItemList = result.presents;
					CreateAccountItemIndex();		// 個人アイテムインデックスを作成
					MakeAccountItemIndex();			// アイテムを並び替え
				}
			}
			if (del != null) {
				del (success);
			}
		}, true);
	}

	/// <summary>
	/// 複数アイテムを売却
	/// </summary>
	/// <returns><c>true</c>, if items were sold, <c>false</c> otherwise.</returns>
	/// <param name="sellList">Sell list.</param>
	public bool SellLumpItem ( SSvInventoryPresentboxItem[] sellList, Action<bool> del = null ) {
		// Flattens the items to ids in order, like the AcceptWorldItem overload above.
		long[] uniqIdList = new long[sellList.Length];
		for (int i = 0; i < sellList.Length; i++) {
			var sell = sellList [i];
			uniqIdList [i] = sell.id;
		}
		return SellLumpItem (uniqIdList, del);
	}
	/// <summary>
	/// The kind comes from the current type's filter; with None or Account it stays 0.
	/// </summary>
	public bool SellLumpItem ( long[] uniqIdList, Action<bool> del = null )
	{
		int kind = 0;
		if (IsItemType == ItemType.Item) {
			kind = WorldFilterList[NowWorldFilter].Item2;
		} else if (IsItemType == ItemType.Card) {
			kind = CardFilterList[NowCardFilter].Item2;
		} else if (IsItemType == ItemType.Other) {
			kind = OtherFilterList[NowOtherFilter].Item2;
		}
		// The page sent is always the current card page plus one, regardless of isItemType.
		return Request ( InventoryPresentBoxWorldSellRequest.Create (kind, (int)IsItemType, NowCardPage+1, uniqIdList), 
			                                    (success, response) => {
			if (success) {
				var result = response as InventoryPresentBoxWorldSellResponse;
				if (result != null) {
					foreach(var data in result.world_total){
						switch (data.viewtype_world){
						case 0:
							worldItemNum = data.total_num;
							break;
						case 1:
							cardItemNum = data.total_num;
							break;
						case 2:
							otherItemNum = data.total_num;
							break;
						default:
							break;
						}
					}
					accountItemNum = result.acount_total_num;
					switch (result.viewtype_world){
					case 0:		// 世界アイテムページだった場合
						nowWorldPage = Mathf.Max (result.page-1,0);	// ページが１スタートなので整形
						maxWorldPage = result.page_max;
						worldItemList = result.presents;
						CreateWorldItemIndex ();		// 世界アイテムインデックスを作成
						MakeWorldItemIndex ();			// アイテムを並び替え
						checkedItem.Clear();
						break;
					case 1:		// カードアイテムページだった場合
						nowCardPage = Mathf.Max (result.page-1,0);	// ページが１スタートなので整形
						maxCardPage = result.page_max;
						nowMsNum = result.monster_now;
						maxMsNum = result.monster_max;
						nowPilotNum = result.pilot_now;
						maxPilotNum = result.pilot_max;
						nowSupporterNum = result.supporter_now;
						maxSupporterNum = result.supporter_max;
						mobilesuitInfo = result.monster_info;
						pilotInfo = result.pilot_info;
						supporterInfo = result.supporter_info;
						cardItemList = result.presents;
						CreateCardItemIndex ();			// カードアイテムインデックスを作成
						MobilesuitListDecUpdate(result.presents);		// MSリストを更新
						PilotListDecUpdate(result.presents);			// PILリストを更新
						SupporterListDecUpdate(result.presents);		// Supporterリストを更新
						checkedCard.Clear();
						checkedCardForType.Clear();
						break;
					case 2:		// その他アイテムページだった場合
						nowOtherPage = Mathf.Max (result.page-1,0);	// ページが１スタートなので整形
						maxOtherPage = result.page_max;
						otherItemList = result.presents;
						CreateOtherItemIndex ();		// その他アイテムインデックスを作成
						checkedOther.Clear();
						break;
					}
				}
				// After the refresh, each sold id is also removed from the current type's check
				// set, so an id left checked because the response refreshed another view is
				// dropped; checkedCardForType is trimmed in step with checkedCard.
				for (int i = 0; i < uniqIdList.Length; i++) {
					int output = 0;
					if (IsItemType == ItemType.Item) {
						if (checkedItem.TryGetValue( uniqIdList[i], out output)) {
							checkedItem.Remove( uniqIdList[i] );
						}
					} else if (IsItemType == ItemType.Card) {
						if (checkedCard.TryGetValue( uniqIdList[i], out output)) {
							checkedCard.Remove( uniqIdList[i] );
							checkedCardForType.Remove( uniqIdList[i] );
						}
					} else if (IsItemType == ItemType.Other) {
						if (checkedOther.TryGetValue( uniqIdList[i], out output)) {
							checkedOther.Remove( uniqIdList[i] );
						}
					}
				}
			}
			if (del != null) {
				del (success);
			}
		}, true);
	}
	
	/// <summary>
	/// 受取履歴を取得する
	/// </summary>
	/// <returns><c>true</c>, if the request was sent, <c>false</c> otherwise.</returns>
	/// <param name="page">Page.</param>
	public bool GetHistory ( int page, Action<bool, int, int, SSvInventoryPresentboxHistoryItem[]> del = null )
	{
		// Uses the same kind selection as SellLumpItem, so None and Account send kind 0.
		int kind = 0;
		if (IsItemType == ItemType.Item) {
			kind = WorldFilterList[NowWorldFilter].Item2;
		} else if (IsItemType == ItemType.Card) {
			kind = CardFilterList[NowCardFilter].Item2;
		} else if (IsItemType == ItemType.Other) {
			kind = OtherFilterList[NowOtherFilter].Item2;
		}
		// Unlike the page methods, page is sent unchanged and the returned page is passed to del
		// without conversion.
		return Request ( InventoryPresentBoxWorldHistoryViewRequest.Create (kind, (int)IsItemType, page), 
			                                    (success, response) => {
			// On failure or an unexpected response, del receives 0, 0 and a null list.
			int nowpage = 0;
			int maxpage = 0;
			SSvInventoryPresentboxHistoryItem[] result = null;
			if (success) {
				var results = response as InventoryPresentBoxWorldHistoryViewResponse;
				if (results != null) {
					nowpage = results.page;
					maxpage = results.page_max;
					result = results.presents;
				}
			}
			if (del != null) {
				del (success, nowpage, maxpage, result);
			}
		}, true);
	}

	/// <summary>
	/// 個人アイテムの受取履歴を取得する
	/// </summary>
	/// <returns><c>true</c>, if the request was sent, <c>false</c> otherwise.</returns>
	/// <param name="page">Page.</param>
	public bool GetAccountHistory ( int page, Action<bool, int, int, SSvInventoryPresentboxHistoryItem[]> del = null )
	{
		// Account history always sends kind 0 and the Account type; the rest mirrors GetHistory.
		return Request ( InventoryPresentBoxAccountHistoryViewRequest.Create (0, (int)ItemType.Account, page), 
			                                    (success, response) => {
			int nowpage = 0;
			int maxpage = 0;
			SSvInventoryPresentboxHistoryItem[] result = null;
			if (success) {
				var results = response as InventoryPresentBoxAccountHistoryViewResponse;
				if (results != null) {
					result = results.presents;
					nowpage = results.page;
					maxpage = results.page_max;
				}
			}
			if (del != null) {
				del (success, nowpage, maxpage, result);
			}
		}, true);
	}

	/// <summary>
	/// カードが何の種別かを返す
	/// </summary>
	/// <returns>-1 = 対象なし, 0 = MS, 1 = pilot, 2 = supporter.</returns>
	/// <param name="presentUniq_id">Present uniq_id.</param>
	public int GetCardType(long presentUniq_id) {
		// Types are tested in the order MS, pilot, supporter, so an id present in more than one
		// info array reports the first match; Array.Find throws on a null array, so all three
		// arrays must be set.
		SSvInventoryPresentboxMsInfo ms = Array.Find (mobilesuitInfo, (SSvInventoryPresentboxMsInfo target) => target.present_uid == presentUniq_id);
		if (ms != null) { return 0; }

		SSvInventoryPresentboxPilotInfo pilot = Array.Find (pilotInfo, (SSvInventoryPresentboxPilotInfo target) => target.present_uid == presentUniq_id);
		if (pilot != null) { return 1; }

		SSvInventoryPresentboxSupporterInfo supporter = Array.Find (supporterInfo, (SSvInventoryPresentboxSupporterInfo target) => target.present_uid == presentUniq_id);
		if (supporter != null) { return 2; }
		
		return -1;
	}

	/// <summary>
	/// present_uidをもとにモビルスーツを返す
	/// </summary>
	/// <returns>モビルスーツデータ</returns>
	/// <param name="uniq_id">Uniq identifier.</param>
	public SSvMobileSuit GetMsForPresentUniqId( long uniq_id ){
		// With no info loaded the method returns null; otherwise it returns the info of the first
		// entry whose present_uid matches.
		if (mobilesuitInfo == null) {
			return null;
		}
		// Array.Find returns the first match in array order.
		SSvMobileSuit ms = Array.Find (mobilesuitInfo, (SSvInventoryPresentboxMsInfo t) => t.present_uid == uniq_id).info;
		return ms != null ? ms : null;
	}

	/// <summary>
	/// present_uidをもとにパイロットを返す
	/// </summary>
	/// <returns>パイロットデータ</returns>
	/// <param name="uniq_id">Uniq identifier.</param>
	public SSvPilot GetPilotForPresentUniqId( long uniq_id ){
		if (pilotInfo == null) {
			return null;
		}
		SSvPilot pilot = Array.Find (pilotInfo, (SSvInventoryPresentboxPilotInfo t) => t.present_uid == uniq_id).info;
		return pilot != null ? pilot : null;
	}

	/// <summary>
	/// present_uidをもとにサポーターを返す
	/// </summary>
	/// <returns>サポーターデータ</returns>
	/// <param name="uniq_id">Uniq identifier.</param>
	public SSvSupporter GetSupporterForPresentUniqId( long uniq_id ){
		if (supporterInfo == null) {
			return null;
		}
		SSvSupporter supporter = Array.Find (supporterInfo, (SSvInventoryPresentboxSupporterInfo t) => t.present_uid == uniq_id).info;
		return supporter != null ? supporter : null;
	}
	
	/// <summary>
	/// インデックスを受けてモビルスーツのpresentUniqIdを返す
	/// </summary>
	/// <returns>テーブルに対応するUniqId</returns>
	/// <param name="idx">Index.</param>
	public long MobileSuitPresentBoxUniqId( int idx ){
		// モビルスーツリストがnullなら-1を返す
		if (mobilesuitListDic == null) {
			return -1L;
		}
		
		// The dictionary key is the position among MS cards on the current card page, as numbered
		// by MobilesuitListDecUpdate.
		long result = -1L;	// 初期は該当なし
		
		// 辞書にある場合データ変更
		mobilesuitListDic.TryGetValue (idx, out result);
		
		return result;
	}
	
	/// <summary>
	/// インデックスを受けてパイロットのpresentUniqIdを返す
	/// </summary>
	/// <returns>テーブルに対応するUniqId</returns>
	/// <param name="idx">Index.</param>
	public long PilotPresentBoxUniqID( int idx ){
		// パイロットリストがnullなら-1を返す
		if (pilotListDic == null) {
			return -1L;
		}
		
		// The key is the position among pilot cards only, so pilot 0 can be the second card on the
		// page.
		long result = -1L;	// 初期は該当なし
		
		// 辞書にある場合データ変更
		pilotListDic.TryGetValue (idx, out result);
		
		return result;
	}
	
	/// <summary>
	/// インデックスを受けてサポーターのpresentUniqIdを返す
	/// </summary>
	/// <returns>テーブルに対応するUniqId</returns>
	/// <param name="idx">Index.</param>
	public long SupporterPresentBoxUniqId( int idx ){
		// サポーターリストがnullなら-1を返す
		if (supporterListDic == null) {
			return -1;
		}
		
		// The key is the position among supporter cards only, numbered by SupporterListDecUpdate.
		long result = -1L;	// 初期は該当なし
		
		// 辞書にある場合データ変更
		supporterListDic.TryGetValue (idx, out result);
		
		return result;
	}

	/// <summary>
	/// モビルスーツリストをアップデートするメソッド
	/// </summary>
	/// <param name="cardItems">Card items.</param>
	private void MobilesuitListDecUpdate( SSvInventoryPresentboxItem[] cardItems){
		// カードアイテム(mobilesuitListDic)をクリアする
		mobilesuitListDic.Clear ();
		// MSデータのリストをアップデートする
		mobileListData.Clear ();

		// idx advances only for MS cards, so keys are consecutive from 0 within this type; each
		// card's type is looked up again here, once per list update.
		int idx = 0;
		foreach (var item in cardItems) {
			if (GetCardType ( item.id ) != 0) {
				continue;
			}
			mobilesuitListDic.Add( idx, item.id );
			// The dictionary and the tuple list are filled in the same step, so key n and element
			// n describe the same card.
			mobileListData.Add ( new Tuple<SSvMobileSuit, long> ( GetMsForPresentUniqId ( item.id ), item.id ) );
			idx += 1;
		}
	}

	/// <summary>
	/// パイロットリストをアップデートするメソッド
	/// </summary>
	/// <param name="cardItems">Card items.</param>
	private void PilotListDecUpdate( SSvInventoryPresentboxItem[] cardItems){
		// カードアイテム(pilotListDic)をクリアする
		pilotListDic.Clear ();
		// パイロットデータのリストをアップデートする
		pilotListData.Clear ();

		// Same numbering as the MS table, counting pilot cards only.
		int idx = 0;
		foreach (var item in cardItems) {
			if (GetCardType ( item.id ) != 1) {
				continue;
			}
			pilotListDic.Add( idx, item.id );
			pilotListData.Add ( new Tuple<SSvPilot, long> ( GetPilotForPresentUniqId ( item.id ), item.id ) );
			idx += 1;
		}
	}

	/// <summary>
	/// サポーターリストをアップデートするメソッド
	/// </summary>
	/// <param name="cardItems">Card items.</param>
	private void SupporterListDecUpdate( SSvInventoryPresentboxItem[] cardItems){
		// カードアイテム(supporterListDic)をクリアする
		supporterListDic.Clear ();
		// サポーターデータのリストをアップデートする
		supporterListData.Clear ();
	
		// Same numbering as the MS table, counting supporter cards only.
		int idx = 0;
		foreach (var item in cardItems) {
			if (GetCardType ( item.id ) != 2) {
				continue;
			}
			supporterListDic.Add( idx, item.id );
			supporterListData.Add ( new Tuple<SSvSupporter, long> ( GetSupporterForPresentUniqId ( item.id ), item.id ) );
			idx += 1;
		}
	}

	/// <summary>
	/// 今のアイテムをチェックし、チェックリストに保存するメソッド
	/// </summary>
	/// <param name="idx">Index.</param>
	/// <param name="state">If set to <c>true</c> state.</param>
	private void CheckItem ( int idx , bool state){
		// The guards reject a null list or index and rows past the end, leaving the set unchanged;
		// a negative idx is not guarded.
		if ( worldItemList != null && worldItemIndex != null && idx < worldItemIndex.Count && worldItemIndex[idx] < worldItemList.Length ) {
			SSvInventoryPresentboxItem item = worldItemList[ worldItemIndex[ idx ] ];
			if ( item != null ) {
				if (state) {
					// Checking an already checked item keeps its first stored row, and unchecking
					// an unchecked item does nothing.
					if( !checkedItem.ContainsKey( item.id ) ){
						checkedItem.Add(item.id,idx);
					}
				}else{
					if( checkedItem.ContainsKey( item.id ) ){
						checkedItem.Remove( item.id );
					}
				}
			}
		}
	}

	/// <summary>
	/// 今選択されているカードをチェックするメソッド
	/// </summary>
	/// <param name="idx">Index.</param>
	/// <param name="state">If set to <c>true</c> state.</param>
	private void CheckCard ( int idx , bool state){
		// Same guards as CheckItem, applied to the card list and index.
		if ( cardItemList != null && cardItemIndex != null && idx < cardItemIndex.Count && cardItemIndex[idx] < cardItemList.Length ) {
			SSvInventoryPresentboxItem item = cardItemList[ cardItemIndex[ idx ] ];
			if ( item != null ) {
				if (state) {
					if( !checkedCard.ContainsKey( item.id ) ){
						checkedCard.Add(item.id,idx);
						// The type entry is added and removed together with the check so both
						// dictionaries hold the same keys.
						checkedCardForType.Add(item.id, GetCardType(item.id));
					}
				}else{
					if( checkedCard.ContainsKey( item.id ) ){
						checkedCard.Remove( item.id );
						checkedCardForType.Remove(item.id);
					}
				}
			}
		}
	}

	/// <summary>
	/// 今選択されているその他をチェックするメソッド
	/// </summary>
	/// <param name="idx">Index.</param>
	/// <param name="state">If set to <c>true</c> state.</param>
	private void CheckOther ( int idx , bool state){
		// Same guards and add-if-absent rule as CheckItem, applied to the other list.
		if ( otherItemList != null && otherItemIndex != null && idx < otherItemIndex.Count && otherItemIndex[idx] < otherItemList.Length ) {
			SSvInventoryPresentboxItem item = otherItemList[ otherItemIndex[ idx ] ];
			if ( item != null ) {
				if (state) {
					if( !checkedOther.ContainsKey( item.id ) ){
						checkedOther.Add(item.id,idx);
					}
				}else{
					if( checkedOther.ContainsKey( item.id ) ){
						checkedOther.Remove( item.id );
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Comparison shape used by MakeItemIndex: negative, zero or positive for itemX before, equal
	/// to, or after itemY.
	/// </summary>
	private delegate int ItemComparison ( SSvInventoryPresentboxItem itemX , SSvInventoryPresentboxItem itemY );
	
	/// <summary>
	/// 個人アイテムのインデックスを作成するメソッド
	/// </summary>
	private void CreateAccountItemIndex ()
	{
		// A null list leaves the previous index in place rather than emptying it.
		if (accountItemList == null) {
			return;
		}
		// The capacity is the full array length; null entries are then skipped, so the count can
		// be smaller.
		accountItemIndex = new List<int> (accountItemList.Length);
		for (int i = 0; i < accountItemList.Length; i++)
		{
			if( accountItemList [ i ] != null ) {
				accountItemIndex.Add (i);
			}
		}
	}
	
	/// <summary>
	/// 個人アイテムの並び替えメソッド
	/// </summary>
	private void MakeAccountItemIndex ()
	{
	}
	/// <summary>
	/// 世界アイテムのインデックスを作成するメソッド
	/// </summary>
	private void CreateWorldItemIndex ()
	{
		// A null world list keeps the old index, so stale rows can remain until the next non-null
		// page.
		if (worldItemList == null) {
			return;
		}
		worldItemIndex = new List<int> (worldItemList.Length);
		for (int i = 0; i < worldItemList.Length; i++)
		{
			if( worldItemList [ i ] != null ) {
				worldItemIndex.Add (i);
			}
		}
	}
	
	/// <summary>
	/// その他アイテムのインデックスを作成するメソッド
	/// </summary>
	private void CreateOtherItemIndex ()
	{
		if (OtherItemList == null) {
			return;
		}
		// Built like the world index: one row per non-null entry, in array order.
		otherItemIndex = new List<int> (otherItemList.Length);
		for (int i = 0; i < otherItemList.Length; i++)
		{
			if( otherItemList [ i ] != null ) {
				otherItemIndex.Add (i);
			}
		}
	}
	
	/// <summary>
	/// 世界アイテムの並び替えメソッド
	/// </summary>
	private void MakeWorldItemIndex ()
	{
	}
	
	/// <summary>
	/// カードアイテムのインデックスを作成するメソッド
	/// </summary>
	private void CreateCardItemIndex ()
	{
		// With a null card list, both cardItemIndex and AllCardInfo keep their previous contents.
		if (cardItemList == null) {
			return;
		}
		cardItemIndex = new List<int> (cardItemList.Length);
		// AllCardInfo is rebuilt with the index so CardIndex only sees cards on the current page.
		AllCardInfo.Clear ();	// 全カードデータの対応テーブルをクリアする
		for (int i = 0; i < cardItemList.Length; i++)
		{
			if( cardItemList [ i ] != null ) {
				cardItemIndex.Add (i);
				// 全カードデータの対応テーブルを作成する
				int type = GetCardType (cardItemList [i].id);
				// The key and the third value are both the array position i; CardIndex looks that
				// position up in cardItemIndex to get the display row.
				AllCardInfo.Add( i, new Tuple<long,int,int>( cardItemList[i].id, type, i ) );
			}
		}
	}
	
	/// <summary>
	/// アイテムインデックスを並び替える
	/// </summary>
	/// <param name="itemIndex">Item index.</param>
	/// <param name="itemList">Item list.</param>
	/// <param name="comp">Comp.</param>
	private void MakeItemIndex (List<int> itemIndex, SSvInventoryPresentboxItem[] itemList, ItemComparison comp)
	{
		// Sorts the row list in place by the items it points to; a null list or index makes the
		// call do nothing.
		if (itemIndex != null && itemList != null) {
			itemIndex.Sort (
				delegate(int x, int y) {
					SSvInventoryPresentboxItem itemX = x < itemList.Length ? itemList[ x ] : null;
					SSvInventoryPresentboxItem itemY = y < itemList.Length ? itemList[ y ] : null;
					// A position past the array end or a null item compares as equal to anything,
					// so such rows keep no defined order.
					if ( itemX == null || itemY == null ) {
						return 0;
					}
					return comp( itemX, itemY);  
				}  
			);
		}
	}
	
	/// <summary>
	/// デフォルトソートインデックス
	/// </summary>
	/// <returns>The item index.</returns>
	/// <param name="itemX">Item x.</param>
	/// <param name="itemY">Item y.</param>
	private int DefaultItemIndex( SSvInventoryPresentboxItem itemX, SSvInventoryPresentboxItem itemY) {
		// Returns 0 for every pair, so as a comparison it treats all items as equal.
		return 0;
	}
	
	/// <summary>
	/// アイテムの種別
	/// </summary>
	public enum ItemType : int
	{
		/// <summary>
		/// Casts of these values are sent as the request item type; Item, Card and Other match the
		/// response view types 0, 1 and 2 handled in the page callbacks, and None matches no view.
		/// </summary>
		None		= -1,
		Item		= 0,
		Card		= 1,
		Other		= 2,
		Account		= 3,
	};
}

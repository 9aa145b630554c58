/*
 * Shows one page of auction cards for the bid, bids or sell view and runs the bid, cancel and sell
 * flows from each card. PopulatePanel stores the view type, state and settings, then BeginSearch
 * fetches items through an AuctionConnector and passes a page to SetItems, which wires the paging
 * buttons and the scroll panel's row-fill delegate. The server pages the bid view, the bids view
 * is one page, and the sell view downloads its full list once and filters, sorts and slices it
 * locally in pages of 20. Input stays disabled while a request or dialog is open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Expects ParentView to be set before PopulatePanel, since BeginSearch, ShowDetail and every
/// action handler call it without a null check.
/// </summary>
public class AuctionListView : MonoBehaviour {
	public AuctionView ParentView { get; set; }
	public UILabel dpLabel;
	public UILabel cardTypeLabel;
	public UILabel cardSortLabel;
	public UILabel cardOrderLabel;
	public UILabel cardColorLabel;
	public UILabel cardRarityLabel;
	public UILabel cardCurrentLabel;
	public UILabel titleSellLabel;
	public UILabel titleSellNumLabel;
	public UILabel titleMinPriceLabel;
	public UILabel titleCurrentBidLabel;
	public UILabel titleBidLimitLabel;
	public UILabel titlePageNum;

	/// <summary>
	/// Each of these buttons may be left unassigned; every use checks for null before wiring or
	/// toggling it.
	/// </summary>
	public UIEventListener settingButtonEvent;
	public UIEventListener backFirstButtonEvent;
	public UIEventListener back10ButtonEvent;
	public UIEventListener back01ButtonEvent;
	public UIEventListener next01ButtonEvent;
	public UIEventListener next10ButtonEvent;
	public UIEventListener nextEndButtonEvent;

	/// <summary>
	/// Recycling list that shows the current page; SetItems sets its row count and its row-fill
	/// delegate.
	/// </summary>
	public NGUIScrollPanel scrollPanel;

	private int language;
	/// <summary>
	/// Current page, 1-based; the paging buttons clamp it to 1..pageMax before each search.
	/// </summary>
	private int page = 1;
	/// <summary>
	/// Last page number: the server supplies it in the bid view, the bids view pins it to 1, and
	/// the sell view computes it from the filtered count, which makes it at least 1 there.
	/// </summary>
	private int pageMax = 1;

	private AuctionDef.ViewType viewType;
	private AuctionDef.AuctionState auctionState;
	private AuctionDef.AuctionSetting auctionSetting;
	/// <summary>
	/// Full sell list as converted from the last sell-list response; null makes BeginSearch fetch
	/// again, so PopulatePanel clears it while page flips and setting changes reuse it.
	/// </summary>
	private List<AuctionDef.AuctionItem> cachedItemList = null;

	/// <summary>
	/// Request in flight, or null; each success and error callback clears it, and OnDestroy aborts
	/// it if it is still connecting.
	/// </summary>
	private AuctionConnector connector;

	private void Awake () {
		// Skips unassigned labels so the prefab may omit any of them.
		var setLabel = new Action<UILabel,string>( (label, key) => {
			if (label != null) {
				label.text = Localization.Localize(key);
			}
		});

		// Initial filter captions, shown until the settings dialog is first confirmed.
		setLabel(cardTypeLabel, "OTHER_MS");
		setLabel(cardColorLabel, "OTHER_ALL");
		setLabel(cardRarityLabel, "OTHER_ALL");
		setLabel(cardSortLabel, "AUCTION_DEADLINE_TIME");
		setLabel(cardOrderLabel, "OTHER_ASCENDING_ORDER");

		if ( settingButtonEvent != null ) {
			// Opens the filter dialog seeded with the current settings; nothing is copied back
			// unless the user confirms.
			settingButtonEvent.onClick = (go) => {
				var dialog = AuctionSettingDialog.Create();

				dialog.ParentView = this;
				dialog.AuctionSetting = auctionSetting;
				dialog.CardType = auctionSetting.CardType;
				dialog.CardColor = auctionSetting.CardColor;
				dialog.CardRarity = auctionSetting.CardRarity;
				dialog.CardSort = auctionSetting.CardSort;
				dialog.CardOrder = auctionSetting.CardOrder;
				dialog.UpdateConditions();

				dialog.onDialogOK = () => {
					// Copying the choices back, refreshing the captions and restarting the search
					// keep settings, labels and list in step; in the sell view with a cached list,
					// BeginSearch re-filters locally without a request.
					auctionSetting.CardType = dialog.CardType;
					auctionSetting.CardSort = dialog.CardSort;
					auctionSetting.CardOrder = dialog.CardOrder;
					auctionSetting.CardColor = dialog.CardColor;
					auctionSetting.CardRarity = dialog.CardRarity;

					cardTypeLabel.text = auctionSetting.CardTypeText;
					cardSortLabel.text = auctionSetting.CardSortText;
					cardOrderLabel.text = auctionSetting.CardOrderText;
					cardColorLabel.text = auctionSetting.CardColorText;
					cardRarityLabel.text = auctionSetting.CardRarityText;

					// A null callback is enough here because each completion path in BeginSearch
					// calls ButtonSetting, which updates the paging buttons.
					BeginSearch(null);
				};
			};
		}
	}

	/// <summary>
	/// Removes any detail windows that ShowDetail may have loaded additively, so they don't outlive
	/// the list, and aborts a request that is still connecting.
	/// </summary>
	void OnDestroy () {
		if (SceneManager.IsExistScene("mobile_suit_detail_window"))
		{
			SceneManager.RemoveScene("mobile_suit_detail_window");
		}

		if (SceneManager.IsExistScene("pilot_detail_window"))
		{
			SceneManager.RemoveScene("pilot_detail_window");
		}

		if (SceneManager.IsExistScene("supporter_detail_window"))
		{
			SceneManager.RemoveScene("supporter_detail_window");
		}

		if (connector != null && connector.IsConnecting) {
			connector.Abort();
		}
	}

	/// <summary>
	/// Entry point for showing a view: stores its inputs, drops the sell cache so a new list is
	/// fetched, sets the column titles for the view type, shows the DP balance and starts the first
	/// search. The page number is kept, so the search resumes at the current page; in the sell view
	/// it is clamped to the new page count.
	/// </summary>
	public void PopulatePanel ( AuctionDef.ViewType viewType, AuctionDef.AuctionState auctionState, AuctionDef.AuctionSetting auctionSetting ) {
		this.viewType = viewType;
		this.auctionState = auctionState;
		this.auctionSetting = auctionSetting;
		this.cachedItemList = null;

		SetLabels ();

		dpLabel.text = auctionState.DP.ToString();

		// Same enable rules as ButtonSetting: back buttons only past page 1, forward buttons only
		// before pageMax. Example: page 1 of 3 disables the three back buttons and enables the
		// three forward ones.
		Action callback = delegate () {
			if (backFirstButtonEvent != null) {
				backFirstButtonEvent.GetComponent<NGUIWidgetSwitch>().SetActive(page > 1);
			}

			if (back10ButtonEvent != null) {
				back10ButtonEvent.GetComponent<NGUIWidgetSwitch>().SetActive(page > 1);
			}

			if (back01ButtonEvent != null) {
				back01ButtonEvent.GetComponent<NGUIWidgetSwitch>().SetActive(page > 1);
			}

			if (next01ButtonEvent != null) {
				next01ButtonEvent.GetComponent<NGUIWidgetSwitch>().SetActive(page < pageMax);
			}

			if (next10ButtonEvent != null) {
				next10ButtonEvent.GetComponent<NGUIWidgetSwitch>().SetActive(page < pageMax);
			}

			if (nextEndButtonEvent != null) {
				nextEndButtonEvent.GetComponent<NGUIWidgetSwitch>().SetActive(page < pageMax);
			}
		};
		BeginSearch(callback);
	}

	/// <summary>
	/// Keeps items whose Type equals the selected card type; a rarity or color setting of 99 turns
	/// that filter off, and any other value must match exactly. The sort key comes from item.Order
	/// for the chosen sort field and direction. Example: rarity 99 and color 2 keep every item of
	/// the chosen type with color 2, at any rarity.
	/// </summary>
	private List<AuctionDef.AuctionItem> FilterAndSortItemList ( List<AuctionDef.AuctionItem> itemList ) {
		var filtered = from item in itemList
		               where item.Type == auctionSetting.CardType &&
					     (auctionSetting.CardRarity == 99 || item.Rarity == auctionSetting.CardRarity) &&
					     (auctionSetting.CardColor == 99 || item.Color == auctionSetting.CardColor)
		               orderby item.Order(auctionSetting.CardSort, auctionSetting.CardOrder)
		               select item;

		// ToList runs the query now, so later changes to the settings don't alter the returned
		// list.
		return filtered.ToList();
	}

	/// <summary>
	/// 前へ/次へボタンの設定
	/// </summary>
	private void ButtonSetting()
	{
		// If enabling input throws, the method returns before touching the buttons, which keep
		// their previous state.
		try
		{
			//ボタンイベントを有効にする
			SystemFunction.EnableEvents(gameObject, true);
		}
		catch (Exception)
		{
			return;
		}

		if (backFirstButtonEvent != null)
		{
			backFirstButtonEvent.GetComponent<NGUIWidgetSwitch>().SetActive(page > 1);
		}

		if (back10ButtonEvent != null)
		{
			back10ButtonEvent.GetComponent<NGUIWidgetSwitch>().SetActive(page > 1);
		}

		if (back01ButtonEvent != null)
		{
			back01ButtonEvent.GetComponent<NGUIWidgetSwitch>().SetActive(page > 1);
		}

		if (next01ButtonEvent != null)
		{
			next01ButtonEvent.GetComponent<NGUIWidgetSwitch>().SetActive(page < pageMax);
		}

		if (next10ButtonEvent != null)
		{
			next10ButtonEvent.GetComponent<NGUIWidgetSwitch>().SetActive(page < pageMax);
		}

		if (nextEndButtonEvent != null)
		{
			nextEndButtonEvent.GetComponent<NGUIWidgetSwitch>().SetActive(page < pageMax);
		}
	}

	/// <summary>
	/// Loads and shows the page for the current view type. ParentView input is disabled and the
	/// panel is emptied first, so no stale rows or clicks remain while a request is out. Each
	/// branch re-enables ParentView and calls ButtonSetting when done, and on the network paths the
	/// callback runs after the response or the failure.
	/// </summary>
	private void BeginSearch ( Action callback ) {
		ParentView.DisableEvents ();
		scrollPanel.ClearItem ();

		switch (viewType) {
		case AuctionDef.ViewType.Bid :
			// Cleared so the previous count isn't shown while the request is pending.
			titleSellNumLabel.text = string.Empty;

			connector = new AuctionConnector();
			// The bid view is paged and filtered on the server, search name included, so the
			// response is a ready page.
			connector.RequestAuctionList ( auctionSetting.CardType
			                             , auctionSetting.CardColor
			                             , auctionSetting.CardRarity
			                             , auctionSetting.CardSort
			                             , auctionSetting.CardOrder
			                             , page
			                             , language
						     , ParentView.SearchName
						     , delegate( AuctionListResponse response ) {
				connector = null;
				// Adopts the server's page numbers, which may differ from the requested page.
				page = response.page;
				pageMax = response.page_max;
				titlePageNum.text = string.Format ("{0}/{1}", page, pageMax);
				titleSellNumLabel.text = string.Format("{0}/{1}", auctionState.BidCount, auctionState.BidMax);
				// The server has already applied the name filter, so the local conversion gets an
				// empty search name.
				SetItems( AuctionDef.AuctionItem.FromAuctionList( auctionState, response.auction_list, response.monster_list, response.pilot_list, viewType, string.Empty ) );
				ParentView.EnableEvents ();
				if (callback != null) { callback(); }
				ButtonSetting();
			}
			, delegate (  ) {
				connector = null;
				ParentView.EnableEvents ();
				if (callback != null) { callback(); }
				ButtonSetting();
			}
			);
			break;

		case AuctionDef.ViewType.Bids :
			titleSellNumLabel.text = string.Empty;

			connector = new AuctionConnector();
			// The bids list takes no paging parameters; the whole list is one page, and the search
			// name is applied during conversion.
			connector.RequestAuctionBiddingList (	  delegate( AuctionBiddingListResponse response ) {
				connector = null;
				// Forces a single page, so all six paging buttons are disabled.
				pageMax = page = 1;

				titleSellNumLabel.text = string.Format("{0}/{1}", auctionState.BidCount, auctionState.BidMax);
				SetItems( AuctionDef.AuctionItem.FromAuctionList( auctionState, response.bid_list, response.monster_list, response.pilot_list, viewType, ParentView.SearchName ) );
				ParentView.EnableEvents ();
				if (callback != null) { callback(); }
				ButtonSetting();
			}
			, delegate (  ) {
				connector = null;
				ParentView.EnableEvents ();
				if (callback != null) { callback(); }
				ButtonSetting();
			}
			);
			break;

		case AuctionDef.ViewType.Sell :
			// The sell list is requested only when no cache exists; page flips and setting changes
			// then reuse it without a request.
			if (cachedItemList == null) {
				titleSellNumLabel.text = string.Empty;

				connector = new AuctionConnector();
				connector.RequestAuctionSellList (	  delegate( AuctionSellListResponse response ) {
					connector = null;
					// Keeps the unfiltered list so a later filter change can be applied without
					// another request.
					this.cachedItemList = AuctionDef.AuctionItem.FromFullList(auctionState, response.auction_list, response.monster_list, response.pilot_list, ParentView.SearchName);

					var filteredItemList = FilterAndSortItemList( this.cachedItemList );

					// Ceiling of Count/20 with a minimum of 1: 45 items give 44/20+1 = 3 pages,
					// and 0 items give -1/20+1 = 1 because integer division truncates toward zero.
					pageMax = (filteredItemList.Count - 1) / 20 + 1;
					// Clamping keeps the page valid when filtering shrank the list, e.g. page 5
					// with 3 pages becomes page 3.
					page = Math.Min(page, pageMax);

					// Slice bounds: on page 3 of 45 items, start is 40 and end is min(60, 45) =
					// 45, so GetRange takes 5 items; with no items it takes 0 items from index 0.
					var start = (page - 1) * 20;
					var end = Math.Min(page * 20, filteredItemList.Count);

					titlePageNum.text = string.Format ("{0}/{1}", page, pageMax);
					// Counts every listed entry in the response, not only the filtered ones.
					titleSellNumLabel.text = string.Format("{0}/{1}", response.auction_list.Length, auctionState.SellMax);
					SetItems( filteredItemList.GetRange( start, end - start ) );
					ParentView.EnableEvents ();
					if (callback != null) { callback(); }
					ButtonSetting();
				}
				, delegate (  ) {
					connector = null;
					ParentView.EnableEvents ();
					if (callback != null) { callback(); }
					ButtonSetting();
				}
				);
			}
			else {
				// The cached path runs synchronously with the same paging arithmetic as the
				// response handler; the sell count label keeps its previous text.
				var filteredItemList = FilterAndSortItemList( this.cachedItemList );

				pageMax = (filteredItemList.Count - 1) / 20 + 1;
				page = Math.Min(page, pageMax);

				var start = (page - 1) * 20;
				var end = Math.Min(page * 20, filteredItemList.Count);

				titlePageNum.text = string.Format ("{0}/{1}", page, pageMax);
				SetItems( filteredItemList.GetRange( start, end - start ) );
				ParentView.EnableEvents ();
				ButtonSetting();
			}
			break;
		}
	}

	/// <summary>
	/// Shows a page of items and rewires every handler that depends on it; returns without wiring
	/// when the panel or the list is null. The paging handlers are assigned with =, so a later call
	/// replaces them rather than stacking them. The row delegate captures this itemList, so rows
	/// always bind to the page passed in last.
	/// </summary>
	private void SetItems ( List<AuctionDef.AuctionItem> itemList ) {
		if (scrollPanel == null || itemList == null) {
			return;
		}

		// Sizes the panel; rows are filled on demand through ReplaceDelegate.
		scrollPanel.StartLoad (itemList.Count);

		// Blocks input on this object during a page change; endAction restores it after the next
		// search completes.
		Action beginAction = delegate() {
			//ボタンイベントを無効にする
			SystemFunction.DisableEvents (gameObject, true);
		};

		Action endAction = delegate() {
			//ボタンイベントを有効にする
			SystemFunction.EnableEvents (gameObject, true);

			if (backFirstButtonEvent != null) {
				backFirstButtonEvent.GetComponent<NGUIWidgetSwitch>().SetActive(page > 1);
			}
			
			if (back10ButtonEvent != null) {
				back10ButtonEvent.GetComponent<NGUIWidgetSwitch>().SetActive(page > 1);
			}
			
			if (back01ButtonEvent != null) {
				back01ButtonEvent.GetComponent<NGUIWidgetSwitch>().SetActive(page > 1);
			}
			
			if (next01ButtonEvent != null) {
				next01ButtonEvent.GetComponent<NGUIWidgetSwitch>().SetActive(page < pageMax);
			}
			
			if (next10ButtonEvent != null) {
				next10ButtonEvent.GetComponent<NGUIWidgetSwitch>().SetActive(page < pageMax);
			}
			
			if (nextEndButtonEvent != null) {
				nextEndButtonEvent.GetComponent<NGUIWidgetSwitch>().SetActive(page < pageMax);
			}
		};

		if (backFirstButtonEvent != null) {
			// Each button clamps its target page to 1..pageMax and then searches with endAction.
			// Example: on page 4 of 12, back 10 goes to max(-6, 1) = 1 and forward 10 goes to
			// min(14, 12) = 12.
			backFirstButtonEvent.onClick = (GameObject go) => {
				beginAction();
				page = 1;
				BeginSearch(endAction);
			};
		}

		if (back10ButtonEvent != null) {
			back10ButtonEvent.onClick = (GameObject go) => {
				beginAction();
				page = Math.Max(page - 10, 1);
				BeginSearch(endAction);
			};
		}

		if (back01ButtonEvent != null) {
			back01ButtonEvent.onClick = (GameObject go) => {
				beginAction();
				page = Math.Max(page - 1, 1);
				BeginSearch(endAction);
			};
		}

		if (next01ButtonEvent != null) {
			next01ButtonEvent.onClick = (GameObject go) => {
				beginAction();
				page = Math.Min(page + 1, pageMax);
				BeginSearch(endAction);
			};
		}

		if (next10ButtonEvent != null) {
			next10ButtonEvent.onClick = (GameObject go) => {
				beginAction();
				page = Math.Min(page + 10, pageMax);
				BeginSearch(endAction);
			};
		}

		if (nextEndButtonEvent != null) {
			nextEndButtonEvent.onClick = (GameObject go) => {
				beginAction();
				page = pageMax;
				BeginSearch(endAction);
			};
		}

		// Called when a row GameObject is reused for index newIndex; fills it from
		// itemList[newIndex] and rebinds its button callbacks to that item.
		scrollPanel.ReplaceDelegate = (int prevIndex, int newIndex, GameObject gameObject) => {
			// scrollpanelのリロードで、このReplaceDelegateが空振りする場合がある模様。
			// なので、ItemViewが一意にGetComponentできないときは処理をしないようにする。
			var item = itemList[newIndex];
			var itemView = gameObject.GetComponent<AuctionItemView>();
			if(itemView == null) {
				return;
			}

			itemView.CardID = item.ObjectID;
			itemView.Rarity = item.Rarity;
			itemView.Level = Localization.Localize ("OTHER_LEVEL_INDEX") + item.Level.ToString();
			itemView.Title = item.Name;
			itemView.SkillNames = item.SkillNames;
			// Level 0 entries show blank text; the others get the localized level prefix.
			itemView.SkillLevels = item.SkillLevels.Select(level => level == 0 ? string.Empty : Localization.Localize ("OTHER_LEVEL_INDEX") + level.ToString()).ToArray();
			// Sell rows have no price, bid count or deadline yet, so those fields are blank.
			itemView.Price = item.ButtonType == AuctionDef.ButtonType.Sell ? string.Empty : item.MinimumPrice.ToString();
			itemView.AuctionCount = item.ButtonType == AuctionDef.ButtonType.Sell ? string.Empty : item.BidCount.ToString();
			if (item.ButtonType == AuctionDef.ButtonType.Sell) {
				itemView.Duration = string.Empty;
			}
			else if (item.Duration > TimeManager.CurrentTime) {
				var durationMsec = item.Duration - TimeManager.CurrentTime;
				itemView.Duration = TimeUtil.Time2String( durationMsec , TimeUtil.TIME_TYPE.DHHMM);
			}
			else {
				itemView.Duration = Localization.Localize ("AUCTION_GRACE_TIME");
			}
			itemView.ButtonType = item.ButtonType;
			// Starts from the item's own flag; the checks below can only turn it off, never on.
			itemView.Enabled = item.Enabled;
			if (item.ButtonType == AuctionDef.ButtonType.Bid) {
				// A bid is blocked when the minimum price exceeds the DP balance, when the auction
				// is already among the current bids or auctions, or when the bid count has reached
				// BidMax.
				if (item.MinimumPrice > auctionState.DP || auctionState.CurrentBids.Contains(item.AuctionID) || auctionState.CurrentAuctions.Contains(item.AuctionID) || auctionState.CurrentBids.Length >= auctionState.BidMax) {
					itemView.Enabled = false;
				}
			}
			else if (item.ButtonType == AuctionDef.ButtonType.Sell) {
				// Selling is blocked once the number of current auctions reaches SellMax.
				if (auctionState.AuctionCount >= auctionState.SellMax) {
					itemView.Enabled = false;
				}
			}
			itemView.Blocked = item.Blocked;
			if (item.Blocked) {
				// A BlockedType not listed here leaves BlockedText unchanged.
				switch (item.BlockedType) {
				case AuctionDef.BlockedType.Ban:
					itemView.BlockedText = Localization.Localize ("AUCTION_BAN");
					break;
				case AuctionDef.BlockedType.Unit:
					itemView.BlockedText = Localization.Localize ("AUCTION_UNIT_DEPLOYMENT");
					break;
				case AuctionDef.BlockedType.Lock:
					itemView.BlockedText = Localization.Localize ("AUCTION_UNIT_LOCKED");
					break;
				case AuctionDef.BlockedType.RECOVER:
					itemView.BlockedText = Localization.Localize ("AUCTION_UNIT_RECOVER");
					break;
				}
			}

			// Dispatches on the item's button type; a type with no case does nothing.
			itemView.OnStatusButton = () => {
				switch (item.ButtonType) {
				case AuctionDef.ButtonType.Bid: DoBid(item); break;
				case AuctionDef.ButtonType.Cancel: DoCancel(item); break;
				case AuctionDef.ButtonType.Sell: DoSell(item); break;
				}
			};
			itemView.OnCardButton = () => {
				// Locked and UnLocked change the row and the item together. Locked applies only
				// when nothing else blocks the item, and UnLocked only when a lock was the block,
				// so ban or deployment blocks are never cleared here.
				Action Locked = delegate() {
					if ( item.BlockedType == AuctionDef.BlockedType.None && itemView != null ) {
						itemView.Enabled = false;
						itemView.Blocked = true;
						itemView.BlockedText = Localization.Localize("AUCTION_UNIT_LOCKED");
						item.SetLockBlocked(AuctionDef.BlockedType.Lock);
					}
				};
				Action UnLocked = delegate() {
					if ( item.BlockedType == AuctionDef.BlockedType.Lock && itemView != null ) {
						itemView.Enabled = true;
						itemView.Blocked = false;
						itemView.BlockedText = string.Empty;
						item.SetLockBlocked(AuctionDef.BlockedType.None);
					}
				};
				ShowDetail(item, Locked, UnLocked);
			};
		};
	}

	/// <summary>
	/// Opens the detail window for item.Type after disabling ParentView input; the close action
	/// re-enables it. Mobile suits and pilots get a lock handler only in the sell view and only
	/// when the item is not among the current auctions or bids; otherwise null is passed. Any other
	/// type opens the supporter window without one.
	/// </summary>
	private void ShowDetail (AuctionDef.AuctionItem item, Action Locked, Action UnLocked)
	{
		if (item != null)
		{
			//ボタンイベントを無効にする
			ParentView.DisableEvents();

			switch (item.Type)
			{
			case (int)AuctionDef.Type.MobileSuit:
				var mobileSuitWindowTask = SceneManager.LoadAdditive("mobile_suit_detail_window");
								
				if (mobileSuitWindowTask != null)
				{
					var mobileSuitWindow = mobileSuitWindowTask.GetComponent<MobileSuitDetailWindow>();
					
					if (mobileSuitWindow != null)
					{
						Action close = delegate()
						{
							//ボタンイベントを有効にする
							ParentView.EnableEvents();
						};

						Action<ServerWebResponse> sellAction;
						if (auctionState.CurrentAuctions.Contains(item.AuctionID) || auctionState.CurrentBids.Contains(item.AuctionID) || viewType != AuctionDef.ViewType.Sell )
						{
							sellAction = null;
						}
						else
						{
							// A response of another type is ignored. lock_flag 1 calls Locked and
							// any other value calls UnLocked; the lock and view state are then
							// written into the item's data so that reopening the window shows
							// them.
							sellAction = ( ServerWebResponse response ) => {
								var mobileResponse = response as MonsterLockResponse;
								if (mobileResponse == null) { return; }
								if (mobileResponse.lock_flag == 1)
								{
									if (Locked != null) {
										Locked();
									}
								}
								else
								{
									if (UnLocked != null) {
										UnLocked();
									}
								}
								item.MobileSuit.is_lock = mobileResponse.lock_flag;
								item.MobileSuit.view_state = mobileResponse.view_state;
							};
						}

						mobileSuitWindow.SkillCompose = false;
						mobileSuitWindow.Initialize(
							item.MobileSuit
							, close
							, sellAction
							);
					}
				}
				break;
			case (int)AuctionDef.Type.Pilot:
				var pilotDetailWindowTask = SceneManager.LoadAdditive("pilot_detail_window");
				
				if (pilotDetailWindowTask != null)
				{
					var pilotWindow = pilotDetailWindowTask.GetComponent<PilotDetailWindow>();
					
					if (pilotWindow != null)
					{
						Action close = delegate()
						{
							//ボタンイベントを有効にする
							ParentView.EnableEvents();
						};
						
						Action<ServerWebResponse> sellAction;
						if (auctionState.CurrentAuctions.Contains(item.AuctionID) || auctionState.CurrentBids.Contains(item.AuctionID) || viewType != AuctionDef.ViewType.Sell )
						{
							sellAction = null;
						}
						else
						{
							sellAction = ( ServerWebResponse pilot ) => {
								var pilotResponse = pilot as PilotLockResponse;
								if (pilotResponse == null) { return; }
								if (pilotResponse.lock_flag == 1)
								{
									if (Locked != null) {
										Locked();
									}
								}
								else
								{
									if (UnLocked != null) {
										UnLocked();
									}
								}
								item.Pilot.is_lock = pilotResponse.lock_flag;
								item.Pilot.view_state = pilotResponse.view_state;
							};
						}
						
						pilotWindow.Initialize(
							item.Pilot
							, close
							, null
							, sellAction
							, null
							, null
							, null
							, null
							);
					}
				}
				break;
			default:
				var supporterDetailWindowTask = SceneManager.LoadAdditive("supporter_detail_window");
				
				if (supporterDetailWindowTask != null)
				{
					var supporterWindow = supporterDetailWindowTask.GetComponent<SupporterDetailWindow>();
					
					if (supporterWindow != null)
					{
						Action close = delegate()
						{
							//ボタンイベントを有効にする
							ParentView.EnableEvents();
						};
						
						supporterWindow.Initialize(
							item.Supporter
							, close
							, null
							, null
							, null
							, null
							, null
							, null
							);
					}
				}
				break;
			}
		}
	}

	/// <summary>
	/// The two sets of column titles differ only in the count and period captions; the bid and bids
	/// views share one set.
	/// </summary>
	private void SetLabels () {
		if (viewType == AuctionDef.ViewType.Bid || viewType == AuctionDef.ViewType.Bids) {
			titleSellLabel.text = Localization.Localize ("AUCTION_BID_NUMBER_NOW");
			titleMinPriceLabel.text = Localization.Localize ("AUCTION_LEAST_BID_PRICE");
			titleCurrentBidLabel.text = Localization.Localize ("AUCTION_BID_NUMBER");
			titleBidLimitLabel.text = Localization.Localize ("AUCTION_BID_PERIOD");
		} else {
			titleSellLabel.text = Localization.Localize ("AUCTION_EXHIBIT_NUMBER_NOW");
			titleMinPriceLabel.text = Localization.Localize ("AUCTION_LEAST_BID_PRICE");
			titleCurrentBidLabel.text = Localization.Localize ("AUCTION_BID_NUMBER");
			titleBidLimitLabel.text = Localization.Localize ("AUCTION_EXHIBIT_PERIOD");
		}
	}
	
	/// <summary>
	/// Bid flow: disable input, ask for a price, confirm, then send the request. Every exit
	/// restores input, since closing either dialog without OK re-enables it and so do the request's
	/// success and error actions. Success also stores the returned resource in PlayerContext and
	/// asks ParentView to refresh.
	/// </summary>
	private void DoBid(AuctionDef.AuctionItem item)
	{
		var successAction = new Action<AuctionBidResponse>(response => {
			PlayerContext.resource = response.resource;
			
			connector = null;
			SystemFunction.EnableEvents (gameObject, true);
			ParentView.EnableEvents ();
			ParentView.RefreshAuction ();
		});
		var errorAction = new Action(() => {
			connector = null;
			SystemFunction.EnableEvents (gameObject, true);
			ParentView.EnableEvents ();
		});
		
		SystemFunction.DisableEvents (gameObject, true);
		ParentView.DisableEvents ();

		// 入札画面
		AuctionPriceDialog.Create(Localization.Localize("AUCTION_BID_SETTING"), 
		                          Localization.Localize("AUCTION_BID_PRICING").Replace("[NAME_01]", item.FullName), 
		                          item.MinimumPrice, auctionState.DP, true, price => {

			// 入札確認画面
			if (item.Type == (int)AuctionDef.Type.MobileSuit) {
				// The price dialog is seeded with the minimum price and the DP balance; the
				// confirmation text puts the item name and the chosen price into its placeholders.
				AuctionConfirmDialog.Create (Localization.Localize ("AUCTION_BID_CONFIRMATION"),
				                             Localization.Localize ("AUCTION_MOBILESUIT_BID").Replace ("[MOBILESUIT_01]", item.FullName).Replace ("[DP_01]", price.ToString()),
				                             string.Empty,
				                             () => {
					// The connector is created only after confirmation, so cancelling never leaves
					// one behind.
					connector = new AuctionConnector();
					connector.RequestAuctionBid(item.AuctionID, price, successAction, errorAction);
				}, okClose => {
					// okClose false means the dialog closed without confirming, so input is
					// restored here; after OK the request callbacks restore it instead.
					if (!okClose) {
						SystemFunction.EnableEvents (gameObject, true);
						ParentView.EnableEvents ();
					}
				});
			}
			else if (item.Type == (int)AuctionDef.Type.Pilot) {
				AuctionConfirmDialog.Create (Localization.Localize ("AUCTION_BID_CONFIRMATION"),
				                             Localization.Localize ("AUCTION_PILOT_BID").Replace ("[PILOT_01]", item.FullName).Replace ("[DP_01]", price.ToString()),
				                             string.Empty,
				                             () => {
					connector = new AuctionConnector();
					connector.RequestAuctionBid(item.AuctionID, price, successAction, errorAction);
				}, okClose => {
					if (!okClose) {
						SystemFunction.EnableEvents (gameObject, true);
						ParentView.EnableEvents ();
					}
				});
			}
		}, okClose => {
			if (!okClose) {
				SystemFunction.EnableEvents (gameObject, true);
				ParentView.EnableEvents ();
			}
		});
	}
	
	/// <summary>
	/// Withdraws the item's listing after confirmation. The message is chosen by type and stays
	/// empty for other types. The request uses AuctionID and refreshes ParentView on success, and
	/// input is disabled only once the user confirms.
	/// </summary>
	private void DoCancel(AuctionDef.AuctionItem item)
	{
		var message = string.Empty;
	
		if (item.Type == (int)AuctionDef.Type.MobileSuit) {
			message = Localization.Localize ("AUCTION_MOBILESUIT_CANCEL").Replace ("[MOBILESUIT_01]", item.FullName);
		}
		else if (item.Type == (int)AuctionDef.Type.Pilot) {
			message = Localization.Localize ("AUCTION_PILOT_CANCEL").Replace ("[PILOT_01]", item.FullName);
		}

		// The last delegate passed here disables input and sends the cancel request; both of its
		// callbacks clear the connector and restore input.
		ConfirmDialog.Open (message, 
		                    "ui_fore", 
		                    null,
		                    () => { }, 
		                    null,
		                    () => {
			SystemFunction.DisableEvents(gameObject, true);
			ParentView.DisableEvents ();

			connector = new AuctionConnector();
			connector.RequestAuctionSellCancel ( item.AuctionID
			                                   , response => {
												   connector = null;
				SystemFunction.EnableEvents (gameObject, true);
				ParentView.EnableEvents ();
				ParentView.RefreshAuction ();
			}, () => {
				connector = null;
				SystemFunction.EnableEvents (gameObject, true);
				ParentView.EnableEvents ();
			});
		});
	}
	/// <summary>
	/// The sell flow follows the same steps as DoBid: price dialog, confirmation, request, with
	/// input restored on every exit and ParentView refreshed on success. The price dialog starts at
	/// 10 DP, the minimum named in its message, and the confirmation also shows the commission that
	/// GetAuctionComission computes for the chosen price.
	/// </summary>
	private void DoSell(AuctionDef.AuctionItem item)
	{
		var successAction = new Action<AuctionSellResponse>(response => {
			connector = null;
			SystemFunction.EnableEvents (gameObject, true);
			ParentView.EnableEvents ();
			ParentView.RefreshAuction ();
		});
		var errorAction = new Action(() => {
			connector = null;
			SystemFunction.EnableEvents (gameObject, true);
			ParentView.EnableEvents ();
		});
		
		SystemFunction.DisableEvents (gameObject, true);
		ParentView.DisableEvents ();

		// 出品画面
		AuctionPriceDialog.Create(Localization.Localize("AUCTION_EXHIBIT_SETTING"), 
		                          Localization.Localize("AUCTION_LEAST_BID_DP").Replace("[DP_01]", 10.ToString()),
		                          10, auctionState.DP, false, price => {
			// 出品確認画面
			if (item.Type == (int)AuctionDef.Type.MobileSuit) {
				AuctionConfirmDialog.Create (Localization.Localize ("AUCTION_EXHIBIT_CONFIRMATION"),
				                             Localization.Localize ("AUCTION_MOBILESUIT_EXHIBIT").Replace ("[MOBILESUIT_01]", item.FullName).Replace ("[DP_01]", price.ToString()),
				                             Localization.Localize ("AUCTION_COMMISSION").Replace ("[DP_01]", AuctionDef.GetAuctionComission(price).ToString()), 
				                             () => {
					connector = new AuctionConnector();
					// The listing request identifies the item by type and UniqueID, whereas bid
					// and cancel use AuctionID.
					connector.RequestAuctionSell(item.Type, item.UniqueID, price, successAction, errorAction);
				}, okClose => {
						if (!okClose) {
							SystemFunction.EnableEvents (gameObject, true);
							ParentView.EnableEvents ();
						}
				});
			}
			else if (item.Type == (int)AuctionDef.Type.Pilot) {
				AuctionConfirmDialog.Create (Localization.Localize ("AUCTION_EXHIBIT_CONFIRMATION"),
				                             Localization.Localize ("AUCTION_PILOT_EXHIBIT").Replace ("[PILOT_01]", item.FullName).Replace ("[DP_01]", price.ToString()),
				                             Localization.Localize ("AUCTION_COMMISSION").Replace ("[DP_01]", AuctionDef.GetAuctionComission(price).ToString()), 
				                             () => {
					connector = new AuctionConnector();
					connector.RequestAuctionSell(item.Type, item.UniqueID, price, successAction, errorAction);
				}, okClose => {
					if (!okClose) {
						SystemFunction.EnableEvents (gameObject, true);
						ParentView.EnableEvents ();
					}
				});
			}
		}, okClose => {
			if (!okClose) {
				SystemFunction.EnableEvents (gameObject, true);
				ParentView.EnableEvents ();
			}
		});
	}
}

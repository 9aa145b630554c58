/*
 * Runs the present box screen. It connects the view's buttons and checkbox callbacks to a data
 * model, asks the model to load pages, accept presents, sell cards or fetch history, and redraws
 * the view when each asynchronous model call reports back. Setup must run first, because it stores
 * the model and view that every other method reads and picks the opening tab from the scene
 * arguments. Before each model request the view is locked with ViewEnable(false); it is unlocked
 * in the completion callback, or at once if the model declines to start the request. The current
 * tab is kept in dataModel.IsItemType, which the page loaders set and which the filter,
 * select-all, accept and history handlers switch on.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class PresentboxController : MonoBehaviour
{
    /// <summary>
    /// These localized headers are resolved once, as field initializers, when the component is
    /// created. Both history row builders reuse them: the obtain header goes with the creation
    /// time, and the receipt, sell or composition header goes with the second time.
    /// </summary>
    readonly string strObtainItem = Localization.Localize("INVENTORY_OBTAIN");
    readonly string strReceiptItem = Localization.Localize("INVENTORY_RECEIPT");
    readonly string strSellItem = Localization.Localize("INVENTORY_SELL");
    readonly string strCompositionItem = Localization.Localize("INVENTORY_COMPOSITION");

    public PresentboxController()
    {
    }

    /// <summary>
    /// Assigned only in Setup. It holds page lists, page numbers, check state and the IsConnecting
    /// flag, and it starts the asynchronous requests whose callbacks drive the redraws below.
    /// </summary>
    private PresentboxDataModel dataModel;

    /// <summary>
    /// Assigned only in Setup. Every redraw writes into it, and ViewEnable locks and unlocks its
    /// event receivers around requests.
    /// </summary>
    private PresentboxView view;

    /// <summary>
    /// Holds the open history dialog so the page callbacks can set its empty text. Its onClosed
    /// handler sets it back to null, so a reply that arrives after the dialog closes skips that
    /// step.
    /// </summary>
    private PresentboxHistoryDialog historyDialog;

    /// <summary>
    /// Stores the model and view. Only when both are non-null does it install every view callback
    /// and tick the tab checkbox chosen by the scene's "tab" argument, which defaults to Item. All
    /// callbacks, including the on*Activate handlers, are assigned before that checkbox is ticked,
    /// so anything the view fires in response to the tick already finds its handler.
    /// </summary>
    public void Setup(PresentboxDataModel dataModel, PresentboxView view)
    {
        this.dataModel = dataModel;
        this.view = view;
        if (dataModel != null && view != null) {
            // events
            view.topEvent.onClick = this.ConnectCheckDecorator(delegate(GameObject go) {
                this.ChangeTopPage();
            });
            view.prevEvent.onClick = this.ConnectCheckDecorator(delegate(GameObject go) {
                this.ChangePage(-1);
            });
            view.backwordEvent.onClick = this.ConnectCheckDecorator(delegate(GameObject go) {
                this.ChangePage(-10);
            });
            view.forwardEvent.onClick = this.ConnectCheckDecorator(delegate(GameObject go) {
                this.ChangePage(10);
            });
            view.nextEvent.onClick = this.ConnectCheckDecorator(delegate(GameObject go) {
                this.ChangePage(1);
            });
            view.endEvent.onClick = this.ConnectCheckDecorator(delegate(GameObject go) {
                this.ChangeLastPage();
            });
            // The filter button is made visible here. The dialog it opens lists the filters for
            // the current tab and reports the chosen index back through the callback.
            view.selectFilterEvent.gameObject.SetActive(true);
            view.selectFilterEvent.onClick = this.ConnectCheckDecorator(delegate(GameObject go) {
                InventoryFilterSelectDialog inventoryFilterSelectDialog = null;
                switch (dataModel.IsItemType) {
                case PresentboxDataModel.ItemType.Item:
                    inventoryFilterSelectDialog = InventoryFilterSelectDialog.Open("ui_fore", dataModel.FmtWorldFilterTitle, dataModel.WorldFilterList, dataModel.NowWorldFilter, delegate(int index) {
                        // An index of -1 counts as no choice. Choosing the filter that is already
                        // active changes nothing. Any other choice is stored and page 0 is
                        // reloaded with force, so the request goes out even when page 0 is already
                        // showing.
                        if (index != -1) {
                            if (index != dataModel.NowWorldFilter) {
                                dataModel.NowWorldFilter = index;
                                this.ChangeItemPage(0, true);
                            }
                        }
                    });
                    break;
                case PresentboxDataModel.ItemType.Card:
                    inventoryFilterSelectDialog = InventoryFilterSelectDialog.Open("ui_fore", dataModel.FmtWorldFilterTitle, dataModel.CardFilterList, dataModel.NowCardFilter, delegate(int index) {
                        if (index != -1) {
                            if (index != dataModel.NowCardFilter) {
                                dataModel.NowCardFilter = index;
                                this.ChangeCardPage(0, true);
                            }
                        }
                    });
                    break;
                // The Other tab uses its own filter list and index. The Account tab has no case
                // here, so on that tab the filter button opens nothing.
                case PresentboxDataModel.ItemType.Other:
                    inventoryFilterSelectDialog = InventoryFilterSelectDialog.Open("ui_fore", dataModel.FmtWorldFilterTitle, dataModel.OtherFilterList, dataModel.NowOtherFilter, delegate(int idx) {
                        if (idx != -1) {
                            if (idx != dataModel.NowOtherFilter) {
                                dataModel.NowOtherFilter = idx;
                                this.ChangeOtherPage(0, true);
                            }
                        }
                    });
                    break;
                }
            });
            // Toggles the check state: if everything is already checked it unchecks all, otherwise
            // it checks all. Only the Card tab refreshes the "+n" counters, because they count
            // checked cards by kind. The button label is refreshed afterwards so it names the next
            // action.
            view.allSelectItemEvent.onClick = this.ConnectCheckDecorator(delegate(GameObject go) {
                switch (dataModel.IsItemType) {
                case PresentboxDataModel.ItemType.Item:
                    this.CheckAllItemPage(!dataModel.IsAllChecked());
                    break;
                case PresentboxDataModel.ItemType.Card:
                    this.CheckAllCardPage(!dataModel.IsAllChecked());
                    this.UpdateCollectAdd();
                    break;
                case PresentboxDataModel.ItemType.Other:
                    this.CheckAllOtherPage(!dataModel.IsAllChecked());
                    break;
                }
                this.UpdateSelectButtonText();
            });
            // Accepts everything checked on the current tab in one batch; see ConfirmAcceptAll.
            view.acceptItemEvent.onClick = this.ConnectCheckDecorator(delegate(GameObject go) {
                this.ConfirmAcceptAll();
            });
            // The Account tab has its own history request and title. The Item, Card and Other tabs
            // share the item history loader.
            view.historyEvent.onClick = this.ConnectCheckDecorator(delegate(GameObject go) {
                if (dataModel.IsItemType != PresentboxDataModel.ItemType.Account) {
                    this.ShowAcceptHistory();
                } else {
                    this.ShowAcceptAccountHistory();
                }
            });
            // Opens the sell dialog for the checked cards; the sale itself only starts from that
            // dialog's OK button.
            view.deleteEvent.onClick = this.ConnectCheckDecorator(delegate(GameObject go) {
                this.ShowSellCardItem();
            });
            // This is a plain delegate, not one wrapped by ConnectCheckDecorator, so it repeats
            // the IsConnecting check itself. After one check changes it refreshes the counters and
            // the select-all label. The accept mask turns on when any of the three checked lists
            // has entries, and the delete mask turns on only when cards are checked.
            view.onItemCheck = delegate(int idx, bool state) {
                if (!dataModel.IsConnecting) {
                    dataModel.CheckStart(idx, state);
                    this.UpdateCollectAdd();
                    this.UpdateSelectButtonText();
                    view.MaskAcceptItem = (dataModel.CheckedWorldItemList.Length > 0 || dataModel.CheckedCardItemList.Length > 0 || dataModel.CheckedOtherItemList.Length > 0);
                    view.MaskDeleteCard = (dataModel.CheckedCardItemList.Length > 0);
                }
            };
            // Card taps are ignored while a request is running, because the detail viewer's toggle
            // callback writes to the model.
            view.onCardDetail = delegate(PresentboxCardView cardview) {
                if (dataModel.IsConnecting) {
                    return;
                }
                this.ShowCardDetail(cardview);
            };
            // Single-item accept, guarded like onItemCheck. The index passed in is a slot index,
            // not a list position.
            view.onItemAccept = delegate(int idx) {
                if (!dataModel.IsConnecting) {
                    this.ConfirmAcceptItem(idx);
                }
            };
            // The view calls these when a tab becomes active. Each one redraws from data already
            // in memory, or loads the current page if that tab has never been loaded.
            view.onWorldActivate = new System.Action(this.ActivateItemdPage);
            view.onAccountActivate = new System.Action(this.ActivateAccountPage);
            view.onCardActivate = new System.Action(this.ActivateCardPage);
            view.onOtherActivate = new System.Action(this.ActivateOtherPage);

            // The "tab" value is unboxed as int and then cast to the enum, so it must be stored as
            // a boxed int; any other boxed type throws InvalidCastException. If there are no
            // arguments or no "tab" key, the Item tab is used.
            var args = SceneManager.CurrentScene.args;
            var tab = PresentboxDataModel.ItemType.Item;
            object obj;
            if (null != args && args.TryGetValue("tab", out obj)) {
                tab = (PresentboxDataModel.ItemType)(int)obj;
            } 
            // Only the checkbox is ticked here. Loading and drawing the chosen tab is left to the
            // matching activate callback.
            switch (tab) {
            case PresentboxDataModel.ItemType.Item:
                view.checkboxItem.isChecked = true;
                break;
            case PresentboxDataModel.ItemType.Card:
                view.checkboxCard.isChecked = true;
                break;
            case PresentboxDataModel.ItemType.Other:
                view.checkboxOther.isChecked = true;
                break;
            case PresentboxDataModel.ItemType.Account:
                view.checkboxAccount.isChecked = true;
                break;
            }
        }
        view.EnableCheckBox = true;
    }

    /// <summary>
    /// Wraps a click handler so that IsConnecting is read at click time, not when the handler is
    /// wired. A click made while a request is running is dropped, not queued.
    /// </summary>
    UIEventListener.VoidDelegate ConnectCheckDecorator(UIEventListener.VoidDelegate del)
    {
        return delegate(GameObject go) {
            if (!dataModel.IsConnecting) {
                del(go);
            }
        };
    }

    /// <summary>
    /// Sets both the checkbox enable flag and all event receivers under the view's GameObject. Each
    /// caller pairs a false with a true on success, failure and refusal paths, so the screen is not
    /// left locked.
    /// </summary>
    private void ViewEnable(bool flag)
    {
        this.view.EnableCheckBox = flag;
        if (flag) {
            SystemFunction.EnableEvents(view.gameObject, true);
        } else {
            SystemFunction.DisableEvents(view.gameObject, true);
        }
    }

    /// <summary>
    /// Only the first visible page flag counts, checked in the order world, account, card, other.
    /// Force is false, so pressing top while already on page 0 sends no request.
    /// </summary>
    private void ChangeTopPage()
    {
        if (dataModel != null && view != null) {
            if (view.ShowWorldPage) {
                this.ChangeItemPage(0, false);
            } else if (view.ShowAccountPage) {
                this.ChangeAccountPage(0, false);
            } else if (view.ShowCardPage) {
                this.ChangeCardPage(0, false);
            } else if (view.ShowOtherPage) {
                this.ChangeOtherPage(0, false);
            }
        }
    }

    /// <summary>
    /// Adds diff to the visible tab's current page index. The range is enforced by the Change*Page
    /// method called, not here.
    /// </summary>
    private void ChangePage(int diff)
    {
        if (dataModel != null && view != null) {
            if (view.ShowWorldPage) {
                this.ChangeItemPage(dataModel.NowWorldPage + diff, false);
            } else if (view.ShowAccountPage) {
                this.ChangeAccountPage(dataModel.NowAccountPage + diff, false);
            } else if (view.ShowCardPage) {
                this.ChangeCardPage(dataModel.NowCardPage + diff, false);
            } else if (view.ShowOtherPage) {
                this.ChangeOtherPage(dataModel.NowOtherPage + diff, false);
            }
        }
    }

    /// <summary>
    /// Max*Page is a page count, so the last index is the count minus one. With a count of 0 this
    /// passes -1, which the Change*Page methods turn into page 0.
    /// </summary>
    private void ChangeLastPage()
    {
        if (dataModel != null && view != null) {
            if (view.ShowWorldPage) {
                this.ChangeItemPage(dataModel.MaxWorldPage - 1, false);
            } else if (view.ShowAccountPage) {
                this.ChangeAccountPage(dataModel.MaxAccountPage - 1, false);
            } else if (view.ShowCardPage) {
                this.ChangeCardPage(dataModel.MaxCardPage - 1, false);
            } else if (view.ShowOtherPage) {
                this.ChangeOtherPage(dataModel.MaxOtherPage - 1, false);
            }
        }
    }

    /// <summary>
    /// Reloads the visible tab's current page with force, so a request is sent even though the page
    /// number does not change.
    /// </summary>
    private void RefreshCurrentPage() {
        if (dataModel != null && view != null) {
            if (view.ShowWorldPage) {
                this.ChangeItemPage(dataModel.NowWorldPage, true);
            } else if (view.ShowAccountPage) {
                this.ChangeAccountPage(dataModel.NowAccountPage, true);
            } else if (view.ShowOtherPage) {
                this.ChangeOtherPage(dataModel.NowOtherPage, true);
            }
        }
    }

    /// <summary>
    /// Loads an Item page and redraws it on success. Every path that locks the view also unlocks
    /// it.
    /// </summary>
    private void ChangeItemPage(int page, bool force = false) {
        if (dataModel != null && view != null) {
            // Keeps the page inside 0..MaxWorldPage-1, or uses 0 when the count is 0. With 4
            // pages, a request for 7 gives 3 and a request for -1 gives 0.
            int targetPage = (dataModel.MaxWorldPage > 0) ? Mathf.Clamp(page, 0, dataModel.MaxWorldPage - 1) : 0;
            // Without force, asking for the page already shown does nothing.
            if (force || targetPage != dataModel.NowWorldPage) {
                this.ViewEnable(false);
                // The tab is set before the request, so handlers that switch on IsItemType already
                // treat the Item tab as current while the request runs.
                dataModel.IsItemType = PresentboxDataModel.ItemType.Item;
                // The model returns false when it does not start the request; in that case the
                // view is unlocked here at once. Otherwise the callback unlocks it and redraws
                // only if the load succeeded.
                if (!dataModel.ChangeWorldPage(targetPage, delegate(bool success) {
                    ViewEnable(true);
                    if (success) {
                        UpdateItemPage();
                    }
                })) {
                    this.ViewEnable(true);
                }
            }
        }
    }

    /// <summary>
    /// Same flow as ChangeItemPage, bounded by MaxOtherPage and compared with NowOtherPage. It
    /// marks the Other tab current before the request starts.
    /// </summary>
    private void ChangeOtherPage(int page, bool force = false) {
        if (dataModel != null && view != null) {
            int targetPage = (dataModel.MaxOtherPage > 0) ? Mathf.Clamp(page, 0, dataModel.MaxOtherPage - 1) : 0;
            if (force || targetPage != dataModel.NowOtherPage) {
                this.ViewEnable(false);
                dataModel.IsItemType = PresentboxDataModel.ItemType.Other;
                if (!dataModel.ChangeWorldPage(targetPage, delegate(bool success) {
                    ViewEnable(true);
                    if (success) {
                        UpdateOtherPage();
                    }
                })) {
                    this.ViewEnable(true);
                }
            }
        }
    }

    /// <summary>
    /// Same flow as ChangeItemPage, bounded by MaxCardPage and compared with NowCardPage. It marks
    /// the Card tab current before the request starts.
    /// </summary>
    private void ChangeCardPage(int page, bool force = false) {
        if (dataModel != null && view != null) {
            int targetPage = (dataModel.MaxCardPage > 0) ? Mathf.Clamp(page, 0, dataModel.MaxCardPage - 1) : 0;
            if (force || targetPage != dataModel.NowCardPage) {
                this.ViewEnable(false);
                dataModel.IsItemType = PresentboxDataModel.ItemType.Card;
                if (!dataModel.ChangeWorldPage(targetPage, delegate(bool success) {
                    ViewEnable(true);
                    if (success) {
                        UpdateCardPage();
                    }
                })) {
                    this.ViewEnable(true);
                }
            }
        }
    }

    /// <summary>
    /// Unlike the other loaders, this one does not set IsItemType before the request. The Account
    /// tab becomes current only when UpdateAccountPage runs after a successful load.
    /// </summary>
    private void ChangeAccountPage(int page, bool force = false) {
        if (dataModel != null && view != null) {
            int targetPage = (dataModel.MaxAccountPage > 0) ? Mathf.Clamp(page, 0, dataModel.MaxAccountPage - 1) : 0;
            if (force || targetPage != dataModel.NowAccountPage) {
                this.ViewEnable(false);
                if (!dataModel.ChangeAccountPage(targetPage, delegate(bool success) {
                    ViewEnable(true);
                    if (success) {
                        UpdateAccountPage();
                    }
                })) {
                    this.ViewEnable(true);
                }
            }
        }
    }

    /// <summary>
    /// Refreshes all four tab count labels on every redraw, whichever tab is showing, so the counts
    /// stay in step after accepts and sales.
    /// </summary>
    private void UpdateItemInfo() {
        view.LabelWorldItemNum = string.Format("{0}", dataModel.WorldItemNum);
        view.LabelAccountItemNum = string.Format("{0}", dataModel.AccountItemNum);
        view.LabelCardItemNum = string.Format("{0}", dataModel.CardItemNum);
        view.LabelOtherItemNum = string.Format("{0}", dataModel.OtherItemNum);
    }

    /// <summary>
    /// Writes each kind's holding as current over maximum; 45 held out of 50 reads "45/50".
    /// </summary>
    private void UpdateCollect()
    {
        view.UseMobilesuit.nowCount.text = string.Format("{0}/{1}", dataModel.NowMsNum, dataModel.MaxMsNum);
        view.UsePilot.nowCount.text = string.Format("{0}/{1}", dataModel.NowPilotNum, dataModel.MaxPilotNum);
        view.UseSupporter.nowCount.text = string.Format("{0}/{1}", dataModel.NowSupporterNum, dataModel.MaxSupporterNum);
    }

    /// <summary>
    /// Shows how many checked cards of each kind would be added, for example "+3". A label changes
    /// only when the model has that kind's info array; otherwise its old text stays.
    /// </summary>
    private void UpdateCollectAdd()
    {
        if (dataModel.MobilesuitInfo != null) {
            view.UseMobilesuit.addCount.text = string.Format("+{0}", this.GetAddCount(0));
        }
        if (dataModel.PilotInfo != null) {
            view.UsePilot.addCount.text = string.Format("+{0}", this.GetAddCount(1));
        }
        if (dataModel.SupporterInfo != null) {
            view.UseSupporter.addCount.text = string.Format("+{0}", this.GetAddCount(2));
        }
    }

    /// <summary>
    /// Counts the values in CheckedCardForType equal to type, using the same 0, 1, 2 kind codes as
    /// the calls above. For values {0, 1, 0} and type 0 it returns 2.
    /// </summary>
    private int GetAddCount(int type)
    {
        int count = 0;
        foreach (int cardType in dataModel.CheckedCardForType.Values) {
            if (cardType != type) {
                continue;
            }
            count++;
        }
        return count;
    }

    /// <summary>
    /// The label names the action the select-all button will take next, matching the toggle in its
    /// handler.
    /// </summary>
    private void UpdateSelectButtonText() {
        if (dataModel.IsAllChecked()) {
            view.SelectAllButtonText.text = Localization.Localize("INVENTORY_BUTTON_UNSELECT_ALL");
        } else {
            view.SelectAllButtonText.text = Localization.Localize("INVENTORY_BUTTON_SELECT_ALL");
        }
    }

    /// <summary>
    /// Redraws the Other tab from the loaded list. Select-all is enabled only when the list has
    /// entries, and page info is passed one-based.
    /// </summary>
    private void UpdateOtherPage() {
        if (dataModel != null && view != null) {
            // Sets the tab before drawing, because UpdatePage reads IsItemType to choose which
            // check set to show.
            dataModel.IsItemType = PresentboxDataModel.ItemType.Other;
            view.SetCurrentPager(dataModel.IsItemType);
            var otherItemList = dataModel.OtherItemList;
            List<int> otherItemIndex = dataModel.OtherItemIndex;
            if (null != otherItemList && null != otherItemIndex) {
                this.UpdatePage(otherItemList, otherItemIndex, true);
                view.MaskAllSelect = (otherItemList.Length > 0);
            }
            UpdateItemInfo();
            UpdateSelectButtonText();
            // The accept mask is read after ClearAllList, so it reflects the checked list as that
            // call leaves it.
            dataModel.ClearAllList();
            view.MaskAcceptItem = (dataModel.CheckedOtherItemList.Length > 0);
            // The model's page index is zero-based, and the view receives it plus one along with
            // the page count. For example, index 0 of 3 pages is passed as 1 and 3.
            view.UpdatePageInfo(dataModel.NowOtherPage + 1, dataModel.MaxOtherPage);
        }
    }

    /// <summary>
    /// Same redraw as UpdateOtherPage, for the Item tab, using the world lists and the world check
    /// set.
    /// </summary>
    private void UpdateItemPage() {
        if (dataModel != null && view != null) {
            dataModel.IsItemType = PresentboxDataModel.ItemType.Item;
            view.SetCurrentPager(dataModel.IsItemType);
            var worldItemList = dataModel.WorldItemList;
            List<int> worldItemIndex = dataModel.WorldItemIndex;
            if (null != worldItemList && null != worldItemIndex) {
                this.UpdatePage(worldItemList, worldItemIndex, true);
                view.MaskAllSelect = (worldItemList.Length > 0);
            }
            UpdateItemInfo();
            UpdateSelectButtonText();
            dataModel.ClearAllList();
            view.MaskAcceptItem = (dataModel.CheckedWorldItemList.Length > 0);
            view.UpdatePageInfo(dataModel.NowWorldPage + 1, dataModel.MaxWorldPage);
        }
    }

    /// <summary>
    /// Account entries are drawn with isCheckable false, and no select-all or accept masks are
    /// changed. Account presents are taken one at a time through a confirm dialog.
    /// </summary>
    private void UpdateAccountPage() {
        if (dataModel != null && view != null) {
            dataModel.IsItemType = PresentboxDataModel.ItemType.Account;
            view.SetCurrentPager(dataModel.IsItemType);
            var accountItemList = dataModel.AccountItemList;
            List<int> accountItemIndex = dataModel.AccountItemIndex;
            if (null != accountItemList && null != accountItemIndex) {
                this.UpdatePage(accountItemList, accountItemIndex, false);
            }
            this.UpdateItemInfo();
            this.UpdateSelectButtonText();
            view.UpdatePageInfo(dataModel.NowAccountPage + 1, dataModel.MaxAccountPage);
        }
    }

    /// <summary>
    /// ResetPage receives the total count and a callback for each slot. Each slot's Index is looked
    /// up in itemIndex to find a position in itemList. With itemIndex [4, 2], slot 1 shows
    /// itemList[2]. A slot beyond itemIndex, or one whose mapped position is outside itemList, is
    /// left untouched.
    /// </summary>
    private void UpdatePage(SSvInventoryPresentboxItem[] itemList, List<int> itemIndex, bool isCheckable) {
        view.ResetPage(itemList.Length, delegate(PresentboxItemView itemView) {
            if (itemView.Index < itemIndex.Count) {
                if (itemIndex[itemView.Index] >= itemList.Length) {
                    return;
                }
                var itm = itemList[itemIndex[itemView.Index]];
                this.SetupItem(itemView, itm, isCheckable);
                // Check state is looked up by present id in the Item or Other check set, depending
                // on the current tab. Account pages pass false and show no check state.
                if (isCheckable) {
                    if (dataModel.IsItemType == PresentboxDataModel.ItemType.Item) {
                        itemView.IsChecked = dataModel.IsCheckedItem(itm.id);
                    } else if (dataModel.IsItemType == PresentboxDataModel.ItemType.Other) {
                        itemView.IsChecked = dataModel.IsCheckedOther(itm.id);
                    }
                }
            }
        }, 0);
    }

    /// <summary>
    /// Full redraw of the Card tab: the card slots with focus at 0, then the tab counts, holdings,
    /// "+n" counters, button label, masks and one-based page info.
    /// </summary>
    private void UpdateCardPage() {
        if (dataModel != null && view != null) {
            dataModel.IsItemType = PresentboxDataModel.ItemType.Card;
            view.SetCurrentPager(dataModel.IsItemType);
            var cardList = dataModel.CardItemList;
            List<int> cardItemIndex = dataModel.CardItemIndex;
            if (null != cardList && null != cardItemIndex) {
                this.UpdateCardPage(cardList, cardItemIndex, true, 0);
                view.MaskAllSelect = (cardList.Length > 0);
            }
            dataModel.ClearAllList();
            UpdateItemInfo();
            UpdateCollect();
            UpdateCollectAdd();
            UpdateSelectButtonText();
            view.MaskAcceptItem = (dataModel.CheckedWorldItemList.Length > 0);
            view.MaskDeleteCard = (dataModel.CheckedWorldItemList.Length > 0);
            view.UpdatePageInfo(dataModel.NowCardPage + 1, dataModel.MaxCardPage);
        }
    }

    /// <summary>
    /// Redraws only the card slots, focused on the given index. Counts, masks and page info are
    /// left as they are. The detail viewer uses this after each check toggle.
    /// </summary>
    private void UpdateCardPage(bool isCheck, int forcusIndex) {
        if (dataModel != null && view != null) {
            var cardList = dataModel.CardItemList;
            List<int> cardItemIndex = dataModel.CardItemIndex;
            if (null != cardList && null != cardItemIndex) {
                this.UpdateCardPage(cardList, cardItemIndex, true, forcusIndex);
            }
        }
    }

    /// <summary>
    /// Maps each card slot through cardIdx to a list position, in the same way as UpdatePage.
    /// </summary>
    private void UpdateCardPage(SSvInventoryPresentboxItem[] cardList,List<int> cardIdx, bool isCheckable, int forcusIndex=0)
    {
        view.ResetCardPage(cardList.Length, delegate(PresentboxCardView cardView) {
            if (cardView.Index < cardIdx.Count) {
                if (cardIdx[cardView.Index] >= cardList.Length) {
                    return;
                }
                var itm = cardList[cardIdx[cardView.Index]];
                // Card kind 0 is set up as a mobile suit, 1 as a pilot and 2 as a supporter. Any
                // other value leaves the slot content unset, but the check state below is still
                // applied.
                switch (dataModel.GetCardType(itm.id)) {
                case 0:
                    this.SetupMsCardItem(cardView, itm, false);
                    break;
                case 1:
                    this.SetupPilotCardItem(cardView, itm, false);
                    break;
                case 2:
                    this.SetupSupporterCardItem(cardView, itm, false);
                    break;
                }
                if (isCheckable) {
                    cardView.IsChecked = dataModel.IsCheckedCard(itm.id);
                }
            }
        }, (forcusIndex < cardList.Length - 1) ? forcusIndex : (cardList.Length - 1));
    }

    /// <summary>
    /// If a card list is already loaded it is redrawn from memory. If it is null, the current card
    /// page is requested with force.
    /// </summary>
    private void ActivateCardPage() {
        if (null != dataModel.CardItemList) {
            this.UpdateCardPage();
        } else {
            this.ChangeCardPage(dataModel.NowCardPage, true);
        }
    }

    /// <summary>
    /// If the Other list is already loaded it is redrawn. If not, the current Other page is
    /// requested with force.
    /// </summary>
    private void ActivateOtherPage() {
        if (null != dataModel.OtherItemList) {
            this.UpdateOtherPage();
        } else {
            this.ChangeOtherPage(dataModel.NowOtherPage, true);
        }
    }

    /// <summary>
    /// If the world list is already loaded it is redrawn. If not, the current Item page is
    /// requested with force.
    /// </summary>
    private void ActivateItemdPage() {
        if (null != dataModel.WorldItemList) {
            this.UpdateItemPage();
        } else {
            this.ChangeItemPage(dataModel.NowWorldPage, true);
        }
    }

    /// <summary>
    /// If the account list is already loaded it is redrawn. If not, the current account page is
    /// requested with force.
    /// </summary>
    private void ActivateAccountPage() {
        if (null != dataModel.AccountItemList) {
            this.UpdateAccountPage();
        } else {
            this.ChangeAccountPage(dataModel.NowAccountPage, true);
        }
    }

    /// <summary>
    /// Turns the tapped slot into its present id, then finds that card's position in the
    /// kind-specific unique id list and opens the matching detail viewer at that position. The
    /// viewer's callback toggles the check of whichever card it is showing.
    /// </summary>
    private void ShowCardDetail(PresentboxCardView cardview) {
        int index = cardview.Index;
        if (index >= 0 && index < dataModel.CardItemIndex.Count) {
            long id = dataModel.CardItemList[dataModel.CardItemIndex[index]].id;
            switch (dataModel.GetCardType(id)) {
            case 0:
                // msIndex counts the entries before the match, so for ids [7, 9, 12] and id 12 it
                // ends at 2.
                int msIndex = 0;
                for (int i = 0; i < dataModel.MobileSuitUniqIdList.Length; i++) {
                    long uniqId = dataModel.MobileSuitUniqIdList[i];
                    if (uniqId == id) {
                        break;
                    }
                    msIndex++;
                }
                // The callback gets the viewer's current position. It resolves the present id,
                // flips that card's check, finds its slot in the card list, and updates both the
                // model and the card view if that view is on screen. It then refreshes the masks
                // and redraws with focus on the next slot, so cardIdx 4 focuses 5.
                CardUtils.ShowMSPresentboxDetail(dataModel.MobileCardList, msIndex, null, delegate(int nowIndex) {
                    long presentId = dataModel.MobileSuitPresentBoxUniqId(nowIndex);
                    bool isChecked = !dataModel.IsCheckedCard(presentId);
                    int cardIdx = dataModel.CardIndex(presentId, 0);
                    dataModel.CheckStart(cardIdx, isChecked);
                    // Ticks the visible view directly, because the card may not be on the current
                    // page; in that case Find returns null and only the model changes.
                    PresentboxCardView targetView = Array.Find<PresentboxCardView>(view.CardViewList.ToArray(), (PresentboxCardView t) => t.Index == cardIdx);
                    if (null != targetView) {
                        targetView.IsChecked = isChecked;
                    }
                    view.MaskAcceptItem = (dataModel.CheckedCardItemList.Length > 0);
                    view.MaskDeleteCard = (dataModel.CheckedCardItemList.Length > 0);
                    this.UpdateCardPage(true, cardIdx + 1);
                });
                break;
            // Pilot branch, with the same flow as the mobile suit branch but using the pilot lists
            // and kind 1 for CardIndex.
            case 1:
                int pilotIndex = 0;
                for (int j = 0; j < dataModel.PilotUniqList.Length; j++) {
                    long uniqId = dataModel.PilotUniqList[j];
                    if (uniqId == id) {
                        break;
                    }
                    pilotIndex++;
                }
                CardUtils.ShowPilotPresentboxDetail(dataModel.PilotCardList, pilotIndex, null, delegate(int nowIdx) {
                    long presentId = dataModel.PilotPresentBoxUniqID(nowIdx);
                    bool isChecked = !dataModel.IsCheckedCard(presentId);
                    int cardIdx = dataModel.CardIndex(presentId, 1);
                    dataModel.CheckStart(cardIdx, isChecked);
                    PresentboxCardView targetView = Array.Find<PresentboxCardView>(view.CardViewList.ToArray(), (PresentboxCardView t) => t.Index == cardIdx);
                    if (null != targetView) {
                        targetView.IsChecked = isChecked;
                    }
                    view.MaskAcceptItem = (dataModel.CheckedCardItemList.Length > 0);
                    view.MaskDeleteCard = (dataModel.CheckedCardItemList.Length > 0);
                    this.UpdateCardPage(true, cardIdx + 1);
                });
                break;
            // Supporter branch, with the same flow but using the supporter lists and kind 2 for
            // CardIndex.
            case 2:
                int supporterIndex = 0;
                for (int k = 0; k < dataModel.SupporterUniqList.Length; k++) {
                    long uniqId = dataModel.SupporterUniqList[k];
                    if (uniqId == id) {
                        break;
                    }
                    supporterIndex++;
                }
                CardUtils.ShowSupporterPresentBoxDetail(dataModel.SupporterCardList, supporterIndex, null, delegate(int nowIdx) {
                    long presentId = dataModel.SupporterPresentBoxUniqId(nowIdx);
                    bool isChecked = !dataModel.IsCheckedCard(presentId);
                    int cardIdx = dataModel.CardIndex(presentId, 2);
                    dataModel.CheckStart(cardIdx, isChecked);
                    PresentboxCardView targetView = Array.Find<PresentboxCardView>(view.CardViewList.ToArray(), (PresentboxCardView t) => t.Index == cardIdx);
                    if (null != targetView) {
                        targetView.IsChecked = isChecked;
                    }
                    view.MaskAcceptItem = (dataModel.CheckedCardItemList.Length > 0);
                    view.MaskDeleteCard = (dataModel.CheckedCardItemList.Length > 0);
                    this.UpdateCardPage(true, cardIdx + 1);
                });
                break;
            }
        }
    }

    /// <summary>
    /// AllCheck changes the stored check state. Then every child of the visible container that has
    /// an item view is ticked or unticked directly, so the screen matches without a redraw.
    /// Children without that component are skipped.
    /// </summary>
    private void CheckAllItemPage(bool state) {
        dataModel.AllCheck(state);
        view.MaskAcceptItem = (dataModel.CheckedWorldItemList.Length > 0);
        var nowContainer = view.NowContainer;
        if (null != nowContainer) {
            for (int i = 0; i < nowContainer.childCount; i++) {
                PresentboxItemView component = nowContainer.GetChild(i).GetComponent<PresentboxItemView>();
                if (null != component) {
                    component.IsChecked = state;
                }
            }
        }
    }

    /// <summary>
    /// Same as CheckAllItemPage but for card views, and it also drives the delete mask from the
    /// checked cards.
    /// </summary>
    private void CheckAllCardPage(bool state) {
        dataModel.AllCheck(state);
        view.MaskAcceptItem = (dataModel.CheckedCardItemList.Length > 0);
        view.MaskDeleteCard = (dataModel.CheckedCardItemList.Length > 0);
        var nowContainer = view.NowContainer;
        if (null != nowContainer) {
            for (int i = 0; i < nowContainer.childCount; i++) {
                PresentboxCardView component = nowContainer.GetChild(i).GetComponent<PresentboxCardView>();
                if (null != component) {
                    component.IsChecked = state;
                }
            }
        }
    }

    /// <summary>
    /// Same as CheckAllItemPage, with the accept mask driven by the checked Other list.
    /// </summary>
    private void CheckAllOtherPage(bool state) {
        dataModel.AllCheck(state);
        view.MaskAcceptItem = (dataModel.CheckedOtherItemList.Length > 0);
        var nowContainer = view.NowContainer;
        if (null != nowContainer) {
            for (int i = 0; i < nowContainer.childCount; i++) {
                PresentboxItemView component = nowContainer.GetChild(i).GetComponent<PresentboxItemView>();
                if (null != component) {
                    component.IsChecked = state;
                }
            }
        }
    }

    /// <summary>
    /// A limit_date of 0 means no expiry and shows the fixed placeholder. Any other value is
    /// converted by TimeUtil and formatted as year/month/day on one line and hour:minute on the
    /// next.
    /// </summary>
    private void SetupItem(PresentboxItemView view, SSvInventoryPresentboxItem item, bool isCheckable)
    {
        string limit = "ー";
        if (item.limit_date != 0L) {
            limit = TimeUtil.GetDateTime(item.limit_date, true).ToString("yyyy/MM/dd\nHH:mm");
        }
        view.Setup(item.title, item.desc, limit, isCheckable);
    }

    /// <summary>
    /// Finds the mobile suit info whose present_uid equals the present's id, and looks up its base
    /// data by mid. The card shows the base id, rarity and name, together with the present's title
    /// and limit.
    /// </summary>
    private void SetupMsCardItem(PresentboxCardView view, SSvInventoryPresentboxItem item, bool isCheckable)
    {
        SSvInventoryPresentboxMsInfo msInfo = Array.Find<SSvInventoryPresentboxMsInfo>(dataModel.MobilesuitInfo, (SSvInventoryPresentboxMsInfo t) => t.present_uid == item.id);
        SSvMobileSuit info = msInfo.info;
        SSvMobileSuitBaseData mobileSuitBaseData = DataContext.GetMobileSuitBaseData(info.mid);
        string limit = "ー";
        if (item.limit_date != 0L) {
            limit = TimeUtil.GetDateTime(item.limit_date, true).ToString("yyyy/MM/dd\nHH:mm");
        }
        view.SetUp(mobileSuitBaseData.id, mobileSuitBaseData.rarity, mobileSuitBaseData.name, item.title, limit);
    }

    /// <summary>
    /// Pilot version of the card setup. The info is matched by present_uid and the base data is
    /// looked up by pid.
    /// </summary>
    private void SetupPilotCardItem(PresentboxCardView view, SSvInventoryPresentboxItem item, bool isCheckable)
    {
        SSvInventoryPresentboxPilotInfo pilotInfo = Array.Find<SSvInventoryPresentboxPilotInfo>(dataModel.PilotInfo, (SSvInventoryPresentboxPilotInfo t) => t.present_uid == item.id);
        SSvPilot info = pilotInfo.info;
        SSvPilotBaseData pilotBaseData = DataContext.GetPilotBaseData(info.pid);
        string limit = "ー";
        if (item.limit_date != 0L) {
            limit = TimeUtil.GetDateTime(item.limit_date, true).ToString("yyyy/MM/dd\nHH:mm");
        }
        view.SetUp(pilotBaseData.id, pilotBaseData.rarity, pilotBaseData.name, item.title, limit);
    }

    /// <summary>
    /// Supporter version of the card setup. The info is matched by present_uid and the base data is
    /// looked up by sid.
    /// </summary>
    private void SetupSupporterCardItem(PresentboxCardView view, SSvInventoryPresentboxItem item, bool isCheckable)
    {
        SSvInventoryPresentboxSupporterInfo supporterInfo = Array.Find<SSvInventoryPresentboxSupporterInfo>(dataModel.SupporterInfo, (SSvInventoryPresentboxSupporterInfo t) => t.present_uid == item.id);
        SSvSupporter info = supporterInfo.info;
        SSvSupporterBaseData supporterBaseData = DataContext.GetSupporterBaseData(info.sid);
        string limit = "ー";
        if (item.limit_date != 0L) {
            limit = TimeUtil.GetDateTime(item.limit_date, true).ToString("yyyy/MM/dd\nHH:mm");
        }
        view.SetUp(supporterBaseData.id, supporterBaseData.rarity, supporterBaseData.name, item.title, limit);
    }

    /// <summary>
    /// Shows a result row for each accepted item that has a navigation entry with the same
    /// prize_uniq_id; items without one are skipped. Rows are filled from the front, and count
    /// tracks how many were written. Nothing is shown when naviInfo is null or empty.
    /// </summary>
    private void ShowReceiptedPresentDetail(SSvInventoryPresentboxItem[] itemList, SSvInventoryPresentboxItemNaviInfo[] naviInfo) {
        if (naviInfo != null && naviInfo.Length > 0) {
            var resultList = new Tuple<string, int, int, string, int>[naviInfo.Length];
            int count = 0;
            for (int i = 0; i < itemList.Length; i++) {
                SSvInventoryPresentboxItem item = itemList[i];
                SSvInventoryPresentboxItemNaviInfo itemNaviInfo = Array.Find<SSvInventoryPresentboxItemNaviInfo>(naviInfo, (SSvInventoryPresentboxItemNaviInfo target) => target.prize_uniq_id == item.id);
                if (itemNaviInfo == null) {
                    continue;
                }
                // Each row holds the item description, a quantity of 1, the prize type, the
                // navigation name and the destination type.
                resultList[count] = new Tuple<string, int, int, string, int>(item.desc, 1, item.prize_type, itemNaviInfo.name, itemNaviInfo.dest_type);
                count++;
            }
            string title = Localization.Localize("INVENTORY_RECEIPT_RESULT");
            string message = Localization.Localize("INVENTORY_ITEM_HAS_RECEIPT");
            PresentboxAllItemAcceptConfirmDialog confirm = PresentboxAllItemAcceptConfirmDialog.Open("ui_fore", title, message, 1, resultList);
            confirm.okEvent.onClick += delegate(GameObject obj) {
                confirm.Close();
            };
        }
    }

    /// <summary>
    /// idx is a slot index. It is mapped through the tab's index list to a list position, and both
    /// bounds are checked before the list is read. Item, Card and Other send the request at once
    /// with the single id, while Account first asks for confirmation.
    /// </summary>
    private void ConfirmAcceptItem(int idx) {
        if (dataModel != null) {
            // The view is locked up front. Each branch unlocks it in its callback or when the
            // model declines to start the request.
            this.ViewEnable(false);
            switch (dataModel.IsItemType) {
            case PresentboxDataModel.ItemType.Item:
            {
                var worldItemList = dataModel.WorldItemList;
                List<int> worldItemIndex = dataModel.WorldItemIndex;
                if (null != worldItemList && null != worldItemIndex) {
                        if (idx < worldItemIndex.Count && worldItemIndex[idx] < worldItemList.Length) {
                            SSvInventoryPresentboxItem SSvItem = worldItemList[worldItemIndex[idx]];
                            if (null != SSvItem) {
                                // On success the tab is redrawn first, then the result dialog
                                // opens for the accepted item, wrapped in a one-element array.
                                if (!dataModel.AcceptWorldItem(SSvItem.id, delegate(bool success, SSvInventoryPresentboxItemNaviInfo[] naviInfo) {
                                    ViewEnable(true);
                                    if (success) {
                                        UpdateItemPage();
                                        ShowReceiptedPresentDetail(new SSvInventoryPresentboxItem[1] { SSvItem }, naviInfo);
                                    }
                                })) {
                                    this.ViewEnable(true);
                                }
                            }
                        }
                }
                break;
            }
            case PresentboxDataModel.ItemType.Card:
            {
                var allCardList = dataModel.CardItemList;
                List<int> allCardIndex = dataModel.CardItemIndex;
                if (null != allCardList && null != allCardIndex) {
                        if (idx < allCardIndex.Count && allCardIndex[idx] < allCardList.Length) {
                            SSvInventoryPresentboxItem SSvItem = allCardList[allCardIndex[idx]];
                            if (null != SSvItem) {
                                if (!dataModel.AcceptWorldItem(SSvItem.id, delegate(bool success, SSvInventoryPresentboxItemNaviInfo[] naviInfo) {
                                    ViewEnable(true);
                                    if (success) {
                                        UpdateCardPage();
                                        ShowReceiptedPresentDetail(new SSvInventoryPresentboxItem[1] { SSvItem }, naviInfo);
                                    }
                                })) {
                                    this.ViewEnable(true);
                                }
                            }
                        }
                }
                break;
            }
            case PresentboxDataModel.ItemType.Other:
            {
                var otherItemList = dataModel.OtherItemList;
                List<int> otherItemIndex = dataModel.OtherItemIndex;
                if (null != otherItemList && null != otherItemIndex) {
                        if (idx < otherItemIndex.Count && otherItemIndex[idx] < otherItemList.Length) {
                            SSvInventoryPresentboxItem SSvItem = otherItemList[otherItemIndex[idx]];
                            if (null != SSvItem) {
                                if (!dataModel.AcceptWorldItem(SSvItem.id, delegate(bool success, SSvInventoryPresentboxItemNaviInfo[] naviInfo) {
                                    ViewEnable(true);
                                    if (success) {
                                        UpdateOtherPage();
                                        ShowReceiptedPresentDetail(new SSvInventoryPresentboxItem[1] { SSvItem }, naviInfo);
                                    }
                                })) {
                                    this.ViewEnable(true);
                                }
                            }
                        }
                }
                break;
            }
            case PresentboxDataModel.ItemType.Account:
            {
                var accountItemList = dataModel.AccountItemList;
                List<int> accountItemIndex = dataModel.AccountItemIndex;
                if (null != accountItemList && null != accountItemIndex) {
                    if (idx < accountItemIndex.Count && accountItemIndex[idx] < accountItemList.Length) {
                        SSvInventoryPresentboxItem item = accountItemList[accountItemIndex[idx]];
                        if (item != null) {
                            // For Account the request is sent only when OK is pressed. Cancel and
                            // close both unlock the view. The dialog is closed both after the
                            // reply and when the model declines to start.
                            var confirm = PresentboxItemAcceptConfirmDialog.Open("ui_fore", item.title, item.desc, 1);
                            confirm.okEvent.onClick += delegate(GameObject go) {
                                if (!dataModel.AcceptAccountItem(item.id, item.type, delegate(bool success) {
                                    ViewEnable(true);
                                    if (success) {
                                        UpdateAccountPage();
                                    }
                                    confirm.Close();
                                })) {
                                    ViewEnable(true);
                                    confirm.Close();
                                }
                            };
                            confirm.cancelEvent.onClick += delegate(GameObject go) {
                                ViewEnable(true);
                            };
                            confirm.onClosed += delegate {
                                ViewEnable(true);
                            };
                        }
                    }
                }
                break;
            }
            }
        }
    }

    /// <summary>
    /// Accepts every checked entry of the current tab in one request. The Account tab has no batch
    /// accept, so it only unlocks the view. The checked list is captured before the request, so the
    /// result dialog lists the same entries even after the redraw.
    /// </summary>
    private void ConfirmAcceptAll() {
        if (dataModel != null) {
            this.ViewEnable(false);
            switch (dataModel.IsItemType) {
            case PresentboxDataModel.ItemType.Item:
            {
                var itemList = dataModel.CheckedWorldItemList;
                // A null or empty checked list short-circuits the condition, so no request is made
                // and the view is unlocked at once. On success the result dialog opens before the
                // redraw, which is the reverse of the single-accept order.
                if (itemList != null && itemList.Length > 0 && !dataModel.AcceptWorldItem(itemList, delegate(bool success, SSvInventoryPresentboxItemNaviInfo[] naviInfo) {
                    ViewEnable(true);
                    if (success) {
                        ShowReceiptedPresentDetail(itemList, naviInfo);
                        UpdateItemPage();
                    }
                })) {
                    this.ViewEnable(true);
                }
                break;
            }
            case PresentboxDataModel.ItemType.Card:
            {
                var cardList = dataModel.CheckedCardItemList;
                if (cardList != null && cardList.Length > 0 && !dataModel.AcceptWorldItem(cardList, delegate(bool success, SSvInventoryPresentboxItemNaviInfo[] naviInfo) {
                    ViewEnable(true);
                    if (success) {
                        ShowReceiptedPresentDetail(cardList, naviInfo);
                        UpdateCardPage();
                    }
                })) {
                    this.ViewEnable(true);
                }
                break;
            }
            case PresentboxDataModel.ItemType.Account:
            {
                this.ViewEnable(true);
                break;
            }
            case PresentboxDataModel.ItemType.Other:
            {
                var itemList = dataModel.CheckedOtherItemList;
                if (!dataModel.AcceptWorldItem(itemList, delegate(bool success, SSvInventoryPresentboxItemNaviInfo[] naviInfo) {
                    ViewEnable(true);
                    if (success) {
                        ShowReceiptedPresentDetail(itemList, naviInfo);
                        UpdateOtherPage();
                    }
                })) {
                    this.ViewEnable(true);
                }
                break;
            }
            }
        }
    }

    /// <summary>
    /// Builds one sale row for each checked card, and only opens the dialog when at least one card
    /// is checked. The actual sale waits for OK.
    /// </summary>
    private void ShowSellCardItem()
    {
        if (dataModel != null) {
            SSvInventoryPresentboxItem[] cardList = dataModel.CheckedCardItemList;
            if (cardList != null && cardList.Length > 0) {
                var paramList = new Tuple<string, int, int, int, int>[cardList.Length];
                for (int i = 0; i < cardList.Length; i++) {
                    SSvInventoryPresentboxItem item = cardList[i];
                    string cardName = null;
                    int rarity = -1;
                    int cardId = -1;
                    int sellPrice = 0;
                    // The card kind decides which model and base-data lookups run. An unmatched
                    // kind leaves the row with a null name, id -1, price 0 and rarity -1.
                    switch (dataModel.GetCardType(item.id)) {
                    case 0:
                        SSvMobileSuit msForPresentUniqId = dataModel.GetMsForPresentUniqId(item.id);
                        SSvMobileSuitBaseData mobileSuitBaseData = DataContext.GetMobileSuitBaseData(msForPresentUniqId.mid);
                        cardName = mobileSuitBaseData.name;
                        cardId = mobileSuitBaseData.id;
                        sellPrice = mobileSuitBaseData.sell_price;
                        rarity = mobileSuitBaseData.rarity;
                        break;
                    case 1:
                        SSvPilot pilotForPresentUniqId = dataModel.GetPilotForPresentUniqId(item.id);
                        SSvPilotBaseData pilotBaseData = DataContext.GetPilotBaseData(pilotForPresentUniqId.pid);
                        cardName = pilotBaseData.name;
                        cardId = pilotBaseData.id;
                        sellPrice = pilotBaseData.sell_price;
                        rarity = pilotBaseData.rarity;
                        break;
                    case 2:
                        SSvSupporter supporterForPresentUniqId = dataModel.GetSupporterForPresentUniqId(item.id);
                        SSvSupporterBaseData supporterBaseData = DataContext.GetSupporterBaseData(supporterForPresentUniqId.sid);
                        cardName = supporterBaseData.name;
                        cardId = supporterBaseData.id;
                        sellPrice = supporterBaseData.sell_price;
                        rarity = supporterBaseData.rarity;
                        break;
                    }
                    // Each row holds the name, a quantity of 1, the card id, the sell price and
                    // the rarity. Item5, the rarity, is what the rare check reads.
                    paramList[i] = new Tuple<string, int, int, int, int>(cardName, 1, cardId, sellPrice, rarity);
                }
                string title = Localization.Localize("INVENTORY_SELL_WINDOW_TITLE");
                string contents = Localization.Localize("INVENTORY_SELL_WINDOW_CONTENTS");
                PresentboxCardSellDialog confirm = PresentboxCardSellDialog.Open("ui_fore", title, contents, paramList);
                confirm.okEvent.onClick += delegate(GameObject obj)
                {
                    // Locks the view and sends all checked cards in one request. The view is
                    // unlocked on success, on failure and when the model declines to start, and
                    // the card tab is redrawn only on success.
                    System.Action sellStart = delegate()
                    {
                        ViewEnable(false);
                        if (!dataModel.SellLumpItem(cardList, delegate(bool success)
                                {
                                    if (success)
                                    {
                                        ViewEnable(true);
                                        UpdateCardPage();
                                    }
                                    else
                                    {
                                        ViewEnable(true);
                                    }
                                }))
                        {
                            ViewEnable(true);
                        }
                    };
                    // Stops at the first row with rarity 2 or more; for rarities [1, 3, 1] it
                    // stops at index 1. Any such row requires a second confirmation before
                    // selling.
                    bool hasRare = false;
                    for (int j = 0; j < paramList.Length; j++)
                    {
                        if (paramList[j].Item5 >= 2)
                        {
                            hasRare = true;
                            break;
                        }
                    }
                    if (hasRare)
                    {
                        ConfirmDialog.Open(Localization.Localize("INVENTORY_SELL_WARNING"), "ui_fore", null, null, null, delegate()
                        {
                            sellStart();
                        });
                    }
                    else
                    {
                        sellStart();
                    }
                    // The sell dialog is closed right away in both paths. When the warning is
                    // shown, the sale starts only from that warning's confirm callback.
                    confirm.Close();
                };
            }
        }
    }

    /// <summary>
    /// Opens the account history dialog with OnHistoryAccountUpdate as its page loader, and keeps a
    /// reference to it until it closes.
    /// </summary>
    private void ShowAcceptAccountHistory() {
        if (null != this.dataModel) {
            this.historyDialog = PresentboxHistoryDialog.Open("ui_fore", new System.Action<ScrollPageView, int>(this.OnHistoryAccountUpdate), Localization.Localize("INVENTORY_ACCOUNT_HISTORY_TITLE"), 0);
            this.historyDialog.onClosed += delegate {
                this.historyDialog = null;
            };
        }
    }

    /// <summary>
    /// The scroll view's page is zero-based and the request is one-based, so page 0 is sent as 1.
    /// The buttons are turned off first. If another request is running, the method returns with
    /// them still off.
    /// </summary>
    private void OnHistoryAccountUpdate(ScrollPageView scrollPage, int page) {
        scrollPage.AllButtonActivate = false;
        if (this.dataModel.IsConnecting) {
            return;
        }
        if (this.dataModel.GetAccountHistory(page + 1, delegate(bool isSuccess, int curPage, int maxPage, SSvInventoryPresentboxHistoryItem[] presents) {
            if (isSuccess && scrollPage != null) {
                // An empty reply sets the dialog's empty text, but only if the dialog is still
                // open.
                if (presents.Length == 0) {
                    string text = Localization.Localize("INVENTORY_PRESENTBOX_EMPTY_ACCOUNT");
                    if (null != this.historyDialog) {
                        this.historyDialog.EmptyText = text;
                    }
                }
                // Row rules: a composition flag of 1 comes first and shows sell_date under the
                // composition header. Otherwise, a positive sell_date marks a sale. Otherwise, a
                // positive trash_date shows the receipt header with the discard icon and no time.
                // Anything else shows the receipt header with receive_date. ExSkin is on only for
                // composition and sale rows.
                scrollPage.ResetPage(presents.Length, delegate(int index, GameObject obj, bool isInit) {
                    if (index < presents.Length) {
                        PresentboxHistoryItemView component = obj.GetComponent<PresentboxHistoryItemView>();
                        if (null != component) {
                            SSvInventoryPresentboxHistoryItem historyItem = presents[index];
                            component.ObtainHeader = this.strObtainItem;
                            component.ObtainTime = TimeUtil.GetDateTime(historyItem.create_date, true).ToString("yyyy/MM/dd HH:mm");
                            if (historyItem.composition_flag == 1) {
                                component.EtcHeader = this.strCompositionItem;
                                component.DiscardIcon = false;
                                component.EtcTime = TimeUtil.GetDateTime(historyItem.sell_date, true).ToString("yyyy/MM/dd HH:mm");
                                component.ExSkin = true;
                            }
                            else if (historyItem.sell_date > 0L) {
                                component.EtcHeader = this.strSellItem;
                                component.DiscardIcon = false;
                                component.EtcTime = TimeUtil.GetDateTime(historyItem.sell_date, true).ToString("yyyy/MM/dd HH:mm");
                                component.ExSkin = true;
                            } else if (historyItem.trash_date > 0L) {
                                component.EtcHeader = this.strReceiptItem;
                                component.DiscardIcon = true;
                                component.EtcTime = string.Empty;
                                component.ExSkin = false;
                            } else {
                                component.EtcHeader = this.strReceiptItem;
                                component.DiscardIcon = false;
                                component.EtcTime = TimeUtil.GetDateTime(historyItem.receive_date, true).ToString("yyyy/MM/dd HH:mm");
                                component.ExSkin = false;
                            }
                            component.Title = historyItem.title;
                            component.Desc = historyItem.desc;
                        }
                    }
                }, 0);
                // The reply's one-based page is turned back into a zero-based one, with a floor of
                // 0, so a reply page of 1 becomes 0.
                scrollPage.UpdatePageInfo(Mathf.Max(0, curPage - 1), maxPage);
            }
        })) {
        }
    }

    /// <summary>
    /// The title follows the current tab. The history button sends Account to the account loader,
    /// so for any tab not listed here the title stays null.
    /// </summary>
    private void ShowAcceptHistory() {
        if (null != this.dataModel) {
            string title = null;
            if (this.dataModel.IsItemType == PresentboxDataModel.ItemType.Item) {
                title = Localization.Localize("INVENTORY_ITEM_HISTORY_TITLE");
            } else if (this.dataModel.IsItemType == PresentboxDataModel.ItemType.Card) {
                title = Localization.Localize("INVENTORY_CARD_HISTORY_TITLE");
            } else if (this.dataModel.IsItemType == PresentboxDataModel.ItemType.Other) {
                title = Localization.Localize("INVENTORY_OTHER_HISTORY_TITLE");
            }
            this.historyDialog = PresentboxHistoryDialog.Open("ui_fore", new System.Action<ScrollPageView, int>(this.OnHistoryUpdate), title, 0);
            this.historyDialog.onClosed += delegate
            {
                this.historyDialog = null;
            };
        }
    }

    /// <summary>
    /// Same flow as OnHistoryAccountUpdate, using GetHistory and the same one-based paging.
    /// </summary>
    private void OnHistoryUpdate(ScrollPageView scrollPage, int page)
    {
        scrollPage.AllButtonActivate = false;
        if (this.dataModel.IsConnecting)
        {
            return;
        }
        if (this.dataModel.GetHistory(page + 1, delegate(bool isSuccess, int curPage, int maxPage, SSvInventoryPresentboxHistoryItem[] presents)
        {
            if (isSuccess && null != scrollPage)
            {
                // The empty text depends on the current tab and stays empty for any tab not
                // listed. It is applied only while the dialog is open.
                if (presents.Length == 0)
                {
                    string emptyText = string.Empty;
                    if (dataModel.IsItemType == PresentboxDataModel.ItemType.Item)
                    {
                        emptyText = Localization.Localize("INVENTORY_PRESENTBOX_EMPTY_ITEM");
                    }
                    else if (dataModel.IsItemType == PresentboxDataModel.ItemType.Card)
                    {
                        emptyText = Localization.Localize("INVENTORY_PRESENTBOX_EMPTY_CARD");
                    }
                    else if (dataModel.IsItemType == PresentboxDataModel.ItemType.Other)
                    {
                        emptyText = Localization.Localize("INVENTORY_PRESENTBOX_EMPTY_OTHER");
                    }
                    if (null != this.historyDialog)
                    {
                        this.historyDialog.EmptyText = emptyText;
                    }
                }
                scrollPage.ResetPage(presents.Length, delegate(int index, GameObject go, bool isInit)
                {
                    if (index < presents.Length)
                    {
                        PresentboxHistoryItemView presentboxHistoryItemView = go.GetComponent<PresentboxHistoryItemView>();
                        if (null != presentboxHistoryItemView)
                        {
                            var presentboxHistoryItem = presents[index];
                            presentboxHistoryItemView.ObtainHeader = strObtainItem;
                            presentboxHistoryItemView.ObtainTime = TimeUtil.GetDateTime(presentboxHistoryItem.create_date, true).ToString("yyyy/MM/dd HH:mm");
                            // Uses the same row rules as the account history: composition, then
                            // sale, then discarded receipt, then ordinary receipt with
                            // receive_date.
                            if (presentboxHistoryItem.composition_flag == 1)
                            {
                                presentboxHistoryItemView.EtcHeader = strCompositionItem;
                                presentboxHistoryItemView.DiscardIcon = false;
                                presentboxHistoryItemView.EtcTime = TimeUtil.GetDateTime(presentboxHistoryItem.sell_date, true).ToString("yyyy/MM/dd HH:mm");
                                presentboxHistoryItemView.ExSkin = true;
                            }
                            else if (presentboxHistoryItem.sell_date > 0L)
                            {
                                presentboxHistoryItemView.EtcHeader = strSellItem;
                                presentboxHistoryItemView.DiscardIcon = false;
                                presentboxHistoryItemView.EtcTime = TimeUtil.GetDateTime(presentboxHistoryItem.sell_date, true).ToString("yyyy/MM/dd HH:mm");
                                presentboxHistoryItemView.ExSkin = true;
                            }
                            else if (presentboxHistoryItem.trash_date > 0L)
                            {
                                presentboxHistoryItemView.EtcHeader = strReceiptItem;
                                presentboxHistoryItemView.DiscardIcon = true;
                                presentboxHistoryItemView.EtcTime = string.Empty;
                                presentboxHistoryItemView.ExSkin = false;
                            }
                            else
                            {
                                presentboxHistoryItemView.EtcHeader = strReceiptItem;
                                presentboxHistoryItemView.DiscardIcon = false;
                                presentboxHistoryItemView.EtcTime = TimeUtil.GetDateTime(presentboxHistoryItem.receive_date, true).ToString("yyyy/MM/dd HH:mm");
                                presentboxHistoryItemView.ExSkin = false;
                            }
                            presentboxHistoryItemView.Title = presentboxHistoryItem.title;
                            presentboxHistoryItemView.Desc = presentboxHistoryItem.desc;
                        }
                    }
                }, 0);
                scrollPage.UpdatePageInfo(Mathf.Max(0, curPage - 1), maxPage);
            }
        }))
        {
        }
    }
}

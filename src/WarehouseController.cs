/*
 * Drives the warehouse screen's three lists (facilities, store items and cards) by linking a
 * WarehouseDataModel to a WarehouseView. Setup must run first: it stores both objects, wires every
 * view event and then activates whichever list is currently shown. User input is ignored while the
 * model reports IsConnecting. Page moves clamp the target page and ask the model to fetch it; the
 * model's success callback then redraws the list through the Update methods, which fill each cell
 * through the SetupItem overload for its type. Card selection state lives in the model and is
 * copied back onto the visible cells after each redraw.
 */
using System;
using UnityEngine;

/// <summary>
/// 倉庫画面コントローラ
/// </summary>
public class WarehouseController : MonoBehaviour
{

	/// <summary>
	/// データモデル
	/// </summary>
	private WarehouseDataModel dataModel;

	/// <summary>
	/// ビュー
	/// </summary>
	private WarehouseView view = null;

	#region セットアップ

	/// <summary>
	/// セットアップ処理
	/// </summary>
	/// <param name="dataModel">データ提供クラス</param>
	/// <param name="view">表示系</param>
	public void Setup(WarehouseDataModel dataModel, WarehouseView view)
	{
		// Both references are stored even when one is null, and in that case no events are wired.
		// Several later methods skip their work when either reference is null.
		this.dataModel = dataModel;
		this.view = view;
		if (dataModel != null && view != null)
		{
			// イベント登録
			view.topEvent.onClick = this.ConnectCheckDecorator((go) => this.ChangeTopPage());
			// The paging buttons only move the facility and item lists; the card list has no page
			// index.
			view.prevEvent.onClick = this.ConnectCheckDecorator((go) => this.ChangePage(-1));
			view.backwardEvent.onClick = this.ConnectCheckDecorator((go) => this.ChangePage(-10));
			view.forwardEvent.onClick = this.ConnectCheckDecorator((go) => this.ChangePage(10));
			view.nextEvent.onClick = this.ConnectCheckDecorator((go) => this.ChangePage(1));
			view.endEvent.onClick = this.ConnectCheckDecorator((go) => this.ChangeLastPage());

			// These callbacks take an index rather than a GameObject, so they repeat the
			// IsConnecting check inline instead of using ConnectCheckDecorator.
			view.onFacilityBuild = (idx) => { if (dataModel.IsConnecting == false) { this.BuildFacilityItem(idx); } };
			view.onFacilityDetail = (idx) => { if (dataModel.IsConnecting == false) { this.ShowFacilityDetail(idx); } };
			view.onItemDetail = (idx) => { if (dataModel.IsConnecting == false) { this.ShowItemDetail(idx); } };

			// The model is updated first, then the button label, then the mask, because both later
			// steps read the new checked state. MaskReceive is true while at least one card is
			// checked.
			view.onCardCheck = (idx, state) =>
			{
				if (dataModel.IsConnecting == false)
				{
					dataModel.CheckCardItem(idx, state);
					this.UpdateCardSelectButtonText();
					view.MaskReceive = dataModel.CheckedCardItemList.Length > 0;
				}
			};
			view.onCardDetail = (idx) => { if (dataModel.IsConnecting == false) { this.ShowCardDetail(idx); } };
			view.onCardReceive = (idx) => { if (dataModel.IsConnecting == false) { this.ReceiveCardItem(idx); } };
			// Works as a toggle: when every card is already checked it unchecks all, otherwise it
			// checks all.
			view.cardSelectAll.onClick = this.ConnectCheckDecorator((_) => { this.CheckAllCardPage(!dataModel.IsAllCheckedCardItems()); });
			view.cardReceive.onClick = this.ConnectCheckDecorator((_) => { this.ReceiveCardAllItems(); });
			view.cardUnit.onClick = this.ConnectCheckDecorator((_) => { SceneManager.ChangeScene("unit_compose", SceneManager.Type.Object, true); });
			// Acts only while the card list is shown. A dialog result of -1, or the filter already
			// in use, is ignored; otherwise the new filter is stored and the card list is forced
			// to reload.
			view.cardFilter.onClick = this.ConnectCheckDecorator((_) => { if (view.ShowCardPage) { InventoryFilterSelectDialog.Open("ui_fore", dataModel.FmtCardItemFilterTitle, dataModel.CardItemFilterList, dataModel.NowCardItemFilter, (index) => { if ((index != -1) && (index != dataModel.NowCardItemFilter)) { dataModel.NowCardItemFilter = index; this.ChangeCardPage(true); } }); } });

			view.onFacilityActivate = this.ActivateFacilityPage;
			view.onItemActivate = this.ActivateItemPage;
			view.onCardActivate = this.ActivateCardPage;

			// Only the first shown list is activated here; the others load later through their
			// onActivate callbacks.
			if (view.ShowFacilityPage)
			{
				this.ActivateFacilityPage();
			}
			else if (view.ShowItemPage)
			{
				this.ActivateItemPage();
			}
			else if (view.ShowCardPage)
			{
				this.ActivateCardPage();
			}
			// カードの所持枚数を表示する
			view.txtCardNum.text = dataModel.NowCardNum + "/" + dataModel.MaxCardNum;
		}
	}

	/// <summary>
	/// 通信中はpage送りのイベントを受け付けないように、判定を挟んだデリゲートを生成します。
	/// </summary>
	/// <param name="del"></param>
	/// <returns></returns>
	private UIEventListener.VoidDelegate ConnectCheckDecorator(UIEventListener.VoidDelegate del)
	{
		// The check runs at click time, not when the delegate is wrapped, so a button wired while
		// idle is still blocked during a later request.
		return (go) => { if (dataModel.IsConnecting == false) { del(go); } };
	}

	/// <summary>
	/// 先頭ページを表示
	/// </summary>
	private void ChangeTopPage()
	{
		if (dataModel != null && view != null)
		{
			if (view.ShowFacilityPage)
			{
				this.ChangeFacilityPage(0);
			}
			else if (view.ShowItemPage)
			{
				this.ChangeItemPage(0);
			}

			// Called whenever both objects exist, even when no request was sent because the page
			// did not change.
			view.DisablePaging();
		}
	}

	/// <summary>
	/// 指定した増減量でページを動かす
	/// </summary>
	/// <param name="diff"></param>
	private void ChangePage(int diff)
	{
		if (dataModel != null && view != null)
		{
			if (view.ShowFacilityPage)
			{
				// For example, on page 2 with the forward button pressed, 2 + 10 = 12 is passed on
				// and clamped inside ChangeFacilityPage.
				this.ChangeFacilityPage(dataModel.NowFacilityPage + diff);
			}
			else if (view.ShowItemPage)
			{
				this.ChangeItemPage(dataModel.NowStorePage + diff);
			}

			view.DisablePaging();
		}
	}

	/// <summary>
	/// 最終ページを表示
	/// </summary>
	private void ChangeLastPage()
	{
		if (dataModel != null && view != null)
		{
			if (view.ShowFacilityPage)
			{
				// The max page is a count, so the last index is one less. With 0 pages, the clamp
				// in ChangeFacilityPage turns -1 into 0.
				this.ChangeFacilityPage(dataModel.MaxFacilityPage - 1);
			}
			else if (view.ShowItemPage)
			{
				this.ChangeItemPage(dataModel.MaxStorePage - 1);
			}

			view.DisablePaging();
		}
	}

	/// <summary>
	/// 施設一覧のページを変更
	/// </summary>
	/// <param name="page"></param>
	/// <param name="force"></param>
	private void ChangeFacilityPage(int page, bool force = false)
	{
		if (dataModel != null && view != null)
		{
			// For example, with 5 pages, 12 becomes 4 and -9 becomes 0; with no pages, the target
			// is always 0.
			var restricted_page = dataModel.MaxFacilityPage > 0 ? Mathf.Clamp(page, 0, dataModel.MaxFacilityPage - 1) : 0;
			// The request is skipped when the clamped page is already current, unless force asks
			// for the same page to be reloaded.
			if ((force == true) || (restricted_page != dataModel.NowFacilityPage))
			{
				dataModel.ChangeFacilityPage(restricted_page, (success) =>
				{
					// ページ変更に成功
					if (success) { this.UpdateFacilityPage(); }
				});
			}
		}
	}

	/// <summary>
	/// アイテム一覧のページを変更
	/// </summary>
	/// <param name="page"></param>
	/// <param name="force"></param>
	private void ChangeItemPage(int page, bool force = false)
	{
		if (dataModel != null && view != null)
		{
			var restricted_page = dataModel.MaxStorePage > 0 ? Mathf.Clamp(page, 0, dataModel.MaxStorePage - 1) : 0;
			if ((force == true) || (restricted_page != dataModel.NowStorePage))
			{
				// The list is redrawn only when the model reports success; on failure the previous
				// cells stay as they are.
				dataModel.ChangeStorePage(restricted_page, (success) =>
				{
					// ページ変更に成功
					if (success) { this.UpdateItemPage(); }
				});
			}
		}
	}

	/// <summary>
	/// カード一覧のページを変更
	/// </summary>
	/// <param name="force"></param>
	private void ChangeCardPage(bool force = false)
	{
		// Without force this does nothing; every caller in this class passes true.
		if (dataModel != null && view != null && force)
		{
			dataModel.ChangeCardPage((success) =>
			{
				// ページ変更に成功
				if (success) { this.UpdateCardPage(); }
			});
		}
	}
	#endregion

	#region ページ表示更新

	/// <summary>
	/// 施設一覧を更新
	/// </summary>
	private void UpdateFacilityPage()
	{
		if (dataModel != null && view != null)
		{
			var itemList = dataModel.FacilityItemList;
			if (itemList != null)
			{
				// The view builds the cells and calls back once per cell; each cell's Index
				// selects its entry from itemList.
				view.ResetFacilityPage(itemList.Length, (itemView) =>
				{
					this.SetupItem(itemView, itemList[itemView.Index]);
				});
			}
			var filter_name = dataModel.FacilityItemFilterList[dataModel.NowFacilityItemFilter].Item1;
			// Pages are 0-based in the model and shown 1-based, so page 0 of 3 displays as 1 of 3.
			view.UpdatePageInfo(dataModel.NowFacilityPage + 1, dataModel.MaxFacilityPage, filter_name);
		}
	}

	/// <summary>
	/// アイテム一覧を更新
	/// </summary>
	private void UpdateItemPage()
	{
		if (dataModel != null && view != null)
		{
			var itemList = dataModel.StoreItemList;
			if (itemList != null)
			{
				view.ResetItemPage(itemList.Length, (itemView) =>
				{
					var itemData = itemList[itemView.Index];
					this.SetupItem(itemView, itemData);
				});
			}
			var filter_name = dataModel.StoreItemFilterList[dataModel.NowStoreItemFilter].Item1;
			view.UpdatePageInfo(dataModel.NowStorePage + 1, dataModel.MaxStorePage, filter_name);
		}
	}

	/// <summary>
	/// カード一覧を更新
	/// </summary>
	private void UpdateCardPage()
	{
		if (dataModel != null && view != null)
		{
			var itemList = dataModel.CardItemList;
			var msList = dataModel.MobilesuitList;
			var plList = dataModel.PilotList;
			var spList = dataModel.SupporterList;
			if (itemList != null)
			{
				view.ResetCardPage(itemList.Length, (itemView) =>
				{
					var itemData = itemList[itemView.Index];
					// Each card is matched by uid to the owned record in the list for its type.
					// Types other than these three get no SetupItem call.
					if (itemData.type == SSVDef.InventoryType.MS)
					{
						var ms = System.Array.Find(msList, t => t.uid == itemData.uniq_id);
						this.SetupItem(itemView, ms, itemData);
					}
					else if (itemData.type == SSVDef.InventoryType.PILOT)
					{
						var pl = System.Array.Find(plList, t => t.uid == itemData.uniq_id);
						this.SetupItem(itemView, pl, itemData);
					}
					else if (itemData.type == SSVDef.InventoryType.SUPPORTER)
					{
						var sp = System.Array.Find(spList, t => t.uid == itemData.uniq_id);
						this.SetupItem(itemView, sp, itemData);
					}
					// チェック状態を復元する
					itemView.IsChecked = dataModel.IsCheckedCardItem(itemData.type, itemData.uniq_id);
				});
				// Select-all is enabled only when the list holds at least one card.
				view.MaskAllSelect = itemList.Length > 0;
			}

			this.UpdateCardSelectButtonText();

			view.MaskReceive = dataModel.CheckedCardItemList.Length > 0;
			var filter_name = dataModel.CardItemFilterList[dataModel.NowCardItemFilter].Item1;
			view.UpdatePageInfo(filter_name);
			// The card total and the per-kind counts are refreshed together, since receiving or
			// deleting cards changes them.
			view.txtCardNum.text = dataModel.NowCardNum + "/" + dataModel.MaxCardNum;
			view.txtMsNum.text = dataModel.NowMsNum + "/" + dataModel.MaxMsNum;
			view.txtPilotNum.text = dataModel.NowPlNum + "/" + dataModel.MaxPlNum;
			view.txtSupportNum.text = dataModel.NowSpNum + "/" + dataModel.MaxSpNum;
		}
	}

	/// <summary>
	/// 一覧を初めてアクティブにしたタイミングでコールするページ更新
	/// </summary>
	private void ActivateFacilityPage()
	{
		// If the list was already fetched it is only redrawn. Otherwise the current page is forced
		// to load, because an unchanged page number would skip the request.
		if (dataModel.FacilityItemList != null)
		{
			this.UpdateFacilityPage();
		}
		else
		{
			this.ChangeFacilityPage(dataModel.NowFacilityPage, true);
		}
	}

	/// <summary>
	/// 一覧を初めてアクティブにしたタイミングでコールするページ更新
	/// </summary>
	private void ActivateItemPage()
	{
		if (dataModel.StoreItemList != null)
		{
			this.UpdateItemPage();
		}
		else
		{
			this.ChangeItemPage(dataModel.NowStorePage, true);
		}
	}

	/// <summary>
	/// 一覧を初めてアクティブにしたタイミングでコールするページ更新
	/// </summary>
	private void ActivateCardPage()
	{
		if (dataModel.CardItemList != null)
		{
			this.UpdateCardPage();
		}
		else
		{
			this.ChangeCardPage(true);
		}
	}

	/// <summary>
	/// 機体一覧を全て選択する処理
	/// </summary>
	/// <param name="state"></param>
	private void CheckAllCardPage(bool state)
	{
		// The model is updated first so the button label reads the new state. The loop then sets
		// IsChecked on each card cell in the current container, skipping children without a
		// WarehouseCardView.
		dataModel.AllCheckCardItems(state);
		this.UpdateCardSelectButtonText();

		var container = view.NowContainer;
		// When NowContainer is null, only the model and the label change.
		if (container != null)
		{
			for (int child_idx = 0; child_idx < container.childCount; ++child_idx)
			{
				WarehouseCardView itemView = container.GetChild(child_idx).GetComponent<WarehouseCardView>();
				if (itemView != null)
				{
					itemView.IsChecked = state;
				}
			}
		}
	}

	/// <summary>
	/// 施設リストアイテム情報の設定
	/// </summary>
	/// <param name="view">ビュー本体</param>
	/// <param name="item">アイテム情報</param>
	private void SetupItem(WarehouseFacilityView view, SSvInventoryFacilityItem item)
	{
		// A null lookup result leaves the cell without content.
		SSvTownTileBaseData baseData = DataContext.GetColonyBldgData(item.tile_id);
		if (baseData != null)
		{
			// The prefab path ends in the id padded to four digits; for example, id 37 gives 0037.
			GameObject res = ResourceLoader.Load(ColonyDef.GetPath(ColonyDef.Path.Bldg) + string.Format("{0:D4}", baseData.id)) as GameObject;

			view.Setup(res, baseData.name, DataContext.GetColonyBldgCategoryName(baseData.category), item.level);
		}
	}

	/// <summary>
	/// ストアリストアイテム情報の設定
	/// </summary>
	/// <param name="view">ビュー本体</param>
	/// <param name="item">アイテム情報</param>
	private void SetupItem(WarehouseItemView view, SSvInventoryStoreItem item)
	{
		SSvConsumeItemBaseData baseData = DataContext.GetConsumeItem(item.id);
		if (baseData != null)
		{
			view.Setup(baseData.name, item.sell_coin, item.num, item.id);
		}
	}


	/// <summary>
	/// カードリストアイテム情報の設定
	/// </summary>
	/// <param name="view">ビュー本体</param>
	/// <param name="item">アイテム情報</param>
	private void SetupItem(WarehouseCardView view, SSvMobileSuit ms, SSvInventoryCardItem item)
	{
		// Missing base data leaves the cell as it was; the same holds for the pilot and supporter
		// overloads.
		SSvMobileSuitBaseData baseData = DataContext.GetMobileSuitBaseData(ms.mid);
		if (baseData != null)
		{
			view.Setup(ms, baseData, item);
		}
	}

	private void SetupItem(WarehouseCardView view, SSvPilot pl, SSvInventoryCardItem item)
	{
		SSvPilotBaseData baseData = DataContext.GetPilotBaseData(pl.pid);
		if (baseData != null)
		{
			view.Setup(pl, baseData, item);
		}
	}

	private void SetupItem(WarehouseCardView view, SSvSupporter sp, SSvInventoryCardItem item)
	{
		SSvSupporterBaseData baseData = DataContext.GetSupporterBaseData(sp.sid);
		if (baseData != null)
		{
			view.Setup(sp, baseData, item);
		}
	}
	#endregion

	#region イベント

	/// <summary>
	/// 倉庫にある施設アイテムを売却する処理
	/// </summary>
	/// <param name="idx"></param>
	private void ShowFacilityDetail(int idx)
	{
		if (dataModel != null)
		{
			SSvInventoryFacilityItem item = dataModel.GetFacilityItem(idx);
			if (item != null)
			{
				// The sell handler is attached to this detail window. The confirm dialog then
				// opens on the overlay layer, with the building name placed into the [CENTER_01]
				// slot of the format text.
				var window = BldgWindowDetail.Create(item.tile_id, "ui_fore", 0, BldgWindowDetail.Type.Inventory);
				if (window != null)
				{
					window.ButtonSellDelegate += () =>
					{
						SSvTownTileBaseData baseData = DataContext.GetColonyBldgData(item.tile_id);
						if (baseData != null)
						{
							GameObject res = ResourceLoader.Load(ColonyDef.GetPath(ColonyDef.Path.Bldg) + string.Format("{0:D4}", baseData.id)) as GameObject;

							var text = dataModel.FmtFacilityItemSellConfirm.Replace("[CENTER_01]", baseData.name);
							var sellConfirm = WarehouseFacilitySellConfirmDialog.Open("overlay", res, text, item.sell_coin);
							sellConfirm.okEvent.onClick += (go2) =>
							{
								// SellFacilityItem returning false means no request started, so
								// the dialog closes at once. Otherwise the callback closes it,
								// after redrawing the list on success.
								if (dataModel.SellFacilityItem(item.uniq_id, (success) =>
								{
									if (success) { this.UpdateFacilityPage(); }

									sellConfirm.Close();
								}) == false)
								{
									// できなかったので閉じる
									sellConfirm.Close();
								}
							};
						}
					};
				}
			}
		}
	}

	/// <summary>
	/// 倉庫にある施設アイテムを建築する
	/// </summary>
	/// <param name="idx"></param>
	private void BuildFacilityItem(int idx)
	{
		if (dataModel != null)
		{
			SSvInventoryFacilityItem item = dataModel.GetFacilityItem(idx);
			if (item != null)
			{
				// Tile id, uid and level are handed over as strings through the temporary buffer
				// before the colony scene is loaded.
				StaticManager.SetTemporaryBuffer("inventory-bldg-id", item.tile_id.ToString());
				StaticManager.SetTemporaryBuffer("inventory-bldg-uid", item.uniq_id.ToString());
				StaticManager.SetTemporaryBuffer("inventory-bldg-level", item.level.ToString()); // LVを受け渡す
				
				SceneManager.ChangeScene("colony", SceneManager.Type.Object, true);
			}
		}
	}

	/// <summary>
	/// アイテム詳細画面を開く
	/// </summary>
	/// <param name="idx"></param>
	private void ShowItemDetail(int idx)
	{
		if (dataModel != null)
		{
			SSvInventoryStoreItem item = dataModel.GetStoreItem(idx);
			if (item != null)
			{
				SSvConsumeItemBaseData baseData = DataContext.GetConsumeItem(item.id);
				if (baseData != null)
				{
					WarehouseItemDetailDialog.Open("ui_fore", item.num, baseData.name, baseData.caption, item.id);
				}
			}
		}
	}

	#region 何も表示されていないカードを選択時に表示しない
	/// <summary>
	/// 機体カードの詳細を表示する
	/// </summary>
	/// <param name="idx"></param>
	private void ShowCardDetail(int idx)
	{
		// Guards the index before it is used on CardItemList.
		if (idx < 0 || idx >= dataModel.CardItemList.Length) { return; }

		var uniqId = dataModel.CardItemList[idx].uniq_id;
		switch (dataModel.CardItemList[idx].type)
		{
			case SSVDef.InventoryType.MS: // モビルスーツ
				// A linear search finds the card's position in the mobile suit list that the
				// detail window pages through. If no uid matches, msIdx ends equal to the list
				// length.
				var msIdx = 0;
				for (int i = 0; i < dataModel.MobilesuitList.Length; ++i)
				{
					var ms = dataModel.MobilesuitList[i];
					if (ms.uid == uniqId) { break; }
					++msIdx;
				}

				// The first callback handles server responses: a delete response removes the card,
				// clears all checks and calls DeleteCard(1), and any non-null response then
				// redraws the list. The second callback redraws on success.
				var MsWindow = CardUtils.ShowMSInventoryDetail(dataModel.MobilesuitList, msIdx, null, (response) =>
				{
					if (response != null)
					{
						var res = response as MonsterDeleteResponse;

						if (res != null)
						{
							dataModel.RemoveCardData(SSVDef.InventoryType.MS, res.delete_uniq_id);
							dataModel.AllCheckCardItems(false);

							dataModel.DeleteCard(1);
						}
						this.UpdateCardPage();
					}
				}, (success) =>
				{
					if (success)
					{
						// カード表示漏れがあったら更新する
						this.UpdateCardPage();
					}
				});
				// The window is given the model as its Connector.
				MsWindow.Connector = dataModel;
				break;
			case SSVDef.InventoryType.PILOT: // パイロット
				// 何も表示されていないパイロットカードを選択時に表示しない
				var plIdx = 0;
				for (int i = 0; i < dataModel.PilotList.Length; ++i)
				{
					var pl = dataModel.PilotList[i];
					if (pl.uid == uniqId) { break; }
					++plIdx;
				}
				var PilotWindow = CardUtils.ShowPilotInventoryDetail(dataModel.PilotList, plIdx, null, (response) =>
				{
					if (response != null)
					{
						var res = response as PilotDeleteResponse;
						if (res != null)
						{
							dataModel.RemoveCardData(SSVDef.InventoryType.PILOT, res.delete_uniq_id);
							dataModel.AllCheckCardItems(false);
							dataModel.DeleteCard(1);
						}
						this.UpdateCardPage();
					}
				}, (success) =>
				{
					// 強化に使ったときに情報を更新
					if (success)
					{
						// カード表示漏れがあったら更新する
						this.UpdateCardPage();
					}
				});
				PilotWindow.Connector = dataModel;
				break;
			case SSVDef.InventoryType.SUPPORTER: // サポーター
				// 何も表示されていないサポーターカードを選択時に表示しない
				var spIdx = 0;
				for (int i = 0; i < dataModel.SupporterList.Length; ++i)
				{
					var sp = dataModel.SupporterList[i];
					if (sp.uid == uniqId) { break; }
					++spIdx;
				}

				var SupporterWindow = CardUtils.ShowSupporterInventoryDetail(dataModel.SupporterList, spIdx, null, (response) =>
				{
					if (response != null)
					{
						var res = response as SupporterDeleteResponse;
						if (res != null)
						{
							dataModel.RemoveCardData(SSVDef.InventoryType.SUPPORTER, res.delete_uniq_id);
							dataModel.AllCheckCardItems(false);
							dataModel.DeleteCard(1);
						}
						this.UpdateCardPage();
					}
				}, (success) =>
				{
					// 消滅させたときに情報を更新
					if (success)
					{
						// カード表示漏れがあったら更新する
						this.UpdateCardPage();
					}
				});
				SupporterWindow.Connector = dataModel;
				break;
		}
	}
	#endregion

	/// <summary>
	/// 機体カードを受領させる
	/// </summary>
	/// <param name="idx"></param>
	private void ReceiveCardItem(int idx)
	{
		if (idx < 0 || idx >= dataModel.CardItemList.Length) { return; }

		// Receives a single card; the list is redrawn only on success.
		dataModel.ReceiveCardItem(dataModel.CardItemList[idx], (success) => { if (success) { this.UpdateCardPage(); } });
	}

	private void ReceiveCardAllItems()
	{
		// Calls the model's overload without a card argument; the list is redrawn only on success.
		dataModel.ReceiveCardItem((success) => { if (success) { this.UpdateCardPage(); } });
	}

	/// <summary>
	/// 「全て選択」と「選択解除」のラベル交換
	/// </summary>
	private void UpdateCardSelectButtonText()
	{
		// IsAllSelect mirrors the model's all-checked state and switches the button between its
		// select-all and deselect labels.
		if (dataModel.IsAllCheckedCardItems())
		{
			view.IsAllSelect = true;
		}
		else
		{
			view.IsAllSelect = false;
		}
	}
	#endregion
}

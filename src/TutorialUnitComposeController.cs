/*
 * Drives the tutorial step where the player drags an MS card into slot targetSlotId of a unit.
 * Setup stores the model, view and mask, subscribes to the pager and list callbacks, loads both
 * lists and shows the first guide. Once the unit list loads, a finger points at its first item.
 * Clicking edit slides in the unit browser, which makes only targetCard draggable and animates a
 * finger from the card to the slot. A drop sends TutorialSetUnitMS, and its callback sets
 * isComplete, wires the main-menu delegates and shows the final guide. OnDestroy clears those
 * delegates again.
 */
using UnityEngine;
using System;
using System.Collections;

public class TutorialUnitComposeController : MonoBehaviour {
    private enum Mode {
        None,
        UnitList,
        UnitEdit,
    }

    /// <summary>
    /// The slot the tutorial expects to be filled; it is used both for locking and for where the
    /// finger ends.
    /// </summary>
    private static readonly int targetSlotId = 1;

    private TutorialUnitComposeDataModel dataModel;
    public TutorialUnitComposeDataModel DataModel { get { return dataModel; } }

    private UnitComposeView view;
    public UnitComposeView View { get { return this.view; } }

    private UIWidget guideMask;

    /// <summary>
    /// The first MS card that UpdateMSPage sets up successfully; it is kept for later pages and
    /// becomes the only draggable card.
    /// </summary>
    private MSCardView targetCard;

    /// <summary>
    /// Set true in the callback passed to TutorialSetUnitMS; until then, slot status sprites are
    /// tinted gray instead of white.
    /// </summary>
    private bool isComplete;

    void OnDestroy() {
        // These are the delegates OnDropSlot assigns; clearing them stops the menu from calling
        // into a destroyed controller.
        SingletonBase<SimMainMenu>.Instance.OnClickMenuDelegate = null;
        SingletonBase<SimMainMenu>.Instance.OnSlideMenuDelegate = null;
    }

    private Mode mode;
    public void Setup(
        TutorialUnitComposeDataModel dataModel, UnitComposeView view, UIWidget guideMask)
    {
        this.dataModel = dataModel;
        this.view = view;
        this.guideMask = guideMask;

        // Swiping is switched off so the tutorial controls page changes.
        view.onSwipeScreen = null;

        view.onDropSlot += OnDropSlot;

        view.MSPager.onSetupPage += SetupMSPage;
        view.MSPager.onUpdatePage += UpdateMSPage;
        // With D3, 5 owned out of 100 reads "005/100".
        view.Possessions = string.Format("{0:D3}/{1:D3}", dataModel.HasMSNum, dataModel.MaxMSNum);

        view.UnitPager.onUpdatePageAsync += UpdateUnitPageAsync;
        view.UnitSupporterPager.onUpdatePageAsync += UpdateUnitPageAsyncSupporter;
        view.UnitPager.onActivatePage += ActivateUnitPage;

        view.onSlideInUnitBrowser += OnSlideInUnitBrowser;
        view.onUpdateUnitList += OnUpdateUnitList;
        view.UnitList.onLoadedItem += OnLoadedUnitList;

        view.isEnableDrag = true;

        dataModel.SelectedType = 0; // 全て
        view.UnitListDispType = 0;
        // The MS pager and the unit list start here, while the unit pager waits until OnClickEdit
        // enters edit mode.
        RestartMSPager();
        RestartUnitList();

        mode = Mode.UnitList;
        TutorialManager.CreateGuide("ui_fore", UIAnchor.Side.BottomLeft, dataModel.GuideMessage1);
    }

    private void Refresh() {
        RestartMSPager();
        RestartUnitPager();
    }

    private void RestartMSPager() {
        view.MSPager.Restart(1, false); // ms増えないはず
    }

    private void RestartUnitPager() {
        view.UnitPager.Restart(dataModel.UnitCount);
    }

    private void RestartUnitList() {
        var unitCount = dataModel.UnitCount;
        view.UnitList.gameObject.SetActive(true);
        view.UnitList.ClearItem();
        view.UnitList.StartLoad(unitCount, view.UnitPager.NowPage);
        view.UnitList.IsScroll = false;
    }

    private void SetupMSPage(int page, Transform container) {
        // This handler does nothing but unsubscribe itself once page 0 has been set up.
        if (page == 0) {
            view.MSPager.onSetupPage -= SetupMSPage;
        }
    }

    private void UpdateMSPage(int page, Transform container) {
        var deck = container.GetComponentInChildren<CardDeckView>();
        if (deck != null) {
            // Worked case: page 1 with 6 slots gives offset 6. With 8 MS, count is min(2, 6) = 2,
            // so slots 0–1 are filled and slots 2–5 are cleared below.
            int offset = (page * deck.SlotCount);

            var count = Mathf.Min(dataModel.GetMSIndexCount() - offset, deck.SlotCount);
            int i = 0;
            for (; i < count; ++i) {
                var index = dataModel.GetMSBySort(offset + i);
                // This local view hides the view field for the rest of the loop.
                var view = deck[i] as MSCardView;
                if (view != null) {
                    var ms = CardUtils.SetupCard(view, index, dataModel);
                    if (ms != null) {
                        if (targetCard == null)
                            targetCard = view;

                        // アンセレ
                        view.SetStatus(false, false);
                        // Every listed card starts undraggable; OnSlideInUnitBrowser later
                        // re-enables only targetCard.
                        if (view is CardView.IDraggable)
                            ((CardView.IDraggable)view).IsDraggable = false;

                        view.Picture.color = Color.white;
                    }
                }
            }
            // クリア
            for (; i < deck.SlotCount; ++i) {
                // Leftover slots get CardId -1, which SlotView and the drag filters treat as
                // empty.
                var card = deck[i];
                card.CardId = -1;
                card.SetStatus(true, false);
            }
        }
    }

    private IEnumerator UpdateUnitPageAsyncSupporter(int page, Transform container) {
        var unit = dataModel.GetUnit(page);
        if (unit == null) yield break;

        // GetChild(0) requires the container to have at least one child.
        SupporterDeckView spDeck = container.GetChild(0).GetComponent<SupporterDeckView>();
        if (spDeck != null) {
            var spSlot = spDeck.SupporterSlot;
            if (spSlot != null) {
                var supporter = dataModel.GetSupporter(page);
                if (supporter != null) {
                    // The coroutine waits one frame before setting up the card, spreading the
                    // loading over frames.
                    yield return null;
                    var supporterPack = CardUtils.SetupCardById(spSlot.Supporter, supporter.uid, dataModel);
                    if (supporterPack != null) {
                        spSlot.Supporter.StatusMsg = string.Empty;
                        spSlot.Supporter.LayoutCondition();
                    }
                } else spSlot.Supporter.CardId = -1;
            }
            //デフォが全部ONになって見づらいし、チュートリアルだしアンセレ
            var slt = spDeck.SupporterSlot;
            // slt and slot below are the same SupporterSlot, so the later Lock(false) and tint are
            // the state that remains.
            slt.Lock(true);
            slt.SetSlotStatus(SupporterSlotView.Status.OK);

            //いつもの固定の色で十分すぎる
            SupporterSlotView slot = spDeck.SupporterSlot;
            if (slot != null) {
                slot.SetSlotStatus(SupporterSlotView.Status.OK);
                // The tint stays gray until the drop callback has set isComplete.
                slot.SpStatus.color = isComplete ? Color.white : Color.gray;
                slot.Lock(false);
            }
        }
    }

    private IEnumerator UpdateUnitPageAsync(int page, Transform container) {
        var unit = dataModel.GetUnit(page);
        if (unit == null) yield break;

        var deck = container.GetChild(0).GetComponent<UnitDeckView>();
        if (deck != null) {
            for (int i = 0; i < deck.SlotCount; ++i) {
                var slot = deck[i];
                if (slot == null) continue;

                var msRef = dataModel.GetMSRefInUnit(unit, i);
                if (msRef != null) {
                    // One frame is yielded before each filled slot, so a full deck loads over
                    // several frames.
                    yield return null;
                    var msPack = CardUtils.SetupCardById(slot.MS, msRef.uid, dataModel);
                    if (msPack != null) {
                        // The status message is cleared and the layout redone only when view_state
                        // equals 2.
                        if (msPack.Item2.view_state == 2) {
                            slot.MS.StatusMsg = string.Empty;
                            slot.MS.LayoutCondition();
                        }
                        CardUtils.LoadPilotTexture(
                            slot.Pilot, msPack.Item2.ride_pid, 0);
                        // Setting -100 instead of -1 keeps SetSlotStatus from hiding the pilot,
                        // because it hides only at exactly -1.
                        slot.Pilot.CardId = -100;
                    }
                } else {
                    slot.MS.CardId = -1;
                    slot.Pilot.CardId = -1;
                }
            }

            for (int i = 0; i < deck.SlotCount; ++i) {
                var slot = deck[i];
                if (slot == null) continue;
                slot.SelectMode(SlotView.Mode.MS);
                slot.SetSlotStatus(SlotView.Status.OK);

                // An empty target slot gets Lock(true), which passes true to SetSelectable on both
                // cards. Every other slot gets Lock(false) and a tint that depends on isComplete.
                if (i == targetSlotId && slot.MS.CardId == -1) {
                    slot.Lock(true);
                } else {
                    slot.MSStatus.color = isComplete ? Color.white : Color.gray;
                    slot.Lock(false);
                }
            }
        }
    }

    private void ActivateUnitPage(int page, Transform container) {
        var unit = dataModel.GetUnit(page);
        if (unit != null) {
            // is_active is an integer here, and any value other than 0 counts as active.
            var infoCondition = CommonDef.GetUnitStatusMessage(unit.view_state, unit.is_active != 0);
            view.UpdateUnitStatus(infoCondition);
            view.UpdateUnitCostInfo(unit.cost, unit.cost_max, unit.cost_max_extra, 0);
        }
    }

    private void OnDropSlot(SlotView slot, CardView slotCard, CardView droppedCard) {
        var unitId = view.UnitPager.NowPage;
        // TutorialSetUnitMS returns false without sending a request when the unit or the MS is
        // missing. When it returns true, the view refreshes at once and refreshes again in the
        // callback when the response arrives.
        if (!dataModel.TutorialSetUnitMS(unitId, droppedCard.CardId, slot.Index, isSuccess => {
            // ここが主軸
            isComplete = true;
            Refresh();
            SingletonBase<SimMain>.Instance.SetExceptMask(4294967296L);
            SingletonBase<SimMainMenu>.Instance.OnClickMenuDelegate = ToMainMenu;
            SingletonBase<SimMainMenu>.Instance.OnSlideMenuDelegate = ToWarMenu;
            TutorialManager.RemoveGuide();
            TutorialManager.CreateGuide(
                "ui_fore", UIAnchor.Side.TopRight, dataModel.GuideMessage3);
            guideMask.enabled = false;

            // Called with false, this puts the finger on the main menu button.
            ToMainMenu(false); //ここで本来のボタンの状態に入力を戻しておかないと色んな怪事件に発展する
        })) {
            Refresh();
        }
    }

    private void OnUpdateUnitList(int src, int dst, GameObject go) {
        // Indexes outside the unit list are ignored.
        if (dst<0 || dst>= dataModel.UnitCount) return;
        var item = go.GetComponent<UnitComposeUnitListItem>();
        if (item == null) return;
        // The edit handler is attached only when src equals dst. Any src other than 0 disables the
        // item, and nothing here enables it again.
        if (src == dst) item.onClickEdit = OnClickEdit;
        if (src != 0) item.IsEnabled = false;
        var unit = dataModel.UnitList[dst];
        item.Set(dataModel, unit, view.UnitListDispType);
    }

    private void OnClickEdit(int idx) {
        // This guard makes repeated clicks after the first one do nothing, since mode never
        // returns to UnitList here.
        if (mode == Mode.UnitEdit)
            return;
        mode = Mode.UnitEdit;
        RestartUnitPager();
        view.SlideInUnitBrowser(idx);
        TutorialManager.RemoveFinger();
        TutorialManager.RemoveGuide();
    }

    private void ToMainMenu(bool isOpen) {
        TutorialManager.RemoveFinger();
        // While the menu is closed, the finger points at its main button; once the menu opens,
        // only the except mask changes.
        if (!isOpen)
            TutorialManager.CreateFinger(
                "ui_fore", TutorialManager.FingerDir.Down, new Vector2(0, 80f),
                SingletonBase<SimMainMenu>.Instance.TransformMain);
        else SingletonBase<SimMain>.Instance.SetExceptMask(576460752303423488L);
    }
    private void ToWarMenu(bool isOpen) {
        // The finger is added only when the menu opens; this method never removes it.
        if (isOpen)
            TutorialManager.CreateFinger(
                "ui_fore", TutorialManager.FingerDir.Down, new Vector2(0, 60),
                SingletonBase<SimMainMenu>.Instance.TransformField);
    }

    private void OnLoadedUnitList() {
        var item = view.UnitList.GetItem(0);

        // ユニット名の部分に指を持ってくる
        Vector3 pos = view.UnitList.ScrollCamera.WorldToScreenPoint(item.position);
        pos = UIManager.GetCamera("ui_fore").ScreenToWorldPoint(pos);

        var fg = TutorialManager.CreateFinger(
            "ui_fore", TutorialManager.FingerDir.Up, Vector2.zero);
        // Zeroing z keeps the finger on the UI plane, whatever depth the conversion returned.
        pos.z = 0;
        fg.transform.position = pos;

        pos = fg.transform.localPosition;
        // The offset is applied in local units after the world position is set, so it moves 180
        // right and 80 down on the UI layer.
        pos.x += 180;
        pos.y -= 80;
        fg.transform.localPosition = pos;
    }

    private void OnSlideInUnitBrowser(int idx) {
        StartCoroutine(CreateSlideFinger());
        targetCard.SetStatus(false, true);
        var cardview = targetCard as CardView.IDraggable;
        if (cardview != null)
            cardview.IsDraggable = true;

        TutorialManager.CreateGuide(
            "ui_fore", UIAnchor.Side.BottomLeft, dataModel.GuideMessage2);
    }

    private IEnumerator CreateSlideFinger() {
        // The coroutine waits 0.3 seconds before reading the card and slot positions.
        yield return new WaitForSeconds(0.3f);

        var cardDeck = view.MSPager.RootContainer.GetChild(0)
            .GetComponentInChildren<CardDeckView>();
        // Each end of the path is converted from its own camera to the layer camera through screen
        // space, the same way the list finger is placed.
        Vector3 startPos = cardDeck[0].transform.position;
        startPos = view.CardCam.WorldToScreenPoint(startPos);
        startPos = view.LayerCam.ScreenToWorldPoint(startPos);

        var unitDeck = view.UnitPager.NowContainer.GetChild(0).GetComponent<UnitDeckView>();
        Vector3 endPos = unitDeck[targetSlotId].transform.position;
        endPos = view.UnitCam.WorldToScreenPoint(endPos);
        endPos = view.LayerCam.ScreenToWorldPoint(endPos);

        var fingerObj = TutorialManager.CreateFinger(
            "ui_fore", TutorialManager.FingerDir.Up, Vector2.zero, null, 0, false);
        var trans = fingerObj.transform;
        var offset = new Vector3(0, -80f);
        // The finger is placed at each end in turn to turn the world positions into local ones,
        // and both ends are moved 80 units down. The tween then runs in local space between them.
        trans.position = endPos;
        endPos = trans.localPosition + offset;
        trans.position = startPos;
        trans.localPosition += offset;
        // The tween takes 3 seconds per pass, waits 1 second before it starts, and loops with
        // ease-out until the finger is removed.
        var tweener = TweenPosition.Begin(fingerObj, 3f, endPos);
        if (tweener != null) {
            tweener.delay = 1f;
            tweener.style = UITweener.Style.Loop;
            tweener.method = UITweener.Method.EaseOut;
        }
    }
}

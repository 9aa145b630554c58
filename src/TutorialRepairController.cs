/*
 * Runs the repair tutorial on top of the unit compose screen by chaining steps through nested
 * callbacks. Setup locks the screen down and hooks the MS pager, so the first card that has data
 * becomes the target and a finger points at it. Tapping a card opens the detail window, its Repair
 * button opens the recovery window, and pushing the slider to its maximum shows the OK button. OK
 * sends the tutorial recovery request through the data model. On success, two skits play in a
 * coroutine chain, and the Complete button hands over to main-menu finger guidance through
 * SimMainMenu delegates, which OnDestroy clears. Each step sets guideLayer's mode, and any action
 * that mode returns runs once the matching window reports it has opened.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TutorialRepairController : MonoBehaviour
{
    private TutorialRepairDataModel dataModel;
    private UnitComposeView view;
    private UIWidget guideMask;
    private TutorialRepairGuideLayer guideLayer;
    private MSCardView targetCard;

    // 念のため. 親オブジェクトが破棄される場合、メモリリーク対策
    void OnDestroy()
    {
        // Only the Complete button handler sets these, and it sets them to this component's own
        // methods, so clearing them keeps the singleton menu from calling into a destroyed
        // controller.
        SimMainMenu.Instance.OnClickMenuDelegate = null;
        SimMainMenu.Instance.OnSlideMenuDelegate = null;
    }

    public void Setup(TutorialRepairDataModel dataModel, UnitComposeView view, UIWidget guideMask, TutorialRepairGuideLayer guideLayer)
    {
        this.dataModel = dataModel;
        this.view = view;
        this.guideMask = guideMask;
        this.guideLayer = guideLayer;

        // スワイプ動作は行わない
        view.onSwipeScreen = null;
        // カードのドラッグを禁止する
        view.onAllowDrag += (card) => { return false; };

        // StiCounter: MSの数をレスポンスの値から表示させる
        view.MSPager.onSetupPage += SetupMSPage;
        view.MSPager.onUpdatePage += UpdateMSPage;
        // For example, 7 owned out of 100 shows "007/100"; D3 pads to three digits but does not
        // shorten larger values.
        view.Possessions = string.Format("{0:D3}/{1:D3}", dataModel.HasMSNum, dataModel.MaxMSNum);


        view.onUpdateUnitList += OnUpdateUnitList;
        view.isEnableDrag = true;

        guideMask.enabled = true;
        guideLayer.ChangeMode(TutorialRepairGuideLayer.Mode.UnitCompose);
        // Sort type and list display type are both reset to 0 before the pager and list are
        // restarted, so the first build uses those settings.
        dataModel.SelectedType = 0;
        view.UnitListDispType = 0;
        RestartMSPager();
        RestartUnitList();

        TutorialManager.CreateGuide("overlay", UIAnchor.Side.BottomLeft, Localization.Localize("TUTORIAL_GUIDE_MSG_REPAIR_MSG1"));
    }

    private void Refresh()
    {
        RestartMSPager();
        RestartUnitPager();
    }

    private void RestartMSPager()
    {
        view.MSPager.Restart(1, false);
    }

    private void RestartUnitPager()
    {
        view.UnitPager.Restart(dataModel.UnitCount, 0);
    }

    private void RestartUnitList()
    {
        int count = dataModel.UnitCount;
        view.UnitList.gameObject.SetActive(true);
        view.UnitList.ClearItem();
        // The list loads from the unit pager's current page as it stands, because this path does
        // not restart the unit pager first.
        view.UnitList.StartLoad(count, view.UnitPager.NowPage);
        view.UnitList.IsScroll = false;
    }

    private void SetupMSPage(int page, Transform container)
    {
        // Only page 0 gets the finger, and the handler then unsubscribes itself, so the pointer is
        // created once even if page 0 is set up again.
        if (page == 0)
        {
            var deck = view.MSPager.RootContainer.GetChild(0).GetComponentInChildren<CardDeckView>();
            // Buttonの位置指定
            Vector3 offset = new Vector3(72.0f, -108.0f, 0);
            // The first slot's world position goes through the card camera to screen space, is
            // shifted 72 right and 108 down in pixels, then goes back through the layer camera,
            // placing the finger below-right of the card on the UI layer.
            Vector3 pos = view.CardCam.WorldToScreenPoint(deck[0].transform.position);
            pos = view.LayerCam.ScreenToWorldPoint(pos + offset);
            GameObject fingerObject = TutorialManager.CreateFinger("ui_fore", TutorialManager.FingerDir.UpLeft, Vector2.zero);
            fingerObject.transform.position = pos;
            view.MSPager.onSetupPage -= SetupMSPage;
        }
    }

    // MSのページャーが更新された時の処理
    private void UpdateMSPage(int page, Transform container)
    {
        CardDeckView deckView = container.GetComponentInChildren<CardDeckView>();
        if (deckView != null)
        {
            // Slots map to sorted MS indices page by page. With 6 slots, page 2 starts at index
            // 12; if 14 MS exist, setCount is min(2, 6) = 2 and the other 4 slots go to the
            // empty-slot loop. If startIndex passes the count, setCount is negative and every slot
            // is blanked.
            int startIndex = page * deckView.SlotCount;
            int setCount = Mathf.Min(dataModel.GetMSIndexCount() - startIndex, deckView.SlotCount);
            int i = 0;
            for (; i < setCount; ++i)
            {
                // 前から処理を進める
                // カードを描画する
                int mskey = dataModel.GetMSBySort(startIndex + i);
                var cardView = deckView[i] as MSCardView;
                if (cardView != null)
                {
                    var ms = CardUtils.SetupCard(cardView, mskey, dataModel);
                    if (ms != null)
                    {
                        // targetCard is never reset, so once it is set, every later page update
                        // (including those from RestartMSPager) sends every card, the original
                        // target too, through the else branch.
                        if(targetCard == null)
                        {
                            targetCard = cardView as MSCardView;
                            targetCard.SetStatus(false, true);
                        }
                        else
                        {
                            //カードの長押し移動無し
                            var drag = cardView as CardView.IDraggable;
                            if (drag != null)
                            {
                                drag.IsDraggable = false;
                            }
                            //カードはセットを許可するがダメージは表示しない
                            cardView.SetStatus(false, false);
                        }

                        //常見え！カードの絵柄を明るく
                        cardView.Picture.color = Color.white;
                        // The handler is assigned, not added, so repeated page updates do not
                        // stack clicks; target and non-target cards alike open the detail flow.
                        UIEventListener.Get(cardView.gameObject).onClick = (gameObjectTemp) =>
                        {
                            OnSelectCard(gameObjectTemp.GetComponent<MSCardView>());
                        };
                    }
                }
            }
            // 残りは不許可にしておく
            for (; i < deckView.SlotCount; ++i)
            {
                // 空きスロット
                var cardView = deckView[i];
                // Slots past setCount get CardId -1 and get no click handler from this method.
                cardView.CardId = -1;
                cardView.SetStatus(true, false);
            }
        }
    }

    // CardのPartsクリック時の処理
    void OnSelectCard(MSCardView card)
    {
        // The first step's guide and finger are removed and the full-screen mask is disabled
        // before the detail window is requested.
        TutorialManager.RemoveGuide();
        TutorialManager.RemoveFinger();
        guideMask.enabled = false;
        // The returned action reveals the detail overlay; it is held and only run in
        // OpenedDelegate, so the overlay appears over a window that has already opened.
        System.Action detailAction = guideLayer.ChangeMode(TutorialRepairGuideLayer.Mode.ShowDetail);

        // 詳細ウィンドウを表示する
        SSvMobileSuit ms = dataModel.GetMS(card.CardId);
        // If the card id has no MS, or the window fails to load, nothing more happens, and the
        // guide, finger and mask stay removed.
        if (ms != null)
        {
            GameObject winObj = SceneManager.LoadAdditive("mobile_suit_detail_window");
            if (winObj != null)
            {
                MobileSuitDetailWindow window = winObj.GetComponent<MobileSuitDetailWindow>();
                window.ForceDisableRepair = false;
                // Every callback passed here is null or empty, so actions in the detail window
                // trigger nothing in this controller.
                window.Initialize(ms,
                                    null,
                                    (response) => { },
                                    null,
                                    (response) => { },
                                    (response) => { },
                                    null,
                                    (repairTime) => { },
                                    null);
                window.RootView.OpenedDelegate += (_) =>
                {
                    //ガイド表示
                    TutorialManager.CreateGuide("overlay", UIAnchor.Side.BottomLeft, Localization.Localize("TUTORIAL_GUIDE_MSG_REPAIR_MSG2"));
                    TutorialManager.CreateFinger("overlay", TutorialManager.FingerDir.Down, new Vector2(0, 80f), guideLayer.RepairButton.transform);
                    if (detailAction != null)
                    {
                        detailAction();
                    }
                };
                // Using = replaces any earlier click handler on the guide layer's Repair button,
                // and the lambda captures this window and ms.
                UIEventListener.Get(guideLayer.RepairButton.gameObject).onClick = (_) =>
                    {
                        TutorialManager.RemoveGuide();
                        TutorialManager.RemoveFinger();
                        System.Action repairAction = guideLayer.ChangeMode(TutorialRepairGuideLayer.Mode.ShowRepair);
                        var repairWindow = window.ForceRecovery(true);
                        repairWindow.RootView.OpenedDelegate += (__) =>
                        {
                            //ガイド表示
                            TutorialManager.CreateGuide("overlay", UIAnchor.Side.BottomLeft, Localization.Localize("TUTORIAL_GUIDE_MSG_REPAIR_MSG3"));
                            var finger = TutorialManager.CreateFinger("overlay", TutorialManager.FingerDir.Down, new Vector2(0, 80f), repairWindow.ContentView.m_Slider.transform, 0, false);
                            // The finger is tweened 560 units to the right over 3 seconds in a
                            // loop, after a 1 second delay, mimicking a drag of the slider to its
                            // end.
                            var localPosition = finger.transform.localPosition + new Vector3(560.0f, 0, 0);
                            var tween = TweenPosition.Begin(finger, 3.0f, localPosition);
                            if (tween != null)
                            {
                                tween.delay = 1.0f;
                                tween.style = UITweener.Style.Loop;
                                tween.method = UITweener.Method.EaseOut;
                            }
                            if (repairAction != null)
                            {
                                repairAction();
                            }
                        };
                        // Added with +=, so the handler stays attached; reaching the maximum again
                        // runs this block again and reassigns the OK handler.
                        repairWindow.ContentView.onMaxValue += () =>
                        {
                            // Clearing the pressed object of the current touch ends the slider
                            // drag, so the user is not still holding it when the OK step begins.
                            UICamera.MouseOrTouch touch = UICamera.currentTouch;
                            if (touch != null)
                            {
                                touch.pressed = null;
                            }
                            TutorialManager.RemoveGuide();
                            TutorialManager.RemoveFinger();
                            //ガイド表示
                            guideLayer.ChangeMode(TutorialRepairGuideLayer.Mode.EditParam);
                            TutorialManager.CreateFinger("overlay", TutorialManager.FingerDir.Down, new Vector2(0, 80f), guideLayer.OkButton.transform);
                            UIEventListener.Get(guideLayer.OkButton.gameObject).onClick = (___) =>
                            {
                                TutorialManager.RemoveGuide();
                                TutorialManager.RemoveFinger();
                                guideLayer.ChangeMode(TutorialRepairGuideLayer.Mode.Final);

                                // チュートリアル演出用にレスポンスをもらわず時間と状態を設定する
                                // ここからレスポンスをもらうまで何もタップできないようにする
                                SystemFunction.DisableEvents(window.ContentView.gameObject, true);
                                // A false return means the request did not start and no callback
                                // will come, so the body of this if re-enables input straight
                                // away.
                                if (!dataModel.TutorialRecoveryMS(ms.uid, repairWindow.ContentView.RepairHitPoint,
                                    (isSuccess, resource, recoveryTime) =>
                                    {
                                        if (isSuccess)
                                        {
                                            // The MS is read again after the data model's
                                            // UpdateMS, so the fields below are written to the
                                            // updated object.
                                            ms = dataModel.GetMS(card.CardId);
                                            if (ms != null)
                                            {
                                                // view_state 3 and a repair_time of the current time
                                                // plus the returned recovery time are set locally,
                                                // then the pager and the detail window are redrawn
                                                // from them.
                                                ms.view_state = 3;
                                                ms.repair_time = TimeManager.CurrentTime + recoveryTime;
                                                PlayerContext.resource = resource;
                                                RestartMSPager();
                                                guideLayer.ToFinish();
                                                repairWindow.RootView.Close();
                                                window.Refresh(ms, 0);
                                                //ガイド表示
                                                UIEventListener.Get(guideLayer.CompleteButton.gameObject).onClick = (____) =>
                                                {
                                                    window.RootView.Close();
                                                    guideLayer.gameObject.SetActive(false);
                                                    SimMain.Instance.SetExceptMask(1L << 32);
                                                    // If the bottom menu is already shown, the finger is
                                                    // placed at once; otherwise a one-shot handler waits
                                                    // for the slide-in and removes itself after it runs.
                                                    if (SimMainMenu.Instance.ShowedBottom)
                                                    {
                                                        ToMainMenu(false);
                                                    }
                                                    else
                                                    {
                                                        System.Action _onSlidein = null;
                                                        // The delegate is declared before it is assigned so
                                                        // the lambda can refer to itself when it
                                                        // unsubscribes.
                                                        _onSlidein = delegate ()
                                                        {
                                                            ToMainMenu(false);
                                                            SimMainMenu.Instance.SlideinBottomDelegate -= _onSlidein;
                                                        };
                                                        SimMainMenu.Instance.SlideinBottomDelegate += _onSlidein;
                                                    }
                                                    targetCard.SetSelectable(false);
                                                    SimMainMenu.Instance.OnClickMenuDelegate = ToMainMenu;
                                                    SimMainMenu.Instance.OnSlideMenuDelegate = ToColonyMenu;
                                                };
                                                // The Complete handler is already wired at this
                                                // point, but FinalLayer is only activated at the end
                                                // of the skit chain, which is when the finger points
                                                // at Complete.
                                                StartCoroutine(PlaySkitSequence(window, ms));
                                            }
                                        }
                                        else
                                        {
                                            // 何かしらエラー無ければ何も変わらない
                                            // リトライ可能
                                            SystemFunction.EnableEvents(window.ContentView.gameObject, true);
                                        }
                                    }
                                ))
                                {
                                    // リクエスト開始しないとタップ出来ない状態のままなので
                                    SystemFunction.EnableEvents(window.ContentView.gameObject, true);
                                }
                            };
                        };
                    };
            }
        }
    }

    // ユニット一覧のページャーが更新された時の処理
    void OnUpdateUnitList(int src, int dst, GameObject go)
    {
        // A dst outside 0 to UnitCount-1 leaves the list item as it was.
        if (dst < 0 || dataModel.UnitCount <= dst)
        {
            // データがない時は何もしない
            return;
        }

        // アイテムゲームオブジェクトを取得する
        UnitComposeUnitListItem item = go.GetComponent<UnitComposeUnitListItem>();
        if (item == null)
        {
            // 取得に失敗した時は何もしない
            return;
        }

        // アイテムゲームオブジェクトを無効にする
        item.IsEnabled = false;

        // 表示するデータを取得する
        SSvUnit unit = dataModel.UnitList[dst];

        // 表示する
        item.Set(dataModel, unit, view.UnitListDispType);
    }

    /// <summary>
    /// Waits one second after the repair succeeds, plays skit 26, and only when that skit's
    /// callback fires starts the second stage.
    /// </summary>
    private IEnumerator PlaySkitSequence(MobileSuitDetailWindow window, SSvMobileSuit ms)
    {
        yield return new WaitForSeconds(1.0f);
        TutorialManager.PlaySkit(26, (_) =>
         {
             StartCoroutine(PlaySkitSequenceSub(window, ms));
         });
    }

    /// <summary>
    /// Fades to black, and while the screen is dark sets repair_time to the current time plus 3 and
    /// redraws the window. It then fades back to transparent, waits 2 seconds and plays skit 27.
    /// When that skit ends, view_state is reset to 0, the pager is rebuilt and the final layer is
    /// shown with a finger on Complete.
    /// </summary>
    private IEnumerator PlaySkitSequenceSub(MobileSuitDetailWindow window, SSvMobileSuit ms)
    {
        Fade.Start(Color.black, 1.0f);
        // Fade.IsDone is polled once per frame; the next step waits until the fade has finished.
        while (!Fade.IsDone)
        {
            yield return null;
        }
        ms.repair_time = TimeManager.CurrentTime + 3;
        window.Refresh(ms, 0);
        Fade.Start(new Color(0.0f, 0.0f, 0.0f, 0.0f), 1.0f);
        while (!Fade.IsDone)
        {
            yield return null;
        }
        yield return new WaitForSeconds(2.0f);
        TutorialManager.PlaySkit(27, (_) =>
        {
            ms.view_state = 0;
            RestartMSPager();
            guideLayer.FinalLayer.gameObject.SetActive(true);
            TutorialManager.RemoveFinger();
            TutorialManager.CreateFinger("overlay", TutorialManager.FingerDir.UpRight, new Vector2(-48.0f, -48.0f), guideLayer.CompleteButton.transform);
        });
    }

    /// <summary>
    /// Called directly with false after Complete and later as the menu click delegate; false points
    /// a finger at the main menu entry, while true removes the finger and only changes the except
    /// mask.
    /// </summary>
    private void ToMainMenu(bool isOpen)
    {
        TutorialManager.RemoveFinger();
        if (isOpen == false)
        {
            TutorialManager.CreateFinger("overlay", TutorialManager.FingerDir.Down, new Vector2(0, 80f), SimMainMenu.Instance.TransformMain);
        }
        else
        {
            SimMain.Instance.SetExceptMask(1L << 33);
        }
    }

    /// <summary>
    /// A false value does nothing here, so any existing finger is left in place.
    /// </summary>
    private void ToColonyMenu(bool isOpen)
    {
        //誘導矢印表示
        if (isOpen == true)
        {
            TutorialManager.CreateFinger("overlay", TutorialManager.FingerDir.Down, new Vector2(0, 80f), SimMainMenu.Instance.TransformColony);
        }
    }
}

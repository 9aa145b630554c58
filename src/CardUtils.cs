/*
 * Binds mobile suit, pilot and supporter records to card views and opens their detail windows. The
 * lookup overloads fetch a record from a CardBrowserDataModel and stamp the card's CardId, or -1
 * when nothing is found. They then pass the record to a per-view SetupCard, which picks the lock
 * icon style and calls SetupCardBase for level, gauge, status and art. The Show methods load a
 * detail window scene additively, only while no window of that type exists. They give it callbacks
 * that apply server responses to the data model and PlayerContext.resource and notify a receiver
 * GameObject through SendMessage.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// カードユーティリティクラス
/// </summary>
public static class CardUtils
{
    /// <summary>
    /// 赤
    /// </summary>
    public static readonly Color Red = new Color(0.9f, 0.25f, 0.2f);
    /// <summary>
    /// 緑
    /// </summary>
    public static readonly Color Green = new Color(0.29f, 0.93f, 0.45f);
    /// <summary>
    /// 青
    /// </summary>
    public static readonly Color Blue = new Color(0.23f, 0.62f, 0.95f);

    /// <summary>
    /// カード設定
    /// </summary>
    /// <param name="card">カード</param>
    /// <param name="cardId">ステージカードID</param>
    /// <param name="dataModel">カードブラウザデータモデル</param>
    /// <returns>商品情報</returns>
    public static SSvMobileSuit SetupCard(MSCardView card, int cardId, CardBrowserDataModel dataModel)
    {
        // Looks the mobile suit up by its browser card id. The lookup runs even when card is null,
        // so a caller can use this overload just to fetch the record.
        SSvMobileSuit ms = dataModel.GetMS(cardId);
        if (card != null)
        {
            if (ms != null)
            {
                // The id is stamped only when a record exists. The record overload then fills the
                // view: it sets the Unit lock icon, the shared base fields and the HP color.
                card.CardId = cardId;
                SetupCard(card, ms);
            }
            else
            {
                // -1 marks a card whose id has no record. No setup runs on this path, so the
                // fields the card already shows are left as they were.
                card.CardId = -1;
            }
        }
        // The record, or null, is returned whatever happened to the card, so a null result tells
        // the caller the id was not found.
        return ms;
    }

    /// <summary>
    /// カード設定
    /// </summary>
    /// <param name="card">カード</param>
    /// <param name="uniqId">機体ID（固有）</param>
    /// <param name="dataModel">カードブラウザデータモデル</param>
    /// <returns>商品情報</returns>
    public static Tuple<int, SSvMobileSuit> SetupCardById(MSCardView card, long uniqId, CardBrowserDataModel dataModel)
    {
        // Looks the suit up by its unique id. The data model answers with a pair of the browser
        // card id and the record, or null when the unique id is unknown.
        Tuple<int, SSvMobileSuit> tuple = dataModel.GetMSById(uniqId);
        if (card != null)
        {
            if (tuple != null)
            {
                // Item1, not the unique id, becomes the card's CardId, so cards filled through
                // either overload carry the same kind of id. For example, a suit paired with card
                // id 4 gets CardId 4 whatever its uid is.
                card.CardId = tuple.Item1;
                SetupCard(card, tuple.Item2);
            }
            else
            {
                // Same -1 marker as the card-id overload when the unique id has no record.
                card.CardId = -1;
            }
        }

        // The whole pair is returned, so the caller learns both the card id and the record from
        // one lookup.
        return tuple;
    }

    /// <summary>
    /// カード設定
    /// </summary>
    /// <param name="card">カード</param>
    /// <param name="cardId">カードID</param>
    /// <param name="dataModel">カードブラウザデータモデル</param>
    /// <returns>商品情報</returns>
    public static SSvSupporter SetupCard(SupportCardView card, int cardId, CardBrowserDataModel dataModel)
    {
        // Supporter lookup by card id through GetSP. The flow mirrors the mobile suit overload,
        // and the record overload sets the Unit lock icon and the supporter base fields.
        SSvSupporter supporter = dataModel.GetSP(cardId);
        if (card != null)
        {
            if (supporter != null)
            {
                card.CardId = cardId;
                SetupCard(card, supporter);
            }
            else
            {
                card.CardId = -1;
            }
        }

        return supporter;
    }

    /// <summary>
    /// カード設定
    /// </summary>
    /// <param name="card">カード</param>
    /// <param name="uniqId">サポートID（固有）</param>
    /// <param name="dataModel">カードブラウザデータモデル</param>
    /// <returns>商品情報</returns>
    public static Tuple<int, SSvSupporter> SetupCardById(SupportCardView card, long uniqId, CardBrowserDataModel dataModel)
    {
        // Unique-id lookup for supporters through GetSupportById; Item1 of the pair becomes
        // CardId, as in the other ById overloads.
        Tuple<int, SSvSupporter> tuple = dataModel.GetSupportById(uniqId);
        if (card != null)
        {
            if (tuple != null)
            {
                card.CardId = tuple.Item1;
                SetupCard(card, tuple.Item2);
            }
            else
            {
                card.CardId = -1;
            }
        }
        return tuple;
    }

    /// <summary>
    /// カード設定
    /// </summary>
    /// <param name="card">カード</param>
    /// <param name="cardId">カードID</param>
    /// <param name="dataModel">カードブラウザデータモデル</param>
    /// <returns>商品情報</returns>
    public static SSvPilot SetupCard(PilotCardView card, int cardId, CardBrowserDataModel dataModel)
    {
        // Pilot lookup by card id through GetPL. The record overload sets only the Unit lock icon
        // and the shared pilot base fields.
        SSvPilot pilot = dataModel.GetPL(cardId);
        if (card != null)
        {
            if (pilot != null)
            {
                card.CardId = cardId;
                SetupCard(card, pilot);
            }
            else
            {
                card.CardId = -1;
            }
        }

        return pilot;
    }

    /// <summary>
    /// カード設定
    /// </summary>
    /// <param name="card">カード</param>
    /// <param name="uniqId">パイロットID（固有）</param>
    /// <param name="dataModel">カードブラウザデータモデル</param>
    /// <returns>商品情報</returns>
    public static Tuple<int, SSvPilot> SetupCardById(PilotCardView card, long uniqId, CardBrowserDataModel dataModel)
    {
        // GetPilotById returns the card id and pilot pair, or null for an unknown unique id, which
        // leads to CardId -1.
        Tuple<int, SSvPilot> tuple = dataModel.GetPilotById(uniqId);
        if (card != null)
        {
            if (tuple != null)
            {
                card.CardId = tuple.Item1;
                SetupCard(card, tuple.Item2);
            }
            else
            {
                card.CardId = -1;
            }
        }

        return tuple;
    }

    /// <summary>
    /// カード設定
    /// </summary>
    /// <param name="card">カード</param>
    /// <param name="cardId">ステージカードID</param>
    /// <param name="dataModel">カードブラウザデータモデル</param>
    /// <returns>商品情報</returns>
    public static SSvMobileSuit SetupCard(MSSkillCardView card, int cardId, CardBrowserDataModel dataModel)
    {
        // Same GetMS lookup as the MSCardView overload. The skill card setup uses the Constitution
        // lock icon and shows awaken experience and every skill level instead of HP.
        SSvMobileSuit ms = dataModel.GetMS(cardId);
        if (card != null)
        {
            if (ms != null)
            {
                card.CardId = cardId;
                SetupCard(card, ms);
            }
            else
            {
                card.CardId = -1;
            }
        }
        return ms;
    }

    /// <summary>
    /// カード設定
    /// </summary>
    /// <param name="card">カード</param>
    /// <param name="uniqId">機体ID（固有）</param>
    /// <param name="dataModel">カードブラウザデータモデル</param>
    /// <returns>商品情報</returns>
    public static Tuple<int, SSvMobileSuit> SetupCardById(MSSkillCardView card, long uniqId, CardBrowserDataModel dataModel)
    {
        // Skill-card form of the unique-id lookup; the pair handling is the same, and only the
        // view setup differs.
        Tuple<int, SSvMobileSuit> tuple = dataModel.GetMSById(uniqId);
        if (card != null)
        {
            if (tuple != null)
            {
                card.CardId = tuple.Item1;
                SetupCard(card, tuple.Item2);
            }
            else
            {
                card.CardId = -1;
            }
        }
        return tuple;
    }

    /// <summary>
    /// カード設定
    /// </summary>
    /// <param name="card">カード</param>
    /// <param name="cardId">カードID</param>
    /// <param name="dataModel">カードブラウザデータモデル</param>
    /// <returns>商品情報</returns>
    public static SSvSupporter SetupCard(SupportSkillCardView card, int cardId, CardBrowserDataModel dataModel)
    {
        // Supporter skill card: after the shared base fields, the record overload adds awaken
        // experience under the Constitution lock icon.
        SSvSupporter supporter = dataModel.GetSP(cardId);
        if (card != null)
        {
            if (supporter != null)
            {
                card.CardId = cardId;
                SetupCard(card, supporter);
            }
            else
            {
                card.CardId = -1;
            }
        }

        return supporter;
    }

    /// <summary>
    /// カード設定
    /// </summary>
    /// <param name="card">カード</param>
    /// <param name="uniqId">サポートID（固有）</param>
    /// <param name="dataModel">カードブラウザデータモデル</param>
    /// <returns>商品情報</returns>
    public static Tuple<int, SSvSupporter> SetupCardById(SupportSkillCardView card, long uniqId, CardBrowserDataModel dataModel)
    {
        // Unique-id lookup for the supporter skill card, stamping Item1 or -1 in the same way.
        Tuple<int, SSvSupporter> tuple = dataModel.GetSupportById(uniqId);
        if (card != null)
        {
            if (tuple != null)
            {
                card.CardId = tuple.Item1;
                SetupCard(card, tuple.Item2);
            }
            else
            {
                card.CardId = -1;
            }
        }

        return tuple;
    }

    /// <summary>
    /// カード設定
    /// </summary>
    /// <param name="card">カード</param>
    /// <param name="cardId">カードID</param>
    /// <param name="dataModel">カードブラウザデータモデル</param>
    /// <returns>商品情報</returns>
    public static SSvPilot SetupCard(PilotSkillCardView card, int cardId, CardBrowserDataModel dataModel)
    {
        // Pilot skill card: on top of the base fields, the record overload adds awaken experience
        // and the single ability level from abi.lv.
        SSvPilot pilot = dataModel.GetPL(cardId);
        if (card != null)
        {
            if (pilot != null)
            {
                card.CardId = cardId;
                SetupCard(card, pilot);
            }
            else
            {
                card.CardId = -1;
            }
        }

        return pilot;
    }

    /// <summary>
    /// カード設定
    /// </summary>
    /// <param name="card">カード</param>
    /// <param name="uniqId">パイロットID（固有）</param>
    /// <param name="dataModel">カードブラウザデータモデル</param>
    /// <returns>商品情報</returns>
    public static Tuple<int, SSvPilot> SetupCardById(PilotSkillCardView card, long uniqId, CardBrowserDataModel dataModel)
    {
        // Unique-id lookup for the pilot skill card; the pair handling matches the other ById
        // overloads.
        Tuple<int, SSvPilot> tuple = dataModel.GetPilotById(uniqId);
        if (card != null)
        {
            if (tuple != null)
            {
                card.CardId = tuple.Item1;
                SetupCard(card, tuple.Item2);
            }
            else
            {
                card.CardId = -1;
            }
        }

        return tuple;
    }

    /// <summary>
    /// MS詳細シンプル表示
    /// </summary>
    /// <param name="ms">表示するMS</param>
    /// <param name="canSell">販売可能か</param>
    /// <param name="closedDel">クローズ時コールバック</param>
    /// <param name="sellDel">機体販売時コールバック</param>
    /// <returns>VIEW</returns>
    public static MobileSuitDetailWindow ShowMSSimpleDetail(
        SSvMobileSuit ms, bool canSell,
        Action closedDel = null, Action<MonsterDeleteResponse> sellDel = null)
    {
        // Wraps the single suit in a one-element array opened at position 0, so both overloads
        // share one window setup. A null ms still produces a non-null array, so the list guard in
        // the array overload does not stop it.
        return ShowMSSimpleDetail(new SSvMobileSuit[] { ms }, 0, canSell, closedDel, sellDel);
    }

    /// <summary>
    /// MS詳細シンプル表示
    /// </summary>
    /// <param name="msList">表示するMS</param>
    /// <param name="start">表示開始位置</param>
    /// <param name="canSell">販売可能か</param>
    /// <param name="closedDel">クローズ時コールバック</param>
    /// <param name="sellDel">機体販売時コールバック</param>
    /// <returns>VIEW</returns>
    public static MobileSuitDetailWindow ShowMSSimpleDetail(
        SSvMobileSuit[] msList, int start, bool canSell,
        Action closedDel = null, Action<MonsterDeleteResponse> sellDel = null)
    {
        MobileSuitDetailWindow ret = null;
        // Nothing opens when the list is null or a MobileSuitDetailWindow instance already exists.
        // The caller then receives null, and no callbacks are registered.
        if (msList != null && SingletonBase<MobileSuitDetailWindow>.Instance == null)
        {
            // The window lives in its own scene, loaded additively; a null load result leaves ret
            // null.
            var go = SceneManager.LoadAdditive("mobile_suit_detail_window");
            if (go != null)
            {
                // commands
                Action<ServerWebResponse> del = (response) =>
                {
                    // Responses of any other type are ignored, so this callback reacts only to a
                    // sale response.
                    var req = response as MonsterDeleteResponse;
                    if (req != null)
                    {
                        // The player's resources are replaced from the response before sellDel
                        // runs, so the caller's callback already sees the post-sale values.
                        PlayerContext.resource = req.resource;
                        if (sellDel != null) sellDel(req);
                    }
                };

                // init
                ret = go.GetComponent<MobileSuitDetailWindow>();
                // Skill composition is switched off for this simple view; it is set before
                // Initialize runs.
                ret.SkillCompose = false;
                // When canSell is false, the delete position gets null, so no sale handler is
                // registered. The later callback positions are left null here.
                ret.Initialize(msList, start, closedDel, (canSell) ? del : null, null, null);
            }
        }

        return ret;
    }

    /// <summary>
    /// サポートカード詳細表示
    /// </summary>
    /// <param name="support">表示するサポート</param>
    /// <param name="canSell">販売可能か</param>
    /// <param name="closedDel">クローズ時コールバック</param>
    /// <param name="sellDel">サポート販売時コールバック</param>
    /// <returns>VIEW</returns>
    public static SupporterDetailWindow ShowSupportSimpleDetail(
        SSvSupporter support, bool canSell,
        Action closedDel = null, Action<SupporterDeleteResponse> sellDel = null)
    {
        // Opens the single supporter at position 0 through the array overload, the same wrapping
        // as the mobile suit variant.
        return ShowSupportSimpleDetail(new SSvSupporter[] { support }, 0, canSell, closedDel, sellDel);
    }

    /// <summary>
    /// サポートカード詳細表示
    /// </summary>
    /// <param name="supportList">表示するサポートリスト</param>
    /// <param name="Start">表示開始位置</param>
    /// <param name="canSell">販売可能か</param>
    /// <param name="closedDel">クローズ時コールバック</param>
    /// <param name="sellDel">サポート販売時コールバック</param>
    /// <returns>VIEW</returns>
    public static SupporterDetailWindow ShowSupportSimpleDetail(
        SSvSupporter[] supportList, int Start, bool canSell,
        Action closedDel = null, Action<SupporterDeleteResponse> sellDel = null)
    {
        SupporterDetailWindow ret = null;
        // Guard against a second supporter window: an existing SupporterDetailWindow instance or a
        // null list makes the method return null.
        if (supportList != null && SingletonBase<SupporterDetailWindow>.Instance == null)
        {
            var go = SceneManager.LoadAdditive("supporter_detail_window");
            if (go != null)
            {
                // commands
                Action<ServerWebResponse> del = (response) =>
                {
                    // Only a SupporterDeleteResponse replaces the player's resources and reaches
                    // sellDel; other response types fall through without effect.
                    var req = response as SupporterDeleteResponse;
                    if (req != null)
                    {
                        PlayerContext.resource = req.resource;
                        if (sellDel != null) sellDel(req);
                    }
                };

                // init
                ret = go.GetComponent<SupporterDetailWindow>();
                // The sale callback fills the delete position only when canSell is true. The lock,
                // draw, store, compose and select positions, in the order ShowSynthSPDetail uses,
                // stay null.
                ret.Initialize(supportList, Start, closedDel, (canSell) ? del : null, null, null, null, null, null);
            }
        }

        return ret;
    }

    /// <summary>
    /// パイロットシンプル表示
    /// </summary>
    /// <param name="pilot">表示するパイロット</param>
    /// <param name="canSell">販売可能か</param>
    /// <param name="closedDel">クローズ時コールバック</param>
    /// <param name="sellDel">パイロット販売時コールバック</param>
    /// <returns>VIEW</returns>
    public static PilotDetailWindow ShowPilotSimpleDetail(
        SSvPilot pilot, bool canSell,
        Action closedDel = null, Action<PilotDeleteResponse> sellDel = null)
    {
        // Opens one pilot at position 0 through the array overload.
        return ShowPilotSimpleDetail(new SSvPilot[] { pilot }, 0, canSell, closedDel, sellDel);
    }

    /// <summary>
    /// パイロットシンプル表示
    /// </summary>
    /// <param name="pilotList">表示するパイロット</param>
    /// <param name="start">表示開始位置</param>
    /// <param name="canSell">販売可能か</param>
    /// <param name="closedDel">クローズ時コールバック</param>
    /// <param name="sellDel">パイロット販売時コールバック</param>
    /// <returns>VIEW</returns>
    public static PilotDetailWindow ShowPilotSimpleDetail(
        SSvPilot[] pilotList, int start, bool canSell,
        Action closedDel = null, Action<PilotDeleteResponse> sellDel = null)
    {
        PilotDetailWindow ret = null;
        // A null list or an already open PilotDetailWindow returns null without loading the scene.
        if (pilotList != null && SingletonBase<PilotDetailWindow>.Instance == null)
        {
            var go = SceneManager.LoadAdditive("pilot_detail_window");
            if (go != null)
            {
                // commands
                Action<ServerWebResponse> del = (response) =>
                {
                    var req = response as PilotDeleteResponse;
                    if (req != null)
                    {
                        PlayerContext.resource = req.resource;
                        if (sellDel != null) sellDel(req);
                    }
                };

                // init
                ret = go.GetComponent<PilotDetailWindow>();
                // The pilot window gets closedDel and, when canSell is true, the sale callback.
                // The lock, draw, store, compose and select positions stay null.
                ret.Initialize(pilotList, start, closedDel, (canSell) ? del : null, null, null, null, null, null);
            }
        }

        return ret;
    }

    /// <summary>
    /// MS詳細表示
    /// </summary>
    /// <param name="cardId">表示するカードID</param>
    /// <param name="dataModel">ブラウザデータモデル</param>
    /// <param name="receiver">レスポンス送信先</param>
    /// <param name="del">閉じたときに起動するコールバック</param>
    /// <param name="forceDisableRepair">修復ウィンドウを常に使用不可とする</param>
    /// <returns>VIEW</returns>
    public static MobileSuitDetailWindow ShowMSDetail(
        int cardId, CardBrowserDataModel dataModel, GameObject receiver, Action del = null, bool forceDisableRepair = false)
    {
        // The card id is resolved through GetMS first. An unknown id yields null, which is still
        // wrapped into a one-element list and opened.
        SSvMobileSuit ms = dataModel.GetMS(cardId);
        return ShowMSDetail(new SSvMobileSuit[] { ms }, 0, dataModel, receiver, del, forceDisableRepair);
    }

    /// <summary>
    /// MS詳細表示
    /// </summary>
    /// <param name="ms">表示するMS</param>
    /// <param name="dataModel">カードブラウザデータモデル</param>
    /// <param name="receiver">レスポンス送信先</param>
    /// <param name="del">閉じたときに起動するコールバック</param>
    /// <param name="forceDisableRepair">修復ウィンドウを常に使用不可とする</param>
    /// <returns>VIEW</returns>
    public static MobileSuitDetailWindow ShowMSDetail(
        SSvMobileSuit ms, CardBrowserDataModel dataModel, GameObject receiver, Action del = null, bool forceDisableRepair = false)
    {
        // Uses the full management setup of the list overload for a single suit at position 0.
        return ShowMSDetail(new SSvMobileSuit[] { ms }, 0, dataModel, receiver, del, forceDisableRepair);
    }

    /// <summary>
    /// MS詳細表示
    /// </summary>
    /// <param name="msList">表示するMSリスト</param>
    /// <param name="start">表示開始位置</param>
    /// <param name="dataModel">カードブラウザデータモデル</param>
    /// <param name="receiver">レスポンス送信先</param>
    /// <param name="del">閉じたときに起動するコールバック</param>
    /// <param name="forceDisableRepair">修復ウィンドウを常に使用不可とする</param>
    /// <returns>VIEW</returns>
    public static MobileSuitDetailWindow ShowMSDetail(
        SSvMobileSuit[] msList, int start, CardBrowserDataModel dataModel, GameObject receiver, Action del = null, bool forceDisableRepair = false)
    {
        MobileSuitDetailWindow window = null;
        // Opens only when the list is non-null and no mobile suit window exists. Otherwise null is
        // returned and neither the data model nor the receiver is touched.
        if (msList != null && SingletonBase<MobileSuitDetailWindow>.Instance == null)
        {
            var go = SceneManager.LoadAdditive("mobile_suit_detail_window");
            if (go != null)
            {
                window = go.GetComponent<MobileSuitDetailWindow>();
                // ForceDisableRepair is applied to the window before any callback is built or
                // Initialize runs.
                window.ForceDisableRepair = forceDisableRepair;

                // commands
                Action<ServerWebResponse> lockDel = (response) =>
                {
                    // Lock handler: writes the new lock flag and view state into the data model by
                    // unique id, then notifies the receiver.
                    var req = response as MonsterLockResponse;
                    if (req != null)
                    {
                        // リソースでのロック状態を更新
                        dataModel.UpdateMS(req.uniq_id, req.lock_flag, req.view_state);

                        // MSカード上でのロック状態を更新
                        if (receiver != null)
                        {
                            // The unique id is looked up again after the update to find the card
                            // id the receiver addresses. OnLockMsCard is sent only when the flag
                            // becomes 1, while OnRefreshAll follows for both locking and
                            // unlocking.
                            Tuple<int, SSvMobileSuit> uniqItem = dataModel.GetMSById(req.uniq_id);
                            if (req.lock_flag == 1)
                            {
                                receiver.SendMessage("OnLockMsCard", uniqItem.Item1, SendMessageOptions.DontRequireReceiver);
                            }
                            // SendMessage with DontRequireReceiver calls the named method on the
                            // receiver's components and raises no error when none of them defines
                            // it.
                            receiver.SendMessage("OnRefreshAll", SendMessageOptions.DontRequireReceiver);
                        }
                    }
                };

                // init
                window.Initialize(msList, start, del,
                    (response) =>
                    {
                        // Sale handler: removes the suit from the data model, applies the pilot
                        // update carried by the response, rebuilds the suit sort index and
                        // replaces the player's resources, in that order.
                        var req = response as MonsterDeleteResponse;
                        if (req != null)
                        {
                            // DeleteMSById returns an int, which is forwarded to the receiver as
                            // the OnDeleteMsCard argument.
                            int deleteItem = dataModel.DeleteMSById(req.delete_uniq_id);
                            dataModel.UpdatePilot(req.update_pilot);
                            // The sort index is rebuilt after the removal and the pilot update, so
                            // it is built from the list without the sold suit.
                            dataModel.MakeMSSortIndex();
                            PlayerContext.resource = req.resource;
                            if (receiver != null)
                            {
                                // OnDeleteMsCard is sent before OnRefresh, so the receiver hears
                                // of the removal before the redraw request.
                                receiver.SendMessage("OnDeleteMsCard", deleteItem, SendMessageOptions.DontRequireReceiver);
                                receiver.SendMessage("OnRefresh", SendMessageOptions.DontRequireReceiver);
                            }
                        }
                    },
                    (response) =>
                    {
                        // Skill removal handler: stores the returned monster in the data model and
                        // redraws the open window with it at position 0. window is the variable
                        // captured from this method, assigned before Initialize.
                        var req = response as MixMonsterSkillRemoveResponse;
                        if (req != null)
                        {
                            // リソースの更新
                            dataModel.UpdateMS(req.monster);

                            // 表示の更新
                            window.Refresh(req.monster, 0);

                            // Only OnRefresh is sent after a skill removal; no card-specific
                            // message is sent.
                            if (receiver != null)
                            {
                                receiver.SendMessage("OnRefresh", SendMessageOptions.DontRequireReceiver);
                            }
                        }
                    },
                    (response) =>
                    {
                        // Repair handler: saves the repaired monster and the player's new
                        // resources, then tells the receiver which card was repaired.
                        var req = response as RecoveryMonsterResponse;
                        if (req != null)
                        {
                            // リソースの更新
                            dataModel.UpdateMS(req.monster);
                            PlayerContext.resource = req.resource;

                            if (receiver != null)
                            {
                                // The card id is found from the returned monster's uid. If the uid
                                // is not in the data model, OnRepairCard is skipped, but
                                // OnRefreshAll is still sent.
                                Tuple<int, SSvMobileSuit> uniqItem = dataModel.GetMSById(req.monster.uid);
                                if (uniqItem != null)
                                {
                                    receiver.SendMessage("OnRepairCard", uniqItem.Item1, SendMessageOptions.DontRequireReceiver);
                                }
                                receiver.SendMessage("OnRefreshAll", SendMessageOptions.DontRequireReceiver);
                            }
                        }
                    },
                    lockDel, null,
                    (Delete_uniq_id) =>
                    {
                        // リソースの削除
                        int deleteItem = dataModel.DeleteMSById(Delete_uniq_id);
                        // Store handler, in the position ShowSynthMSDetail gives to store_action:
                        // the stored suit's unique id removes it from the data model and
                        // MakeSortIndex rebuilds the index. OnDeleteMsCard and OnRefreshAll then
                        // go to the receiver. The draw position before it is null.
                        dataModel.MakeSortIndex();

                        if (receiver != null)
                        {
                            receiver.SendMessage("OnDeleteMsCard", deleteItem, SendMessageOptions.DontRequireReceiver);
                            receiver.SendMessage("OnRefreshAll", SendMessageOptions.DontRequireReceiver);
                        }
                    });
            }
        }

        return window;
    }

    /// <summary>
    /// パイロット詳細表示
    /// </summary>
    /// <param name="cardId">表示するカードID（一覧へのインデックス）</param>
    /// <param name="dataModel">ブラウザデータモデル</param>
    /// <param name="receiver">レスポンス送信先</param>
    /// <param name="del">閉じたときに起動するコールバック</param>
    /// <returns>VIEW</returns>
    public static PilotDetailWindow ShowPilotDetail(int cardId, CardBrowserDataModel dataModel, GameObject receiver, Action del = null)
    {
        // Resolves the list index with GetPL; a null result is still wrapped and opened like a
        // found pilot.
        SSvPilot pilot = dataModel.GetPL(cardId);
        return ShowPilotDetail(new SSvPilot[] { pilot }, 0, dataModel, receiver, del);
    }

    /// <summary>
    /// パイロット詳細表示
    /// </summary>
    /// <param name="pl">表示するパイロット</param>
    /// <param name="dataModel">カードブラウザデータモデル</param>
    /// <param name="receiver">レスポンス送信先</param>
    /// <param name="del">閉じたときに起動するコールバック</param>
    /// <returns>VIEW</returns>
    public static PilotDetailWindow ShowPilotDetail(SSvPilot pl, CardBrowserDataModel dataModel, GameObject receiver, Action del = null)
    {
        // Shares the list overload's management setup for one pilot at position 0.
        return ShowPilotDetail(new SSvPilot[] { pl }, 0, dataModel, receiver, del);
    }

    /// <summary>
    /// パイロット詳細表示
    /// </summary>
    /// <param name="pilotList">表示するパイロットリスト</param>
    /// <param name="start">表示開始位置</param>
    /// <param name="dataModel">カードブラウザデータモデル</param>
    /// <param name="receiver">レスポンス送信先</param>
    /// <param name="del">閉じたときに起動するコールバック</param>
    /// <returns>VIEW</returns>
    public static PilotDetailWindow ShowPilotDetail(SSvPilot[] pilotList, int start, CardBrowserDataModel dataModel, GameObject receiver, Action del = null)
    {
        PilotDetailWindow ret = null;
        // No second pilot window is opened; an existing instance or a null list returns null.
        if (pilotList != null && SingletonBase<PilotDetailWindow>.Instance == null)
        {
            var go = SceneManager.LoadAdditive("pilot_detail_window");
            if (go != null)
            {
                // commands
                Action<ServerWebResponse> lockDel = (response) =>
                {
                    // Pilot lock handler: updates the data model by unique id, then sends
                    // OnLockPilotCard only when lock_flag is 1, and OnRefreshAll in both cases.
                    var req = response as PilotLockResponse;
                    if (req != null)
                    {
                        // リソース上でのロック状態を更新
                        dataModel.UpdatePilot(req.uniq_id, req.lock_flag, req.view_state);

                        // パイロットカード上でのロック状態を更新
                        if (receiver != null)
                        {
                            Tuple<int, SSvPilot> uniqItem = dataModel.GetPilotById(req.uniq_id);
                            if (req.lock_flag == 1)
                            {
                                receiver.SendMessage("OnLockPilotCard", uniqItem.Item1, SendMessageOptions.DontRequireReceiver);
                            }
                            receiver.SendMessage("OnRefreshAll", SendMessageOptions.DontRequireReceiver);
                        }
                    }
                };

                // Skill composition callback: receives the unique id of the target and switches to
                // the synthesis scene in enhance mode for the pilot type, with skill index 0.
                var skillCompositionDel = (Action<long>)((Skill_uniq_id) =>
                {
                    // Scene arguments are passed as name and value pairs; synth_card carries the
                    // unique id the window supplies.
                    var args = new[] {
                        new KeyValuePair<string, object>("synth_type", SynthesisDataModel.SynthType.PL),
                        new KeyValuePair<string, object>("synth_card", Skill_uniq_id), // 対象スキルの固有ID(uid)
                        new KeyValuePair<string, object>("synth_mode", SynthesisDataModel.SynthMode.Enhance),
                        new KeyValuePair<string, object>("synth_skill_idx", 0)
                    };
                    // The synthesis scene is opened with these arguments; this callback makes no
                    // data model or receiver update.
                    SceneManager.ChangeScene("synthesis", SceneManager.Type.Object, true, args);
                });

                ret = go.GetComponent<PilotDetailWindow>();
                // The callbacks go in the ShowSynthPLDetail order: closed, delete, lock, draw
                // (null), store, compose and select (null).
                ret.Initialize(pilotList, start, del, (response) =>
                {
                    var req = response as PilotDeleteResponse;
                    if (req != null)
                    {
                        // The pilot sale handler removes the record, rebuilds the pilot sort index
                        // and replaces resources before it notifies the receiver.
                        int deleteItem = dataModel.DeletePilotById(req.delete_uniq_id);
                        dataModel.MakePilotSortIndex();
                        PlayerContext.resource = req.resource;
                        if (receiver != null)
                        {
                            receiver.SendMessage("OnDeletePilotCard", deleteItem, SendMessageOptions.DontRequireReceiver);
                            receiver.SendMessage("OnRefresh", SendMessageOptions.DontRequireReceiver);
                        }
                    }
                }, lockDel, null,
                    (Delete_uniq_id) =>
                    {
                        // Store handler: removes the pilot by unique id and rebuilds the index
                        // through MakeSortIndex. It then sends OnDeletePilotCard with the value
                        // DeletePilotById returned, followed by OnRefreshAll.
                        int deleteItem = dataModel.DeletePilotById(Delete_uniq_id);
                        dataModel.MakeSortIndex();

                        if (receiver != null)
                        {
                            receiver.SendMessage("OnDeletePilotCard", deleteItem, SendMessageOptions.DontRequireReceiver);
                            receiver.SendMessage("OnRefreshAll", SendMessageOptions.DontRequireReceiver);
                        }
                    }, skillCompositionDel, null);
            }
        }

        return ret;
    }

    /// <summary>
    /// サポート詳細表示
    /// </summary>
    /// <param name="cardId">表示するカードID（一覧へのインデックス）</param>
    /// <param name="dataModel">ブラウザデータモデル</param>
    /// <param name="receiver">レスポンス送信先</param>
    /// <param name="del">閉じたときに起動するコールバック</param>
    /// <returns>VIEW</returns>
    public static SupporterDetailWindow ShowSupportDetail(int cardId, CardBrowserDataModel dataModel, GameObject receiver, Action del = null)
    {
        // Resolves the list index with GetSP and opens the result as a one-element list, even when
        // it is null.
        SSvSupporter sp = dataModel.GetSP(cardId);
        return ShowSupportDetail(new SSvSupporter[] { sp }, 0, dataModel, receiver, del);
    }

    /// <summary>
    /// サポート詳細表示
    /// </summary>
    /// <param name="sp">表示するサポート</param>
    /// <param name="dataModel">カードブラウザデータモデル</param>
    /// <param name="receiver">レスポンス送信先</param>
    /// <param name="del">閉じたときに起動するコールバック</param>
    /// <returns>VIEW</returns>
    public static SupporterDetailWindow ShowSupportDetail(SSvSupporter sp, CardBrowserDataModel dataModel, GameObject receiver, Action del = null)
    {
        // Opens a single supporter at position 0 with the full management callbacks; RemoveCard is
        // left null.
        return ShowSupportDetail(new SSvSupporter[] { sp }, 0, dataModel, receiver, del);
    }

    /// <summary>
    /// サポート詳細表示
    /// </summary>
    /// <param name="supportList">表示するサポートリスト</param>
    /// <param name="start">表示開始位置</param>
    /// <param name="dataModel">カードブラウザデータモデル</param>
    /// <param name="receiver">レスポンス送信先</param>
    /// <param name="del">閉じたときに起動するコールバック</param>
    /// <param name="RemoveCard">カードリストから扱っているカードを外す</param>
    /// <returns>VIEW</returns>
    public static SupporterDetailWindow ShowSupportDetail(SSvSupporter[] supportList, int start, CardBrowserDataModel dataModel, GameObject receiver, Action del = null, Action<long> RemoveCard = null)
    {
        SupporterDetailWindow ret = null;
        // Returns null without loading when the list is null or a supporter window is already
        // open.
        if (supportList != null && SingletonBase<SupporterDetailWindow>.Instance == null)
        {
            var go = SceneManager.LoadAdditive("supporter_detail_window");
            if (go != null)
            {
                // commands
                Action<ServerWebResponse> lockDel = (response) =>
                {
                    // Supporter lock handler: RemoveCard, when supplied, runs with the unique id
                    // before the data model update, so the caller's list change happens first.
                    var req = response as SupporterLockResponse;
                    if (req != null)
                    {
                        if (RemoveCard != null)
                        {
                            RemoveCard(req.uniq_id);
                        }
                        // リソース上でのロック状態を更新
                        dataModel.UpdateSupport(req.uniq_id, req.lock_flag, req.view_state);

                        // サポートカード上でのロック状態を更新
                        if (receiver != null)
                        {
                            // OnLockSPCard is sent only for lock_flag 1; OnRefreshAll follows in
                            // both cases.
                            Tuple<int, SSvSupporter> uniqItem = dataModel.GetSupportById(req.uniq_id);
                            if (req.lock_flag == 1)
                            {
                                receiver.SendMessage("OnLockSPCard", uniqItem.Item1, SendMessageOptions.DontRequireReceiver);
                            }
                            receiver.SendMessage("OnRefreshAll", SendMessageOptions.DontRequireReceiver);
                        }
                    }
                };

                // Same synthesis scene switch as the pilot window, but with the supporter
                // synthesis type.
                var skillCompositionDel = (Action<long>)((Skill_uniq_id) =>
                {
                    var args = new[] {
                        new KeyValuePair<string, object>("synth_type", SynthesisDataModel.SynthType.SP),
                        new KeyValuePair<string, object>("synth_card", Skill_uniq_id), // 対象スキルの固有ID(uid)
                        new KeyValuePair<string, object>("synth_mode", SynthesisDataModel.SynthMode.Enhance),
                        new KeyValuePair<string, object>("synth_skill_idx", 0)
                    };
                    SceneManager.ChangeScene("synthesis", SceneManager.Type.Object, true, args);
                });

                ret = go.GetComponent<SupporterDetailWindow>();
                // The callbacks follow the ShowSynthSPDetail order: closed, delete, lock, draw
                // (null), store, compose and select (null).
                ret.Initialize(supportList, start, del, (response) =>
                {
                    var req = response as SupporterDeleteResponse;
                    if (req != null)
                    {
                        // Sale: removes the supporter, rebuilds the supporter sort index and
                        // replaces resources, then sends OnDeleteSPCard and OnRefresh.
                        int deleteItem = dataModel.DeleteSupportById(req.delete_uniq_id);
                        dataModel.MakeSupportSortIndex();
                        PlayerContext.resource = req.resource;

                        if (receiver != null)
                        {
                            receiver.SendMessage("OnDeleteSPCard", deleteItem, SendMessageOptions.DontRequireReceiver);
                            receiver.SendMessage("OnRefresh", SendMessageOptions.DontRequireReceiver);
                        }
                    }
                }, lockDel, null,
                    (Delete_uniq_id) =>
                    {
                        // Store: removes the supporter and rebuilds through MakeSortIndex, then
                        // sends OnDeleteSPCard and OnRefreshAll.
                        int deleteItem = dataModel.DeleteSupportById(Delete_uniq_id);
                        dataModel.MakeSortIndex();

                        if (receiver != null)
                        {
                            receiver.SendMessage("OnDeleteSPCard", deleteItem, SendMessageOptions.DontRequireReceiver);
                            receiver.SendMessage("OnRefreshAll", SendMessageOptions.DontRequireReceiver);
                        }
                    }, skillCompositionDel, null);

            }
        }

        return ret;
    }

    /// <summary>
    /// MSカードからの合成の表示
    /// </summary>
    /// <param name="ms">表示するMS</param>
    /// <param name="closed_action">クローズ時コールバック</param>
    /// <param name="delete_action">機体削除時コールバック</param>
    /// <param name="skill_delete_action">スキル削除時コールバック</param>
    /// <param name="repair_action">機体修復時コールバック</param>
    /// <param name="lock_action">機体ロック時コールバック</param>
    /// <param name="draw_action">機体引出時コールバック</param>
    /// <param name="store_action">機体収納時コールバック</param>
    /// <param name="select_action">選択ボタン押下時コールバック、nullの場合、選択ボタンは非表示となる</param>
    /// <returns>機体詳細ウィンドウ</returns>
    public static MobileSuitDetailWindow ShowSynthMSDetail(
        SSvMobileSuit ms,
        Action closed_action = null,
        Action<ServerWebResponse> delete_action = null,
        Action<ServerWebResponse> skill_delete_action = null,
        Action<ServerWebResponse> repair_action = null,
        Action<ServerWebResponse> lock_action = null,
        Action<bool> draw_action = null,
        Action<long> store_action = null,
        Action<int> select_action = null)
    {
        return ShowSynthMSDetail(new SSvMobileSuit[] { ms }, 0,
                                 closed_action, delete_action, skill_delete_action,
                                 repair_action, lock_action, draw_action, store_action,
                                 select_action);
    }

    /// <summary>
    /// MSカードからの合成の表示
    /// </summary>
    /// <param name="ms_list">表示するMSリスト</param>
    /// <param name="start">表示開始位置</param>
    /// <param name="closed_action">クローズ時コールバック</param>
    /// <param name="delete_action">機体削除時コールバック</param>
    /// <param name="skill_delete_action">スキル削除時コールバック</param>
    /// <param name="repair_action">機体修復時コールバック</param>
    /// <param name="lock_action">機体ロック時コールバック</param>
    /// <param name="draw_action">機体引出時コールバック</param>
    /// <param name="store_action">機体収納時コールバック</param>
    /// <param name="select_action">選択ボタン押下時コールバック、nullの場合、選択ボタンは非表示となる</param>
    /// <returns>機体詳細ウィンドウ</returns>
    public static MobileSuitDetailWindow ShowSynthMSDetail(
        SSvMobileSuit[] ms_list, int start,
        Action closed_action = null,
        Action<ServerWebResponse> delete_action = null,
        Action<ServerWebResponse> skill_delete_action = null,
        Action<ServerWebResponse> repair_action = null,
        Action<ServerWebResponse> lock_action = null,
        Action<bool> draw_action = null,
        Action<long> store_action = null,
        Action<int> select_action = null)
    {
        // Unlike the browser variants, an already open window is returned as is. None of the given
        // callbacks are attached to it, and it is not reinitialized.
        if (SingletonBase<MobileSuitDetailWindow>.Instance != null)
            return SingletonBase<MobileSuitDetailWindow>.Instance;

        // A null list returns null only when no window is open, because the instance check comes
        // first.
        if (ms_list == null)
            return null;

        var go = SceneManager.LoadAdditive("mobile_suit_detail_window");
        var view = go.GetComponent<MobileSuitDetailWindow>();
        // The caller's callbacks are forwarded unchanged and in order. This is the positional
        // order that the other MobileSuitDetailWindow calls in this class fill.
        view.Initialize(ms_list, start,
                        closed_action, delete_action, skill_delete_action,
                        repair_action, lock_action, draw_action, store_action,
                        select_action);
        return view;
    }

    /// <summary>
    /// パイロットカードからの合成画面表示
    /// </summary>
    /// <param name="pl">表示するパイロット</param>
    /// <param name="closed_action">クローズ時コールバック</param>
    /// <param name="delete_action">パイロット削除時コールバック</param>
    /// <param name="lock_action">パイロットロック時コールバック</param>
    /// <param name="draw_action">引き出し時コールバック</param>
    /// <param name="store_action">収納時コールバック</param>
    /// <param name="compose_action">合成ボタン押下時コールバック、nullの場合スキル合成は非表示とする</param>
    /// <param name="select_action">選択ボタン押下時コールバック、nullの場合、選択ボタンは非表示となる</param>
    /// <returns></returns>
    public static PilotDetailWindow ShowSynthPLDetail(
        SSvPilot pl,
        Action closed_action = null,
        Action<ServerWebResponse> delete_action = null,
        Action<ServerWebResponse> lock_action = null,
        Action<bool> draw_action = null,
        Action<long> store_action = null,
        Action<long> compose_action = null,
        Action<int> select_action = null)
    {
        return ShowSynthPLDetail(new SSvPilot[] { pl }, 0,
                                 closed_action, delete_action, lock_action,
                                 draw_action, store_action, compose_action,
                                 select_action);
    }

    /// <summary>
    /// パイロットカードからの合成画面表示
    /// </summary>
    /// <param name="pl_list">表示するパイロットリスト</param>
    /// <param name="start">表示開始位置</param>
    /// <param name="closed_action">クローズ時コールバック</param>
    /// <param name="delete_action">パイロット削除時コールバック</param>
    /// <param name="lock_action">パイロットロック時コールバック</param>
    /// <param name="draw_action">引き出し時コールバック</param>
    /// <param name="store_action">収納時コールバック</param>
    /// <param name="compose_action">合成ボタン押下時コールバック、nullの場合スキル合成は非表示とする</param>
    /// <param name="select_action">選択ボタン押下時コールバック、nullの場合、選択ボタンは非表示となる</param>
    /// <returns></returns>
    public static PilotDetailWindow ShowSynthPLDetail(
        SSvPilot[] pl_list,
        int start,
        Action closed_action = null,
        Action<ServerWebResponse> delete_action = null,
        Action<ServerWebResponse> lock_action = null,
        Action<bool> draw_action = null,
        Action<long> store_action = null,
        Action<long> compose_action = null,
        Action<int> select_action = null)
    {
        // An open pilot window is returned unchanged, without the new list or callbacks.
        if (SingletonBase<PilotDetailWindow>.Instance != null)
            return SingletonBase<PilotDetailWindow>.Instance;

        if (pl_list == null)
            return null;

        var go = SceneManager.LoadAdditive("pilot_detail_window");
        var view = go.GetComponent<PilotDetailWindow>();
        // All seven callbacks after the list and start position are forwarded unchanged.
        view.Initialize(pl_list, start,
                        closed_action, delete_action, lock_action,
                        draw_action, store_action, compose_action,
                        select_action);
        return view;
    }

    /// <summary>
    /// サポートカードからの合成画面表示
    /// </summary>
    /// <param name="sp">表示するサポート</param>
    /// <param name="closed_action">クローズ時コールバック</param>
    /// <param name="delete_action">サポート削除時コールバック</param>
    /// <param name="lock_action">サポートロック時コールバック</param>
    /// <param name="draw_action">引き出し時コールバック</param>
    /// <param name="store_action">収納時コールバック</param>
    /// <param name="compose_action">合成ボタン押下時コールバック、nullの場合スキル合成は非表示とする</param>
    /// <param name="select_action">選択ボタン押下時コールバック、nullの場合、選択ボタンは非表示となる</param>
    /// <returns></returns>
    public static SupporterDetailWindow ShowSynthSPDetail(
        SSvSupporter sp,
        Action closed_action = null,
        Action<ServerWebResponse> delete_action = null,
        Action<ServerWebResponse> lock_action = null,
        Action<bool> draw_action = null,
        Action<long> store_action = null,
        Action<long> compose_action = null,
        Action<int> select_action = null)
    {
        return ShowSynthSPDetail(new SSvSupporter[] { sp }, 0,
                                 closed_action, delete_action, lock_action,
                                 draw_action, store_action, compose_action,
                                 select_action);
    }

    /// <summary>
    /// サポートカードからの合成画面表示
    /// </summary>
    /// <param name="sp_list">表示するサポートリスト</param>
    /// <param name="start">表示開始位置</param>
    /// <param name="closed_action">クローズ時コールバック</param>
    /// <param name="delete_action">サポート削除時コールバック</param>
    /// <param name="lock_action">サポートロック時コールバック</param>
    /// <param name="draw_action">引き出し時コールバック</param>
    /// <param name="store_action">収納時コールバック</param>
    /// <param name="compose_action">合成ボタン押下時コールバック、nullの場合スキル合成は非表示とする</param>
    /// <param name="select_action">選択ボタン押下時コールバック、nullの場合、選択ボタンは非表示となる</param>
    /// <returns></returns>
    public static SupporterDetailWindow ShowSynthSPDetail(
        SSvSupporter[] sp_list,
        int start,
        Action closed_action = null,
        Action<ServerWebResponse> delete_action = null,
        Action<ServerWebResponse> lock_action = null,
        Action<bool> draw_action = null,
        Action<long> store_action = null,
        Action<long> compose_action = null,
        Action<int> select_action = null)
    {
        // An open supporter window is returned as is; only when none exists is a null list
        // rejected.
        if (SingletonBase<SupporterDetailWindow>.Instance != null)
            return SingletonBase<SupporterDetailWindow>.Instance;

        if (sp_list == null)
            return null;

        var go = SceneManager.LoadAdditive("supporter_detail_window");
        var view = go.GetComponent<SupporterDetailWindow>();
        // The supporter callbacks are forwarded in the same order as the pilot window's.
        view.Initialize(sp_list, start,
                        closed_action, delete_action, lock_action,
                        draw_action, store_action, compose_action,
                        select_action);
        return view;
    }

    /// <summary>
    /// プレゼントBOXからの機体の表示
    /// </summary>
    /// <param name="msList">機体リスト</param>
    /// <param name="start">表示開始位置</param>
    /// <param name="close">クローズ時コールバック</param>
    /// <param name="select">機体選択時のコールバック、ここがnullの場合は、選択ボタンは表示しない</param>
    /// <returns>機体詳細ウィンドウ</returns>
    public static MobileSuitDetailWindow ShowMSPresentboxDetail(SSvMobileSuit[] msList, int start, Action close = null, Action<int> select = null)
    {
        // nullチェック
        if (SingletonBase<MobileSuitDetailWindow>.Instance != null)
            return null;

        // Together with the instance check before it, this view returns null both when a window is
        // already open and when the list is null. The Synth variants instead hand back an open
        // window.
        if (msList == null)
            return null;

        // 機体詳細ウィンドウのインスタンス生成
        MobileSuitDetailWindow ret = null;
        // A failed scene load returns null before any component lookup.
        var go = SceneManager.LoadAdditive("mobile_suit_detail_window");
        if (go == null)
            return null;

        // 初期化
        ret = go.GetComponent<MobileSuitDetailWindow>();
        // Skill composition is turned off, as in the simple sale view.
        ret.SkillCompose = false;
        // Only close and select are passed. select sits in the last position, and every management
        // callback in between is null.
        ret.Initialize(msList, start, close, null, null, null, null, null, null, select);

        return ret;
    }

    /// <summary>
    /// プレゼントBOXからのパイロットの表示
    /// </summary>
    /// <param name="pilotList">パイロットリスト</param>
    /// <param name="start">表示開始位置</param>
    /// <param name="close">クローズ時コールバック</param>
    /// <param name="select">パイロット選択時のコールバック、ここがnullの場合は、選択ボタンは表示しない</param>
    /// <returns>パイロット詳細ウィンドウ</returns>
    public static PilotDetailWindow ShowPilotPresentboxDetail(SSvPilot[] pilotList, int start, Action close = null, Action<int> select = null)
    {
        // nullチェック
        if (SingletonBase<PilotDetailWindow>.Instance != null)
            return null;

        // The pilot present box view uses the same two guards as the suit one.
        if (pilotList == null)
            return null;

        // パイロット詳細ウィンドウのインスタンス生成
        PilotDetailWindow ret = null;
        var go = SceneManager.LoadAdditive("pilot_detail_window");
        if (go == null)
            return null;

        // 初期化
        ret = go.GetComponent<PilotDetailWindow>();
        // The pilot window takes one argument fewer; select is again last, after five null
        // callbacks.
        ret.Initialize(pilotList, start, close, null, null, null, null, null, select);

        return ret;
    }

    /// <summary>
    /// プレゼントBOXからのサポートの表示
    /// </summary>
    /// <param name="supporterlist">サポートリスト</param>
    /// <param name="start">表示開始位置</param>
    /// <param name="close">クローズ時コールバック</param>
    /// <param name="select">サポート選択時のコールバック、ここがnullの場合は、選択ボタンは表示しない</param>
    /// <returns>サポート詳細ウィンドウ</returns>
    public static SupporterDetailWindow ShowSupporterPresentBoxDetail(SSvSupporter[] supporterlist, int start, Action close = null, Action<int> select = null)
    {
        // nullチェック
        if (SingletonBase<SupporterDetailWindow>.Instance != null)
            return null;

        // The supporter present box view uses the same guards and returns null when either one
        // trips.
        if (supporterlist == null)
            return null;

        // サポート詳細ウィンドウのインスタンス生成
        SupporterDetailWindow ret = null;
        var go = SceneManager.LoadAdditive("supporter_detail_window");
        if (go == null)
            return null;

        // 初期化
        ret = go.GetComponent<SupporterDetailWindow>();
        // As for pilots, only close and select are wired; select is last.
        ret.Initialize(supporterlist, start, close, null, null, null, null, null, select);

        return ret;
    }

    /// <summary>
    /// 在庫（資源整理）からの機体の表示
    /// </summary>
    /// <param name="msList">機体リスト</param>
    /// <param name="start">表示開始位置</param>
    /// <param name="closedDel">閉じたときに起動するコールバック</param>
    /// <param name="sellDel">MS売却時に起動するコールバック</param>
    /// <param name="receiveDel">収納時のコールバック</param>
    /// <returns>VIEW</returns>
    public static MobileSuitDetailWindow ShowMSInventoryDetail(SSvMobileSuit[] msList, int start, Action closedDel = null, Action<MonsterDeleteResponse> sellDel = null, Action<bool> receiveDel = null)
    {
        // nullチェック
        if (SingletonBase<MobileSuitDetailWindow>.Instance != null)
            return null;

        // The inventory view also returns null when a window is open or the list is null.
        if (msList == null)
            return null;

        // モバイルスーツの詳細を表示する
        MobileSuitDetailWindow ret = null;
        var go = SceneManager.LoadAdditive("mobile_suit_detail_window");
        if (go == null)
            return null;

        // Sale wrapper: accepts only MonsterDeleteResponse, replaces the player's resources first
        // and then calls sellDel with the typed response.
        Action<ServerWebResponse> sellDelegate = (response) =>
        {
            var req = response as MonsterDeleteResponse;
            if (req != null)
            {
                PlayerContext.resource = req.resource;
                if (sellDel != null) sellDel(req);
            }
        };
        // Wraps receiveDel so a null caller callback is tolerated; the window always gets a
        // non-null delegate in this position.
        Action<bool> receiveDelegate = (success) =>
        {
            if (receiveDel != null) receiveDel(success);
        };

        // Lock updates touch only the passed array. The first entry with the matching uid gets the
        // new lock flag and view state; no data model or receiver is involved. A uid missing from
        // the array changes nothing.
        Action<ServerWebResponse> lockDel = (response) =>
        {
            var req = response as MonsterLockResponse;
            if (req != null)
            {
                // リソースでのロック状態を更新
                SSvMobileSuit Item = Array.Find(msList, t => t.uid == req.uniq_id);
                if (Item != null)
                {
                    Item.is_lock = req.lock_flag;
                    Item.view_state = req.view_state;
                }
            }
        };
        ret = go.GetComponent<MobileSuitDetailWindow>();
        ret.SkillCompose = false;
        // Positions follow ShowSynthMSDetail: the sale goes in delete, lockDel in lock and
        // receiveDelegate in draw. Skill removal, repair, store and select are left null.
        ret.Initialize(msList, start, closedDel, sellDelegate, null, null, lockDel, receiveDelegate, null, null);

        return ret;
    }

    /// <summary>
    /// 在庫（資源整理）からのパイロットの表示
    /// </summary>
    /// <param name="pilotList">パイロットリスト</param>
    /// <param name="start">表示開始位置</param>
    /// <param name="closedDel">閉じたときに起動するコールバック</param>
    /// <param name="sellDel">パイロット売却時に起動するコールバック</param>
    /// <param name="receiveDel">収納時のコールバック</param>
    /// <returns>VIEW</returns>
    public static PilotDetailWindow ShowPilotInventoryDetail(SSvPilot[] pilotList, int start, Action closedDel = null, Action<PilotDeleteResponse> sellDel = null, Action<bool> receiveDel = null)
    {
        // nullチェック
        if (SingletonBase<PilotDetailWindow>.Instance != null)
            return null;

        // The pilot inventory view has the same guards as the suit one.
        if (pilotList == null)
            return null;

        // パイロットの詳細を表示する
        PilotDetailWindow ret = null;
        var go = SceneManager.LoadAdditive("pilot_detail_window");
        if (go == null)
            return null;

        // Pilot sale wrapper: replaces resources from a PilotDeleteResponse before passing it on
        // to sellDel.
        Action<ServerWebResponse> sellDelegate = (response) =>
        {
            var req = response as PilotDeleteResponse;
            if (req != null)
            {
                PlayerContext.resource = req.resource;
                if (sellDel != null) sellDel(req);
            }
        };
        Action<bool> receiveDelegate = (success) =>
        {
            if (receiveDel != null) receiveDel(success);
        };

        // Pilot lock updates change only the matching entry of pilotList, found by uid.
        Action<ServerWebResponse> lockDel = (response) =>
        {
            var req = response as PilotLockResponse;
            if (req != null)
            {
                // リソースでのロック状態を更新
                SSvPilot Item = Array.Find(pilotList, t => t.uid == req.uniq_id);
                if (Item != null)
                {
                    Item.is_lock = req.lock_flag;
                    Item.view_state = req.view_state;
                }
            }
        };
        ret = go.GetComponent<PilotDetailWindow>();
        // Pilot order is closed, delete, lock, draw: receiveDelegate fills the draw position, and
        // store, compose and select are null.
        ret.Initialize(pilotList, start, closedDel, sellDelegate, lockDel, receiveDelegate, null, null, null);

        return ret;
    }

    /// <summary>
    /// 在庫（資源整理）からのサポートの表示
    /// </summary>
    /// <param name="supportList">サポートリスト</param>
    /// <param name="start">表示開始位置</param>
    /// <param name="closedDel">閉じたときに起動するコールバック</param>
    /// <param name="sellDel">サポート売却時に起動するコールバック</param>
    /// <param name="receiveDel">収納時のコールバック</param>
    /// <returns>VIEW</returns>
    public static SupporterDetailWindow ShowSupporterInventoryDetail(SSvSupporter[] supportList, int start, Action closedDel = null, Action<SupporterDeleteResponse> sellDel = null, Action<bool> receiveDel = null)
    {
        // nullチェック
        if (SingletonBase<SupporterDetailWindow>.Instance != null)
            return null;

        // The supporter inventory view has the same guards as the others.
        if (supportList == null)
            return null;

        // サポートの詳細を表示する
        SupporterDetailWindow ret = null;
        var go = SceneManager.LoadAdditive("supporter_detail_window");
        if (go == null)
            return null;

        Action<ServerWebResponse> sellDelegate = (response) =>
        {
            var req = response as SupporterDeleteResponse;
            if (req != null)
            {
                PlayerContext.resource = req.resource;
                if (sellDel != null) sellDel(req);
            }
        };
        Action<bool> receiveDelegate = (success) =>
        {
            if (receiveDel != null) receiveDel(success);
        };

        // Supporter lock updates change only the matching entry of supportList; nothing else is
        // notified.
        Action<ServerWebResponse> lockDel = (response) =>
        {
            var req = response as SupporterLockResponse;
            if (req != null)
            {
                // リソースでのロック状態を更新
                SSvSupporter Item = Array.Find(supportList, t => t.uid == req.uniq_id);
                if (Item != null)
                {
                    Item.is_lock = req.lock_flag;
                    Item.view_state = req.view_state;
                }
            }
        };
        ret = go.GetComponent<SupporterDetailWindow>();
        // Same positions as the pilot inventory view: sale, lock, then receiveDelegate in draw.
        ret.Initialize(supportList, start, closedDel, sellDelegate, lockDel, receiveDelegate, null, null, null);

        return ret;
    }

    /// <summary>
    /// MSスキル詳細表示
    /// </summary>
    /// <param name="skill">表示するスキル</param>
    /// <param name="skillPos">スキル位置</param>
    /// <param name="onClosed">クローズ時コールバック</param>
    /// <returns>VIEW</returns>
    public static MobileSuitSkillDetailWindow ShowMSSkillDetail(SSvMobileSuitSkill skill, int skillPos, Action onClosed = null)
    {
        MobileSuitSkillDetailWindow ret = null;

        // A null skill opens nothing and returns null.
        if (skill != null)
        {
            var go = SceneManager.LoadAdditive("mobile_suit_skill_detail_window");
            if (go != null)
            {
                ret = go.GetComponent<MobileSuitSkillDetailWindow>();
                // onClosed is wrapped so the window always receives a non-null close callback,
                // even when the caller gave none.
                ret.Initialize(0, skill, skillPos, () =>
                {
                    if (onClosed != null) onClosed();
                }, null, null);
            }
        }

        return ret;
    }


    /// <summary>
    /// カード詳細を閉じる
    /// </summary>
    public static void CloseDetailWindow()
    {
        // Calls CloseWindow(true) on all three detail window types in turn, without checking which
        // of them is open.
        MobileSuitDetailWindow.CloseWindow(true);
        PilotDetailWindow.CloseWindow(true);
        SupporterDetailWindow.CloseWindow(true);
    }

    /// <summary>
    /// カードソートメニューの設定
    /// </summary>
    /// <param name="sortList">デフォルトのソート指定 array of (ソート項目, ソート順)</param>
    /// <param name="itemLabels">ソート項目の表示文字列</param>
    /// <param name="orderLabels">ソート順の表示文字列</param>
    /// <param name="rootNode">ソート設定ボタンを保持しているルートノード</param>
    /// <param name="onConfirm">設定を保存すると起動するコールバック</param>
    public static void SetupCardSortMenu(Tuple<int, int>[] sortList, string[] itemLabels, string[] orderLabels, Transform rootNode, Action onConfirm = null, Action onOpened = null, Action onClose = null)
    {
        // ソートボタンの取得
        var sortItem = rootNode.FindChild("sort_select/btn_sort");
        // The menu is wired only when the sort button exists and the default sort list has at
        // least one entry; otherwise nothing changes.
        if (sortItem != null && sortList != null && sortList.Length > 0)
        {
            // Only the first entry drives the labels: Item1 indexes itemLabels and Item2 indexes
            // orderLabels, so both must be in range. For example, (2, 1) shows itemLabels[2] and
            // orderLabels[1].
            var sortItems = sortList[0];

            UILabel sortItemName = null, sortOrderName = null;
            {
                var node = rootNode.FindChild("sort_select/txt_rarity");
                if (node != null)
                {
                    sortItemName = node.GetComponent<UILabel>();
                    sortItemName.text = itemLabels[sortItems.Item1];
                }

                node = rootNode.FindChild("sort_select/txt_order");
                if (node != null)
                {
                    sortOrderName = node.GetComponent<UILabel>();
                    sortOrderName.text = orderLabels[sortItems.Item2];
                }
            }

            // ソート設定ボタンにダイアログ表示ハンドラを設定する
            var evt = UIEventListener.Get(sortItem.gameObject);
            // Assigning onClick replaces any earlier handler, so calling this setup again leaves
            // one handler on the button. Each click opens a new SortConfigDialog on the same
            // sortList array.
            evt.onClick = (go1) =>
            {
                // ウィンドウ表示
                var window = SortConfigDialog.Open("ui_fore", itemLabels, orderLabels, sortList);

                // OKボタンイベントの上書き
                window.okEvent.onClick = (go2) =>
                {
                    // 固定文字列ソートの更新
                    if (sortItemName != null) sortItemName.text = itemLabels[sortList[0].Item1];
                    // The labels are read from sortList[0] at OK time, not from the tuple captured
                    // at setup. Tuple is immutable, so a changed label means the array element
                    // itself was replaced.
                    if (sortOrderName != null) sortOrderName.text = orderLabels[sortList[0].Item2];

                    // ソートを更新
                    if (onConfirm != null) onConfirm();

                    // The OK handler is overwritten, so this lambda closes the dialog itself after
                    // onConfirm runs.
                    window.Close();
                };

                // 設定ボタンハンドラ
                window.onOpenSetting = (w) =>
                {
                    // onOpened and onClose are added to the setting window's events; adding a null
                    // delegate leaves an event unchanged.
                    w.onOpened += onOpened;
                    w.onClose += onClose;
                };
            };
        }
    }

    /// <summary>
    /// カード設定
    /// </summary>
    /// <param name="card">カード</param>
    /// <param name="ms">MS情報</param>
    public static void SetupCard(MSCardView card, SSvMobileSuit ms)
    {
        // Unit card: the lock icon style is set before the shared base setup, then the HP and its
        // color.
        card.LockIconSetting = CardView.LockIconType.Unit;
        SetupCardBase(card, ms);
        card.HP = ms.cur_hp;
        // Full HP is Blue, otherwise Red when the view state is Repair, otherwise white. So 80 of
        // 100 in Repair shows Red, but 100 of 100 in Repair shows Blue, because the full-HP check
        // comes first.
        card.SetHPColor((ms.cur_hp == ms.max_hp) ? Blue :
                        (ms.view_state == (int)MonsterState.Repair) ? Red : Color.white);
    }

    /// <summary>
    /// カード設定
    /// </summary>
    /// <param name="card">カード</param>
    /// <param name="ms">MS情報</param>
    public static void SetupCard(MSSkillCardView card, SSvMobileSuit ms)
    {
        // The skill card uses the Constitution lock icon and shows awaken experience and skill
        // levels instead of HP.
        card.LockIconSetting = CardView.LockIconType.Constitution;
        SetupCardBase(card, ms);
        card.Awaken = ms.awk_exp;
        // One level per entry of ms.skl, in the same order. ms.skl must be non-null; an empty
        // array gives an empty level list.
        int[] lvList = new int[ms.skl.Length];
        for (int i = 0; i < lvList.Length; i++)
        {
            lvList[i] = ms.skl[i].lv;
        }
        card.SetSklLv(lvList);
    }

    /// <summary>
    /// カード設定
    /// </summary>
    /// <param name="card">カード</param>
    /// <param name="pilot">パイロット情報</param>
    public static void SetupCard(PilotCardView card, SSvPilot pilot)
    {
        // The pilot unit card needs only the lock icon style and the shared base fields.
        card.LockIconSetting = CardView.LockIconType.Unit;
        SetupCardBase(card, pilot);
    }

    /// <summary>
    /// カード設定
    /// </summary>
    /// <param name="card">カード</param>
    /// <param name="pilot">パイロット情報</param>
    public static void SetupCard(PilotSkillCardView card, SSvPilot pilot)
    {
        // The pilot skill card sets the Constitution icon before the base fields.
        card.LockIconSetting = CardView.LockIconType.Constitution;
        SetupCardBase(card, pilot);
        card.Awaken = pilot.awk_exp;
        // A pilot carries one ability, so a single level is set rather than a list.
        card.SklLv = pilot.abi.lv;
    }

    /// <summary>
    /// カード設定
    /// </summary>
    /// <param name="card">カード</param>
    /// <param name="support">サポート情報</param>
    public static void SetupCard(SupportCardView card, SSvSupporter support)
    {
        // The supporter unit card has only the lock icon and the shared base fields.
        card.LockIconSetting = CardView.LockIconType.Unit;
        SetupCardBase(card, support);
    }

    /// <summary>
    /// カード設定
    /// </summary>
    /// <param name="card">カード</param>
    /// <param name="support">サポート</param>
    public static void SetupCard(SupportSkillCardView card, SSvSupporter support)
    {
        // The supporter skill card adds awaken experience; no skill level is shown.
        card.LockIconSetting = CardView.LockIconType.Constitution;
        SetupCardBase(card, support);
        card.Awaken = support.awk_exp;
    }

    #region Misc

    /// <summary>
    /// MSカードにテクスチャをロード
    /// </summary>
    public static void LoadMSTexture(MSCardBaseView card, int id, int pilotId)
    {
        // 機体画像ロード
        string path = string.Format("Assets/Application/Textures/Cards/M/MS/ms_m_{0}.png", id);
        // The card art path uses the suit id, and the dummy object is handed to LoadTextureAsset,
        // whose callback hides it when the texture is delivered.
        LoadTextureAsset(card.Picture, path, card.Dummy);

        // パイロット画像ロード
        if (pilotId == 0) pilotId = PlayerContext.nationID;

        // A pilot id of 0 falls back to PlayerContext.nationID. A positive id, given or from the
        // fallback, shows the small pilot picture, and anything else hides it. For example,
        // pilotId 0 with nationID 3 loads pl_s_3.png.
        if (pilotId > 0)
        {
            card.PilotPicture.enabled = true;
            path = string.Format("Assets/Application/Textures/Cards/S/PL/pl_s_{0}.png", pilotId);
            LoadTextureAsset(card.PilotPicture, path);
        }
        else
        {
            card.PilotPicture.enabled = false;
        }
    }

    /// <summary>
    /// パイロットカードにテクスチャをロード
    /// </summary>
    public static void LoadPilotTexture(PilotCardBaseView card, int id, int msId)
    {
        // Here any id at or below 0 falls back to nationID, a wider check than the suit loader's
        // test for exactly 0.
        if (id <= 0) id = PlayerContext.nationID;

        string path = string.Format("Assets/Application/Textures/Cards/M/PL/pl_m_{0}.png", id);
        LoadTextureAsset(card.Picture, path, card.Dummy);

        // The small mobile suit picture is shown only for a positive msId and is hidden otherwise;
        // no fallback applies.
        if (msId > 0)
        {
            card.MSPicture.enabled = true;
            path = string.Format("Assets/Application/Textures/Cards/S/MS/ms_s_{0}.png", msId);
            LoadTextureAsset(card.MSPicture, path);
        }
        else
        {
            card.MSPicture.enabled = false;
        }
    }

    /// <summary>
    /// サポートカードにテクスチャをロード
    /// </summary>
    public static void LoadSupporterTexture(SupportCardBaseView card, int id)
    {
        // Supporter art uses the id directly, with no fallback and no secondary picture.
        string path = string.Format("Assets/Application/Textures/Cards/M/SP/sp_m_{0}.png", id);
        LoadTextureAsset(card.Picture, path, card.Dummy);
    }

    /// <summary>
    /// Requests a texture for tex through AssetManager, using an AssetProxy component on the same
    /// GameObject as the delivery callback.
    /// </summary>
    private static void LoadTextureAsset(UITexture tex, string path, GameObject dummy = null)
    {
        // テクスチャ設定コールバックを作る
        var proxy = tex.gameObject.GetComponent<AssetProxy>();
        // The proxy is reused across calls, so at most one is added per GameObject.
        if (proxy == null)
        {
            proxy = tex.gameObject.AddComponent<AssetProxy>();
        }
        // Assigning dlgt replaces the callback set by an earlier call on the same texture object.
        proxy.dlgt = (_object, _proxy) =>
        {
            tex.mainTexture = _object as Texture2D;
            // A delivered object becomes mainTexture and the dummy is deactivated. An object that
            // is not a Texture2D sets mainTexture to null through the as cast.
            if (dummy != null) dummy.SetActive(false);
        };

        // テクスチャをロード要求
        var asset = AssetManager.Load(path, proxy);
        // キャッシュされている場合は、同フレーム内の処理は完了する
        if (asset != null && dummy != null) dummy.SetActive(true);
    }

    /// <summary>
    /// カード共通設定
    /// </summary>
    /// <param name="card">カード</param>
    /// <param name="ms">機体</param>
    private static void SetupCardBase(MSCardBaseView card, SSvMobileSuit ms)
    {
        // Cost comes from the static base data for ms.mid and falls back to 0 when no base entry
        // exists.
        var mobileSuitBaseData = DataContext.GetMobileSuitBaseData(ms.mid);
        card.Cost = (mobileSuitBaseData != null) ? mobileSuitBaseData.cost : 0;
        card.Lv = ms.lv;
        // Stamina divided by 300 gives the gauge fill, with no clamping here: stamina 150 gives
        // 0.5 and stamina 360 gives 1.2.
        card.Gauge = ms.stamina / 300f;
        // The color thresholds use raw stamina: below 100 Red, 100 to 199 Green, 200 and up Blue.
        // Stamina 150 therefore shows a half-filled Green gauge.
        card.GaugeFore.color = (ms.stamina < 100) ? Red : (ms.stamina < 200) ? Green : Blue;
        // A positive view_uidx shows as UNIT followed by the number, so 2 gives UNIT2; zero or
        // below clears the text.
        card.StatusMsg = (ms.view_uidx > 0) ? ("UNIT" + ms.view_uidx) : string.Empty;
        // Only the Auction, Repair and Lock view states map to icons; any other value shows no
        // icon.
        switch (ms.view_state)
        {
            case (int)MonsterState.Auction:
                card.StatusIcon = CardView.Status.Auction;
                break;
            case (int)MonsterState.Repair:
                card.StatusIcon = CardView.Status.Repair;
                break;
            case (int)MonsterState.Lock:
                card.StatusIcon = CardView.Status.Locked;
                break;
            default:
                card.StatusIcon = CardView.Status.None;
                break;
        }

        // LayoutCondition runs after the status text and icon have been set.
        card.LayoutCondition();

        // Art loading comes last and passes ride_pid, so a pilot id of 0 falls back to the
        // player's nation picture in LoadMSTexture.
        LoadMSTexture(card, ms.mid, ms.ride_pid);
    }

    /// <summary>
    /// カード共通設定
    /// </summary>
    /// <param name="card">カード</param>
    /// <param name="pilot">パイロット</param>
    private static void SetupCardBase(PilotCardBaseView card, SSvPilot pilot)
    {
        card.Lv = pilot.lv;
        // The pilot gauge is the HP ratio in float after the cast: 150 of 400 gives 0.375. A zero
        // max_hp yields infinity or NaN rather than an exception, because the division is floating
        // point.
        card.Gauge = (float)pilot.cur_hp / pilot.max_hp;
        // The thresholds use absolute cur_hp, not the ratio, so 150 of 400 shows Green while the
        // gauge is under half.
        card.GaugeFore.color = (pilot.cur_hp < 100)
                                ? Red : (pilot.cur_hp < 200)
                                      ? Green : Blue;
        card.StatusMsg = (pilot.view_uidx > 0) ? ("UNIT" + pilot.view_uidx) : string.Empty;
        switch (pilot.view_state)
        {
            case (int)MonsterState.Auction:
                card.StatusIcon = CardView.Status.Auction;
                break;
            case (int)MonsterState.Repair:
                card.StatusIcon = CardView.Status.Repair;
                break;
            case (int)MonsterState.Lock:
                card.StatusIcon = CardView.Status.Locked;
                break;
            default:
                card.StatusIcon = CardView.Status.None;
                break;
        }

        card.LayoutCondition();

        // pid and ride_mid go to LoadPilotTexture, where a non-positive pid falls back to the
        // nation picture.
        LoadPilotTexture(card, pilot.pid, pilot.ride_mid);
    }

    /// <summary>
    /// カード共通設定
    /// </summary>
    /// <param name="card">カード</param>
    /// <param name="supporter">サポート</param>
    private static void SetupCardBase(SupportCardBaseView card, SSvSupporter supporter)
    {
        card.Lv = supporter.lv;
        // Supporters use the same stamina divisor and thresholds as mobile suits, and no cost is
        // set.
        card.Gauge = supporter.stamina / 300f;
        card.GaugeFore.color = (supporter.stamina < 100) ? Red : (supporter.stamina < 200) ? Green : Blue;
        card.StatusMsg = (supporter.view_uidx > 0) ? ("UNIT" + supporter.view_uidx) : string.Empty;
        switch (supporter.view_state)
        {
            case (int)MonsterState.Auction:
                card.StatusIcon = CardView.Status.Auction;
                break;
            case (int)MonsterState.Repair:
                card.StatusIcon = CardView.Status.Repair;
                break;
            case (int)MonsterState.Lock:
                card.StatusIcon = CardView.Status.Locked;
                break;
            default:
                card.StatusIcon = CardView.Status.None;
                break;
        }

        card.LayoutCondition();

        // Supporter art needs only the sid; no ride id is passed.
        LoadSupporterTexture(card, supporter.sid);
    }

    #endregion
}

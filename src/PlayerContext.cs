/*
 * Process-wide static store for the player's server-supplied state: war, resources, items, quests,
 * news, notices, events and unlock lists. Most setters compare by reference, store the new value,
 * then invoke a matching Action so UI code can refresh. Some fire only when the value is non-null,
 * non-empty or carries a skit. The lookup helpers search the stored arrays with Array.Find.
 * questColony shares the same backing array as quest. Each callback is a single Action field:
 * plain assignment replaces earlier listeners and += chains them.
 */
using System.Collections.Generic;
using System;

public class PlayerContext
{
    public static int userID = 0;

    public static Action warInfoUpdateDelegate;
    /// <summary>
    /// This starts as an empty instance rather than null. Because the setter compares references,
    /// changing fields on the same object and assigning it back fires no notification.
    /// </summary>
    private static SSvWarInfo _warInfo = new SSvWarInfo();
    public static SSvWarInfo warInfo
    {
        get { return _warInfo; }
        set
        {
            if (_warInfo != value)
            {
                _warInfo = value;
                if (warInfoUpdateDelegate != null)
                {
                    warInfoUpdateDelegate();
                }
            }
        }
    }

    public static int nationID = 0;
    public static int nationDetailID = 0;

    public static Action resourceUpdateDelegate;
    private static SSvResourceInfo _resource = null;
    public static SSvResourceInfo resource
    {
        get { return _resource; }
        set
        {
            if (_resource != value)
            {
                _resource = value;

                // For a non-null resource, client_wait is passed to the SIM server's access
                // control before listeners run. Setting null skips that step but still notifies
                // listeners.
                if (_resource != null)
                {
                    // 強制待ち時間取得
                    ServerWebAccessControl.Instance(SERVER_TYPE.SIM).SetAccessWaitTime(_resource.client_wait);
                }
                if (resourceUpdateDelegate != null)
                {
                    resourceUpdateDelegate();
                }
            }
        }
    }

    /// <summary>
    /// Plain field: assigning it notifies no one.
    /// </summary>
    public static SSvResourceTimeRate timeRate;


    public static Action itemsUpdateDelegate;
    private static SSvItem[] _items = null;
    public static SSvItem[] items
    {
        get { return _items; }
        set
        {
            if (_items != value)
            {
                _items = value;
                if (itemsUpdateDelegate != null)
                {
                    itemsUpdateDelegate();
                }
            }
        }
    }

    /// <summary>
    /// The setter fires popupMessageDelegate only for a new list that is non-null and holds at
    /// least one message. Setting null or an empty list stores it silently.
    /// </summary>
    private static List<string> _popupMessage;
    public static List<string> popupMessage
    {
        get { return _popupMessage; }
        set
        {
            if (_popupMessage != value)
            {
                _popupMessage = value;
                if (_popupMessage != null && _popupMessage.Count > 0)
                {
                    if (popupMessageDelegate != null)
                    {
                        popupMessageDelegate();
                    }
                }
            }
        }
    }

    /// <summary>
    /// アイテムリストから指定されたカテゴリーとIDのアイテムを取得する
    /// </summary>
    /// <param name='category'>
    /// アイテムNoのカテゴリー
    /// </param>
    /// <param name='id'>
    /// アイテムNoのID
    /// </param>
    public static SSvItem GetItem(sbyte category, int id)
    {
        // Returns null when no items are loaded or none match. Otherwise it returns the first item
        // whose category and id both match.
        if (_items == null || _items.Length <= 0)
        {
            return null;
        }
        return Array.Find(_items, delegate(SSvItem t) { return t.category == category && t.id == id; });
    }


    /// <summary>
    /// 修理情報更新通知のデリゲート
    /// </summary>
    public static Action repairUpdateDelegate;
    private static SSvMobileSuitRepair[] _repair = null;
    public static SSvMobileSuitRepair[] repair
    {
        get { return _repair; }
        set
        {
            if (_repair != value)
            {
                _repair = value;
                if (repairUpdateDelegate != null)
                {
                    repairUpdateDelegate();
                }
            }
        }
    }

    /// <summary>
    /// Maps rarity 0 to 4 onto sprite names, for example 2 to "r". Any other value returns null.
    /// </summary>
    public static string GetRaritySpriteName(int rarity)
    {
        switch (rarity)
        {
            case 0:
                return "c";
            case 1:
                return "uc";
            case 2:
                return "r";
            case 3:
                return "hr";
            case 4:
                return "sr";
            default:
                return null;
        }
    }


    private static SSvTownQuestInfo _questInfo;
    public static SSvTownQuestInfo questInfo
    {
        get { return _questInfo; }
        set
        {
            if (_questInfo != value)
            {
                _questInfo = value;
                // Listeners are told only when the new info carries a skit. Info without one is
                // still stored.
                if (_questInfo != null && _questInfo.skit != null)
                {
                    if (questInfoDelegate != null)
                    {
                        questInfoDelegate();
                    }
                }
            }
        }
    }

    private static SSvTownAceEventInfo _aceEventInfo;
    public static SSvTownAceEventInfo aceEventInfo
    {
        get { return _aceEventInfo; }
        set
        {
            if (_aceEventInfo != value)
            {
                _aceEventInfo = value;
                // Same rule as questInfo: the value is always stored, but aceEventInfoDelegate
                // fires only when a skit is present.
                if (_aceEventInfo != null && _aceEventInfo.skit != null)
                {
                    if (aceEventInfoDelegate != null)
                    {
                        aceEventInfoDelegate();
                    }
                }
            }
        }
    }


    private static SSvTownWarInfo _townWarInfo;
    public static SSvTownWarInfo townWarInfo
    {
        get { return _townWarInfo; }
        set
        {
            if (_townWarInfo != value)
            {
                _townWarInfo = value;
                // Stored on any reference change; townWarInfoDelegate runs only for non-null info
                // that has a skit.
                if (_townWarInfo != null && _townWarInfo.skit != null)
                {
                    if (townWarInfoDelegate != null)
                    {
                        townWarInfoDelegate();
                    }
                }
            }
        }
    }


    public static Action questUpdateDelegate;
    private static SSvQuest[] _quest = null;
    public static SSvQuest[] quest
    {
        get { return _quest; }
        set
        {
            if (_quest != value)
            {
                _quest = value;
                if (questUpdateDelegate != null)
                {
                    questUpdateDelegate();
                }
            }
        }
    }
    public static int questNum
    {
        // Returns 0 while no quest list is loaded, so loops bounded by questNum are skipped.
        get { return (_quest != null) ? _quest.Length : 0; }
    }
    public static bool isQuestTab(int tab)
    {
        // Needs a loaded quest list, because Array.Find throws ArgumentNullException on a null
        // array.
        return (Array.Find(_quest, delegate(SSvQuest t) { return t.quest_tree_tab == tab; }) != null);
    }
    /// <summary>
    /// エピローグを原則取得したすぐ後の、クエストツリー取得で利用する想定
    /// </summary>
    /// <returns>
    /// The quest.
    /// </returns>
    /// <param name='tab'>
    /// Tab.
    /// </param>
    public static SSvQuest getQuestTab(int tab)
    {
        // Returns the first quest on the given tree tab, or null if none matches. The quest list
        // must be non-null.
        return Array.Find(_quest, delegate (SSvQuest t) { return t.quest_tree_tab == tab; });
    }

    /// <summary>
    /// エピローグを原則取得したすぐ後の、クエストツリー取得で利用する想定
    /// </summary>
    /// <returns>
    /// The quest.
    /// </returns>
    /// <param name='quest_id'>
    /// Quest_id.
    /// </param>
    public static SSvQuest GetQuest(int quest_id)
    {
        // Returns the first quest with this id, or null. Like the other Array.Find lookups, it
        // throws if the quest list is null.
        return Array.Find(_quest, delegate(SSvQuest t) { return t.quest_id == quest_id; });
    }

    /// <summary>
    /// Scans the completed quests (complete_flg not 0) and keeps the one with the greatest
    /// complete_dt. Only a strictly later candidate is skipped, so ties go to the later array
    /// entry. For completed quests at dt 5, 9 and 9, the result is the second 9. With no list or no
    /// completed quest, it returns null.
    /// </summary>
    public static SSvQuest GetLastClearQuest()
    {
        SSvQuest lastClearQuest = null;
        for (int i = 0; i < questNum; i++)
        {
            if (_quest[i].complete_flg == 0)
            {
                continue;
            }
            if ((lastClearQuest != null) && (lastClearQuest.complete_dt > _quest[i].complete_dt))
            {
                continue;
            }
            lastClearQuest = _quest[i];
        }

        return lastClearQuest;
    }

    /// <summary>
    /// True when any quest sits on a non-zero tree tab. It throws while the quest list is null.
    /// </summary>
    public static bool IsQuestIcon { get { return (Array.Find(_quest, delegate(SSvQuest t) { return (t.quest_tree_tab != 0); }) != null); } }


    public static Action questColonyDelegate;
    /// <summary>
    /// Writes the same backing array as quest and fires questUpdateDelegate first.
    /// questColonyDelegate then runs only if the quest on tree tab 6 exists with both new_flg and
    /// skit_start_id non-zero.
    /// </summary>
    public static SSvQuest[] questColony
    {
        get { return _quest; }
        set
        {
            if (_quest != value)
            {
                _quest = value;
                if (questUpdateDelegate != null)
                {
                    questUpdateDelegate();
                }

                if (questColonyDelegate != null)
                {
                    SSvQuest questTab = getQuestTab(6);
                    if (questTab != null && questTab.new_flg != 0 && questTab.skit_start_id != 0)
                    {
                        questColonyDelegate();
                    }
                }
            }
        }
    }

    public static int[] actionList
    {
        get;
        set;
    }
    /// <summary>
    /// Returns false when no list is loaded or idx is out of range, instead of throwing.
    /// </summary>
    public static bool isQuestClientAction(int idx)
    {
        if (actionList == null)
        {
            return false;
        }
        if (idx < 0 || idx >= actionList.Length)
        {
            return false;
        }
        return (actionList[idx] != 0);
    }
    /// <summary>
    /// Clears the flag inside the array that was assigned to actionList, so any other holder of
    /// that array sees the 0. Out-of-range or null cases do nothing.
    /// </summary>
    public static void downQuestClientAction(int idx)
    {
        if (actionList == null)
        {
            return;
        }
        if (idx < 0 || idx >= actionList.Length)
        {
            return;
        }
        actionList[idx] = 0;
    }

    /// <summary>
    /// 配布キットデータを保持
    /// </summary>
    public static SSvSkit skit { get; set; }

    /// <summary>
    /// チュートリアル用キットデータを保持
    /// </summary>
    public static SSvSkit tutorialSkit { get; set; }

    public static SSvSkitTable[] tutorialSkitTable { get; set; }

    // フェイズに対するスキット開始Idの取得
    public static int GetSkitID(int phase)
    {
        // Returns the skit_id of the first row for this phase, or 0 when there is none.
        // tutorialSkitTable must be non-null.
        SSvSkitTable tableData = Array.Find(tutorialSkitTable, delegate(SSvSkitTable t) { return t.skit_phase == phase; });
        if (tableData == null) { return 0; }
        return tableData.skit_id;
    }

    public static Action newsUpdateDelegate;
    private static SSvNewsIcon _news = null;
    public static SSvNewsIcon news
    {
        get { return _news; }
        set
        {
            if (_news != value)
            {
                _news = value;
                if (newsUpdateDelegate != null)
                {
                    newsUpdateDelegate();
                }
            }
        }
    }

    public static bool IsNews(int category)
    {
        if (_news == null)
        {
            return false;
        }

        if (_news.category == null)
        {
            return false;
        }

        // For an sbyte array, Array.Find returns 0 when nothing matches, so a non-zero result
        // means the category was found. As a result, asking for category 0 always returns false.
        return (Array.Find(_news.category, delegate(sbyte t) { return t == category; }) != 0);
    }

    public static Action telopUpdateDelegate;
    private static string[] _telop = null;
    public static string[] telop
    {
        get { return _telop; }
        set
        {
            if (_telop != value)
            {
                // A null value is ignored, so once telop has been set it cannot be cleared from
                // here, and listeners are not called.
                if (value == null) { return; }
                _telop = value;
                if (telopUpdateDelegate != null)
                {
                    telopUpdateDelegate();
                }
            }
        }
    }

    private static int[] _battleshipUnlock = null;
    public static int[] battleshipUnlock
    {
        get { return _battleshipUnlock; }
        // Plain storage with no notification. IsBattleshipUnlocked treats a null list as nothing
        // unlocked.
        set { _battleshipUnlock = value; }
    }
    public static bool IsBattleshipUnlocked(int id)
    {
        if (_battleshipUnlock == null)
        {
            return false;
        }
        return Array.Exists(_battleshipUnlock, delegate(int t) {return t == id; });
    }

    private static SSvBattleShipBonus _battleshipBonus = null;
    public static SSvBattleShipBonus battleshipBonus
    {
        get { return _battleshipBonus; }
        set { _battleshipBonus = value; }
    }

    private static int[] _bldgUnlock = null;
    public static int[] bldgUnlock
    {
        get { return _bldgUnlock; }
        set { _bldgUnlock = value; }
    }
    /// <summary>
    /// False while no building unlock list is loaded; otherwise true when the id appears anywhere
    /// in the list.
    /// </summary>
    public static bool IsBldgUnlocked(int id)
    {
        if (_bldgUnlock == null)
        {
            return false;
        }
        return Array.Exists(_bldgUnlock, delegate(int t) { return t == id; });
    }
    /// <summary>
    /// True as soon as one building tile has is_build set, has an unlock item, is not yet unlocked,
    /// and the player holds at least unlock_item_num of that item in category 1. For example, a
    /// tile needing 3 with 3 held returns true. With no colony data or no such tile, it returns
    /// false.
    /// </summary>
    public static bool IsBldgUnlockEnable()
    {
        if (DataContext.colonyBuilding == null)
        {
            return false;
        }
        for (int index = 0; index < DataContext.colonyBuilding.Length; ++index)
        {
            SSvTownTileBaseData tileData = DataContext.colonyBuilding[index];
            if (tileData.is_build == 0)
            {
                continue;
            }
            if (tileData.unlock_item_id == 0)
            {
                continue;
            }
            if (IsBldgUnlocked(tileData.id))
            {
                continue;
            }
            SSvItem itemData = GetItem(1, tileData.unlock_item_id);
            if (itemData != null && itemData.num >= tileData.unlock_item_num) {
                return true;
            }
        }
        return false;
    }

    private static SSvBattleShipNum _battleshipNum = null;
    public static SSvBattleShipNum battleshipNum
    {
        get { return _battleshipNum; }
        set { _battleshipNum = value; }
    }

    /// <summary>
    /// 受け取った招待コード
    /// </summary>
    public static string inviteInputCode = string.Empty;

    /// <summary>
    /// 招待コードが入力されているかどうか
    /// </summary>
    public static bool inviteInputEnabled = false;

    /// <summary>
    /// 招待ページ URL
    /// </summary>
    public static string invitePageURL = string.Empty;


    /// <summary>
    /// お知らせのデリゲート
    /// </summary>
    public static Action noticeUpdateDelegate = null;
    private static SSvNotice[] _noticeList = null;
    public static SSvNotice[] noticeList
    {
        get { return _noticeList; }
        set {
            if (_noticeList != value)
            {
                // A null list is stored without notifying. Any non-null list fires, even an empty
                // one, and notice then returns null.
                _noticeList = value;
                if (_noticeList != null)
                {
                    if (noticeUpdateDelegate != null)
                    {
                        noticeUpdateDelegate();
                    }
                }
            }
        }
    }

    public static SSvNotice notice
    {
        // Returns the first notice, or null when the list is null or empty.
        get { return (_noticeList != null && _noticeList.Length > 0) ? _noticeList[0] : null;  }
    }

    public static Action popupMessageDelegate = null;

    public static Action questInfoDelegate = null;
    public static Action aceEventInfoDelegate = null;
    public static Action townWarInfoDelegate = null;

    public static Action notificationShopItemDelegate = null;
    private static SSvNotificationShopItemLimit[] _notificationShopItemList = null;

    public static SSvNotificationShopItemLimit[] notificationShopItemList
    {
        get { return _notificationShopItemList; }
        set {
            if (_notificationShopItemList != value)
            {
                // Fires only for a non-null list with at least one entry.
                _notificationShopItemList = value;
                if (_notificationShopItemList != null)
                {
                    if (_notificationShopItemList.Length > 0)
                    {
                        if (notificationShopItemDelegate != null)
                        {
                            notificationShopItemDelegate();
                        }
                    }
                }
            }
        }
    }

    public static Action newsDispDelegate = null;
    private static SSvNewsDisplay _newsDisp = null;

    public static SSvNewsDisplay newsDisp
    {
        get { return _newsDisp; }
        set
        {
            if (_newsDisp != value)
            {
                _newsDisp = value;
                if (_newsDisp != null)
                {
                    // Listeners run only when the display info has a non-empty url.
                    if (!string.IsNullOrEmpty(_newsDisp.url))
                    {
                        if (newsDispDelegate != null)
                        {
                            newsDispDelegate();
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// イベントのメニュー情報
    /// </summary>
    public static Action updateMenuInfo;
    /// <summary>
    /// This starts as an empty instance, so menuInfo is never null until someone assigns null.
    /// </summary>
    private static SSvMenuInfo _menuInfo = new SSvMenuInfo();
    public static SSvMenuInfo menuInfo
    {
        get { return _menuInfo; }
        set
        {
            if (_menuInfo != value)
            {
                _menuInfo = value;
                if (updateMenuInfo != null)
                {
                    updateMenuInfo();
                }
            }
        }
    }


    private static SSvNationRecommend _nationRecommend = new SSvNationRecommend();
    private static DateTime _nationRecommendSetTime;
    public static SSvNationRecommend nationRecommend
    {
        get { return _nationRecommend; }
        // No equality check: every assignment, including null or the same object, restamps the
        // time with the local DateTime.Now. Until the first set, nationRecommendSetTime is
        // default(DateTime).
        set
        {
            _nationRecommend = value;
            _nationRecommendSetTime = DateTime.Now;
        }
    }
    public static DateTime nationRecommendSetTime
    {
        get { return _nationRecommendSetTime; }
    }

    public static Action updateLoginBonus;
    private static bool _isLoginBonus;
    public static bool isLoginBonus
    {
        get { return _isLoginBonus; }
        set
        {
            // updateLoginBonus fires only on a change from false to true. Setting false, or true
            // twice, notifies no one.
            if (_isLoginBonus != value)
            {
                _isLoginBonus = value;
                if (_isLoginBonus && updateLoginBonus != null)
                {
                    updateLoginBonus();
                }
            }
        }
    }

    public static Action updatePassiveEvent;
    private static SSvTownPassiveEventInfo _passiveEvent;
    private static bool _isPassiveEvent;
    public static SSvTownPassiveEventInfo passiveEvent
    {
        get { return _passiveEvent; }
        set
        {
            if (_passiveEvent != value)
            {
                _passiveEvent = value;
                // isPassiveEvent is reset to false first, so null or a non-raid event leaves it
                // false. The callback runs only when is_raid_event is non-zero. isPassiveEvent can
                // also be set directly, apart from passiveEvent.
                isPassiveEvent = false;
                if (_passiveEvent != null)
                {
                    isPassiveEvent = (_passiveEvent.is_raid_event != 0);
                    if (isPassiveEvent && updatePassiveEvent != null)
                    {
                        updatePassiveEvent();
                    }
                }
            }
        }
    }
    public static bool isPassiveEvent
    {
        get { return _isPassiveEvent; }
        set { _isPassiveEvent = value; }
    }
    public static SSvSkit passiveEventSkit
    {
        // Returns null when no passive event is stored.
        get { return (passiveEvent != null) ? passiveEvent.skit : null; }
    }

    public static Action updateEpilogue;
    private static SSvEpilogue[] _epilogue;

    public static SSvEpilogue[] epilogue
    {
        get { return _epilogue; }
        set
        {
            if (_epilogue != value)
            {
                _epilogue = value;
                // Fires only for a non-empty epilogue array; null or empty arrays are stored
                // silently.
                if (_epilogue != null && _epilogue.Length > 0)
                {
                    if (updateEpilogue != null)
                    {
                        updateEpilogue();
                    }
                }
            }
        }
    }


    /// <summary>
    /// キャラコーリング（ボイス）更新通知のデリゲート
    /// </summary>
    public static Action updateCall;
    private static SSvCalling _call;
    public static SSvCalling call
    {
        get { return _call; }
        set
        {
            // Null values and values with chara_id 0 are ignored entirely, so the previous call is
            // kept and cannot be cleared through this setter.
            if (value != null)
            {
                if (_call != value && value.chara_id != 0)
                {
                    _call = value;
                    if (updateCall != null)
                    {
                        updateCall();
                    }
                }
            }
        }
    }



    /// <summary>
    /// Plain field: assignments notify no one.
    /// </summary>
    public static SSvSocialPrizeCount prizeCount;
}

/*
 * Holds the state of a card synthesis screen: one chosen base card, a capped set of material card
 * ids per card kind, a current kind/mode/source triple, and cached card lists for the deck and the
 * present box. Server list responses are loaded both into the base browser model and into the
 * per-source CardInfo cache, and Initialize(SynthFrom) switches sources by saving the outgoing
 * lists before loading the incoming ones. Callers pick a base card with SetBaseCard, add materials
 * with SetAddCard, preview the result with CalcEnhanceExp or CalcAcquireRate, then call
 * ExecEnhance or ExecAcquire. The response handlers write the changed base card back, remove
 * consumed materials and clear the material lists.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// The inherited msList, pilotList and supportList hold the lists of whichever source is loaded
/// now; this class adds base card, material and source tracking on top of them.
/// </summary>
public class SynthesisDataModel : CardBrowserDataModel
{
    /// <summary>
    /// Snapshot of one source's card lists, slot limits and unit list, kept in cardDic so that
    /// switching between deck and present box can restore it. Its edit methods change the stored
    /// arrays in place and find cards by uid.
    /// </summary>
    public class CardInfo
    {
        public SSvMobileSuit[] msList;
        public SSvPilot[] plList;
        public SSvSupporter[] spList;
        public int msNum;
        public int plNum;
        public int spNum;
        public SSvUnit[] unitList;

        /// <summary>
        /// Full constructor used by Initialize the first time a source is loaded.
        /// </summary>
        public CardInfo(SSvMobileSuit[] ms_list, SSvPilot[] pl_list, SSvSupporter[] sp_list, int ms_num, int pl_num, int sp_num, SSvUnit[] unit_list)
        {
            msList = ms_list;
            plList = pl_list;
            spList = sp_list;
            msNum = ms_num;
            plNum = pl_num;
            spNum = sp_num;
            unitList = unit_list;
        }

        /// <summary>
        /// The single-list constructors leave the other two lists and the unit list null and their
        /// counts at 0; every edit method returns early on a null list, so edits for the missing
        /// kinds do nothing.
        /// </summary>
        public CardInfo(SSvMobileSuit[] ms_list, int ms_num)
        {
            msList = ms_list;
            msNum = ms_num;
        }

        public CardInfo(SSvPilot[] pl_list, int pl_num)
        {
            plList = pl_list;
            plNum = pl_num;
        }

        public CardInfo(SSvSupporter[] sp_list, int sp_num)
        {
            spList = sp_list;
            spNum = sp_num;
        }

        /// <summary>
        /// Replaces the four list references but keeps the stored counts; Initialize(SynthFrom)
        /// calls it to save the outgoing source's lists.
        /// </summary>
        public void Update(SSvMobileSuit[] ms_list, SSvPilot[] pl_list, SSvSupporter[] sp_list, SSvUnit[] unit_list)
        {
            msList = ms_list;
            plList = pl_list;
            spList = sp_list;
            unitList = unit_list;
        }

        /// <summary>
        /// Replaces the first non-null slot whose uid equals ms.uid; does nothing on null input, a
        /// null list or no match. Example: for [A uid 5, null, B uid 7], a new card with uid 7 goes
        /// into slot 2 and A is untouched.
        /// </summary>
        public void UpdateMS(SSvMobileSuit ms)
        {
            if (ms == null) return;
            if (msList == null) return;

            for (int idx = 0; idx < msList.Length; idx++)
            {
                if (msList[idx] == null) continue;
                if (msList[idx].uid != ms.uid) continue;
                msList[idx] = ms;
                break;
            }
        }

        /// <summary>
        /// Same uid match and replace as UpdateMS, for pilots.
        /// </summary>
        public void UpdatePL(SSvPilot pl)
        {
            if (pl == null) return;
            if (plList == null) return;

            for (int idx = 0; idx < plList.Length; idx++)
            {
                if (plList[idx] == null) continue;
                if (plList[idx].uid != pl.uid) continue;
                plList[idx] = pl;
                break;
            }
        }

        /// <summary>
        /// Same uid match and replace as UpdateMS, for supporters.
        /// </summary>
        public void UpdateSP(SSvSupporter sp)
        {
            if (sp == null) return;
            if (spList == null) return;

            for (int idx = 0; idx < spList.Length; idx++)
            {
                if (spList[idx] == null) continue;
                if (spList[idx].uid != sp.uid) continue;
                spList[idx] = sp;
                break;
            }
        }

        /// <summary>
        /// Changes lock and view state on the stored card object itself instead of putting in a new
        /// object, so every other reference to that object sees the new values too.
        /// </summary>
        public void UpdateMS(long uniq_id, int lock_flag, int view_state)
        {
            if (msList == null) return;

            for (int idx = 0; idx < msList.Length; idx++)
            {
                if (msList[idx] == null) continue;
                if (msList[idx].uid != uniq_id) continue;
                msList[idx].view_state = view_state;
                msList[idx].is_lock = lock_flag;
                break;
            }
        }

        public void UpdatePL(long uniq_id, int lock_flag, int view_state)
        {
            if (plList == null) return;

            for (int idx = 0; idx < plList.Length; idx++)
            {
                if (plList[idx] == null) continue;
                if (plList[idx].uid != uniq_id) continue;
                plList[idx].view_state = view_state;
                plList[idx].is_lock = lock_flag;
                break;
            }
        }

        public void UpdateSP(long uniq_id, int lock_flag, int view_state)
        {
            if (spList == null) return;

            for (int idx = 0; idx < spList.Length; idx++)
            {
                if (spList[idx] == null) continue;
                if (spList[idx].uid != uniq_id) continue;
                spList[idx].view_state = view_state;
                spList[idx].is_lock = lock_flag;
                break;
            }
        }

        /// <summary>
        /// Matches on swap_uid, not on the new card's uid, so the slot that held the old base card
        /// receives a card with a different uid; the synthesis handlers use this when the returned
        /// base card's uid differs from the one sent.
        /// </summary>
        public void SwapMS(long swap_uid, SSvMobileSuit ms)
        {
            if (ms == null) return;
            if (msList == null) return;

            for (int idx = 0; idx < msList.Length; idx++)
            {
                if (msList[idx] == null) continue;
                if (msList[idx].uid != swap_uid) continue;
                msList[idx] = ms;
                break;
            }
        }

        public void SwapPL(long swap_uid, SSvPilot pl)
        {
            if (pl == null) return;
            if (plList == null) return;

            for (int idx = 0; idx < plList.Length; idx++)
            {
                if (plList[idx] == null) continue;
                if (plList[idx].uid != swap_uid) continue;
                plList[idx] = pl;
                break;
            }
        }

        public void SwapSP(long swap_uid, SSvSupporter sp)
        {
            if (sp == null) return;
            if (spList == null) return;

            for (int idx = 0; idx < spList.Length; idx++)
            {
                if (spList[idx] == null) continue;
                if (spList[idx].uid != swap_uid) continue;
                spList[idx] = sp;
                break;
            }
        }

        /// <summary>
        /// Sets the matching slot to null instead of shrinking the array, so the length stays the
        /// same and each loop over these arrays skips null slots.
        /// </summary>
        public void DeleteMS(long uniq_id)
        {
            if (msList == null) return;

            for (int idx = 0; idx < msList.Length; idx++)
            {
                if (msList[idx] == null) continue;
                if (msList[idx].uid != uniq_id) continue;
                msList[idx] = null;
                break;
            }
        }

        public void DeletePL(long uniq_id)
        {
            if (plList == null) return;

            for (int idx = 0; idx < plList.Length; idx++)
            {
                if (plList[idx] == null) continue;
                if (plList[idx].uid != uniq_id) continue;
                plList[idx] = null;
                break;
            }
        }

        public void DeleteSP(long uniq_id)
        {
            if (spList == null) return;

            for (int idx = 0; idx < spList.Length; idx++)
            {
                if (spList[idx] == null) continue;
                if (spList[idx].uid != uniq_id) continue;
                spList[idx] = null;
                break;
            }
        }
    }

    /// <summary>
    /// None (-1) marks that no base card is chosen; MS, PL and SP follow as 0, 1 and 2.
    /// </summary>
    public enum SynthType : int
    {
        None = -1,
        MS,
        PL,
        SP
    }

    /// <summary>
    /// SynthModeNum counts the modes and is not a mode itself.
    /// </summary>
    public enum SynthMode : int
    {
        Enhance = 0,
        Acquire,
        SynthModeNum
    }

    /// <summary>
    /// Max counts the sources and is not a source itself.
    /// </summary>
    public enum SynthFrom : int
    {
        Deck = 0,
        Presentbox,
        Max
    }

    /// <summary>
    /// Cap on materials in Enhance mode: mobile suits alone, and pilots plus supporters together,
    /// may each hold at most this many ids.
    /// </summary>
    public static readonly int MaxSynthesisCount = 10;

    /// <summary>
    /// Slot limit of the card kind selected in NowMode.Item1, taken from the limits set by the last
    /// Initialize; 0 when the kind is None.
    /// </summary>
    public int MaxNum
    {
        get
        {
            switch (NowMode.Item1)
            {
                case SynthType.MS: return MaxMSNum;
                case SynthType.PL: return MaxPilotNum;
                case SynthType.SP: return MaxSupportNum;
                default: return 0;
            }
        }
    }

    /// <summary>
    /// Unit list of the loaded source; the present box load passes null, so GetUnit returns null
    /// there.
    /// </summary>
    private SSvUnit[] unitList;
    /// <summary>
    /// Holds an SSvMobileSuit, SSvPilot or SSvSupporter matching baseCardType; the casts in the
    /// Calc and Exec methods rely on that match.
    /// </summary>
    private object baseCard;
    /// <summary>
    /// Source that was current when the base card was chosen; IsEqualBaseCard compares it with a
    /// card view's source.
    /// </summary>
    private SynthFrom baseCardFrom;
    private int baseCardId = -1;
    private SynthType baseCardType = SynthType.None;
    /// <summary>
    /// Index into the base mobile suit's skl array that ExecEnhanceMS grows; -1 means none chosen.
    /// </summary>
    private int targetSkill = -1;
    /// <summary>
    /// Gets the MS, PL and SP keys in the constructor and never a None key, so indexing it with
    /// None throws.
    /// </summary>
    private Dictionary<SynthType, List<int>> addCardLists = new Dictionary<SynthType, List<int>>();
    /// <summary>
    /// Item1 is the card kind, Item2 the mode and Item3 the source; it starts as mobile suit,
    /// Enhance, Deck.
    /// </summary>
    private Tuple<SynthType, SynthMode, SynthFrom> nowMode = new Tuple<SynthType, SynthMode, SynthFrom>(SynthType.MS, SynthMode.Enhance, SynthFrom.Deck);
    /// <summary>
    /// Stays 99 when the player's nation data is not found; GetRaceColor substitutes it for race
    /// value 98.
    /// </summary>
    private int nationColor = 99;
    /// <summary>
    /// One CardInfo per source, added on first load; the present box handlers write base card
    /// changes into the Deck entry.
    /// </summary>
    private Dictionary<SynthFrom, CardInfo> cardDic = new Dictionary<SynthFrom, CardInfo>();

    public int BaseCardId { get { return baseCardId; } }
    public SynthType BaseCardType { get { return baseCardType; } }
    public object BaseCard { get { return baseCard; } }
    public SynthFrom BaseCardFrom { get { return baseCardFrom; } }
    public int TargetSkill { get { return targetSkill; } }
    public Dictionary<SynthFrom, CardInfo> CardDic { get { return cardDic; } }


    /// <summary>
    /// Total across the three kinds; each count indexes addCardLists, so it needs the constructor
    /// to have added the keys.
    /// </summary>
    public int AddCardCount { get { return AddMsCardCount + AddPilotCardCount + AddSupportCardCount; } }
    public int AddMsCardCount { get { return addCardLists[SynthType.MS].Count; } }
    public int AddPilotCardCount { get { return addCardLists[SynthType.PL].Count; } }
    public int AddSupportCardCount { get { return addCardLists[SynthType.SP].Count; } }

    public Tuple<SynthType, SynthMode, SynthFrom> NowMode { get { return nowMode; } }

    /// <summary>
    /// Builds a new list of (kind, id) pairs on each read; changing the returned list does not
    /// change the model.
    /// </summary>
    public List<Tuple<SynthType, int>> AddCardList
    {
        get
        {
            List<Tuple<SynthType, int>> list = new List<Tuple<SynthType, int>>();

            foreach (KeyValuePair<SynthType, List<int>> pair in addCardLists)
            {
                foreach (int v in pair.Value)
                {
                    list.Add(new Tuple<SynthType, int>(pair.Key, v));
                }
            }

            return list;
        }
    }

    /// <summary>
    /// Returns the internal list itself, so items added through it skip the limit and duplicate
    /// checks in SetAddCard.
    /// </summary>
    public List<int> AddMsCard
    {
        get
        {
            return addCardLists[SynthType.MS];
        }
    }
    public List<int> AddPilotCard
    {
        get
        {
            return addCardLists[SynthType.PL];
        }
    }
    public List<int> AddSupportCard
    {
        get
        {
            return addCardLists[SynthType.SP];
        }
    }

    /// <summary>
    /// True only when a card object, a non-negative id and a kind other than None are all set.
    /// </summary>
    public bool IsBaseCard
    {
        get
        {
            if (baseCard == null) return false;
            if (baseCardId == -1) return false;
            if (baseCardType == SynthType.None) return false;

            return true;
        }
    }

    /// <summary>
    /// Enhance has captions for all three kinds; Acquire only for mobile suit and supporter, with
    /// [ITEM_01] replaced by the localized kind name. Any other combination returns an empty
    /// string.
    /// </summary>
    public string FmtBaseCaption
    {
        get
        {
            switch (NowMode.Item2)
            {
                case SynthMode.Enhance:
                    switch (NowMode.Item1)
                    {
                        case SynthType.MS: return Localization.Localize("SYNTHESIS_SKILL_UP_MS");
                        case SynthType.SP: return Localization.Localize("SYNTHESIS_LEVEL_UP_SUPPORTER");
                        case SynthType.PL: return Localization.Localize("SYNTHESIS_SKILL_UP_PILOT");
                    }
                    break;
                case SynthMode.Acquire:
                    switch (NowMode.Item1)
                    {
                        case SynthType.MS: return Localization.Localize("SYNTHESIS_SKILL_GET").Replace("[ITEM_01]", Localization.Localize("OTHER_MS"));
                        case SynthType.SP: return Localization.Localize("SYNTHESIS_SKILL_GET").Replace("[ITEM_01]", Localization.Localize("OTHER_CAPTAIN"));
                    }
                    break;
            }
            return String.Empty;
        }
    }

    /// <summary>
    /// This and the following Fmt properties look up their key on every read; nothing is cached.
    /// </summary>
    public string FmtMaterialExp
    {
        get { return Localization.Localize("SYNTHESIS_ACQUISITION_EXP"); }
    }

    public string FmtMaterialSkillExp
    {
        get { return Localization.Localize("SYNTHESIS_ACQUISITION_SKILL_EXP"); }
    }

    public string FmtEnhanceConfirm
    {
        get { return Localization.Localize("SYNTHESIS_SKILL_ENHANCE_CONFIRM"); }
    }

    public string FmtEnhanceCount
    {
        get { return Localization.Localize("SYNTHESIS_ADD_COUNT"); }
    }

    public string FmtAcquireConfirm
    {
        get { return Localization.Localize("SYNTHESIS_SKILL_ACQUIRE_CONFIRM"); }
    }

    public string FmtPaymentConfirm
    {
        get { return Localization.Localize("SYNTHESIS_PAYMENT_CONFIRM"); }
    }

    public string FmtEnhanceSkillResult
    {
        get { return Localization.Localize("SYNTHESIS_GET_SKILL_EXP"); }
    }

    public string FmtEnhanceSkillResultLevelUp
    {
        get { return Localization.Localize("SYNTHESIS_SKILL_LV_UP"); }
    }

    public string FmtEnhanceResult
    {
        get { return Localization.Localize("SYNTHESIS_GET_EXP"); }
    }

    public string FmtEnhanceResultLevelUp
    {
        get { return Localization.Localize("SYNTHESIS_LV_UP"); }
    }

    public string FmtEnhanceResultAwakeValue
    {
        get { return Localization.Localize("SYNTHESIS_ROUSE_VALUE"); }
    }

    public string FmtEnhanceSkillResultAwaken
    {
        get { return Localization.Localize("SYNTHESIS_ROUSE_SKILL"); }
    }

    public string FmtEnhanceResultAwaken
    {
        get { return Localization.Localize("SYNTHESIS_AWAKE_MSG"); }
    }

    public string FmtEnhanceResultStar
    {
        get { return Localization.Localize("SYNTHESIS_STAR_PORTING"); }
    }

    public string FmtAcquireResultSuccess
    {
        get { return Localization.Localize("SYNTHESIS_MOBILESUIT_SKILL_LEARN_SUCCESS"); }
    }

    public string FmtAcquireResultFailure
    {
        get { return Localization.Localize("SYNTHESIS_MOBILESUIT_SKILL_LEARN_FAILURE"); }
    }

    public string FmtAcquireCaution
    {
        get { return Localization.Localize("SYNTHESIS_CAUTION_ACQUIRE_SKILL_LEVEL"); }
    }

    /// <summary>
    /// Loads the deck response as the first source, so cardDic holds a Deck entry once construction
    /// ends; the present box branches of the Exec handlers index that entry directly.
    /// </summary>
    public SynthesisDataModel(MixListViewResponse response)
    {
        Initialize(response.monster_list, response.pilot_list, response.supporter_list,
                   response.monster_max, response.pilot_max, response.supporter_max,
                   response.unit_list, SynthFrom.Deck);
        // Writes the response's resource into the shared PlayerContext.
        PlayerContext.resource = response.resource;
        SSvNationBaseData nationData = DataContext.GetNationBaseData(PlayerContext.nationID);
        // Without nation data nationColor keeps its default.
        if (nationData != null)
        {
            nationColor = nationData.color;
        }
        // The material lists are created after Initialize; AddCardCount, SetAddCard and the Calc
        // methods all index them, so none of those may run before this point.
        addCardLists.Add(SynthType.MS, new List<int>(MaxSynthesisCount));
        addCardLists.Add(SynthType.PL, new List<int>(MaxSynthesisCount));
        addCardLists.Add(SynthType.SP, new List<int>(MaxSynthesisCount));
    }

    /// <summary>
    /// Loads all three lists, slot limits and the unit list for one source and makes it the current
    /// source.
    /// </summary>
    public void Initialize(SSvMobileSuit[] ms_list, SSvPilot[] pl_list, SSvSupporter[] sp_list,
                           int ms_num, int pl_num, int sp_num, SSvUnit[] unit_list, SynthFrom from)
    {
        // Only the first call for a source stores a CardInfo; later calls leave the stored entry,
        // including its counts, unchanged and only reload the base lists and this object's limits.
        if (!cardDic.ContainsKey(from))
        {
            cardDic.Add(from, new CardInfo(ms_list, pl_list, sp_list, ms_num, pl_num, sp_num, unit_list));
        }

        base.Initialize(ms_list, pl_list, sp_list);
        MaxMSNum = ms_num;
        MaxPilotNum = pl_num;
        MaxSupportNum = sp_num;
        unitList = unit_list;
        // Records the loaded source so that later switches and Exec handlers know which lists are
        // active.
        NowMode.Item3 = from;
    }

    /// <summary>
    /// This and the next two overloads reload one kind only: they replace that list in the source's
    /// cached entry if one exists, then in the base model; counts, unit list and current source
    /// stay the same.
    /// </summary>
    public void Initialize(SSvMobileSuit[] ms_list, SynthFrom from)
    {
        if (cardDic.ContainsKey(from))
        {
            cardDic[from].msList = ms_list;
        }

        base.Initialize(ms_list);
    }

    public void Initialize(SSvPilot[] pl_list, SynthFrom from)
    {
        if (cardDic.ContainsKey(from))
        {
            cardDic[from].plList = pl_list;
        }
        
        base.Initialize(pl_list);
    }

    public void Initialize(SSvSupporter[] sp_list, SynthFrom from)
    {
        if (cardDic.ContainsKey(from))
        {
            cardDic[from].spList = sp_list;
        }

        base.Initialize(sp_list);
    }

    /// <summary>
    /// Switches the active lists to another cached source; returns false and changes nothing when
    /// that source was never loaded.
    /// </summary>
    public bool Initialize(SynthFrom from)
    {
        if (!cardDic.ContainsKey(from)) return false;

        // 切り替え直前情報を更新
        if (cardDic.ContainsKey(NowMode.Item3))
        {
            cardDic[NowMode.Item3].Update(msList, pilotList, supportList, unitList);
        }

        // Because the Update above has already saved the outgoing lists, edits made while the
        // other source was active stay in that source's entry.
        CardInfo cardInfo = cardDic[from];
        base.Initialize(cardInfo.msList, cardInfo.plList, cardInfo.spList);
        MaxMSNum = cardInfo.msNum;
        MaxPilotNum = cardInfo.plNum;
        MaxSupportNum = cardInfo.spNum;
        unitList = cardInfo.unitList;
        // Must be set after the save above, since that save uses the old value of Item3 to find
        // the outgoing entry.
        NowMode.Item3 = from;

        return true;
    }

    /// <summary>
    /// Replaces only this object's reference; the cached CardInfo unit list is not changed here.
    /// </summary>
    public void UpdateUnitList(SSvUnit[] unitList)
    {
        this.unitList = unitList;
    }

    /// <summary>
    /// Returns null for a null list or an index outside 0 to Length - 1.
    /// </summary>
    public SSvUnit GetUnit(int idx)
    {
        if (unitList != null && 0 <= idx && idx < unitList.Length)
        {
            return unitList[idx];
        }
        return null;
    }

    /// <summary>
    /// Unknown kinds, including None, get "---".
    /// </summary>
    public string GetSynthTypeLabel(SynthType type)
    {
        switch (type)
        {
            case SynthType.MS: return Localization.Localize("OTHER_MS");
            case SynthType.PL: return Localization.Localize("OTHER_PILOT");
            case SynthType.SP: return Localization.Localize("OTHER_SUPPORT");
        }
        return "---";
    }

    /// <summary>
    /// Unknown modes, including SynthModeNum, get "---".
    /// </summary>
    public string GetSynthModeLabel(SynthMode mode)
    {
        switch (mode)
        {
            case SynthMode.Enhance: return Localization.Localize("SYNTHESIS_SKILL_ENHANCE");
            case SynthMode.Acquire: return Localization.Localize("SYNTHESIS_SKILL_ACQUIRE");
        }
        return "---";
    }

    /// <summary>
    /// Choosing the same id and kind again does nothing, so selected materials survive; any change
    /// clears all three material lists, since they were picked for the previous base. The target
    /// skill is not reset here.
    /// </summary>
    public void SetBaseCard(int cardId, SynthType type, object card)
    {
        if (baseCardId != cardId || baseCardType != type)
        {
            baseCard = card;
            // Any negative id becomes -1, the value IsBaseCard treats as no base card.
            baseCardId = cardId < 0 ? -1 : cardId;
            baseCardType = type;
            baseCardFrom = NowMode.Item3;
            addCardLists[SynthType.MS].Clear();
            addCardLists[SynthType.PL].Clear();
            addCardLists[SynthType.SP].Clear();
        }
    }

    /// <summary>
    /// SetTargetSkill must run first: it only writes while baseCardId is not -1, so after
    /// SetBaseCard(-1, ...) the reset would be ignored.
    /// </summary>
    public void ClearBaseCard()
    {
        SetTargetSkill(-1);
        SetBaseCard(-1, SynthType.None, null);
    }

    /// <summary>
    /// Replaces the card object while keeping id, kind, source and materials.
    /// </summary>
    public void UpdateBaseCard(object card)
    {
        baseCard = card;
    }

    /// <summary>
    /// type must match the real type of baseCard or the cast throws; a null base card or a
    /// different uid leaves it unchanged.
    /// </summary>
    public void UpdateBaseCard(SynthType type, long uid, int is_lock, int state)
    {
        switch (type)
        {
            case SynthType.MS:
                SSvMobileSuit ms = (SSvMobileSuit)baseCard;
                if (ms == null) return;
                if (ms.uid != uid) return;
                ms.is_lock = is_lock;
                ms.view_state = state;
                break;
            case SynthType.PL:
                SSvPilot pl = (SSvPilot)baseCard;
                if (pl == null) return;
                if (pl.uid != uid) return;
                pl.is_lock = is_lock;
                pl.view_state = state;
                break;
            case SynthType.SP:
                SSvSupporter sp = (SSvSupporter)baseCard;
                if (sp == null) return;
                if (sp.uid != uid) return;
                sp.is_lock = is_lock;
                sp.view_state = state;
                break;
        }
    }

    /// <summary>
    /// Ignored when no base card id is set.
    /// </summary>
    public void SetTargetSkill(int idx)
    {
        if (baseCardId != -1)
        {
            targetSkill = idx;
        }
    }

    /// <summary>
    /// Returns -1 when idx is past the end; a negative idx is not checked and the list indexer
    /// throws.
    /// </summary>
    public int GetAddCard(SynthType type, int idx)
    {
        return idx < addCardLists[type].Count ? addCardLists[type][idx] : -1;
    }

    /// <summary>
    /// type must be MS, PL or SP, because addCardLists has no None key.
    /// </summary>
    public bool IsAddCard(SynthType type, int cardId)
    {
        return !(addCardLists[type].IndexOf(cardId) == -1);
    }

    public bool IsAddCard()
    {
        return AddCardCount > 0;
    }

    /// <summary>
    /// Returns true when the id is already present (nothing changes) or was added, false when the
    /// limit is reached. In Enhance, mobile suits have their own cap of MaxSynthesisCount while
    /// pilots and supporters share one; in Acquire the kind's list is replaced by this single id.
    /// </summary>
    public bool SetAddCard(SynthType type, int cardId)
    {
        if (IsAddCard(type, cardId)) return true;

        // The mode comes from nowMode, while the limit applied depends on the type argument, not
        // on NowMode.Item1.
        switch (nowMode.Item2)
        {
            case SynthMode.Enhance:
                switch (type)
                {
                    case SynthType.MS:
                        if (addCardLists[type].Count < MaxSynthesisCount)
                        {
                            addCardLists[type].Add(cardId);
                            return true;
                        }
                        break;
                    case SynthType.PL:
                        // Shared cap example: with 4 supporters, pilots may be added while their
                        // count is below 6, so at most 6 pilots fit, 10 in total.
                        if (addCardLists[type].Count < (MaxSynthesisCount - addCardLists[SynthType.SP].Count))
                        {
                            addCardLists[type].Add(cardId);
                            return true;
                        }
                        break;
                    case SynthType.SP:
                        if (addCardLists[type].Count < (MaxSynthesisCount - addCardLists[SynthType.PL].Count))
                        {
                            addCardLists[type].Add(cardId);
                            return true;
                        }
                        break;
                }
                break;
            // Acquire uses one material, so any earlier id of this kind is dropped and the call
            // always succeeds.
            case SynthMode.Acquire:
                addCardLists[type].Clear();
                addCardLists[type].Add(cardId);
                return true;
        }
        return false;
    }

    /// <summary>
    /// None is rejected before indexing; removing an id that is not present does nothing.
    /// </summary>
    public void ResetAddCard(SynthType type, int cardId)
    {
        if (type == SynthType.None) return;
        addCardLists[type].Remove(cardId);
    }

    public void ClearAddCard()
    {
        addCardLists[SynthType.MS].Clear();
        addCardLists[SynthType.PL].Clear();
        addCardLists[SynthType.SP].Clear();
    }

    /// <summary>
    /// Looks up the learn-rate table by grow type, then the sheet by rarity, then the cell by skill
    /// level, and returns the cell's rate and cp_rate.
    /// </summary>
    public Tuple<int, int> CalcAcquireRate(int rarity, int growType, int sklLv)
    {
        // Default of (100, 100) is returned whenever any of the three lookups finds nothing.
        Tuple<int, int> rate = new Tuple<int, int>(100, 100);

        SSvSkillLearnRateBaseData data = Array.Find(DataContext.SkillLearnRateBaseData, delegate(SSvSkillLearnRateBaseData t)
        {
            return t.growtype == growType;
        });
        if (data != null)
        {
            SSvSkillLearnRateBaseDataSheet sheet = Array.Find(data.array, delegate (SSvSkillLearnRateBaseDataSheet t)
            {
                return t.add_rarity == rarity;
            });
            if (sheet != null)
            {
                SSvSkillLearnRateBaseDataCell cell = Array.Find(sheet.array, delegate(SSvSkillLearnRateBaseDataCell t)
                {
                    return t.add_def_skilllv == sklLv;
                });
                if (cell != null)
                {
                    // Item1 takes the cell's rate and Item2 its cp_rate.
                    rate.Item1 = cell.rate;
                    rate.Item2 = cell.cp_rate;
                }
            }
        }

        return rate;
    }

    /// <summary>
    /// Picks the calculation by the base card's kind; 0 when no kind is set.
    /// </summary>
    public int CalcEnhanceExp()
    {
        switch (baseCardType)
        {
            case SynthType.MS: return CalcEnhanceMSExp();
            case SynthType.SP: return CalcEnhanceSupportExp();
            case SynthType.PL: return CalcEnhancePilotExp();
            default: return 0;
        }
    }

    /// <summary>
    /// Builds skill data from the card plus the name and rarity of its master data; null when the
    /// card or its master data is missing.
    /// </summary>
    public SkillAdapter.ISkillData GetSkillData(SSvMobileSuit ms)
    {
        if (ms == null) return null;

        SkillAdapter.ISkillData data = null;

        SSvMobileSuitBaseData msBase = DataContext.GetMobileSuitBaseData(ms.mid);
        if (msBase != null)
        {
            data = SkillAdapter.SkillData(ms, msBase.name, msBase.rarity);
        }

        return data;
    }

    /// <summary>
    /// Same as the mobile suit overload, with master data found by pid.
    /// </summary>
    public SkillAdapter.ISkillData GetSkillData(SSvPilot pl)
    {
        if (pl == null) return null;

        SkillAdapter.ISkillData data = null;

        SSvPilotBaseData plBase = DataContext.GetPilotBaseData(pl.pid);
        if (plBase != null)
        {
            data = SkillAdapter.SkillData(pl, plBase.name, plBase.rarity);
        }

        return data;
    }

    /// <summary>
    /// Same as the mobile suit overload, with master data found by sid.
    /// </summary>
    public SkillAdapter.ISkillData GetSkillData(SSvSupporter sp)
    {
        if (sp == null) return null;

        SkillAdapter.ISkillData data = null;

        SSvSupporterBaseData spBase = DataContext.GetSupporterBaseData(sp.sid);
        if (spBase != null)
        {
            data = SkillAdapter.SkillData(sp, spBase.name, spBase.rarity);
        }

        return data;
    }

    /// <summary>
    /// Resolves the card id through GetMS, GetPL or GetSP and forwards to the matching overload;
    /// None or an unresolved id gives null.
    /// </summary>
    public SkillAdapter.ISkillData GetSkillData(int cardId, SynthType type)
    {
        SkillAdapter.ISkillData data = null;

        switch (type)
        {
            case SynthType.MS:
                {
                    SSvMobileSuit ms = GetMS(cardId);
                    data = GetSkillData(ms);
                }
                break;
            case SynthType.PL:
                {
                    SSvPilot pl = GetPL(cardId);
                    data = GetSkillData(pl);
                }
                break;
            case SynthType.SP:
                {
                    SSvSupporter sp = GetSP(cardId);
                    data = GetSkillData(sp);
                }
                break;
        }

        return data;
    }

    /// <summary>
    /// Casts baseCard according to baseCardType, so the two must agree; None gives null.
    /// </summary>
    public SkillAdapter.ISkillData GetBaseSkillData()
    {
        SkillAdapter.ISkillData data = null;

        switch (baseCardType)
        {
            case SynthType.MS:
                {
                    SSvMobileSuit ms = (SSvMobileSuit)baseCard;
                    data = GetSkillData(ms);
                }
                break;
            case SynthType.PL:
                {
                    SSvPilot pl = (SSvPilot)baseCard;
                    data = GetSkillData(pl);
                }
                break;
            case SynthType.SP:
                {
                    SSvSupporter sp = (SSvSupporter)baseCard;
                    data = GetSkillData(sp);
                }
                break;
        }

        return data;
    }

    /// <summary>
    /// Result callback shared by the three enhance operations; on failure it still runs, with
    /// nulls, zeros and false for the result values.
    /// </summary>
    public delegate void ExecEnhanceDelegate(bool isSuccess, SSvResourceInfo resource, int addExp, int awakeNum, bool isAwaken, SSvSkillLevelInfo newSkillInfo, SSvSkillLevelInfo oldSkillInfo,
                                             int nowSkillTotal, int nowAwake, bool isStar, string awakeMsg, SkillAdapter.ISkillData skillData);

    /// <summary>
    /// Returns false without any request when no base kind is set; otherwise returns what the
    /// kind's Exec method returns, which is false when a material cannot be resolved.
    /// </summary>
    public bool ExecEnhance(int priceType, ExecEnhanceDelegate del = null)
    {
        switch (BaseCardType)
        {
            case SynthType.MS: return ExecEnhanceMS(priceType, del);
            case SynthType.PL: return ExecEnhancePilot(priceType, del);
            case SynthType.SP: return ExecEnhanceSupport(priceType, del);
        }
        return false;
    }

    public delegate void ExecAcquireDelegate(bool isSuccess, SSvResourceInfo resource, bool isAcquire);

    /// <summary>
    /// Only mobile suits can acquire skills; any other base kind returns false without a request.
    /// </summary>
    public bool ExecAcquire(int priceType, ExecAcquireDelegate del = null)
    {
        switch (BaseCardType)
        {
            case SynthType.MS: return ExecAcquireMS(priceType, del);
        }
        return false;
    }

    /// <summary>
    /// Requests the deck list and reloads it as the Deck source, which also makes Deck current; del
    /// receives the request's success flag even when the response is not the expected type.
    /// </summary>
    public bool GetDeckList(Action<bool> del = null)
    {
        return Request(MixListViewRequest.Create(),
            (success, response) =>
            {
                if (success)
                {
                    MixListViewResponse mlvr = response as MixListViewResponse;
                    if (mlvr != null)
                    {
                        Initialize(mlvr.monster_list, mlvr.pilot_list, mlvr.supporter_list,
                                   mlvr.monster_max, mlvr.pilot_max, mlvr.supporter_max,
                                   mlvr.unit_list, SynthFrom.Deck);
                        PlayerContext.resource = mlvr.resource;
                    }
                }
                if (del != null) del(success);
            },
            true);
    }

    /// <summary>
    /// The present box response carries no unit list, so null is stored, and unlike the deck load
    /// the player resource is not updated.
    /// </summary>
    public bool GetPresentboxList(Action<bool> del = null)
    {
        return Request(MixListPresentViewRequest.Create(),
            (success, response) =>
            {
                if (success)
                {
                    MixListPresentViewResponse mlpvr = response as MixListPresentViewResponse;
                    if (mlpvr != null)
                    {
                        Initialize(mlpvr.monster_list, mlpvr.pilot_list, mlpvr.supporter_list, 
                                   mlpvr.monster_max, mlpvr.pilot_max, mlpvr.supporter_max,
                                   null, SynthFrom.Presentbox);
                    }
                }
                if (del != null) del(success);
            },
            true);
    }

    /// <summary>
    /// A view matches only when a base card is set, the ids are equal, the view class fits the base
    /// kind and the view's source equals the source the base card was picked from.
    /// </summary>
    public bool IsEqualBaseCard(CardView card)
    {
        if (!IsBaseCard) return false;
        if (BaseCardId != card.CardId) return false;

        switch (BaseCardType)
        {
            case SynthType.MS:
                if (card is MSSkillCardView)
                {
                    MSSkillCardView v = card as MSSkillCardView;
                    if (BaseCardFrom == v.From) return true;
                }
                break;
            case SynthType.PL:
                if (card is PilotSkillCardView)
                {
                    PilotSkillCardView v = card as PilotSkillCardView;
                    if (BaseCardFrom == v.From) return true;
                }
                break;
            case SynthType.SP:
                if (card is SupportSkillCardView)
                {
                    SupportSkillCardView v = card as SupportSkillCardView;
                    if (BaseCardFrom == v.From) return true;
                }
                break;
        }
        return false;
    }

    /// <summary>
    /// Race value 98 is replaced by the player's nation color; any other value is used as is.
    /// Example: with nationColor 3, race 98 gives 3 and race 5 gives 5.
    /// </summary>
    private int GetRaceColor(int race)
    {
        return race == 98 ? nationColor : race;
    }

    /// <summary>
    /// Returns experience scaled by 10000: rarity and base exp count at 100%, expSum at 80%, then
    /// the total is scaled by a percentage lowered 20 for a race mismatch and raised 20 for a
    /// same-card match. Example: rarityExp 100, expSum 50, race mismatch: (10000 + 4000) * 80 =
    /// 1,120,000, which the caller turns into 112.
    /// </summary>
    private int CalcAcquireExpWithRev(int rarityExp, int baseExp, int expSum, bool isRaceRev, bool isSameRev)
    {
        int raceExpRate = isRaceRev ? 20 : 0;
        int sameExpRate = isSameRev ? 20 : 0;
        int leaderExpRate = 0;
        // leaderExpRate is always 0 here, so the factor ranges from 80 to 120.
        return (((rarityExp + baseExp) * 100) + (expSum * 80)) * (100 - raceExpRate + sameExpRate + leaderExpRate);
    }

    /// <summary>
    /// Finds the material sheet for a card type and card id; a null table or no match gives null.
    /// The callers here pass card type 0 for mobile suits and 1 for pilots.
    /// </summary>
    private SSvSkillGrowMaterialBaseDataSheet GetSkillGrowMaterialBaseDataSheet(int cardType, int cardId)
    {
        SSvSkillGrowMaterialBaseData data = DataContext.SkillGrowMaterialBaseData != null ?
            Array.Find(DataContext.SkillGrowMaterialBaseData, delegate (SSvSkillGrowMaterialBaseData t) { return t.card_type == cardType; }) :
            null;
        return data != null ? Array.Find(data.array, delegate (SSvSkillGrowMaterialBaseDataSheet t) { return t.card_id == cardId; }) : null;
    }

    /// <summary>
    /// Sums exp over the mobile suit materials at the 10000 scale; a material with a sheet gives
    /// fixed exp, others go through CalcAcquireExpWithRev. Returns 0 if the base card or its master
    /// data is missing; materials that cannot be resolved are skipped.
    /// </summary>
    private int CalcEnhanceMSExp()
    {
        SSvMobileSuit Base = (SSvMobileSuit)BaseCard;
        SSvMobileSuitBaseData scBase = Base != null ? DataContext.GetMobileSuitBaseData(Base.mid) : null;
        if (scBase == null) return 0;

        long exp = 0;
        for (int cnt = 0; cnt < addCardLists[SynthType.MS].Count; cnt++)
        {
            SSvMobileSuit Target = GetMS(addCardLists[SynthType.MS][cnt]);
            if (Target != null)
            {
                SSvMobileSuitBaseData baseData = DataContext.GetMobileSuitBaseData(Target.mid);
                if (baseData != null)
                {
                    int basePlayerColor = GetRaceColor(scBase.race);
                    int targetPlayerColor = GetRaceColor(baseData.race);

                    SSvSkillGrowMaterialBaseDataSheet sg = GetSkillGrowMaterialBaseDataSheet(0, baseData.id);
                    if (sg != null)
                    {
                        int raceRate = 100;
                        // The fixed path only penalizes a mismatch when the material's color is
                        // not 99. Example: fix_exp 30 with a mismatch gives 30 * 8000 = 240,000,
                        // that is 24 after the final division.
                        if ((targetPlayerColor != 99) && (basePlayerColor != targetPlayerColor))
                        {
                            raceRate -= 20;
                        }
                        exp += sg.fix_exp * (raceRate * 100);
                    }
                    else
                    {
                        // Adds up exp_total over the skill slots whose id is not 0.
                        int totalExp = 0;

                        for (int idx = 0; idx < Target.skl.Length; idx++)
                        {
                            SSvMobileSuitSkill skl = Target.skl[idx];
                            if (skl.id != 0)
                            {
                                totalExp += skl.exp_total;
                            }
                        }
                        int rarityExp = DataContext.GetSkillGrowExp(0, baseData.rarity);
                        // Same-card bonus applies when base and material share grp_id; unlike the
                        // fixed path, any color difference counts as a mismatch here.
                        exp += CalcAcquireExpWithRev(rarityExp, 0, totalExp, basePlayerColor != targetPlayerColor, Base.grp_id == Target.grp_id);
                    }
                }
            }
        }

        // Divides by 10000 rounding up, so any positive remainder adds one point: 240,001 gives
        // 25.
        return (int)((exp + 9999) / 10000);
    }

    /// <summary>
    /// A supporter base takes supporter materials first, then pilot materials, summed at the 10000
    /// scale and rounded up at the end.
    /// </summary>
    private int CalcEnhanceSupportExp()
    {
        SSvSupporter Base = (SSvSupporter)BaseCard;
        SSvSupporterBaseData scBase = Base != null ? DataContext.GetSupporterBaseData(Base.sid) : null;
        if (scBase == null) return 0;

        long exp = 0;
        for (int cnt = 0; cnt < addCardLists[SynthType.SP].Count; cnt++)
        {
            SSvSupporter Target = GetSP(addCardLists[SynthType.SP][cnt]);
            if (Target != null)
            {
                SSvSupporterBaseData baseData = DataContext.GetSupporterBaseData(Target.sid);
                if (baseData != null)
                {
                    int basePlayerColor = GetRaceColor(scBase.color);
                    int targetPlayerColor = GetRaceColor(baseData.color);

                    int totalExp = Target.exp_total;

                    int rarityExp = DataContext.GetSkillGrowExp(2, baseData.rarity);
                    // Same-card bonus applies when base and material have the same master id.
                    exp += CalcAcquireExpWithRev(rarityExp, 0, totalExp, basePlayerColor != targetPlayerColor, scBase.id == baseData.id);
                }
            }
        }

        for (int cnt = 0; cnt < addCardLists[SynthType.PL].Count; cnt++)
        {
            SSvPilot Target = GetPL(addCardLists[SynthType.PL][cnt]);
            if (Target != null)
            {
                SSvPilotBaseData baseData = DataContext.GetPilotBaseData(Target.pid);
                if (baseData != null)
                {
                    int basePlayerColor = GetRaceColor(scBase.color);
                    // The base supporter's color is compared with the pilot material's race after
                    // the 98 substitution.
                    int targetPlayerColor = GetRaceColor(baseData.race);

                    SSvSkillGrowMaterialBaseDataSheet sg = GetSkillGrowMaterialBaseDataSheet(1, baseData.id);
                    if (sg != null)
                    {
                        int raceRate = 100;
                        if ((targetPlayerColor != 99) && (basePlayerColor != targetPlayerColor))
                        {
                            raceRate -= 20;
                        }
                        exp += sg.fix_exp * (raceRate * 100);
                    }
                    else
                    {
                        int totalExp = 0;

                        SSvPilotAbility ability = Target.abi;
                        if (ability.id != 0)
                        {
                            totalExp = ability.exp_total;
                        }
                        int rarityExp = DataContext.GetSkillGrowExp(1, baseData.rarity);
                        // Pilot materials never get the same-card bonus when the base is a
                        // supporter.
                        exp += CalcAcquireExpWithRev(rarityExp, 0, totalExp, basePlayerColor != targetPlayerColor, false);
                    }
                }
            }
        }

        return (int)((exp + 9999) / 10000);
    }

    /// <summary>
    /// A pilot base takes pilot materials, with fixed exp from the material sheet when one exists,
    /// then supporter materials through the formula.
    /// </summary>
    private int CalcEnhancePilotExp()
    {
        SSvPilot Base = (SSvPilot)BaseCard;
        SSvPilotBaseData scBase = Base != null ? DataContext.GetPilotBaseData(Base.pid) : null;
        if (scBase == null) return 0;

        long exp = 0;

        for (int cnt = 0; cnt < addCardLists[SynthType.PL].Count; cnt++)
        {
            SSvPilot Target = GetPL(addCardLists[SynthType.PL][cnt]);
            if (Target != null)
            {
                SSvPilotBaseData baseData = DataContext.GetPilotBaseData(Target.pid);
                if (baseData != null)
                {
                    int basePlayerColor = GetRaceColor(scBase.race);
                    int targetPlayerColor = GetRaceColor(baseData.race);

                    SSvSkillGrowMaterialBaseDataSheet sg = GetSkillGrowMaterialBaseDataSheet(1, baseData.id);
                    if (sg != null)
                    {
                        int raceRate = 100;
                        if ((targetPlayerColor != 99) && (basePlayerColor != targetPlayerColor))
                        {
                            raceRate -= 20;
                        }
                        exp += sg.fix_exp * (raceRate * 100);
                    }
                    else
                    {
                        int totalExp = 0;

                        SSvPilotAbility ability = Target.abi;
                        if (ability.id != 0)
                        {
                            totalExp = ability.exp_total;
                        }
                        int rarityExp = DataContext.GetSkillGrowExp(1, baseData.rarity);
                        // Same-card bonus applies when base and material pilots have the same
                        // master id.
                        exp += CalcAcquireExpWithRev(rarityExp, 0, totalExp, basePlayerColor != targetPlayerColor, scBase.id == baseData.id);
                    }
                }
            }
        }

        for (int cnt = 0; cnt < addCardLists[SynthType.SP].Count; cnt++)
        {
            SSvSupporter Target = GetSP(addCardLists[SynthType.SP][cnt]);
            if (Target != null)
            {
                SSvSupporterBaseData baseData = DataContext.GetSupporterBaseData(Target.sid);
                if (baseData != null)
                {
                    int basePlayerColor = GetRaceColor(scBase.race);
                    int targetPlayerColor = GetRaceColor(baseData.color);

                    int totalExp = Target.exp_total;

                    int rarityExp = DataContext.GetSkillGrowExp(2, baseData.rarity);
                    // Supporter materials never get the same-card bonus when the base is a pilot.
                    exp += CalcAcquireExpWithRev(rarityExp, 0, totalExp, basePlayerColor != targetPlayerColor, false);
                }
            }
        }

        return (int)((exp + 9999) / 10000);
    }

    /// <summary>
    /// Sends the mobile suit skill-grow request for the skill at TargetSkill. Returns false without
    /// a request when that index is out of range or any material id cannot be resolved.
    /// </summary>
    private bool ExecEnhanceMS(int priceType, ExecEnhanceDelegate del = null)
    {
        SSvMobileSuit Base = (SSvMobileSuit)BaseCard;
        long baseId = Base.uid;
        SSvMobileSuitSkill skl = 0 <= TargetSkill && TargetSkill < Base.skl.Length ? Base.skl[TargetSkill] : null;
        if (skl == null) return false;
        int skillId = skl.id;
        long[] add_uniqid = null;
        long[] pst_uniqid = null;
        int mode = 0;

        // Deck materials go in add_uniqid with mode 0 and present box materials in pst_uniqid with
        // mode 1; the other array stays null.
        if (NowMode.Item3 == SynthFrom.Deck)
        {
            mode = 0;
            add_uniqid = new long[AddMsCardCount];
            for (int cnt = 0; cnt < AddMsCardCount; cnt++)
            {
                SSvMobileSuit Target = GetMS(GetAddCard(SynthType.MS, cnt));
                if (Target == null) return false;
                add_uniqid[cnt] = Target.uid;
            }
        }
        else if (NowMode.Item3 == SynthFrom.Presentbox)
        {
            mode = 1;
            pst_uniqid = new long[AddMsCardCount];
            for (int cnt = 0; cnt < AddMsCardCount; cnt++)
            {
                SSvMobileSuit Target = GetMS(GetAddCard(SynthType.MS, cnt));
                if (Target == null) return false;
                pst_uniqid[cnt] = Target.uid;
            }
        }

        return Request(MixMonsterSkillGrowRequest.Create(baseId, add_uniqid, pst_uniqid, mode, skillId, TargetSkill, priceType),
            (success, response) =>
            {
                SSvResourceInfo resouce = null;
                SSvSkillLevelInfo newLvInfo = null;
                SSvSkillLevelInfo oldLvInfo = null;
                SkillAdapter.ISkillData data = null;
                int addExp = 0;
                int num = 0;
                bool isAwaken = false;
                int exp_total = 0;
                // Captured before the request, so the callback reports the base card's awakening
                // value from before the synthesis.
                int awakenValue = Base.awk_exp;
                int starPorting = Base.star_type;
                bool isPortingStar = false;

                if (success)
                {
                    MixMonsterSkillGrowResponse mmsgr = response as MixMonsterSkillGrowResponse;
                    if (mmsgr != null)
                    {
                        resouce = mmsgr.resource;
                        addExp = mmsgr.add_exp;
                        num = mmsgr.mix_awake_num;
                        isAwaken = mmsgr.is_awaken != 0;
                        newLvInfo = mmsgr.new_lv_info;
                        oldLvInfo = mmsgr.old_lv_info;
                        // Star porting is reported only when the base card had star_type 0 and the
                        // returned card has star_type 1.
                        isPortingStar = (starPorting == 0) && (mmsgr.monster.star_type == 1);
                        // The total is read only when the returned card has a slot at TargetSkill;
                        // otherwise it stays 0 and no skill data is built.
                        if (mmsgr.monster != null && TargetSkill < mmsgr.monster.skl.Length)
                        {
                            exp_total = mmsgr.monster.skl[TargetSkill].exp_total;

                            SSvMobileSuitBaseData msBase = DataContext.GetMobileSuitBaseData(mmsgr.monster.mid);
                            if (msBase != null)
                            {
                                data = SkillAdapter.SkillData(mmsgr.monster, msBase.name, msBase.rarity);
                            }
                        }
                        UpdateUnitList(mmsgr.unit_list);
                        if (NowMode.Item3 == SynthFrom.Deck)
                        {
                            // The same uid means the base card was updated and is replaced in
                            // place; a different uid means the base slot is given the returned
                            // card.
                            if (baseId == mmsgr.monster.uid)
                            {
                                UpdateMS(mmsgr.monster);
                            }
                            else
                            {
                                SwapMS(baseId, mmsgr.monster);
                            }
                            // Consumed materials are removed from the deck lists by the uids the
                            // server returns, not by the ids that were sent.
                            DeleteMSByIds(mmsgr.add_uniqid);
                        }
                        else if (NowMode.Item3 == SynthFrom.Presentbox)
                        {
                            // In present box mode the active lists hold present box cards, so the
                            // returned base card is written into the cached Deck entry instead.
                            if (baseId == mmsgr.monster.uid)
                            {
                                cardDic[SynthFrom.Deck].UpdateMS(mmsgr.monster);
                            }
                            else
                            {
                                cardDic[SynthFrom.Deck].SwapMS(baseId, mmsgr.monster);
                            }
                            // A missing list becomes empty so the reload clears the present box
                            // mobile suits instead of keeping consumed ones.
                            if (mmsgr.monster_list == null) mmsgr.monster_list = new SSvMobileSuit[0];
                            Initialize(mmsgr.monster_list, SynthFrom.Presentbox);
                        }
                        // The base card is replaced and its sort index rebuilt, while the base id
                        // stays as it was before the request.
                        baseCard = mmsgr.monster;
                        MakeMSSortIndex();
                        // Only the mobile suit materials are cleared; the caller gets the delegate
                        // below with the results.
                        addCardLists[SynthType.MS].Clear();
                    }
                }

                if (del != null) del(success, resouce, addExp, num, isAwaken, newLvInfo, oldLvInfo, exp_total, awakenValue, isPortingStar, null, data);
            },
            true);
    }

    /// <summary>
    /// Sends the mobile suit skill-learn request with the first selected material only; returns
    /// false without a request when that id cannot be resolved.
    /// </summary>
    private bool ExecAcquireMS(int priceType, ExecAcquireDelegate del = null)
    {
        SSvMobileSuit Base = (SSvMobileSuit)BaseCard;
        long baseId = Base.uid;
        SSvMobileSuit Add = GetMS(GetAddCard(SynthType.MS, 0));
        if (Add == null) return false;
        // The id that is not used for the current source stays -1.
        long add_cid = -1;
        long add_pid = -1;
        int mode = 0;

        if (NowMode.Item3 == SynthFrom.Deck)
        {
            mode = 0;
            add_cid = Add.uid;
        }
        else if (NowMode.Item3 == SynthFrom.Presentbox)
        {
            mode = 1;
            add_pid = Add.uid;
        }

        return Request(MixMonsterSkillLearnRequest.Create(baseId, add_cid, add_pid, mode, priceType),
            (success, response) =>
            {
                SSvResourceInfo resouce = null;
                bool isAcquire = false;

                if (success)
                {
                    MixMonsterSkillLearnResponse mmslr = response as MixMonsterSkillLearnResponse;
                    if (mmslr != null)
                    {
                        resouce = mmslr.resource;
                        // A learned skill id other than 0 means the skill was acquired.
                        isAcquire = mmslr.learn_skill_id != 0;
                        UpdateUnitList(mmslr.unit_list);
                        if (NowMode.Item3 == SynthFrom.Deck)
                        {
                            if (baseId == mmslr.monster.uid)
                            {
                                UpdateMS(mmslr.monster);
                            }
                            else
                            {
                                SwapMS(baseId, mmslr.monster);
                            }
                            // Removes the single deck material by the id that was sent.
                            DeleteMSById(add_cid);
                        }
                        else if (NowMode.Item3 == SynthFrom.Presentbox)
                        {
                            if (baseId == mmslr.monster.uid)
                            {
                                cardDic[SynthFrom.Deck].UpdateMS(mmslr.monster);
                            }
                            else
                            {
                                cardDic[SynthFrom.Deck].SwapMS(baseId, mmslr.monster);
                            }
                            if (mmslr.monster_list == null) mmslr.monster_list = new SSvMobileSuit[0];
                            Initialize(mmslr.monster_list, SynthFrom.Presentbox);
                        }
                        baseCard = mmslr.monster;
                        MakeMSSortIndex();
                        addCardLists[SynthType.MS].Clear();
                    }
                }

                if (del != null) del(success, resouce, isAcquire);
            },
            true);
    }

    /// <summary>
    /// Sends the pilot ability-grow request with both pilot and supporter materials, split into
    /// deck or present box arrays by the current source.
    /// </summary>
    private bool ExecEnhancePilot(int priceType, ExecEnhanceDelegate del = null)
    {
        SSvPilot Base = (SSvPilot)BaseCard;
        long baseId = Base.uid;
        long[] add_pid_uniqid = null;
        long[] pst_pid_uniqid = null;
        long[] add_sid_uniqid = null;
        long[] pst_sid_uniqid = null;
        int mode = 0;

        if (NowMode.Item3 == SynthFrom.Deck)
        {
            mode = 0;
            add_pid_uniqid = new long[AddPilotCardCount];
            for (int cnt = 0; cnt < AddPilotCardCount; cnt++)
            {
                SSvPilot Target = GetPL(GetAddCard(SynthType.PL, cnt));
                if (Target == null) return false;
                add_pid_uniqid[cnt] = Target.uid;
            }
            add_sid_uniqid = new long[AddSupportCardCount];
            for (int cnt = 0; cnt < AddSupportCardCount; cnt++)
            {
                SSvSupporter Target = GetSP(GetAddCard(SynthType.SP, cnt));
                if (Target == null) return false;
                add_sid_uniqid[cnt] = Target.uid;
            }
        }
        else if (NowMode.Item3 == SynthFrom.Presentbox)
        {
            mode = 1;
            pst_pid_uniqid = new long[AddPilotCardCount];
            for (int cnt = 0; cnt < AddPilotCardCount; cnt++)
            {
                SSvPilot Target = GetPL(GetAddCard(SynthType.PL, cnt));
                if (Target == null) return false;
                pst_pid_uniqid[cnt] = Target.uid;
            }
            pst_sid_uniqid = new long[AddSupportCardCount];
            for (int cnt = 0; cnt < AddSupportCardCount; cnt++)
            {
                SSvSupporter Target = GetSP(GetAddCard(SynthType.SP, cnt));
                if (Target == null) return false;
                pst_sid_uniqid[cnt] = Target.uid;
            }
        }

        // The request takes supporter ids before pilot ids.
        return Request(MixPilotAbilityGrowRequest.Create(baseId, add_sid_uniqid, add_pid_uniqid, pst_sid_uniqid, pst_pid_uniqid, mode, priceType),
            (success, response) =>
            {
                SSvResourceInfo resouce = null;
                SSvSkillLevelInfo newLvInfo = null;
                SSvSkillLevelInfo oldLvInfo = null;
                SkillAdapter.ISkillData data = null;
                int addExp = 0;
                int num = 0;
                bool isAwaken = false;
                int exp_total = 0;
                int awakenValue = Base.awk_exp;

                if (success)
                {
                    MixPilotAbilityGrowResponse mmsgr = response as MixPilotAbilityGrowResponse;
                    if (mmsgr != null)
                    {
                        resouce = mmsgr.resource;
                        addExp = mmsgr.add_exp;
                        num = mmsgr.mix_awake_num;
                        isAwaken = mmsgr.is_awaken != 0;
                        newLvInfo = mmsgr.new_lv_info;
                        oldLvInfo = mmsgr.old_lv_info;
                        // The total and skill data are only filled when the response carries a
                        // pilot with an ability.
                        if (mmsgr.pilot != null && mmsgr.pilot.abi != null)
                        {
                            exp_total = mmsgr.pilot.abi.exp_total;

                            SSvPilotBaseData plBase = DataContext.GetPilotBaseData(mmsgr.pilot.pid);
                            if (plBase != null)
                            {
                                data = SkillAdapter.SkillData(mmsgr.pilot, plBase.name, plBase.rarity);
                            }
                        }
                        UpdateUnitList(mmsgr.unit_list);
                        if (NowMode.Item3 == SynthFrom.Deck)
                        {
                            if (baseId == mmsgr.pilot.uid)
                            {
                                UpdatePilot(mmsgr.pilot);
                            }
                            else
                            {
                                SwapPilot(baseId, mmsgr.pilot);
                            }
                            // Both pilot and supporter materials can be consumed, so both deck
                            // lists lose the uids the server returns.
                            DeletePilotByIds(mmsgr.add_pilot_uniqid);
                            DeleteSupportByIds(mmsgr.add_supporter_uniqid);
                        }
                        else if (NowMode.Item3 == SynthFrom.Presentbox)
                        {
                            if (baseId == mmsgr.pilot.uid)
                            {
                                cardDic[SynthFrom.Deck].UpdatePL(mmsgr.pilot);
                            }
                            else
                            {
                                cardDic[SynthFrom.Deck].SwapPL(baseId, mmsgr.pilot);
                            }
                            // Missing lists become empty so both present box kinds are reloaded.
                            if (mmsgr.pilot_list == null) mmsgr.pilot_list = new SSvPilot[0];
                            if (mmsgr.supporter_list == null) mmsgr.supporter_list = new SSvSupporter[0];
                            Initialize(mmsgr.pilot_list, SynthFrom.Presentbox);
                            Initialize(mmsgr.supporter_list, SynthFrom.Presentbox);
                        }
                        baseCard = mmsgr.pilot;
                        MakePilotSortIndex();
                        MakeSupportSortIndex();
                        // Both shared-cap material lists are cleared, and the mobile suit list is
                        // left alone.
                        addCardLists[SynthType.PL].Clear();
                        addCardLists[SynthType.SP].Clear();
                    }
                }

                // Pilot enhancement passes false for star porting and no awakening message.
                if (del != null) del(success, resouce, addExp, num, isAwaken, newLvInfo, oldLvInfo, exp_total, awakenValue, false, null, data);
            },
            true);
    }

    /// <summary>
    /// Sends the supporter level-grow request; the material arrays are built the same way as for a
    /// pilot base.
    /// </summary>
    private bool ExecEnhanceSupport(int priceType, ExecEnhanceDelegate del = null)
    {
        SSvSupporter Base = (SSvSupporter)BaseCard;
        long baseId = Base.uid;
        long[] add_pid_uniqid = null;
        long[] pst_pid_uniqid = null;
        long[] add_sid_uniqid = null;
        long[] pst_sid_uniqid = null;
        int mode = 0;

        if (NowMode.Item3 == SynthFrom.Deck)
        {
            mode = 0;
            add_pid_uniqid = new long[AddPilotCardCount];
            for (int cnt = 0; cnt < AddPilotCardCount; cnt++)
            {
                SSvPilot Target = GetPL(GetAddCard(SynthType.PL, cnt));
                if (Target == null) return false;
                add_pid_uniqid[cnt] = Target.uid;
            }
            add_sid_uniqid = new long[AddSupportCardCount];
            for (int cnt = 0; cnt < AddSupportCardCount; cnt++)
            {
                SSvSupporter Target = GetSP(GetAddCard(SynthType.SP, cnt));
                if (Target == null) return false;
                add_sid_uniqid[cnt] = Target.uid;
            }
        }
        else if (NowMode.Item3 == SynthFrom.Presentbox)
        {
            mode = 1;
            pst_pid_uniqid = new long[AddPilotCardCount];
            for (int cnt = 0; cnt < AddPilotCardCount; cnt++)
            {
                SSvPilot Target = GetPL(GetAddCard(SynthType.PL, cnt));
                if (Target == null) return false;
                pst_pid_uniqid[cnt] = Target.uid;
            }
            pst_sid_uniqid = new long[AddSupportCardCount];
            for (int cnt = 0; cnt < AddSupportCardCount; cnt++)
            {
                SSvSupporter Target = GetSP(GetAddCard(SynthType.SP, cnt));
                if (Target == null) return false;
                pst_sid_uniqid[cnt] = Target.uid;
            }
        }

        return Request(MixSupporterLevelGrowRequest.Create(baseId, add_sid_uniqid, add_pid_uniqid, pst_sid_uniqid, pst_pid_uniqid, mode, priceType),
            (success, response) =>
            {
                SSvResourceInfo resouce = null;
                SSvSkillLevelInfo newLvInfo = null;
                SSvSkillLevelInfo oldLvInfo = null;
                int addExp = 0;
                int num = 0;
                bool isAwaken = false;
                int exp_total = 0;
                int awakenValue = Base.awk_exp;
                string awakemsg = null;

                if (success)
                {
                    MixSupporterLevelGrowResponse mmsgr = response as MixSupporterLevelGrowResponse;
                    if (mmsgr != null)
                    {
                        resouce = mmsgr.resource;
                        addExp = mmsgr.add_exp;
                        num = mmsgr.mix_awake_num;
                        isAwaken = mmsgr.is_awaken != 0;
                        newLvInfo = mmsgr.new_lv_info;
                        oldLvInfo = mmsgr.old_lv_info;
                        awakemsg = mmsgr.awaken_message;
                        // The supporter's own total exp is reported, and only when TargetSkill is
                        // below its skl length; no skill data is built.
                        if (mmsgr.supporter != null && TargetSkill < mmsgr.supporter.skl.Length)
                        {
                            exp_total = mmsgr.supporter.exp_total;
                        }
                        // The unit list is not updated in this handler.
                        if (NowMode.Item3 == SynthFrom.Deck)
                        {
                            if (baseId == mmsgr.supporter.uid)
                            {
                                UpdateSupport(mmsgr.supporter);
                            }
                            else
                            {
                                SwapSupport(baseId, mmsgr.supporter);
                            }
                            DeletePilotByIds(mmsgr.add_pilot_uniqid);
                            DeleteSupportByIds(mmsgr.add_supporter_uniqid);
                        }
                        else if (NowMode.Item3 == SynthFrom.Presentbox)
                        {
                            if (baseId == mmsgr.supporter.uid)
                            {
                                cardDic[SynthFrom.Deck].UpdateSP(mmsgr.supporter);
                            }
                            else
                            {
                                cardDic[SynthFrom.Deck].SwapSP(baseId, mmsgr.supporter);
                            }
                            if (mmsgr.pilot_list == null) mmsgr.pilot_list = new SSvPilot[0];
                            if (mmsgr.supporter_list == null) mmsgr.supporter_list = new SSvSupporter[0];
                            Initialize(mmsgr.pilot_list, SynthFrom.Presentbox);
                            Initialize(mmsgr.supporter_list, SynthFrom.Presentbox);
                        }
                        baseCard = mmsgr.supporter;
                        MakePilotSortIndex();
                        MakeSupportSortIndex();
                        addCardLists[SynthType.PL].Clear();
                        addCardLists[SynthType.SP].Clear();
                    }
                }

                // Passes the server's awakening message and null skill data.
                if (del != null) del(success, resouce, addExp, num, isAwaken, newLvInfo, oldLvInfo, exp_total, awakenValue, false, awakemsg, null);
            },
            true);
    }
}

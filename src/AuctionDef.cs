/*
 * Holds the auction screen's data model: the player's auction limits and current bids, the chosen
 * filter and sort settings with their localized labels, and the row items shown in the list.
 * AuctionItem's static builders turn server arrays of mobile suits, pilots and auction entries
 * into items. Each private constructor copies a card's stats and decides whether it is blocked,
 * then FillAuctionData adds the price, bid count and button for the current view. Order turns an
 * item into a signed sort key from an AuctionSetting's CardSort and CardOrder, and
 * GetAuctionComission computes the fee for a price in bands.
 */
using System;
using System.Linq;
using UnityEngine;

public class AuctionDef
{
    // 出品カードの種類 (AuctionItem.Type), as GUIAuction.CARD_TYPE and GameDef.CARD_TYPE_*
    public enum Type
    {
        /// <summary>
        /// Each member takes its value from the GameDef card-type constant, so casting between this
        /// enum and those constants keeps the same number.
        /// </summary>
        MobileSuit = GameDef.CARD_TYPE_MONSTER,
        Pilot = GameDef.CARD_TYPE_PILOT,
    }

    /// <summary>
    /// Snapshot of the player's auction standing. CurrentAuctions is the list FillAuctionData
    /// searches to decide whether an item in the Bid view shows Cancel instead of Bid.
    /// </summary>
    public class AuctionState
    {
        public AuctionState(int dp, int bidMax, int sellMax, long[] currentBids, long[] currentAuctions)
        {
            this.DP = dp;
            this.BidMax = bidMax;
            this.SellMax = sellMax;
            // Null arrays become empty ones here, so BidCount and AuctionCount read 0 instead of
            // throwing for an object built through this constructor.
            this.CurrentBids = (currentBids ?? new long[0]);
            this.CurrentAuctions = (currentAuctions ?? new long[0]);
        }

        /// <summary>
        /// Zero limits and empty arrays, so both counts read 0.
        /// </summary>
        public AuctionState()
        {
            this.DP = 0;
            this.BidMax = 0;
            this.SellMax = 0;
            this.CurrentBids = new long[0];
            this.CurrentAuctions = new long[0];
        }

        public int DP { get; set; }
        public int BidMax { get; set; }
        public int SellMax { get; set; }
        public long[] CurrentBids { get; set; }
        public long[] CurrentAuctions { get; set; }

        /// <summary>
        /// Both counts are the current array lengths, so they follow any array assigned later
        /// through the setters.
        /// </summary>
        public int BidCount { get { return this.CurrentBids.Length;} }
        public int AuctionCount { get { return this.CurrentAuctions.Length;} }
    }


    /// <summary>
    /// Current filter and sort choices for the list. The five int properties hold enum values, not
    /// array positions. Each Text getter maps its value to a position in the matching key array and
    /// localizes that key, and any value with no case falls back to position 0.
    /// </summary>
    public class AuctionSetting
    {
        /// <summary>
        /// Localization keys in display order. Their positions must match the indexes chosen in the
        /// Text getters below, and the TextIdArray properties hand these arrays out directly.
        /// </summary>
        private string[] cardTypeRawText = new string[] { "OTHER_MS", "OTHER_PILOT" };
        private string[] cardColorRawText = new string[] { "OTHER_ALL", "AUCTION_CARD_COLOR_BLUE", "AUCTION_CARD_COLOR_GREEN", "AUCTION_CARD_COLOR_CYAN", "AUCTION_CARD_COLOR_PURPLE" };
        private string[] cardRarityRawText = new string[] { "OTHER_ALL", "BATTLE_WORD_RARITY_SR", "BATTLE_WORD_RARITY_HR", "BATTLE_WORD_RARITY_R", "BATTLE_WORD_RARITY_UC", "BATTLE_WORD_RARITY_C" };
        /// <summary>
        /// The mobile suit and pilot sort lists differ in length (13 and 11 keys) and content, so a
        /// sort enum can sit at a different position in each; CardSortText and CardSortTextIdArray
        /// pick the list by CardType.
        /// </summary>
        private string[] cardMsSortRawText  = new string[] { "AUCTION_DEADLINE_TIME", "OTHER_RARITY", "AUCTION_START_PRICE", "AUCTION_BID_NUMBER", "OTHER_LV", "OTHER_COST_02", "AUCTION_CARD_SKILL_LV", "OTHER_PROXIMITY_ARMAMENT", "OTHER_REMOTE_ARMAMENT", "OTHER_ARMOR", "OTHER_AGILITY", "OTHER_SIEGE", "OTHER_INTEL" };
        private string[] cardPilotSortRawText = new string[] { "AUCTION_DEADLINE_TIME", "OTHER_RARITY", "AUCTION_START_PRICE", "AUCTION_BID_NUMBER", "OTHER_LV", "AUCTION_CARD_ATTRIB_LV", "OTHER_GRAPPLE_SENSE", "OTHER_SHOOTING_SENSE", "OTHER_ENDURANCE", "OTHER_ABILITY", "OTHER_REACTION" };
        private string[] cardOrderRawText = new string[] { "OTHER_ASCENDING_ORDER", "OTHER_DESCENDING_ORDER" };

        /// <summary>
        /// Defaults: mobile suit cards, every color, every rarity, sorted by end time in ascending
        /// order.
        /// </summary>
        public AuctionSetting()
        {
            this.CardType = (int)GUIAuction.CARD_TYPE.MOBILE_SUITE;
            this.CardColor = (int)SSvBattleConstants.FilterRaceType.FILTER_RACE_TYPE_ALL;
            this.CardRarity = (int)SSvBattleConstants.FilterRarityType.FILTER_RARITY_TYPE_ALL;
            this.CardSort = (int)SSvBattleConstants.SortKeyType.SORT_END_TIME;
            this.CardOrder = (int)SSvBattleConstants.SortOrderType.SORT_ORDER_ASC;
        }

        /// <summary>
        /// Mobile suit gives position 0 and pilot gives 1; any other CardType value also yields
        /// position 0.
        /// </summary>
        public string CardTypeText { get
            {
                int index = 0;
                switch ((GUIAuction.CARD_TYPE)this.CardType)
                {
                case GUIAuction.CARD_TYPE.MOBILE_SUITE:
                    index = 0;
                    break;
                case GUIAuction.CARD_TYPE.PILOT:
                    index = 1;
                    break;
                }
                return Localization.Localize(cardTypeRawText[index]);
            }
        }
        /// <summary>
        /// FILTER_RACE_TYPE_ALL maps to position 0 and types A to D map to positions 1 to 4,
        /// following the order of the color keys.
        /// </summary>
        public string CardColorText { get
            {
                int index = 0;
                switch ((SSvBattleConstants.FilterRaceType)this.CardColor)
                {
                case SSvBattleConstants.FilterRaceType.FILTER_RACE_TYPE_ALL:
                    index = 0;
                    break;
                case SSvBattleConstants.FilterRaceType.FILTER_RACE_TYPE_A:
                    index = 1;
                    break;
                case SSvBattleConstants.FilterRaceType.FILTER_RACE_TYPE_B:
                    index = 2;
                    break;
                case SSvBattleConstants.FilterRaceType.FILTER_RACE_TYPE_C:
                    index = 3;
                    break;
                case SSvBattleConstants.FilterRaceType.FILTER_RACE_TYPE_D:
                    index = 4;
                    break;
                }
                return Localization.Localize(cardColorRawText[index]);
            }
        }

        /// <summary>
        /// Rarity filters run from the highest, FILTER_RARITY_TYPE_5 at position 1, down to
        /// FILTER_RARITY_TYPE_1 at position 5, matching the SR-to-C order of cardRarityRawText.
        /// </summary>
        public string CardRarityText { get
            {
                int index = 0;
                switch ((SSvBattleConstants.FilterRarityType)this.CardRarity)
                {
                case SSvBattleConstants.FilterRarityType.FILTER_RARITY_TYPE_ALL:
                    index = 0;
                    break;
                case SSvBattleConstants.FilterRarityType.FILTER_RARITY_TYPE_5:
                    index = 1;
                    break;
                case SSvBattleConstants.FilterRarityType.FILTER_RARITY_TYPE_4:
                    index = 2;
                    break;
                case SSvBattleConstants.FilterRarityType.FILTER_RARITY_TYPE_3:
                    index = 3;
                    break;
                case SSvBattleConstants.FilterRarityType.FILTER_RARITY_TYPE_2:
                    index = 4;
                    break;
                case SSvBattleConstants.FilterRarityType.FILTER_RARITY_TYPE_1:
                    index = 5;
                    break;
                }
                return Localization.Localize(cardRarityRawText[index]);
            }
        }

        /// <summary>
        /// The branch follows CardType, so the same CardSort value can land on different positions:
        /// SORT_AGI is 10 in both lists, but SORT_INI is 12 for mobile suits and 9 for pilots.
        /// </summary>
        public string CardSortText { get
            {
                if ((GUIAuction.CARD_TYPE)this.CardType == GUIAuction.CARD_TYPE.MOBILE_SUITE)
                {
                    int index = 0;
                    switch ((SSvBattleConstants.SortKeyType)this.CardSort)
                    {
                    case SSvBattleConstants.SortKeyType.SORT_END_TIME:
                        index = 0;
                        break;
                    case SSvBattleConstants.SortKeyType.SORT_RARITY:
                        index = 1;
                        break;
                    case SSvBattleConstants.SortKeyType.SORT_PRICE:
                        index = 2;
                        break;
                    case SSvBattleConstants.SortKeyType.SORT_BID_NUMBER:
                        index = 3;
                        break;
                    case SSvBattleConstants.SortKeyType.SORT_LV:
                        index = 4;
                        break;
                    case SSvBattleConstants.SortKeyType.SORT_COST:
                        index = 5;
                        break;
                    case SSvBattleConstants.SortKeyType.SORT_SKILL_LV:
                        index = 6;
                        break;
                    case SSvBattleConstants.SortKeyType.SORT_ATK_NEAR:
                        index = 7;
                        break;
                    case SSvBattleConstants.SortKeyType.SORT_ATK_FAR:
                        index = 8;
                        break;
                    case SSvBattleConstants.SortKeyType.SORT_DEF:
                        index = 9;
                        break;
                    case SSvBattleConstants.SortKeyType.SORT_AGI:
                        index = 10;
                        break;
                    case SSvBattleConstants.SortKeyType.SORT_SIE:
                        index = 11;
                        break;
                    case SSvBattleConstants.SortKeyType.SORT_INI:
                        index = 12;
                        break;
                    }
                    return Localization.Localize(cardMsSortRawText[index]);
                }
                else
                {
                    // The pilot keys have no case for SORT_COST, SORT_SKILL_LV or SORT_SIE; those
                    // values fall back to position 0, AUCTION_DEADLINE_TIME.
                    int index = 0;
                    switch ((SSvBattleConstants.SortKeyType)this.CardSort)
                    {
                    case SSvBattleConstants.SortKeyType.SORT_END_TIME:
                        index = 0;
                        break;
                    case SSvBattleConstants.SortKeyType.SORT_RARITY:
                        index = 1;
                        break;
                    case SSvBattleConstants.SortKeyType.SORT_PRICE:
                        index = 2;
                        break;
                    case SSvBattleConstants.SortKeyType.SORT_BID_NUMBER:
                        index = 3;
                        break;
                    case SSvBattleConstants.SortKeyType.SORT_LV:
                        index = 4;
                        break;
                    case SSvBattleConstants.SortKeyType.SORT_ATTRIB_LV:
                        index = 5;
                        break;
                    case SSvBattleConstants.SortKeyType.SORT_ATK_NEAR:
                        index = 6;
                        break;
                    case SSvBattleConstants.SortKeyType.SORT_ATK_FAR:
                        index = 7;
                        break;
                    case SSvBattleConstants.SortKeyType.SORT_DEF:
                        index = 8;
                        break;
                    case SSvBattleConstants.SortKeyType.SORT_INI:
                        index = 9;
                        break;
                    case SSvBattleConstants.SortKeyType.SORT_AGI:
                        index = 10;
                        break;
                    }
                    return Localization.Localize(cardPilotSortRawText[index]);
                }
            }
        }

        /// <summary>
        /// Ascending is position 0 and descending is position 1.
        /// </summary>
        public string CardOrderText { get
            {
                int index = 0;
                switch ((SSvBattleConstants.SortOrderType)this.CardOrder)
                {
                case SSvBattleConstants.SortOrderType.SORT_ORDER_ASC:
                    index = 0;
                    break;
                case SSvBattleConstants.SortOrderType.SORT_ORDER_DESC:
                    index = 1;
                    break;
                }
                return Localization.Localize(cardOrderRawText[index]);
            }
        }

        /// <summary>
        /// These return the backing arrays themselves rather than copies, so a caller that writes
        /// into one changes the keys that every Text getter reads afterwards.
        /// </summary>
        public string[] CardTypeTextIdArray { get { return cardTypeRawText; } }
        public string[] CardColorTextIdArray { get { return cardColorRawText; } }
        public string[] CardRarityTextIdArray { get { return cardRarityRawText; } }
        /// <summary>
        /// Changing CardType switches which sort list is returned; the CardSort value itself stays
        /// as it was.
        /// </summary>
        public string[] CardSortTextIdArray { get { return ((GUIAuction.CARD_TYPE)this.CardType == GUIAuction.CARD_TYPE.MOBILE_SUITE ? cardMsSortRawText : cardPilotSortRawText); } }
        public string[] CardOrderTextIdArray { get { return cardOrderRawText; } }

        /// <summary>
        /// Enum values are stored as plain ints and are not checked against the enums here; the
        /// Text getters handle unknown values by using position 0.
        /// </summary>
        public int CardType { get; set; }
        public int CardColor { get; set; }
        public int CardRarity { get; set; }
        public int CardSort { get; set; }
        public int CardOrder { get; set; }
    }


    /// <summary>
    /// One row of the auction list, built from a mobile suit or a pilot card. Both constructors are
    /// private, so instances come only from FromFullList and FromAuctionList. The properties have
    /// private setters, so SetLockBlocked is the only public member that changes an item's state
    /// afterwards.
    /// </summary>
    public class AuctionItem
    {
        #region must have properties and methods

        /// <summary>
        /// Copies a mobile suit's card stats and decides whether it can be listed. FillDefaults
        /// runs first, so ButtonType starts as Sell before the stats are set.
        /// </summary>
        private AuctionItem(SSvMobileSuit ms)
        {
            this.FillDefaults();

            // Name, cost, color and rarity come from base data looked up by mid. When that lookup
            // returns null they fall back to empty strings and zeros. FullName joins the rarity
            // label, the name and the level, as in "<rarity> <name> Lv.12".
            SSvMobileSuitBaseData md = DataContext.GetMobileSuitBaseData(ms.mid);
            if (null != md)
            {
                this.FullName = string.Format("{0} {1} Lv.{2}", getRarityName(md.rarity), md.name, ms.lv);
                this.Name = md.name;
                this.Cost = md.cost;
                this.Color = md.race;
                this.Rarity = md.rarity;
            }
            else
            {
                this.FullName = string.Empty;
                this.Name = string.Empty;
                this.Cost = 0;
                this.Color = 0;
                this.Rarity = 0;
            }
            this.Type = (int)GUIAuction.CARD_TYPE.MOBILE_SUITE;
            this.ObjectID = ms.mid;
            this.UniqueID = ms.uid;
            this.Level = ms.lv;
            this.AttackNear = ms.atkf_e3;
            this.AttackFar = ms.atkn_e3;
            this.Defense = ms.def_e3;
            this.Agility = ms.agi_e3;
            this.Intelli = ms.ini_e3;
            this.Siege = ms.sie_e3;
            // Both skill arrays take the length of ms.skl, giving one slot per skill entry.
            this.SkillNames = new string[ms.skl.Length];
            this.SkillLevels = new int[ms.skl.Length];
            this.MobileSuit = ms;

            // SkillLevel, the SORT_SKILL_LV key, is the level of the first skill slot only. Every
            // slot starts with an empty name and level 0, so null entries and skills without base
            // data still give a readable row.
            this.SkillLevel = 0;
            for (int i = 0; i < this.SkillNames.Length; i++)
                this.SkillNames[i] = string.Empty;
            for (int i = 0; i < this.SkillNames.Length; i++)
                this.SkillLevels[i] = 0;
            if (null != ms.skl)
            {
                if (ms.skl.Length > 0 && null != ms.skl[0])
                {
                    this.SkillLevel = ms.skl[0].lv;
                }
                for (int i = 0; i < ms.skl.Length; i++)
                {
                    if (null != ms.skl[i])
                    {
                        SSvMobileSuitSkillBaseData skill = DataContext.GetMobileSuitSkillBaseData(ms.skl[i].id);
                        if (null != skill)
                        {
                            this.SkillNames[i] = skill.name;
                        }
                        this.SkillLevels[i] = ms.skl[i].lv;
                    }
                }
            }

            // The checks run in this order and the first match wins. A card with can_auc 0 is Ban
            // even if it is also locked. After that, view_state 1, 2, 5, 6 or 7 gives Unit, 3
            // gives RECOVER, and is_lock 1 gives Lock. Every blocked case disables the item.
            if (0 == ms.can_auc)
            {
                this.BlockedType = AuctionDef.BlockedType.Ban;
                this.Enabled = false;
            }
            else if (1 == ms.view_state || 2 == ms.view_state || 5 == ms.view_state || 6 == ms.view_state || 7 == ms.view_state)
            {
                this.BlockedType = AuctionDef.BlockedType.Unit;
                this.Enabled = false;
            }
            else if (3 == ms.view_state)
            {
                this.BlockedType = AuctionDef.BlockedType.RECOVER;
                this.Enabled = false;
            }
            else if (1 == ms.is_lock)
            {
                this.BlockedType = AuctionDef.BlockedType.Lock;
                this.Enabled = false;
            }
            else
            {
                this.BlockedType = AuctionDef.BlockedType.None;
                this.Enabled = true;
            }
        }

        /// <summary>
        /// Builds a pilot item the same way as the mobile suit constructor, with Cost and Siege
        /// fixed at 0 and a single skill slot for the pilot's ability.
        /// </summary>
        private AuctionItem(SSvPilot pilot)
        {
            this.FillDefaults();

            SSvPilotBaseData pd = DataContext.GetPilotBaseData(pilot.pid);
            if (null != pd)
            {
                this.FullName = string.Format("{0} {1} Lv.{2}", getRarityName(pd.rarity), pd.name, pilot.lv);
                this.Name = pd.name;
                this.Color = pd.race;
                this.Rarity = pd.rarity;
            }
            else
            {
                this.FullName = string.Empty;
                this.Name = string.Empty;
                this.Color = 0;
                this.Rarity = 0;
            }
            this.Type = (int)GUIAuction.CARD_TYPE.PILOT;
            this.ObjectID = pilot.pid;
            this.UniqueID = pilot.uid;
            this.Level = pilot.lv;
            this.Cost = 0;
            this.AttackNear = pilot.atkf_e3;
            this.AttackFar = pilot.atkn_e3;
            this.Defense = pilot.def_e3;
            this.Agility = pilot.agi_e3;
            this.Intelli = pilot.ini_e3;
            this.Siege = 0;
            this.SkillNames = new string[1];
            this.SkillLevels = new int[1];
            this.Pilot = pilot;

            this.SkillLevel = 0;
            this.SkillNames[0] = string.Empty;
            this.SkillLevels[0] = 0;
            // With no ability the slot stays empty and SkillLevel stays 0. Otherwise the ability
            // level feeds both SkillLevel and SkillLevels[0].
            if (null != pilot.abi)
            {
                this.SkillLevel = pilot.abi.lv;
                SSvPilotAbilityBaseData sk = DataContext.GetPilotAbilityBaseData(pilot.abi.id);
                if (null != sk)
                {
                    this.SkillNames[0] = sk.name;
                }
                this.SkillLevels[0] = pilot.abi.lv;
            }

            // Same order of checks as for mobile suits but with no RECOVER case, so a pilot with
            // view_state 3 goes on to the lock check and can end up enabled.
            if (0 == pilot.can_auc)
            {
                this.BlockedType = AuctionDef.BlockedType.Ban;
                this.Enabled = false;
            }
            else if (1 == pilot.view_state || 2 == pilot.view_state || 5 == pilot.view_state || 6 == pilot.view_state || 7 == pilot.view_state)
            {
                this.BlockedType = AuctionDef.BlockedType.Unit;
                this.Enabled = false;
            }
            else if (1 == pilot.is_lock)
            {
                this.BlockedType = AuctionDef.BlockedType.Lock;
                this.Enabled = false;
            }
            else
            {
                this.BlockedType = AuctionDef.BlockedType.None;
                this.Enabled = true;
            }
        }

        #endregion


        #region cleanup

        /// <summary>
        /// Baseline shared by both constructors: Sell button, enabled, not blocked.
        /// </summary>
        void FillDefaults()
        {
            this.ButtonType = AuctionDef.ButtonType.Sell;
            this.Enabled = true;
            this.BlockedType = AuctionDef.BlockedType.None;
        }

        /// <summary>
        /// Adds a listing's data to the card item. It can only disable the item, never re-enable
        /// it, so a card already blocked by its constructor stays disabled. With a null listing it
        /// returns at once, and the item keeps AuctionID 0 and the Sell button from FillDefaults.
        /// </summary>
        void FillAuctionData(AuctionDef.ViewType viewType, SSvAuctionItem auction, AuctionDef.AuctionState state)
        {
            if (null == auction)
            {
                return;
            }
            this.AuctionID = auction.auction_id;
            this.MinimumPrice = auction.start_price;
            this.BidCount = auction.bid_num;
            this.Duration = auction.deadline_tm;
            // Bid view: the item shows Cancel when its AuctionID is among state.CurrentAuctions
            // and Bid otherwise. A Cancel with at least one bid is disabled: bid_num 2 gives a
            // disabled Cancel, while bid_num 0 leaves it usable. state is read only in this case.
            switch (viewType)
            {
            case AuctionDef.ViewType.Bid:
                this.ButtonType = (state.CurrentAuctions.Contains(this.AuctionID) ? AuctionDef.ButtonType.Cancel : AuctionDef.ButtonType.Bid);
                if (this.ButtonType == AuctionDef.ButtonType.Cancel && this.BidCount > 0)
                {
                    this.Enabled = false;
                }
                break;
            // The Bids view always shows a disabled Bid button.
            case AuctionDef.ViewType.Bids:
                this.ButtonType = AuctionDef.ButtonType.Bid;
                this.Enabled = false;
                break;
            // Sell view: a listed card shows Cancel, which is disabled once any bid exists.
            case AuctionDef.ViewType.Sell:
                this.ButtonType = AuctionDef.ButtonType.Cancel;
                if (this.BidCount > 0)
                {
                    this.Enabled = false;
                }
                break;
            }
        }

        /// <summary>
        /// Lists every owned card for the sell screen: all mobile suits first, then all pilots,
        /// each group in input order. A card whose uid matches an entry's data_uniq_id gets that
        /// listing through FillAuctionData in the Sell view and so shows Cancel; the rest keep the
        /// Sell button. All three arrays must be non-null, since foreach and FirstOrDefault throw
        /// on null.
        /// </summary>
        public static System.Collections.Generic.List<AuctionDef.AuctionItem> FromFullList(AuctionState auctionState, SSvAuctionItem[] auctionList, SSvMobileSuit[] monsterList, SSvPilot[] pilotList, string findName)
        {
            System.Collections.Generic.List<AuctionDef.AuctionItem> result = new System.Collections.Generic.List<AuctionDef.AuctionItem>();

            foreach (var monster in monsterList)
            {
                // A non-empty findName keeps only cards whose base data name contains it as a
                // substring, checked with IndexOf. A card with no base data is dropped while
                // filtering, but kept when findName is null or empty.
                if (!string.IsNullOrEmpty(findName))
                {
                    var md = DataContext.GetMobileSuitBaseData(monster.mid);
                    if (null == md || md.name.IndexOf(findName) < 0)
                        continue;
                }

                var item = new AuctionDef.AuctionItem(monster);
                // If several entries share the uid, the first one is used.
                item.FillAuctionData(AuctionDef.ViewType.Sell,
                    auctionList.FirstOrDefault(auction => auction.data_uniq_id == monster.uid),
                    auctionState);
                result.Add(item);
            }

            foreach (var pilot in pilotList)
            {
                if (!string.IsNullOrEmpty(findName))
                {
                    var pd = DataContext.GetPilotBaseData(pilot.pid);
                    if (null == pd || pd.name.IndexOf(findName) < 0)
                        continue;
                }

                var item = new AuctionDef.AuctionItem(pilot);
                item.FillAuctionData(AuctionDef.ViewType.Sell,
                    auctionList.FirstOrDefault(auction => auction.data_uniq_id == pilot.uid),
                    auctionState);
                result.Add(item);
            }

            return result;
        }

        /// <summary>
        /// Builds items for the listings themselves, in auctionList order, for the given view. Each
        /// entry is matched by data_uniq_id against mobile suits first and pilots second. An entry
        /// that matches neither is skipped, so the result can be shorter than auctionList.
        /// </summary>
        public static System.Collections.Generic.List<AuctionDef.AuctionItem> FromAuctionList(AuctionState auctionState, SSvAuctionItem[] auctionList, SSvMobileSuit[] monsterList, SSvPilot[] pilotList, AuctionDef.ViewType viewType, string findName)
        {
            System.Collections.Generic.List<AuctionDef.AuctionItem> result = new System.Collections.Generic.List<AuctionDef.AuctionItem>();

            foreach (var auction in auctionList)
            {
                // MS?
                SSvMobileSuit monster = monsterList.FirstOrDefault(m => m.uid == auction.data_uniq_id);
                if (monster != null)
                {
                    if (!string.IsNullOrEmpty(findName))
                    {
                        var md = DataContext.GetMobileSuitBaseData(monster.mid);
                        if (null == md || md.name.IndexOf(findName) < 0)
                            continue;
                    }

                    var item = new AuctionDef.AuctionItem(monster);
                    item.FillAuctionData(viewType, auction, auctionState);
                    result.Add(item);
                    // This continue stops a uid found among the mobile suits from also being
                    // looked up among the pilots.
                    continue;
                }

                // Pilot?
                SSvPilot pilot = pilotList.FirstOrDefault(p => p.uid == auction.data_uniq_id);
                if (pilot != null)
                {
                    if (!string.IsNullOrEmpty(findName))
                    {
                        var pd = DataContext.GetPilotBaseData(pilot.pid);
                        if (null == pd || pd.name.IndexOf(findName) < 0)
                            continue;
                    }

                    var item = new AuctionDef.AuctionItem(pilot);
                    item.FillAuctionData(viewType, auction, auctionState);
                    result.Add(item);
                    continue;
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the numeric key for sorting by cardSort, negated when cardOrder is not
        /// ascending. For example, an item with Level 7 returns 7 for SORT_LV ascending and -7
        /// descending, so an ascending sort on the result gives the requested direction. Keys with
        /// no case for the card type fall back to Duration: SORT_ATTRIB_LV for mobile suits, and
        /// SORT_COST, SORT_SKILL_LV and SORT_SIE for pilots.
        /// </summary>
        public int Order(int cardSort, int cardOrder)
        {
            int order;
            if (this.Type == (int)GUIAuction.CARD_TYPE.MOBILE_SUITE)
            {
                switch (cardSort)
                {
                default:
                    order = this.Duration; break;
                case (int)SSvBattleConstants.SortKeyType.SORT_RARITY:
                    order = this.Rarity; break;
                case (int)SSvBattleConstants.SortKeyType.SORT_PRICE:
                    order = this.MinimumPrice; break;
                case (int)SSvBattleConstants.SortKeyType.SORT_BID_NUMBER:
                    order = this.BidCount; break;
                case (int)SSvBattleConstants.SortKeyType.SORT_LV:
                    order = this.Level; break;
                case (int)SSvBattleConstants.SortKeyType.SORT_COST:
                    order = this.Cost; break;
                case (int)SSvBattleConstants.SortKeyType.SORT_SKILL_LV:
                    order = this.SkillLevel; break;
                case (int)SSvBattleConstants.SortKeyType.SORT_ATK_NEAR:
                    order = this.AttackNear; break;
                case (int)SSvBattleConstants.SortKeyType.SORT_ATK_FAR:
                    order = this.AttackFar; break;
                case (int)SSvBattleConstants.SortKeyType.SORT_DEF:
                    order = this.Defense; break;
                case (int)SSvBattleConstants.SortKeyType.SORT_AGI:
                    order = this.Agility; break;
                case (int)SSvBattleConstants.SortKeyType.SORT_INI:
                    order = this.Intelli; break;
                case (int)SSvBattleConstants.SortKeyType.SORT_SIE:
                    order = this.Siege; break;
                }
            }
            else
            {
                switch (cardSort)
                {
                default:
                    order = this.Duration; break;
                case (int)SSvBattleConstants.SortKeyType.SORT_RARITY:
                    order = this.Rarity; break;
                case (int)SSvBattleConstants.SortKeyType.SORT_PRICE:
                    order = this.MinimumPrice; break;
                case (int)SSvBattleConstants.SortKeyType.SORT_BID_NUMBER:
                    order = this.BidCount; break;
                case (int)SSvBattleConstants.SortKeyType.SORT_LV:
                    order = this.Level; break;
                // For pilots, SORT_ATTRIB_LV reads SkillLevel, the ability level set by the pilot
                // constructor.
                case (int)SSvBattleConstants.SortKeyType.SORT_ATTRIB_LV:
                    order = this.SkillLevel; break;
                case (int)SSvBattleConstants.SortKeyType.SORT_ATK_NEAR:
                    order = this.AttackNear; break;
                case (int)SSvBattleConstants.SortKeyType.SORT_ATK_FAR:
                    order = this.AttackFar; break;
                case (int)SSvBattleConstants.SortKeyType.SORT_DEF:
                    order = this.Defense; break;
                case (int)SSvBattleConstants.SortKeyType.SORT_AGI:
                    order = this.Agility; break;
                case (int)SSvBattleConstants.SortKeyType.SORT_INI:
                    order = this.Intelli; break;
                }
            }

            // Any value other than SORT_ORDER_ASC reverses the key, not only SORT_ORDER_DESC.
            return (cardOrder == (int)SSvBattleConstants.SortOrderType.SORT_ORDER_ASC ? order : -order);
        }

        #endregion


        #region helper

        /// <summary>
        /// Maps a rarity constant to its localization key and localizes it for FullName; an
        /// unmatched rarity passes an empty key.
        /// </summary>
        private static string getRarityName(int rarity)
        {
            string _text = string.Empty;
            switch (rarity)
            {
            case SSvBattleConstants.RARITY_C:
                _text = "BATTLE_WORD_RARITY_C";
                break;
            case SSvBattleConstants.RARITY_UC:
                _text = "BATTLE_WORD_RARITY_UC";
                break;
            case SSvBattleConstants.RARITY_R:
                _text = "BATTLE_WORD_RARITY_R";
                break;
            case SSvBattleConstants.RARITY_HR:
                _text = "BATTLE_WORD_RARITY_HR";
                break;
            case SSvBattleConstants.RARITY_SR:
                _text = "BATTLE_WORD_RARITY_SR";
                break;
            }
            return Localization.Localize(_text);
        }

        #endregion


        #region properties

        /// <summary>
        /// AuctionID, MinimumPrice, BidCount and Duration are set only by FillAuctionData, so they
        /// stay 0 for cards without a listing.
        /// </summary>
        public long AuctionID { get; private set; }
        public string FullName { get; private set; }
        public string Name { get; private set; }
        public int Type { get; private set; }
        public int ObjectID { get; private set; }
        public long UniqueID { get; private set; }
        public int Level { get; private set; }
        public int Cost { get; private set; }
        public int Color { get; private set; }
        public int Rarity { get; private set; }
        public int SkillLevel { get; private set; }
        public int AttackNear { get; private set; }
        public int AttackFar { get; private set; }
        public int Defense { get; private set; }
        public int Agility { get; private set; }
        public int Intelli { get; private set; }
        public int Siege { get; private set; }
        public AuctionDef.ButtonType ButtonType { get; private set; }
        public int MinimumPrice { get; private set; }
        public int BidCount { get; private set; }
        public int Duration { get; private set; }
        public bool Enabled { get; private set; }
        /// <summary>
        /// Derived from BlockedType, so it follows SetLockBlocked without separate storage.
        /// </summary>
        public bool Blocked { get { return BlockedType != AuctionDef.BlockedType.None; } }
        public AuctionDef.BlockedType BlockedType { get; private set; }
        public string[] SkillNames { get; private set; }
        public int[] SkillLevels { get; private set; }

        /// <summary>
        /// The constructor that built the item sets one of MobileSuit and Pilot; the other stays
        /// null.
        /// </summary>
        public SSvMobileSuit MobileSuit { get; private set; }
        public SSvPilot Pilot { get; private set; }
        public SSvSupporter Supporter { get; private set; }

        /// <summary>
        /// Sets the block state and derives Enabled from it, overwriting any disabling done by
        /// FillAuctionData: passing None enables the item even when it shows Cancel with bids.
        /// </summary>
        public void SetLockBlocked(AuctionDef.BlockedType blocktype)
        {
            this.BlockedType = blocktype;
            this.Enabled = !this.Blocked;
        }

        #endregion
    }


    #region enums

    public enum PanelType
    {
        Simple, Full
    }

    /// <summary>
    /// Selects how FillAuctionData sets the button: Bid checks the player's own listings, Bids
    /// always disables, and Sell shows Cancel.
    /// </summary>
    public enum ViewType
    {
        Bid, Bids, Sell
    }

    public enum ButtonType {
        Bid, Cancel, Sell
    }

    /// <summary>
    /// Any value other than None counts as Blocked.
    /// </summary>
    public enum BlockedType {
        None, Unit, Ban, Lock, RECOVER
    }

    #endregion

    public const string ResourcePath = "Assets/Resources/Prefabs/Auction/";
    /// <summary>
    /// MinimumPrice and NumberOfListItemInPage also serve as the 10 and 20 percent rates in
    /// GetAuctionComission, so changing either one changes the fees.
    /// </summary>
    public const int MinimumPrice = 10;
    public const int NumberOfListItemInPage = 20;
    #region static members

    /// <summary>
    /// Fee in price bands, with integer division that drops fractions. Up to 99 is 10 percent (50
    /// gives 5), up to 499 is 15 percent (200 gives 30), up to 999 is 20 percent (600 gives 120),
    /// and above that 25 percent (1000 gives 250). Small prices can round to zero: 9 gives 0.
    /// </summary>
    public static int GetAuctionComission(int price)
    {
        int commision;

        if (price <= 99)
        {
            commision = price * AuctionDef.MinimumPrice / 100;
        }
        else if (price <= 499)
        {
            commision = price * 15 / 100;
        }
        else if (price <= 999)
        {
            commision = price * AuctionDef.NumberOfListItemInPage / 100;
        }
        else
        {
            commision = price * 25 / 100;
        }

        return commision;
    }

    #endregion
}

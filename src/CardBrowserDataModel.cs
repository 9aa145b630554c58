/*
 * Keeps three card collections (mobile suits, pilots, supporters) in arrays held by the base
 * class. Each collection is paired with a uid table that maps an id to its array position and
 * object, and with a sorted index list built from a three-step sort preference that is saved per
 * user. Initialize fills the arrays, restores the saved sort settings, builds the tables and then
 * the sort index, in that order. Updates, swaps and deletes edit the array slot and the shared
 * table tuple together so both views agree, and deletes leave a null slot rather than shrinking
 * the array. Sort settings can be edited through the exposed arrays, reapplied with the
 * Make*SortIndex methods and stored with the Save methods.
 */
using System;
using System.Collections.Generic;

public class CardBrowserDataModel : SortDataModel
{
    /// <summary>
    /// Values are stored as ints in Item1 of each MS sort entry. SortItemNum and None have no case
    /// of their own in GetMSComparison, so either leaves the ordering unchanged.
    /// </summary>
    public enum MSSortItem
    {
        None, Rarity, Race, Cost, Level, HP, NearAttack, FarAttack, Defense, Agility, Siege, Intelli, Defeat, SortItemNum,
    }
    /// <summary>
    /// The member order differs from MSSortItem (no Cost or Siege, HP last), so an int stored for
    /// one enum does not mean the same item in the other.
    /// </summary>
    public enum PilotSortItem
    {
        None, Rarity, Race, Level, NearAttack, FarAttack, Defense, Intelli, Agility, HP, SortItemNum,
    }
    /// <summary>
    /// The supporter subset uses its own numbering, in the same way as the pilot enum.
    /// </summary>
    public enum SupportSortItem
    {
        None, Rarity, Race, Level, HP, SortItemNum,
    }

    public CardBrowserDataModel() {}

    /// <summary>
    /// Same result as the empty constructor followed by the three-list Initialize.
    /// </summary>
    public CardBrowserDataModel(SSvMobileSuit[] msList, SSvPilot[] pilotList, SSvSupporter[] supportList)
    {
        Initialize(msList, pilotList, supportList);
    }
    /// <summary>
    /// The base class gets all three lists first. Then each per-kind overload runs, and each of
    /// those also passes its own list to the base class before building its table and sort index.
    /// </summary>
    public override void Initialize(SSvMobileSuit[] msList, SSvPilot[] pilotList, SSvSupporter[] supportList)
    {
        base.Initialize(msList, pilotList, supportList);
        this.Initialize(msList);
        this.Initialize(pilotList);
        this.Initialize(supportList);
    }
    public override void Initialize(SSvMobileSuit[] msList)
    {
        base.Initialize(msList);
        // Saved sort preferences are restored before the table and index exist, so the first sort
        // index already follows them. This runs even when msList is null.
        this.LoadMSSortList();
        if (msList != null) {
            // The table is rebuilt from scratch, dropping ids from any earlier list. With a null
            // list the previous table is kept.
            this.msTable = new Dictionary<long, Tuple<int, SSvMobileSuit>>();
            for (int index = 0; index < msList.Length; ++index) {
                // Null slots get no table entry, but indices are not shifted: for [a, null, b] the
                // table holds a→0 and b→2.
                if (msList[index] == null) continue;
                // Dictionary.Add throws ArgumentException on a repeated uid, so the list must not
                // contain two cards with the same uid.
                this.msTable.Add(msList[index].uid, new Tuple<int, SSvMobileSuit>(index, msList[index]));
            }
            // Builds the sorted index from the freshly loaded preferences.
            this.MakeMSSortIndex();
        }
    }
    /// <summary>
    /// Pilot counterpart of the MS overload: load saved sort settings, map uid to (index, pilot)
    /// skipping nulls, then build the pilot sort index.
    /// </summary>
    public override void Initialize(SSvPilot[] pilotList)
    {
        base.Initialize(pilotList);
        this.LoadPilotSortList();
        if (pilotList != null) {
            this.pilotTable = new Dictionary<long, Tuple<int, SSvPilot>>();
            for (int index = 0; index < pilotList.Length; ++index) {
                if (pilotList[index] == null) continue;
                this.pilotTable.Add(pilotList[index].uid, new Tuple<int, SSvPilot>(index, pilotList[index]));
            }
            this.MakePilotSortIndex();
        }
    }
    /// <summary>
    /// Supporter counterpart of the same three steps.
    /// </summary>
    public override void Initialize(SSvSupporter[] supportList)
    {
        base.Initialize(supportList);
        this.LoadSupportSortList();
        if (supportList != null) {
            this.supportTable = new Dictionary<long, Tuple<int, SSvSupporter>>();
            for (int index = 0; index < supportList.Length; ++index) {
                if (supportList[index] == null) continue;
                this.supportTable.Add(supportList[index].uid, new Tuple<int, SSvSupporter>(index, supportList[index]));
            }
            this.MakeSupportSortIndex();
        }
    }
    /// <summary>
    /// Builds the comparison chain from the current MSSortList and hands it to the base class's
    /// index builder. Call it after changing sort entries to reorder.
    /// </summary>
    public void MakeMSSortIndex()
    {
        this.MakeMSSortIndex(this.GetMSComparison());
    }
    public void MakePilotSortIndex()
    {
        this.MakePilotSortIndex(this.GetPilotComparison());
    }
    public void MakeSupportSortIndex()
    {
        this.MakeSupportSortIndex(this.GetSupportComparison());
    }
    /// <summary>
    /// Rebuilds all three sort indices from their current preferences.
    /// </summary>
    public void MakeSortIndex()
    {
        this.MakeMSSortIndex();
        this.MakePilotSortIndex();
        this.MakeSupportSortIndex();
    }

    /// <summary>
    /// Changes only the lock flag and view state of a live card. Unknown or deleted ids are ignored
    /// because GetMSById returns null for them. The object is written back to both the array slot
    /// and the table tuple. The sort index is not rebuilt here.
    /// </summary>
    public void UpdateMS(long uniq_id, int lock_flag, int view_state)
    {
        var data = this.GetMSById(uniq_id);
        if (data != null) {
            var obj = data.Item2;
            obj.view_state = view_state;
            obj.is_lock = lock_flag;
            this.MSList[data.Item1] = obj;
            data.Item2 = obj;
        }
    }

    /// <summary>
    /// Replaces the stored card that has the same uid. A card whose uid is not already in the
    /// table, or was deleted, is not added, and the sort order is left as it was.
    /// </summary>
    public void UpdateMS(SSvMobileSuit ms)
    {
        if (ms != null) {
            var data = this.GetMSById(ms.uid);
            if (data != null) {
                this.msList[data.Item1] = ms;
                data.Item2 = ms;
            }
        }
    }

    /// <summary>
    /// A null array is ignored, and null elements are skipped by UpdateMS's own null check.
    /// </summary>
    public void UpdateMSList(SSvMobileSuit[] msList)
    {
        if (msList != null) {
            for (int i = 0; i < msList.Length; ++i) {
                UpdateMS(msList[i]);
            }
        }
    }
 
    /// <summary>
    /// Pilot version of the lock and view-state update, with the same lookup and write-back to slot
    /// and tuple.
    /// </summary>
    public void UpdatePilot(long uniq_id, int lock_flag, int view_state)
    {
        var data = this.GetPilotById(uniq_id);
        if (data != null) {
            var obj = data.Item2;
            obj.is_lock = lock_flag;
            obj.view_state = view_state;
            this.pilotList[data.Item1] = obj;
            data.Item2 = obj;
        }
    }

    /// <summary>
    /// Replaces the pilot with the same uid, and only when that uid is live in the table.
    /// </summary>
    public void UpdatePilot(SSvPilot pilot)
    {
        if (pilot != null) {
            var data = this.GetPilotById(pilot.uid);
            if (data != null) {
                this.pilotList[data.Item1] = pilot;
                data.Item2 = pilot;
            }
        }
    }

    public void UpdatePilotList(SSvPilot[] pilotList)
    {
        if (pilotList != null) {
            for (int i = 0; i < pilotList.Length; ++i) {
                UpdatePilot(pilotList[i]);
            }
        }
    }

    /// <summary>
    /// Supporter version of the lock and view-state update.
    /// </summary>
    public void UpdateSupport(long uniq_id, int lock_flag, int view_state)
    {
        var data = this.GetSupportById(uniq_id);
        if (data != null) {
            var obj = data.Item2;
            obj.is_lock = lock_flag;
            obj.view_state = view_state;
            this.supportList[data.Item1] = obj;
            data.Item2 = obj;
        }
    }

    /// <summary>
    /// Replaces the supporter with the same uid, and only when that uid is live.
    /// </summary>
    public void UpdateSupport(SSvSupporter support)
    {
        if (support != null) {
            var data = this.GetSupportById(support.uid);
            if (data != null) {
                this.supportList[data.Item1] = support;
                data.Item2 = support;
            }
        }
    }

    public void UpdateSupportList(SSvSupporter[] supportList)
    {
        if (supportList != null) {
            for (int i = 0; i < supportList.Length; ++i) {
                UpdateSupport(supportList[i]);
            }
        }
    }

    /// <summary>
    /// Clears the card without shrinking the array. The slot and the tuple's Item2 become null but
    /// the uid key stays, so GetMSById then returns null while GetMSIndexById still reports the old
    /// index. The sort index is rebuilt, and the freed index is returned, or -1 for an unknown or
    /// already deleted id. Example: deleting the card in slot 4 returns 4, and a repeat call with
    /// that id returns -1.
    /// </summary>
    public int DeleteMSById(long uniqId)
    {
        var data = this.GetMSById(uniqId);
        if (data != null) {
            this.msList[data.Item1] = null;
            data.Item2 = null;
            this.CreateMSSortIndex();
            return data.Item1;
        }
        return -1;
    }

    /// <summary>
    /// Ids that don't resolve are skipped. The index is rebuilt once after the loop rather than per
    /// id, even when nothing matched.
    /// </summary>
    public void DeleteMSByIds(long[] uniqIds)
    {
        if (uniqIds != null) {
            for (int i = 0; i < uniqIds.Length; ++i) {
                var data = this.GetMSById(uniqIds[i]);
                if (data != null) {
                    this.msList[data.Item1] = null;
                    data.Item2 = null;
                }
            }
            this.CreateMSSortIndex();
        }
    }

    /// <summary>
    /// Supporter form of the single delete, with the same null-slot, kept-key and -1 rules.
    /// </summary>
    public int DeleteSupportById(long uniqId)
    {
        var data = this.GetSupportById(uniqId);
        if (data != null) {
            this.supportList[data.Item1] = null;
            data.Item2 = null;
            this.CreateSupportSortIndex();
            return data.Item1;
        }
        return -1;
    }

    /// <summary>
    /// Supporter batch delete, which rebuilds the index once after all ids.
    /// </summary>
    public void DeleteSupportByIds(long[] uniqIds)
    {
        if (uniqIds != null) {
            for (int i = 0; i < uniqIds.Length; ++i) {
                var data = this.GetSupportById(uniqIds[i]);
                if (data != null) {
                    this.supportList[data.Item1] = null;
                    data.Item2 = null;
                }
            }
            this.CreateSupportSortIndex();
        }
    }

    /// <summary>
    /// Pilot form of the single delete, with the same null-slot, kept-key and -1 rules.
    /// </summary>
    public int DeletePilotById(long uniqId)
    {
        var data = this.GetPilotById(uniqId);
        if (data != null) {
            this.pilotList[data.Item1] = null;
            data.Item2 = null;
            this.CreatePilotSortIndex();
            return data.Item1;
        }
        return -1;
    }

    /// <summary>
    /// Pilot batch delete, which rebuilds the index once after all ids.
    /// </summary>
    public void DeletePilotByIds(long[] uniqIds)
    {
        if (uniqIds != null) {
            for (int i = 0; i < uniqIds.Length; ++i) {
                var data = this.GetPilotById(uniqIds[i]);
                if (data != null) {
                    this.pilotList[data.Item1] = null;
                    data.Item2 = null;
                }
            }
            this.CreatePilotSortIndex();
        }
    }

    /// <summary>
    /// Puts msDst into the slot held by msSrcId and re-keys the same tuple under msDst.uid, so the
    /// card keeps its array position. The source must be live, otherwise nothing happens. The sort
    /// index is not rebuilt.
    /// </summary>
    public void SwapMS(long msSrcId, SSvMobileSuit msDst)
    {
        if (msDst != null) {
            var data = this.GetMSById(msSrcId);
            if (data != null) {
                this.msList[data.Item1] = msDst;
                data.Item2 = msDst;
                // Remove runs before Add so that msDst.uid may equal msSrcId. If msDst.uid already
                // belongs to another entry, the Add below throws ArgumentException.
                this.msTable.Remove(msSrcId);
                this.msTable.Add(msDst.uid, data);
            }
        }
    }
    /// <summary>
    /// Pilot counterpart of SwapMS, with the same ordering of Remove before Add.
    /// </summary>
    public void SwapPilot(long pilotSrcId, SSvPilot pilotDst)
    {
        if (pilotDst != null) {
            var data = this.GetPilotById(pilotSrcId);
            if (data != null) {
                this.pilotList[data.Item1] = pilotDst;
                data.Item2 = pilotDst;
                this.pilotTable.Remove(pilotSrcId);
                this.pilotTable.Add(pilotDst.uid, data);
            }
        }
    }
    /// <summary>
    /// Supporter counterpart of SwapMS.
    /// </summary>
    public void SwapSupport(long supportSrcId, SSvSupporter supportDst)
    {
        if (supportDst != null) {
            var data = this.GetSupportById(supportSrcId);
            if (data != null) {
                this.supportList[data.Item1] = supportDst;
                data.Item2 = supportDst;
                this.supportTable.Remove(supportSrcId);
                this.supportTable.Add(supportDst.uid, data);
            }
        }
    }

    /// <summary>
    /// Returns null in three cases: no table built yet, id absent, or card deleted (Item2 null).
    /// Item1 of a non-null result indexes MSList.
    /// </summary>
    public Tuple<int, SSvMobileSuit> GetMSById(long id)
    {
        Tuple<int, SSvMobileSuit> result = null;
        if (this.msTable != null) this.msTable.TryGetValue(id, out result);
        return (result != null && result.Item2 != null) ? result : null;
    }
    public Tuple<int, SSvPilot> GetPilotById(long id)
    {
        Tuple<int, SSvPilot> result = null;
        if (this.pilotTable != null) this.pilotTable.TryGetValue(id, out result);
        return (result != null && result.Item2 != null) ? result : null;
    }
    public Tuple<int, SSvSupporter> GetSupportById(long id)
    {
        Tuple<int, SSvSupporter> result = null;
        if (this.supportTable != null) this.supportTable.TryGetValue(id, out result);
        return (result != null && result.Item2 != null) ? result : null;
    }
    /// <summary>
    /// Maps a position in sorted order to an index into MSList, or -1 when no index is built or i
    /// is out of range. Example: with msIndexList [2, 0], GetMSBySort(0) returns 2.
    /// </summary>
    public int GetMSBySort(int i)
    {
        return (this.msIndexList != null && i >= 0 && i < this.msIndexList.Count) ? this.msIndexList[i] : -1;
    }
    public int GetPilotBySort(int i)
    {
        return (this.pilotIndexList != null && i >= 0 && i < this.pilotIndexList.Count) ? this.pilotIndexList[i] : -1;
    }
    public int GetSupportBySort(int i)
    {
        return (this.supportIndexList != null && i >= 0 && i < this.supportIndexList.Count) ? this.supportIndexList[i] : -1;
    }
    /// <summary>
    /// Unlike GetMSById this does not check Item2, so a deleted card still reports its slot. -1
    /// means only an unknown id or no table.
    /// </summary>
    public int GetMSIndexById(long id)
    {
        Tuple<int, SSvMobileSuit> result = null;
        if (this.msTable != null) this.msTable.TryGetValue(id, out result);
        return (result != null) ? result.Item1 : -1;
    }
    public int GetPilotIndexById(long id)
    {
        Tuple<int, SSvPilot> result = null;
        if (this.pilotTable != null) this.pilotTable.TryGetValue(id, out result);
        return (result != null) ? result.Item1 : -1;
    }
    public int GetSupportIndexById(long id)
    {
        Tuple<int, SSvSupporter> result = null;
        if (this.supportTable != null) this.supportTable.TryGetValue(id, out result);
        return (result != null) ? result.Item1 : -1;
    }
    
    /// <summary>
    /// For each slot, a null entry is first replaced with (0, 0). Then item and order are
    /// overwritten by stored values, with the current values as the fallback. Example: with nothing
    /// saved, slot 0 keeps Rarity with order 1. Key suffixes are the slot index, matching
    /// SaveMSSortList.
    /// </summary>
    public void LoadMSSortList()
    {
        for (int i = 0; i < this.msSortList.Length; ++i) {
            var item = this.msSortList[i];
            if (item == null) {
                item = new Tuple<int, int>(0, 0);
                this.msSortList[i] = item;
            }
            item.Item1 = SystemFunction.LoadUserInt("MSCardSortItem_" + i, item.Item1);
            item.Item2 = SystemFunction.LoadUserInt("MSCardSortOrder_" + i, item.Item2);
        }
    }

    /// <summary>
    /// Pilot version, using its own key prefix so the three kinds' settings don't overwrite each
    /// other.
    /// </summary>
    public void LoadPilotSortList()
    {
        for (int i = 0; i < this.pilotSortList.Length; ++i) {
            var item = this.pilotSortList[i];
            if (item == null) {
                item = new Tuple<int, int>(0, 0);
                this.pilotSortList[i] = item;
            }
            item.Item1 = SystemFunction.LoadUserInt("PilotCardSortItem_" + i, item.Item1);
            item.Item2 = SystemFunction.LoadUserInt("PilotCardSortOrder_" + i, item.Item2);
        }
    }

    /// <summary>
    /// Supporter version, using its own key prefix.
    /// </summary>
    public void LoadSupportSortList()
    {
        for (int i = 0; i < this.supportSortList.Length; ++i) {
            var item = this.supportSortList[i];
            if (item == null) {
                item = new Tuple<int, int>(0, 0);
                this.supportSortList[i] = item;
            }
            item.Item1 = SystemFunction.LoadUserInt("SupportCardSortItem_" + i, item.Item1);
            item.Item2 = SystemFunction.LoadUserInt("SupportCardSortOrder_" + i, item.Item2);
        }
    }
    
    /// <summary>
    /// Writes each non-null entry under the keys LoadMSSortList reads. Slots that are null keep
    /// whatever was stored before.
    /// </summary>
    public void SaveMSSortList()
    {
        for (int i = 0; i < this.msSortList.Length; ++i) {
            var sort = this.msSortList[i];
            if (sort != null) {
                SystemFunction.SaveUserInt("MSCardSortItem_" + i, sort.Item1);
                SystemFunction.SaveUserInt("MSCardSortOrder_" + i, sort.Item2);
            }
        }
    }
    
    /// <summary>
    /// Pilot counterpart, using the pilot key prefix.
    /// </summary>
    public void SavePilotSortList()
    {
        for (int i = 0; i < this.pilotSortList.Length; ++i) {
            var sort = this.pilotSortList[i];
            if (sort != null) {
                SystemFunction.SaveUserInt("PilotCardSortItem_" + i, sort.Item1);
                SystemFunction.SaveUserInt("PilotCardSortOrder_" + i, sort.Item2);
            }
        }
    }

    /// <summary>
    /// Supporter counterpart, using the supporter key prefix.
    /// </summary>
    public void SaveSupportSortList()
    {
        for (int i = 0; i < this.supportSortList.Length; ++i) {
            var sort = this.supportSortList[i];
            if (sort != null) {
                SystemFunction.SaveUserInt("SupportCardSortItem_" + i, sort.Item1);
                SystemFunction.SaveUserInt("SupportCardSortOrder_" + i, sort.Item2);
            }
        }
    }

    /// <summary>
    /// Sends a skill-removal request for the card. When the response is a
    /// MixMonsterSkillRemoveResponse, the stored card is replaced through UpdateMS with the
    /// returned monster. The optional callback gets the success flag whether or not the response
    /// had that type. Returns whatever Request returns.
    /// </summary>
    public bool DeleteMSSkill(long uniqId, int skillId, int skillPos, System.Action<bool> del = null)
    {
        return
            this.Request(MixMonsterSkillRemoveRequest.Create(uniqId, skillId, skillPos),
                (success, res) => {
                    var r = res as MixMonsterSkillRemoveResponse;
                    if (r != null) {
                        this.UpdateMS(r.monster);
                    }
                    if (del != null) del(success);
                }, true);
    }
    
    /// <summary>
    /// Linear scan for the first MS whose ride_puid equals the pilot uid, skipping deleted null
    /// slots. 0 is returned both when there is no list and when nothing matches.
    /// </summary>
    public long FindRideUniqMSId(long uniqPilotId)
    {
        if (this.msList == null) return 0;
        var result = Array.Find<SSvMobileSuit>(this.msList, t => t != null && t.ride_puid == uniqPilotId);
        return (result != null) ? result.uid : 0;
    }

    /// <summary>
    /// Starts from DefaultMSComparison and walks the entries from last to first. Each Create call
    /// receives the chain built so far, so entry 0 is wrapped last and ends outermost. With the
    /// defaults (Rarity,1),(Race,0),(Cost,1): Default is wrapped by Cost, then Race, then Rarity.
    /// Item2 is cast to SortOrder to pass the direction.
    /// </summary>
    private MSComparison GetMSComparison()
    {
        MSComparison comparison = DefaultMSComparison;
        // The loop count comes from MaxSortItem, not the array length, so the sort array needs at
        // least that many entries. Each declared default has exactly three.
        for (int i = CardBrowserDataModel.MaxSortItem-1; i >= 0; --i) {
            var sort = this.MSSortList[i];
            if (sort == null) continue;
            // None, SortItemNum or any unrecognised stored int falls to default, and that slot is
            // skipped.
            switch ((CardBrowserDataModel.MSSortItem) sort.Item1) {
                case CardBrowserDataModel.MSSortItem.Rarity:
                    comparison = CreateMSRarityComparison((SortOrder) sort.Item2, comparison);
                    break;
                case CardBrowserDataModel.MSSortItem.Race:
                    comparison = CreateMSRaceComparison((SortOrder) sort.Item2, comparison);
                    break;
                case CardBrowserDataModel.MSSortItem.Cost:
                    comparison = CreateMSCostComparison((SortOrder) sort.Item2, comparison);
                    break;
                case CardBrowserDataModel.MSSortItem.Level:
                    comparison = CreateMSLevelComparison((SortOrder) sort.Item2, comparison);
                    break;
                case CardBrowserDataModel.MSSortItem.HP:
                    comparison = CreateMSHpComparison((SortOrder) sort.Item2, comparison);
                    break;
                case CardBrowserDataModel.MSSortItem.NearAttack:
                    comparison = CreateMSNearAttackComparison((SortOrder) sort.Item2, comparison);
                    break;
                case CardBrowserDataModel.MSSortItem.FarAttack:
                    comparison = CreateMSFarAttackComparison((SortOrder) sort.Item2, comparison);
                    break;
                case CardBrowserDataModel.MSSortItem.Defense:
                    comparison = CreateMSDefenseComparison((SortOrder) sort.Item2, comparison);
                    break;
                case CardBrowserDataModel.MSSortItem.Siege:
                    comparison = CreateMSSiegeComparison((SortOrder) sort.Item2, comparison);
                    break;
                case CardBrowserDataModel.MSSortItem.Agility:
                    comparison = CreateMSAgilityComparison((SortOrder) sort.Item2, comparison);
                    break;
                case CardBrowserDataModel.MSSortItem.Intelli:
                    comparison = CreateMSIntelliComparison((SortOrder) sort.Item2, comparison);
                    break;
                case CardBrowserDataModel.MSSortItem.Defeat:
                    comparison = CreateMSDefeatComparison((SortOrder) sort.Item2, comparison);
                    break;

                case CardBrowserDataModel.MSSortItem.None:
                default:
                    break;
            }
        }
        return comparison;
    }
    /// <summary>
    /// Same last-to-first chaining as the MS version, over PilotSortList and the pilot enum.
    /// </summary>
    private PilotComparison GetPilotComparison()
    {
        PilotComparison comparison = DefaultPilotComparison;
        for (int i = CardBrowserDataModel.MaxSortItem-1; i >= 0; --i) {
            var sort = this.PilotSortList[i];
            if (sort == null) continue;
            switch ((CardBrowserDataModel.PilotSortItem) sort.Item1) {
                case CardBrowserDataModel.PilotSortItem.Rarity:
                    comparison = CreatePilotRarityComparison((SortOrder) sort.Item2, comparison);
                    break;
                case CardBrowserDataModel.PilotSortItem.Race:
                    comparison = CreatePilotRaceComparison((SortOrder) sort.Item2, comparison);
                    break;
                case CardBrowserDataModel.PilotSortItem.Level:
                    comparison = CreatePilotLevelComparison((SortOrder) sort.Item2, comparison);
                    break;
                case CardBrowserDataModel.PilotSortItem.NearAttack:
                    comparison = CreatePilotNearAttackComparison((SortOrder) sort.Item2, comparison);
                    break;
                case CardBrowserDataModel.PilotSortItem.FarAttack:
                    comparison = CreatePilotFarAttackComparison((SortOrder) sort.Item2, comparison);
                    break;
                case CardBrowserDataModel.PilotSortItem.Defense:
                    comparison = CreatePilotDefenseComparison((SortOrder) sort.Item2, comparison);
                    break;
                case CardBrowserDataModel.PilotSortItem.Agility:
                    comparison = CreatePilotAgilityComparison((SortOrder) sort.Item2, comparison);
                    break;
                case CardBrowserDataModel.PilotSortItem.Intelli:
                    comparison = CreatePilotIntelliComparison((SortOrder) sort.Item2, comparison);
                    break;
                case CardBrowserDataModel.PilotSortItem.HP:
                    comparison = CreatePilotHpComparison((SortOrder) sort.Item2, comparison);
                    break;

                case CardBrowserDataModel.PilotSortItem.None:
                default:
                    break;
            }
        }
        return comparison;
    }
    /// <summary>
    /// Same chaining for supporters, with only four recognised items.
    /// </summary>
    private SupportComparison GetSupportComparison()
    {
        SupportComparison comparison = DefaultSupportComparison;
        for (int i = CardBrowserDataModel.MaxSortItem-1; i >= 0; --i) {
            var sort = this.SupportSortList[i];
            if (sort == null) continue;
            switch ((CardBrowserDataModel.SupportSortItem) sort.Item1) {
                case CardBrowserDataModel.SupportSortItem.Rarity:
                    comparison = CreateSupportRarityComparison((SortOrder) sort.Item2, comparison);
                    break;
                case CardBrowserDataModel.SupportSortItem.Race:
                    comparison = CreateSupportRaceComparison((SortOrder) sort.Item2, comparison);
                    break;
                case CardBrowserDataModel.SupportSortItem.Level:
                    comparison = CreateSupporterLevelComparison((SortOrder) sort.Item2, comparison);
                    break;
                case CardBrowserDataModel.SupportSortItem.HP:
                    comparison = CreateSupportHpComparison((SortOrder) sort.Item2, comparison);
                    break;
                case CardBrowserDataModel.SupportSortItem.None:
                default:
                    break;
            }
        }
        return comparison;
    }

    /// <summary>
    /// Indexed by the sort order int: value 0 picks the first label and 1 the second. Localised
    /// once when the class is initialised.
    /// </summary>
    private static readonly string[] sortOrderLabel = new[] {
        Localization.Localize("OTHER_ASCENDING_ORDER"),
        Localization.Localize("OTHER_DESCENDING_ORDER"),
    };
    /// <summary>
    /// Thirteen labels, one per MSSortItem value from None through Defeat in the same order, so an
    /// item's int picks its label. A new enum value needs a label at the matching position.
    /// </summary>
    private static readonly string[] msSortItemLabel = new[] {
        Localization.Localize("OTHER_FILTER_NONE"),
        Localization.Localize("OTHER_RARITY"),
        Localization.Localize("OTHER_AFFILIATION"),
        Localization.Localize("OTHER_COST_02"),
        Localization.Localize("OTHER_LV"),
        Localization.Localize("OTHER_HP"),
        Localization.Localize("OTHER_PROXIMITY_ARMAMENT"),
        Localization.Localize("OTHER_REMOTE_ARMAMENT"),
        Localization.Localize("OTHER_ARMOR"),
        Localization.Localize("OTHER_AGILITY"),
        Localization.Localize("OTHER_SIEGE"),
        Localization.Localize("OTHER_INTEL"),
        Localization.Localize("OTHER_EN"),
    };
    /// <summary>
    /// Ten labels matching PilotSortItem None through HP by position.
    /// </summary>
    private static readonly string[] pilotSortItemLabel = new[] {
        Localization.Localize("OTHER_FILTER_NONE"),
        Localization.Localize("OTHER_RARITY"),
        Localization.Localize("OTHER_AFFILIATION"),
        Localization.Localize("OTHER_LV"),
        Localization.Localize("OTHER_GRAPPLE_SENSE"),
        Localization.Localize("OTHER_SHOOTING_SENSE"),
        Localization.Localize("OTHER_ENDURANCE"),
        Localization.Localize("OTHER_ABILITY"),
        Localization.Localize("OTHER_REACTION"),
        Localization.Localize("OTHER_STAMINA"),
    };
    /// <summary>
    /// Five labels matching SupportSortItem None through HP by position.
    /// </summary>
    private static readonly string[] supportSortItemLabel = new[] {
        Localization.Localize("OTHER_FILTER_NONE"),
        Localization.Localize("OTHER_RARITY"),
        Localization.Localize("OTHER_AFFILIATION"),
        Localization.Localize("OTHER_LV"),
        Localization.Localize("OTHER_STAMINA"),
    };

    /// <summary>
    /// Maps uid to (array index, card). Update, delete and swap change Item2 on these tuples in
    /// place. Keys leave only through Swap's re-keying or a rebuild in Initialize.
    /// </summary>
    private Dictionary<long, Tuple<int, SSvMobileSuit>> msTable;
    private Dictionary<long, Tuple<int, SSvPilot>> pilotTable;
    private Dictionary<long, Tuple<int, SSvSupporter>> supportTable;

    /// <summary>
    /// Counts entries in the sort index, not the array length. It is 0 before the index is built.
    /// </summary>
    public int HasMSNum { get { return msIndexList != null ? msIndexList.Count : 0; } }
    public int MaxMSNum { get; protected set; }
    public int HasSupportNum { get { return supportIndexList != null ? supportIndexList.Count : 0; } }
    public int MaxSupportNum { get; protected set; }
    public int HasPilotNum { get { return pilotIndexList != null ? pilotIndexList.Count : 0; } }
    public int MaxPilotNum { get; protected set; }
    
    /// <summary>
    /// Number of chained sort steps. The comparison loops use this count and each default sort
    /// array has this many entries.
    /// </summary>
    public const int MaxSortItem = 3;
    /// <summary>
    /// Default MS preference as (item int, order int) pairs. LoadMSSortList overwrites them with
    /// stored values.
    /// </summary>
    private Tuple<int, int>[] msSortList = new[] {
        new Tuple<int, int>((int)MSSortItem.Rarity, 1), new Tuple<int, int>((int)MSSortItem.Race, 0), new Tuple<int, int>((int)MSSortItem.Cost, 1),
    };
    private Tuple<int, int>[] pilotSortList = new[] {
        new Tuple<int, int>((int)PilotSortItem.Rarity, 1), new Tuple<int, int>((int)PilotSortItem.Race, 0), new Tuple<int, int>((int)PilotSortItem.Level, 1),
    };
    private Tuple<int, int>[] supportSortList = new[] {
        new Tuple<int, int>((int)SupportSortItem.Rarity, 1), new Tuple<int, int>((int)SupportSortItem.Race, 0), new Tuple<int, int>((int)SupportSortItem.HP, 1),
    };
    
    /// <summary>
    /// These return the live arrays rather than copies, so editing an entry changes the model
    /// directly. Apply the change with the Make*SortIndex methods and keep it with the Save
    /// methods.
    /// </summary>
    public Tuple<int, int>[] MSSortList { get { return this.msSortList; } }
    public Tuple<int, int>[] PilotSortList { get { return this.pilotSortList; } }
    public Tuple<int, int>[] SupportSortList { get { return this.supportSortList; } }
    public SSvMobileSuit[] MSList { get { return this.msList; } }
    public SSvPilot[] PilotList { get { return this.pilotList; } }
    public SSvSupporter[] SupportList { get { return this.supportList; } }
    public string[] SortOrderLabel { get { return sortOrderLabel; } }
    public string[] MSSortItemLabel { get { return msSortItemLabel; } }
    public string[] PilotSortItemLabel { get { return pilotSortItemLabel; } }
    public string[] SupportSortItemLabel { get { return supportSortItemLabel; } }
}

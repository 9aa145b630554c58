/*
 * Puts three kinds of server record (mobile suit, supporter and pilot) behind one
 * ISkillData/ISkillInfo pair, so UI code can list skills without knowing where they came from. The
 * factory overload is chosen by the record's type. Each wrapper counts its owned skills once, when
 * it is constructed, and builds a SkillInfo on demand in GetSkillInfo. That SkillInfo looks up the
 * master base data through DataContext by id. Missing records or missing base data are replaced
 * with freshly constructed instances. Fields that a source does not carry, such as supporter level
 * or pilot grow type, read as zero.
 */
using UnityEngine;

public static class SkillAdapter {
    #region - Interface -
    /// <summary>
    /// HasSkillCount counts entries that are present and have a non-zero id. GetSkillInfo returns
    /// null for any index outside 0 to HasSkillCount-1.
    /// </summary>
    public interface ISkillData {
        string OwnerName { get; }
        int AwakeExp { get; }
        int Rarity { get; }

        int MaxSkillCount { get; }
        int HasSkillCount { get; }

        ISkillInfo GetSkillInfo(int idx);
    }

    public interface ISkillInfo {
        string Name { get; }
        string AwakeName { get; }
        string Description { get; }
        int GrowType { get; }
        int AwakeGrowType { get; }

        int Level { get; }
        int MaxLevel { get; }
        int Exp { get; }
        int MaxExp { get; }
    }
    #endregion

    #region - Factory -
    public static ISkillData SkillData(SSvMobileSuit rawData, string ownerName, int rarity) {
        return new MobileSuitSkillData(rawData, ownerName, rarity);
    }

    public static ISkillData SkillData(SSvSupporter rawData, string ownerName, int rarity) {
        return new SupportSkillData(rawData, ownerName, rarity);
    }

    public static ISkillData SkillData(SSvPilot rawData, string ownerName, int rarity) {
        return new PilotSkillData(rawData, ownerName, rarity);
    }
    #endregion

    #region - Class -
    #region - MobileSuitSkill -
    public struct MobileSuitSkillData : ISkillData {
        SSvMobileSuitSkill[] skillList;
        int hasSkillCount;
        string ownerName;
        int awakeExp;
        int rarity;

        public MobileSuitSkillData(SSvMobileSuit rawData, string ownerName, int rarity) {
            // A null record becomes an empty array, so both skill counts come out as zero.
            this.skillList = rawData != null ? rawData.skl : new SSvMobileSuitSkill[0];

            this.hasSkillCount = 0;
            // Only non-null entries with a non-zero id are counted. For example, the slots [id 5,
            // id 0, null, id 9] give hasSkillCount 2 while MaxSkillCount is 4.
            for(int idx = 0; idx < this.skillList.Length; ++idx) {
                SSvMobileSuitSkill skill = this.skillList[idx];
                if(skill != null && skill.id != 0) {
                    ++this.hasSkillCount;
                }
            }

            this.ownerName = ownerName;
            this.awakeExp = rawData != null ? rawData.awk_exp : 0;
            this.rarity = rarity;
        }

        public string OwnerName { get{ return this.ownerName; } }
        public int AwakeExp { get{ return this.awakeExp; } }
        public int Rarity { get{ return rarity; } }

        public int MaxSkillCount { get{ return skillList.Length; } }
        public int HasSkillCount { get{ return this.hasSkillCount; } }

        public ISkillInfo GetSkillInfo(int idx) {
            ISkillInfo item = null;

            // The index is checked against HasSkillCount and then used directly as the array
            // position.
            if(idx >= 0 && idx < this.HasSkillCount) {
                item = new SkillInfo(this.skillList[idx]);
            }

            return item;
        }

        public struct SkillInfo : ISkillInfo {
            SSvMobileSuitSkill skill;
            SSvMobileSuitSkillBaseData baseData;
            SSvMobileSuitSkillBaseData awakeBaseData;

            public SkillInfo(SSvMobileSuitSkill skill) {
                // A null skill is replaced with a new instance, so the lookups and the level and
                // exp getters always have an object to read.
                this.skill = skill != null ? skill : new SSvMobileSuitSkill();

                this.baseData = DataContext.GetMobileSuitSkillBaseData(this.skill.id);
                if(this.baseData == null) {
                    this.baseData = new SSvMobileSuitSkillBaseData();
                }

                // The awake lookup uses the base data's awake_id. When nothing is found it falls
                // back to the base data, so AwakeName equals Name and AwakeGrowType equals
                // GrowType.
                this.awakeBaseData = DataContext.GetMobileSuitSkillBaseData(this.baseData.awake_id);
                if(this.awakeBaseData == null) {
                    this.awakeBaseData = this.baseData;
                }
            }

            public string Name { get{ return this.baseData.name; } }
            public string AwakeName { get{ return this.awakeBaseData.name; } }
            public string Description { get{ return this.baseData.desc; } }
            public int GrowType { get{ return this.baseData.growtype; } }
            public int AwakeGrowType { get{ return this.awakeBaseData.growtype; } }

            /// <summary>
            /// Level and exp come from the player's own skill record, while name, description and
            /// grow type come from the master base data.
            /// </summary>
            public int Level { get{ return this.skill.lv; } }
            public int MaxLevel { get{ return this.skill.lv_max; } }
            public int Exp { get{ return this.skill.exp; } }
            public int MaxExp { get{ return this.skill.exp_max; } }

            public SSvMobileSuitSkill Skill { get{ return this.skill; } }
            public SSvMobileSuitSkillBaseData BaseData { get{ return this.baseData; } }
        }
    }
    #endregion

    #region - SupportSkill -
    public class SupportSkillData : ISkillData {

        SSvSupporterSkill[] commandList;
        int hasSkillCount;
        string ownerName;
        int rarity;

        public SupportSkillData(SSvSupporter rawData, string ownerName, int rarity) {
            // A null record becomes an empty array here too, which gives zero skill slots.
            this.commandList = rawData != null ? rawData.skl : new SSvSupporterSkill[0];

            this.hasSkillCount = 0;
            for(int idx = 0; idx < this.commandList.Length; ++idx) {
                SSvSupporterSkill skill = this.commandList[idx];
                if(skill != null && skill.id != 0) {
                    ++this.hasSkillCount;
                }
            }

            this.ownerName = ownerName;
            this.rarity = rarity;
        }

        public string OwnerName { get{ return this.ownerName; } }
        /// <summary>
        /// Supporter records carry no awake exp in this wrapper, so this always returns 0.
        /// </summary>
        public int AwakeExp { get{ return 0; } }
        public int Rarity { get{ return rarity; } }

        public int MaxSkillCount { get{ return this.commandList.Length; } }
        public int HasSkillCount { get{ return this.hasSkillCount; } }

        public ISkillInfo GetSkillInfo(int idx) {
            ISkillInfo item = null;

            // Same index rule as the mobile suit wrapper: only 0 to HasSkillCount-1 returns an
            // entry.
            if(idx >= 0 && idx < this.HasSkillCount) {
                item = new SkillInfo(this.commandList[idx]);
            }

            return item;
        }

        public struct SkillInfo : ISkillInfo {
            SSvSupporterSkill command;
            SSvSupporterSkillBaseData baseData;
            SSvSupporterSkillBaseData awakeBaseData;

            public SkillInfo(SSvSupporterSkill command) {
                this.command = command != null ? command: new SSvSupporterSkill();

                this.baseData = DataContext.GetSupporterSkillBaseData(this.command.id);
                if(this.baseData == null) {
                    this.baseData = new SSvSupporterSkillBaseData();
                }

                // No awake data is looked up for supporter skills, so AwakeName falls back to the
                // base skill's own name.
                this.awakeBaseData = this.baseData;
            }

            public string Name { get{ return this.baseData.name; } }
            public string AwakeName { get{ return this.awakeBaseData.name; } }
            public string Description { get{ return this.baseData.desc; } }
            /// <summary>
            /// Supporter skills use only their id for the base-data lookup, so grow type, level and
            /// exp all read as zero.
            /// </summary>
            public int GrowType { get{ return 0; } }
            public int AwakeGrowType { get{ return 0; } }

            public int Level { get{ return 0; } }
            public int MaxLevel { get{ return 0; } }
            public int Exp { get{ return 0; } }
            public int MaxExp { get{ return 0; } }

            public SSvSupporterSkill Command { get{ return this.command; } }
            public SSvSupporterSkillBaseData BaseData { get{ return this.baseData; } }
        }

    }
    #endregion

    #region - PilotSkill -
    public class PilotSkillData : ISkillData {
        SSvPilotAbility abi;
        int hasSkillCount;
        string ownerName;
        int awakeExp;
        int rarity;

        public PilotSkillData(SSvPilot rawData, string ownerName, int rarity) {
            // A pilot holds a single ability, which stays null when the record itself is null.
            this.abi = rawData != null ? rawData.abi : null;

            // The count is 1 only when the ability exists and has a non-zero id.
            this.hasSkillCount = (this.abi != null && this.abi.id != 0) ? 1 : 0;

            this.ownerName = ownerName;
            this.awakeExp = rawData != null ? rawData.awk_exp : 0;
            this.rarity = rarity;
        }

        public string OwnerName { get{ return this.ownerName; } }
        public int AwakeExp { get{ return this.awakeExp; } }
        public int Rarity { get{ return rarity; } }

        /// <summary>
        /// This reports 1 whenever an ability object exists, even one with id 0, so MaxSkillCount 1
        /// with HasSkillCount 0 is possible.
        /// </summary>
        public int MaxSkillCount { get{ return this.abi != null ? 1 : 0; } }
        public int HasSkillCount { get{ return this.hasSkillCount; } }

        public ISkillInfo GetSkillInfo(int idx) {
            ISkillInfo item = null;

            // Because HasSkillCount is at most 1, only index 0 can return an entry.
            if(idx >= 0 && idx < this.HasSkillCount) {
                item = new SkillInfo(this.abi);
            }

            return item;
        }

        public struct SkillInfo : ISkillInfo {
            SSvPilotAbility abi;
            SSvPilotAbilityBaseData baseData;
            SSvPilotAbilityBaseData awakeBaseData;

            public SkillInfo(SSvPilotAbility abi) {
                this.abi = abi != null ? abi : new SSvPilotAbility();

                this.baseData = DataContext.GetPilotAbilityBaseData(this.abi.id);
                if(this.baseData == null) {
                    this.baseData = new SSvPilotAbilityBaseData();
                }

                // As with mobile suits, a missing awake entry makes the awake values mirror the
                // base ability.
                this.awakeBaseData = DataContext.GetPilotAbilityBaseData(this.baseData.awake_id);
                if(this.awakeBaseData == null) {
                    this.awakeBaseData = this.baseData;
                }
            }

            public string Name { get{ return this.baseData.name; } }
            public string AwakeName { get{ return this.awakeBaseData.name; } }
            public string Description { get{ return this.baseData.desc; } }
            /// <summary>
            /// Pilot grow types are fixed at zero, while level and exp still come from the ability
            /// record.
            /// </summary>
            public int GrowType { get{ return 0; } }
            public int AwakeGrowType { get{ return 0; } }

            public int Level { get{ return this.abi.lv; } }
            public int MaxLevel { get{ return this.abi.lv_max; } }
            public int Exp { get{ return this.abi.exp; } }
            public int MaxExp { get{ return this.abi.exp_max; } }

            /// <summary>
            /// Callers that cast to this SkillInfo can reach the raw ability and its base data
            /// through these properties.
            /// </summary>
            public SSvPilotAbility Ability { get{ return this.abi; } }
            public SSvPilotAbilityBaseData BaseData { get{ return this.baseData; } }
        }
    }
    #endregion
    #endregion
}

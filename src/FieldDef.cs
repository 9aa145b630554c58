/*
 * Holds the field map's shared definitions. These are tile size and offset constants for turning
 * tile coordinates into positions and back, string keys for scene start parameters, and the
 * serializable data classes and enums that describe tiles, fleets, units, NPCs, discoveries and
 * movements. Grid is the common coordinate type, embedded in most of the other classes, and it
 * packs to and from a single field ID through FieldUtil. Several classes report remaining time by
 * subtracting TimeManager.CurrentTime from a stored end time and clamping at zero, so those values
 * change on every read. Clone methods on classes that contain Grids, suits or units give the copy
 * new instances of those nested objects.
 */
using UnityEngine;

/// <summary>
/// フィールドで必要な情報
/// </summary>
public class FieldDef
{
    /// <summary>
    /// 一マスのサイズ
    /// </summary>
    public const float MAPCHIP_SIZE_X = 96.0f;
    /// <summary>
    /// A tile is twice the per-step offset below in each axis: 96 = 2 × 48 and 64 = 2 × 32, which
    /// is why the inverse offsets are built from these sizes.
    /// </summary>
    public const float MAPCHIP_SIZE_Y = 64.0f;
    public const float MAPBG_SIZE_X = 512.0f;
    public const float MAPBG_SIZE_Y = 512.0f;

    // シーン起動パラメータのキー
    public const string KEY_INIT_FIELDID = "init_fieldid";
    public const string KEY_TARGET_FIELDID = "target_fieldid";
    public const string KEY_TUTORIAL_BATTLESTEP = "tutorial_battlestep";

    // マスターデータUnitFieldのオフセット
    public static readonly Vector3 chipOffsetCol = new Vector3( 48.0f, -32.0f, 0 );
    /// <summary>
    /// If a tile's position is col·chipOffsetCol + row·chipOffsetRow, then tile (2, 1) sits at
    /// 2·(48, −32) + 1·(48, 32) = (144, −32) relative to tile (0, 0).
    /// </summary>
    public static readonly Vector3 chipOffsetRow = new Vector3( 48.0f,  32.0f, 0 );
    // 上記の逆数
    public static readonly Vector3 invChipOffsetCol = new Vector3( 1.0f / 96.0f, -1.0f / 64.0f, 0 );   // 0.01041666753f, -0.015625f
    /// <summary>
    /// Multiplying such a position component-wise by invChipOffsetCol and adding the parts gives
    /// col back: 144/96 + (−32 × −1/64) = 1.5 + 0.5 = 2. With invChipOffsetRow the sum is 1.5 − 0.5
    /// = 1, which is the row.
    /// </summary>
    public static readonly Vector3 invChipOffsetRow = new Vector3( 1.0f / 96.0f, 1.0f / 64.0f, 0 );    // 0.01041666753f, 0.015625f

    #region 構造体・列挙型定義

    /// <summary>
    /// FieldMap座標（col,row）
    /// </summary>
    [System.Serializable]
    public class Grid
    {
        /// <summary>
        /// Marks a grid with no position: invalidate sets both parts to this value, and isValid
        /// rejects a grid if either part equals it. A new Grid() starts at (0, 0), and that counts
        /// as valid.
        /// </summary>
        public const int INVALID = -9999;

        public int col;
        public int row;

        public Grid()
        {
        }

        public Grid( int c, int r )
        {
            col = c;
            row = r;
        }

        public void invalidate()
        {
            col = INVALID;
            row = INVALID;
        }

        public bool isValid()
        {
            return (col != INVALID && row != INVALID);
        }

        /// <summary>
        /// A shallow copy is a complete copy here because Grid holds only two ints.
        /// </summary>
        public Grid Clone()
        {
            return (Grid)MemberwiseClone();
        }

        /// <summary>
        /// Counts column and row steps separately (Manhattan distance), so (0,0) to (3,4) gives 7.
        /// </summary>
        public int Distance( Grid from )
        {
            return (Mathf.Abs( col - from.col ) + Mathf.Abs( row - from.row ));
        }

        /// <summary>
        /// Straight-line distance in tiles, as a float, so (0,0) to (3,4) gives 5. FieldUtil uses
        /// it for fleet travel time and range.
        /// </summary>
        public float GeometricalDistance( Grid from )
        {
            float dc = col - from.col;
            float dr = row - from.row;
            return Mathf.Sqrt( dc*dc + dr*dr );
        }

        /// <summary>
        /// col and row survive a round trip through this property only while col lies in −1000 to
        /// 8999, because the packed form keeps col+1000 in the last four decimal digits.
        /// </summary>
        public int FieldID
        {
            get
            {
                return FieldUtil.ColRow2FieldID( col, row );
            }
            set
            {
                col = FieldUtil.FieldID2Col( value );
                row = FieldUtil.FieldID2Row( value );
            }
        }

        /// <summary>
        /// Pads both parts to three digits with any minus sign in front, so (5, −3) prints as
        /// (005,-003).
        /// </summary>
        public override string ToString()
        {
            return string.Format( "({0:D3},{1:D3})", col, row );
        }

        /// <summary>
        /// Equal only to another object of exactly the same runtime type with the same col and row.
        /// The comparison itself is done by operator ==.
        /// </summary>
        public override bool Equals( object o )
        {
            if ((object)o == null || o.GetType() != GetType())
            {
                return false;
            }
            return (this == (Grid)o);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Casts to object so the null tests compare references instead of calling this operator
        /// again. Two nulls are equal, one null never equals a Grid, and otherwise both col and row
        /// must match.
        /// </summary>
        public static bool operator ==( Grid a, Grid b )
        {
            if ((object)a == null && (object)b == null)
            {
                return true;
            }
            if ((object)a == null || (object)b == null)
            {
                return false;
            }
            return (a.col == b.col && a.row == b.row);
        }

        public static bool operator !=( Grid a, Grid b )
        {
            return !(a == b);
        }
    }

    /// <summary>
    /// マップ座標ごとの情報
    /// </summary>
    [System.Serializable]
    public class Mapchip
    {
        public int type;                    // フィールドタイルのビジュアルタイプ
        public int level;                   // 地形の勢力レベル
        public int groundviewType;          // 地形の種類
        public int fieldDetailType;         // フィールド詳細の種類
        public int ownerID;                 // フィールド詳細の所有者
        public int allianceID;              // フィールド詳細の所有者の同盟
        public int nationID;                // フィールド詳細の所有者の国
        public int state;                   // フィールド詳細の状態
        public int fortLevel;               // フィールド詳細の要塞レベル
        public int destroyState;            // フィールド詳細の破壊状態
        public bool infield;                // 通常フィールドのマップチップならtrue、拡張フィールドならfalse
        public string customName;           // カスタムネーム
        public bool dummy;                  // ダミー領域を作る場合に使う

        /// <summary>
        /// フィールドタイルのビジュアルタイプ (type), an int. 4 is the player's base (craftbase), 5 the
        /// time holding facility, 6 to 9 the towers, in the order FIELD_DETAIL_TYPE_TOWER_S, _M, _L,
        /// _IMP (see FieldmapCommData's tile scan). A negative type is unresolved (isValid).
        /// </summary>
        public static class TYPE
        {
            public const int OUT_OF_RANGE = -1;
            public const int ALLIANCE = 4;
            public const int CASTLE = 5;
            public const int OUTPOST = 6;
            public const int OUTPOST_WITH_HP = 7;
            public const int OUTPOST_WITH_HP_END = 8;
            public const int OUTPOST_IMPORTANT = 9;
        }

        /// <summary>
        /// フィールド詳細の状態 (state), an int. A castle in state 3 is the player's base while it
        /// recovers; a fleet stands on a tile in state 2.
        /// </summary>
        public static class STATE
        {
            public const int FLEET = 2;
            public const int RECOVERY = 3;
        }


        /// <summary>
        /// Leaves every number at 0 and customName null. Call initialize or initializeAsDummy to
        /// set level and groundviewType to −1 and customName to an empty string.
        /// </summary>
        public Mapchip()
        {
        }

        /// <summary>
        /// Shared by initialize and initializeAsDummy, which differ only in the dummy flag. Setting
        /// type to 0 means an initialized tile already passes isValid.
        /// </summary>
        private void initialize_core(bool infield_, bool dummy_)
        {
            type = 0;
            level = -1;
            groundviewType = -1;
            fieldDetailType = 0;
            ownerID = 0;
            allianceID = 0;
            nationID = 0;
            state = 0;
            fortLevel = 0;
            destroyState = 0;
            infield = infield_;
            customName = string.Empty;
            dummy = dummy_;
        }

        public void initialize(bool infield_ )
        {
            initialize_core( infield_, false );
        }

        public void initializeAsDummy(bool infield_ )
        {
            initialize_core( infield_, true );
        }

        /// <summary>
        /// フィールドタイルのビジュアルが確定しているか否か
        /// </summary>
        /// <returns></returns>
        public bool isValid()
        {
            return (type >= 0);
        }

        /// <summary>
        /// Overwrites this instance field by field instead of making a new object, so anything
        /// already holding this Mapchip sees the new values. orig must not be null, and any field
        /// added to Mapchip needs a line here, while Clone picks new fields up by itself.
        /// </summary>
        public void Copy( Mapchip orig )
        {
            type = orig.type;
            level = orig.level;
            groundviewType = orig.groundviewType;
            fieldDetailType = orig.fieldDetailType;
            ownerID = orig.ownerID;
            allianceID = orig.allianceID;
            nationID = orig.nationID;
            state = orig.state;
            fortLevel = orig.fortLevel;
            destroyState = orig.destroyState;
            infield = orig.infield;
            customName = orig.customName;
            dummy = orig.dummy;
        }

        /// <summary>
        /// MemberwiseClone copies every field, and customName ends up as the same string, which
        /// cannot change because strings are immutable.
        /// </summary>
        public Mapchip Clone()
        {
            return (Mapchip)MemberwiseClone();
        }

        /// <summary>
        /// 川、オアシス、池判定を行う
        /// </summary>
        /// <returns></returns>
        public bool IsRiver()
        {
            return
                ( groundviewType == 6 ) || 
                ( groundviewType == 33 ) ||
                ( groundviewType == 52 ) ||
                ( groundviewType == 86 );
        }
        public bool IsOasis()
        {
            return
                ( groundviewType == 7 ) ||
                ( groundviewType == 87 );
        }
        public bool IsPond()
        {
            return
                ( groundviewType == 30 );
        }
        /// <summary>
        /// True when groundviewType is in any of the river, oasis or pond sets, seven values in
        /// all.
        /// </summary>
        public bool IsWater()
        {
            return IsRiver() || IsOasis() || IsPond();
        }

        /// <summary>
        /// Space covers the nine consecutive groundviewType values 62 through 70.
        /// </summary>
        public bool IsSpace()
        {
            return (
                ( groundviewType == 62 ) ||
                ( groundviewType == 63 ) ||
                ( groundviewType == 64 ) ||
                ( groundviewType == 65 ) ||
                ( groundviewType == 66 ) ||
                ( groundviewType == 67 ) ||
                ( groundviewType == 68 ) ||
                ( groundviewType == 69 ) ||
                ( groundviewType == 70 )
            );
        }

        /// <summary>
        /// 水、もしくは宇宙でなければ陸地
        /// </summary>
        public bool IsGround()
        {
            // Because this is a negation, any groundviewType outside the water and space sets
            // counts as ground, including the −1 left by initialize.
            return (!IsWater() && !IsSpace());
        }
    }

    /// <summary>
    /// Mapchip.type as an enum (see Mapchip.TYPE): DOYA is the player's base, the four camps are
    /// the towers 6 to 9.
    /// </summary>
    public enum MapchipType
    {
        DOYA = Mapchip.TYPE.ALLIANCE,
        GOVERNOR = Mapchip.TYPE.OUTPOST,
        DEFENSE = Mapchip.TYPE.OUTPOST_WITH_HP,
        WATER_JAIL = Mapchip.TYPE.OUTPOST_WITH_HP_END,
        HATCH = Mapchip.TYPE.OUTPOST_IMPORTANT,
    }

    /// <summary>
    /// Mapchip.state as an enum (see Mapchip.STATE): TIMER_IN_DETAIL is the recovering base; the
    /// other states have no number in the source and take the free ones in order.
    /// </summary>
    public enum MapchipState
    {
        ORIGIN = 0,
        ALLIANCE = 1,
        TIMER_IN_DETAIL = Mapchip.STATE.RECOVERY,
        NPC = 4,
    }

    /// <summary>
    /// 資源
    /// </summary>
    public class Material
    {
        // 資源の種類 (FieldmapResources.SpriteName_Material: 0 coin, 1 oil, 2 metal, else none)
        public enum TYPE
        {
            NONE = -1,
            COIN = 0,
            OIL = 1,
            METAL = 2,
        }
    }

    /// <summary>
    /// 陣地コアの破壊状態 (Mapchip.destroyState): 1 is destroyed.
    /// </summary>
    public enum CampCore
    {
        DESTROYED = 1,
    }

    /// <summary>
    /// コンテナの種類 (DiscoveryInfo.containerType), as GameDef.CONTAINER_TYPE_*.
    /// </summary>
    public enum CONTAINER_TYPE
    {
        SILVER = GameDef.CONTAINER_TYPE_SILVER,
        GOLD = GameDef.CONTAINER_TYPE_GOLD,
    }

    /// <summary>
    /// 開拓地情報
    /// </summary>
    [System.Serializable]
    public class OwnFieldDetail
    {
        public Grid     grid;
        public string   name;
        public int      type;
        public int      state;

        public OwnFieldDetail()
        {
            grid = new Grid();
        }
    }

    /// <summary>
    /// 発見地情報(NPC/資源/遺跡)
    /// </summary>
    [System.Serializable]
    public class DiscoveryInfo
    {
        /// <summary>
        /// UNKNOWN is 0, so a DiscoveryInfo whose type is never set reads as UNKNOWN. MAX equals 3,
        /// the count of the kinds above it, and is not itself a kind.
        /// </summary>
        public enum TYPE
        {
            UNKNOWN,
            NPC,
            CONTAINER,
            MAX,
        }

        // コンテナの種類 (containerType, an int), as GameDef.CONTAINER_TYPE_*: an SPX (bronze)
        // container is taken at once, SGL (silver) and EPC (gold) ask first.
        public static class CONTAINER_TYPE
        {
            public const int SPX = GameDef.CONTAINER_TYPE_BRONZE;
            public const int SGL = GameDef.CONTAINER_TYPE_SILVER;
            public const int EPC = GameDef.CONTAINER_TYPE_GOLD;
        }

        public Grid	    grid;
        public TYPE	    type;
        public int	    hintType;
        public long     uniqueID;
        public int      containerType;
        public int      leaderPilotID;
        public long     limitTm;

        public DiscoveryInfo()
        {
            grid = new Grid();
        }

        /// <summary>
        /// Time left until limitTm, in the units of TimeManager.CurrentTime, recomputed on every
        /// read and clamped at 0. With limitTm 1000 and a current time of 940 it returns 60, and
        /// from 1000 on it stays 0.
        /// </summary>
        public long timeRest
        {
            get
            {
                long rest = limitTm - TimeManager.CurrentTime;
                if (rest < 0)
                {
                    rest = 0;
                }
                return rest;
            }
        }
    }

    /// <summary>
    /// 遺跡の報酬情報
    /// </summary>
    [System.Serializable]
    public class ContainerPrize
    {
        public int      type;
        public int      id;
        public int      num;
    }

    /// <summary>
    /// NPC詳細
    /// </summary>
    [System.Serializable]
    public class NPCDetail
    {
        public Grid              grid;
        public long	        uniqueID;
        public int          grade;
        public int          eventID;
        public int	        curHP;
        public int	        maxHP;
        public int          leaderPilotID;
        public int          leaderMSID;
        public int          leaderPilotLv;
        public long         limitTm;
        public long         findTm;
        public string       findUserName;
        public int          publicType;
        public NPCAttackUser[] attackUsers;

        public NPCDetail()
        {
            grid = new Grid();
        }

        /// <summary>
        /// A uniqueID of 0 marks an empty record, so a new NPCDetail is invalid until a uniqueID is
        /// assigned.
        /// </summary>
        public bool isValid
        {
            get { return (uniqueID != 0); }
        }

        /// <summary>
        /// Clamped countdown to limitTm, worked the same way as DiscoveryInfo.timeRest.
        /// </summary>
        public long timeRest
        {
            get
            {
                long rest = limitTm - TimeManager.CurrentTime;
                if (rest < 0)
                {
                    rest = 0;
                }
                return rest;
            }
        }

        /// <summary>
        /// Looks the leader pilot up in DataContext on every read, and falls back to "????" when no
        /// base data comes back.
        /// </summary>
        public string leaderPilotName
        {
            get
            {
                SSvPilotBaseData pilotBaseData = DataContext.GetPilotBaseData( leaderPilotID );
                return (pilotBaseData != null) ? pilotBaseData.name : "????";
            }
        }

        public string npcName
        {
            get
            {
                // Joins the pilot name and level, so a level 12 leader named X shows as "X
                // (Lv12)".
                return string.Format( "{0} (Lv{1})", leaderPilotName, leaderPilotLv );
            }
        }

        /// <summary>
        /// Zero-pads both numbers to five digits, so 1234 of 20000 HP shows as 01234/20000. Values
        /// above 99999 print in full and make the text wider.
        /// </summary>
        public string HPText
        {
            get
            {
                return string.Format( "{0:D5}/{1:D5}", curHP, maxHP );
            }
        }
    }

    /// <summary>
    /// NPC攻撃ユーザー情報
    /// </summary>
    [System.Serializable]
    public class NPCAttackUser
    {
        public int      rank;           // 順位
        public int      playerID;       // ユーザーID
        public string   playerName;     // ユーザー名
        public int      playerIconID;   // ユーザーアイコン
        public int      damage;         // ダメージ値
    }

    /// <summary>
    /// 移動ユニットの艦隊情報
    /// </summary>
    [System.Serializable]
    public class Fleet
    {
        public Grid			        grid;
        public Grid			        tgtGrid;
        public string		        name;
        public int			        ownerID;
        public int			        nationID;
        public FieldDef.TERRITORY_KIND    userKind;
        public int			        type;
        public int			        HP;
        public int			        HPmax;
        public bool			        existNow;

        public long                 batchID;
        public bool                 isMoveCancel;
        public long                 task_end_tm;

        /// <summary>
        /// Both grids start at (0,0), which Grid treats as valid, so isMoving reports true until
        /// tgtGrid is invalidated.
        /// </summary>
        public Fleet()
        {
            grid       = new Grid();
            tgtGrid    = new Grid();

            ClearBuildTask();
        }

        /// <summary>
        /// Gives the copy its own grid and tgtGrid, so moving one fleet's position does not move
        /// the other's. The remaining fields are values or an immutable string.
        /// </summary>
        public Fleet Clone()
        {
            Fleet temp = (Fleet)MemberwiseClone();
            temp.grid = grid.Clone();
            temp.tgtGrid = tgtGrid.Clone();
            return temp;
        }

        /// <summary>
        /// Called from the constructor, so a new fleet starts with no task, and taskTimeRest reads
        /// 0 once the current time is not negative.
        /// </summary>
        public void ClearBuildTask()
        {
            batchID		= 0;
            task_end_tm	= 0;
        }

        public bool isMyFleet()
        {
            return (ownerID == PlayerContext.userID);
        }

        /// <summary>
        /// A fleet counts as moving exactly when its target grid is valid.
        /// FieldUtil.GetFleetMoveState makes the same test.
        /// </summary>
        public bool isMoving()
        {
            return tgtGrid.isValid();
        }

        /// <summary>
        /// Clamped countdown to task_end_tm, worked like the other remaining-time properties.
        /// </summary>
        public long taskTimeRest
        {
            get
            {
                long rest = task_end_tm - TimeManager.CurrentTime;
                if (rest < 0)
                {
                    rest = 0;
                }
                return rest;
            }
        }
    }

    /// <summary>
    /// 出撃中/配置中のユニット情報
    /// </summary>
    [System.Serializable]
    public class Unit
    {
        public int      index;          // Unitのindex
        public Grid     unit_grid;      // 本拠地座標
        public int      slot;           // ユニット配置スロット
        public Grid     curr_grid;      // 現在座標

        public MobileSuit[] mobilesuits;// M.S情報
        public Supporter supporter;     // 援軍情報

        public int      leaderMS;       // リーダーMSのID
        public int      leaderPilot;    // リーダーSPのID
        public string   name;           // Unit名
        public int      siege_m1000;    // 攻城力
        public int      agility_m1000;  // 機動力
        public bool     assigned;       // 配置中か否か
        public int      view_state;     // 表示用の状態

        public int      cost;           // 現在のコスト
        public int      costMax;        // 最大コスト
        public int      costMaxExtra;   // 間借りしている他ユニットの最大コスト
        public SSvUnitCost view_cost_detail;            // 表示用のコスト情報
        public SSvSupporterSkillCost[] supporter_cost;  // 援軍のスキルコスト

        /// <summary>
        /// Fills all six suit slots with MobileSuit objects and creates a Supporter, so Clone and
        /// isValid can reach every slot without null checks.
        /// </summary>
        public Unit()
        {
            unit_grid = new Grid();
            curr_grid = new Grid();
            mobilesuits = new MobileSuit[6];
            for (int i=0; i<mobilesuits.Length; i++)
            {
                mobilesuits[i] = new MobileSuit();
            }
            supporter = new Supporter();
        }

        /// <summary>
        /// Copies the grids, each of the six suits and the supporter into new objects, so it
        /// expects at least six entries in mobilesuits. The supporter_cost array is still the
        /// original's array, so changing its elements through the copy also changes the original.
        /// </summary>
        public Unit Clone()
        {
            Unit temp = (Unit)MemberwiseClone();
            temp.unit_grid = unit_grid.Clone();
            temp.curr_grid = curr_grid.Clone();
            temp.mobilesuits = new MobileSuit[6];
            for (int i=0; i<temp.mobilesuits.Length; i++)
            {
                temp.mobilesuits[i] = mobilesuits[i].Clone();
            }
            temp.supporter = supporter.Clone();
            return temp;
        }

        /// <summary>
        /// Becomes true as soon as one slot has exists set, so a unit whose six slots are all empty
        /// is invalid.
        /// </summary>
        public bool isValid
        {
            get
            {
                for (int i=0; i<mobilesuits.Length; i++)
                {
                    if (mobilesuits[i].exists)
                    {
                        return true;
                    }
                }
                return false;
            }
        }
    }

    /// <summary>
    /// 艦隊ユニット内のM.S情報
    /// </summary>
    [System.Serializable]
    public class MobileSuit
    {
        public bool exists;             // M.S存在フラグ
        public bool Lsize2nd;           // L型MSの格納位置としてTrueなら２列目

        public int      mobilesuitID;   // 機体ID
        public int      level;          // 機体基礎経験値
        public int      hp;             // 機体残hp
        public int      state;          // 機体状態
        public int      pilotID;        // SPのID
        public int      msEnergy;       // M.S Energy獲得量
        public long     msEnergyBaseTm; // M.S Energy計算の基準時間
        public float    msEnergyUpSec;  // M.S Energy増加間隔
        public int      pilotStamina;   // パイロットの気力
        public long     pilotStaminaBaseTm; // パイロットの気力計算の基準時間
        public float    pilotStaminaUpSec;  // パイロットの気力増加間隔
        public long     uniqueID;       // MSのユニークID

        public MobileSuit()
        {
        }

        public MobileSuit Clone()
        {
            return (MobileSuit)MemberwiseClone();
        }

        public bool IsDummyPilot
        {
            get
            {
                return 0 == pilotID;
            }
        }

        /// <summary>
        /// Projects the energy forward from msEnergyBaseTm at one point per msEnergyUpSec elapsed,
        /// floored and capped at 300. With msEnergy 100, 90 elapsed and an interval of 30 it
        /// returns 103. A zero or negative interval returns the stored value, a base time in the
        /// future adds nothing, and the cap also applies to the stored value, so 350 reads as 300.
        /// </summary>
        public int CurrentMSEnergy
        {
            get
            {
                if( float.Epsilon >= msEnergyUpSec )
                {
                    return msEnergy;
                }
                float gain = ( TimeManager.CurrentTime - msEnergyBaseTm ) / msEnergyUpSec;
                if( 0.0f > gain ) gain = 0.0f;
                return Mathf.Min( Mathf.FloorToInt( msEnergy + gain ), 300 );
            }
        }

        /// <summary>
        /// Same projection as CurrentMSEnergy, using the stamina base time and interval, with the
        /// same 300 cap.
        /// </summary>
        public int CurrentPilotStamina
        {
            get
            {
                if ( float.Epsilon >= pilotStaminaUpSec )
                {
                    return pilotStamina;
                }
                float gain = ( TimeManager.CurrentTime - pilotStaminaBaseTm ) / pilotStaminaUpSec;
                if( 0.0f > gain ) gain = 0.0f;
                return Mathf.Min( Mathf.FloorToInt( pilotStamina + gain ), 300 );
            }
        }
    }

    /// <summary>
    /// 艦隊ユニット内のSupporter情報
    /// </summary>
    [System.Serializable]
    public class Supporter
    {
        public long             uniqueID;     // シリアル番号
        public int              supporterID;  // サポーターID
        public int              stamina;      // 気力

        public Supporter()
        {

        }
        
        public Supporter Clone()
        {
            return (Supporter)MemberwiseClone();
        }
    }

    /// <summary>
    /// Unit移動情報
    /// </summary>
    [System.Serializable]
    public class UnitMovement
    {
        // 行軍のタイプ (marchType, an int), as GameDef.MARCH_TYPE_*
        public static class MARCH_TYPE
        {
            public const int SORTIE = GameDef.MARCH_TYPE_SORTIE;
            public const int RETURN = GameDef.MARCH_TYPE_RETURN;
            public const int ASSIST = GameDef.MARCH_TYPE_REINFORCEMENT;
        }

        public int          fleetUniqueID;
        public int          unitIndex;
        public string       unitName;
        public Grid	        gridFrom;
        public Grid	        gridTo;
        public int          marchType;          // 行軍のタイプ
        public long         batchID;
        public long         arriveTm;           // 到着時刻
        public User         user;
        public FieldDef.TERRITORY_KIND userKind;

        public UnitMovement()
        {
            gridFrom = new Grid();
            gridTo = new Grid();
        }

        /// <summary>
        /// Clamped countdown to arriveTm, like the other remaining-time properties.
        /// </summary>
        public long moveTimeRest
        {
            get
            {
                long rest = arriveTm - TimeManager.CurrentTime;
                if (rest < 0)
                {
                    rest = 0;
                }
                return rest;
            }
        }
    }

    /// <summary>
    /// 移動予測
    /// </summary>
    [System.Serializable]
    public class UnitMovePrediction
    {
        public Unit     unit;           // 予測したユニット
        public Grid     gridFrom;       // 出発地点
        public Grid     gridTo;         // 到着地点
        public long     needTm;         // 行軍にかかる時間
        public int      state;          // 出撃の可/不可
        public int      penaltyRate;    // 距離に対するペナルティ％

        public UnitMovePrediction()
        {
            gridFrom = new Grid();
            gridTo = new Grid();
        }

        /// <summary>
        /// unit must be set before cloning, because it is cloned too. The copy gets its own unit
        /// and grids.
        /// </summary>
        public UnitMovePrediction Clone()
        {
            UnitMovePrediction temp = (UnitMovePrediction)MemberwiseClone();
            temp.unit = unit.Clone();
            temp.gridFrom = gridFrom.Clone();
            temp.gridTo = gridTo.Clone();
            return temp;
        }

        /// <summary>
        /// needTm is a duration, so the arrival date is worked out from the current time at the
        /// moment of reading. The date therefore moves forward on each read while needTm stays
        /// fixed.
        /// </summary>
        public System.DateTime arriveDate
        {
            get
            {
                long temp = needTm + TimeManager.CurrentTime;		// 現在時刻を加算する
                return TimeUtil.ServerTime2DateTime( temp );
            }
        }
    }

    /// <summary>
    /// 援軍移動情報
    /// </summary>
    [System.Serializable]
    public class UnitReinforcement
    {
        public int          unitIndex;
        public string       unitName;
        public Grid	        unit_grid;
        public Grid	        gridFrom;
        public Grid	        gridTo;

        public UnitReinforcement()
        {
            unit_grid = new Grid();
            gridFrom = new Grid();
            gridTo = new Grid();
        }
    }

    /// <summary>
    /// Unitの配置情報
    /// </summary>
    [System.Serializable]
    public class UnitAssign
    {
        public int      slot;
        public int      index;
        public Grid     unit_grid;      // ユニットのマス座標

        public UnitAssign()
        {
            unit_grid = new Grid();
        }
    }

    /// <summary>
    /// 領主情報
    /// </summary>
    [System.Serializable]
    public class User
    {
        public int      userID;             // 領主ユーザーID
        public string   userName;           // 名前
        public int      allianceID;         // 所属連合ID
        public string   allianceName;       // 所属連合名
        public int      nationID;           // 所属国ID
        public bool     beginner;           // 初心者フラグ

        public int      battleQuickSide;

        public User()
        {
        }
    }
    
    /// <summary>
    /// ショートカット情報
    /// </summary>
    [System.Serializable]
    public class Shortcut
    {
        public Grid	        grid;
        public int			index;
        public string		name;

        /// <summary>
        /// grid starts at (0,0), which is valid, so an unused shortcut has to be invalidated.
        /// isValid then mirrors the grid's state.
        /// </summary>
        public Shortcut()
        {
            grid = new Grid();
        }

        public void invalidate()
        {
            grid.invalidate();
        }

        public bool isValid()
        {
            return grid.isValid();
        }
    }

    /// <summary>
    /// 拠点リスト
    /// </summary>
    [System.Serializable]
    public class BaseList
    {
        public enum TYPE
        {
            NEUTRAL,
            MINE,
            ENEMY,
        }

        public Grid         grid;
        public string	    name;
        public int		    currentNationID;
        public int	        defendNationID;
        public TYPE         type;
        public TYPE         org_type;
        public bool         isMarchEnabled;    // 行軍可能かどうかのフラグ

        public BaseList()
        {
            grid = new Grid();
        }
    }

    /// <summary>
    /// 座標リスト
    /// </summary>
    [System.Serializable]
    public class GridList
    {
        public Grid		    grid;
        public string	    name;

        public GridList()
        {
            grid = new Grid();
        }
    }

    /// <summary>
    /// レポート
    /// </summary>
    [System.Serializable]
    public class BattleReport
    {
        public Grid grid;
        public FieldDef.TERRITORY_KIND userKind;
        public int type;
        public int filter;
        public int reportId;
        public int battleNum;

        public BattleReport()
        {
            grid = new Grid();
        }
    }


    /// <summary>
    /// 移動ユニット状態
    /// </summary>
    public enum FLEET_MOVE_STATE
    {
        /// <summary>
        /// With NONE at −1, MOVE_OK through RETURNING number 0 to 3. FieldUtil.GetFleetMoveState
        /// returns only NONE, MOVE_OK, TOO_FAR or MOVING.
        /// </summary>
        NONE = -1,
        MOVE_OK,                // 移動OK
        TOO_FAR,                // 到達範囲外
        MOVING,                 // 移動中
        RETURNING,              // 帰還中
    };

    /// <summary>
    /// グリッド境界パーツ種別
    /// </summary>
    public enum BoundaryPartsType
    {
        /// <summary>
        /// Each direction is one bit (N 1, E 2, S 4, W 8), so ____ and the fifteen combinations
        /// cover 0 to 15, and each name lists the sides that are set. OCCUPIED and OUTOFBOUNDS take
        /// the next implicit values, 16 and 17, and 17 shares the N bit, so compare those two by
        /// equality rather than with masks.
        /// </summary>
        ____ = 0x0,
        N___ = 0x1,
        _E__ = 0x2,
        NE__ = _E__ | N___,
        __S_ = 0x4,
        N_S_ = N___ | __S_,
        _ES_ = _E__ | __S_,
        NES_ = _E__ | N___ | __S_,
        ___W = 0x8,
        N__W = N___ | ___W,
        _E_W = _E__ | ___W,
        NE_W = _E_W | N___,
        __SW = __S_ | ___W,
        N_SW = N___ | __S_ | ___W,
        _ESW = _E__ | __S_ | ___W,
        NESW = _E__ | N___ | __S_ | ___W,   // 囲まれた真ん中
        OCCUPIED,       // 自分が所有している
        OUTOFBOUNDS,    // 範囲外です
    }

    /// <summary>
    /// The numbers match the int side IDs that FieldUtil.CalcTeamSide compares against.
    /// </summary>
    public enum TEAM_SIDE
    {
        NONE = 0,
        OWN = 1,
        OPPOSITE = 2,
    };

    /// <summary>
    /// MINE through ENEMY are 0 to 3, so TERRITORY_MAX equals 4, the number of kinds after NONE.
    /// </summary>
    public enum TERRITORY_KIND
    {
        NONE = -1,
        MINE = 0,
        MY_ALLIANCE,
        MY_NATION,
        ENEMY,

        TERRITORY_MAX
    }

    /// <summary>
    /// Unit配置を行う際のM.Sの状態（ビットフラグ）
    /// </summary>
    public enum UNIT_AVAILABLE_STATE_MASK
    {
        /// <summary>
        /// Each reason is its own bit, so one suit can carry several at once, and OK is the empty
        /// set.
        /// </summary>
        OK = 0x00000000,
        SORTIEING = 0x00000001,         // 出撃中
        RETURNING = 0x00000002,         // 帰還中
        REINFORCING = 0x00000004,       // 援軍中
        RECOVERING = 0x00000008,        // 回収
        NO_HP = 0x00000010,             // 使用不可_HP0
        NO_EN_MS = 0x00000020,          // 使用不可_弾切れ
        LAND_NG_ALL = 0x00000040,       // 使用不可_陸上全体制限中
        NO_EN_PILOT = 0x00000080,       // 使用不可_SP気力0
        LAND_NG_EXISTS = 0x00000100,    // 使用不可_陸上機体制限中
        NO_EN_SUPPORT = 0x00000200,     // 使用不可_援軍気力0
        ON_FIELD = 0x00000400,
        PAINTING = 0x00000800,
        NO_PILOT = 0x00001000,
        NOT_SELF_UNIT = 0x00002000,
        FORCE_REFRAIN = 0x00004000,

        // 移動中 (出撃中・帰還中・援軍中) and 気力切れ, as groups of the flags above
        MOVING = SORTIEING | RETURNING | REINFORCING,
        /// <summary>
        /// MOVING works out to 0x7 and NO_ENERGY to 0x2A0. FieldUtil.IsUnitAssignEnable tests
        /// exactly the MOVING bits.
        /// </summary>
        NO_ENERGY = NO_EN_MS | NO_EN_PILOT | NO_EN_SUPPORT,

        // エラーが起きたときに戻す
        NG = -1,
    };

    #endregion
};

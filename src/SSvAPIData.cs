using UnityEngine;

/*  <Target="Client">
        <Data>
            <name class="std::string" />
            <world_id class="u32" />
            <world_name class="std::string" />
            <grade_id class="u32" />
            <grade class="std::string" />
            <defeat_score class="s64" />
            <friend_num class="u32" />
            <friend_maxnum class="u32" />
            <friend_point class="u32" />
            <friend_code class="std::string" />
            <icon_id class="u32" />
            <world_list class="std::vector">
                <struct class="generic.svFriendWorld" />
            </world_list>
        </Data>
    </Target>
*/
public class SSvFriendProfile
{
	/// <summary>
	/// Across these records the u32 schema fields are stored as C# int. Server values above
	/// 2147483647 would wrap to negative, so treat counts and ids as non-negative and do not rely
	/// on values past that limit.
	/// </summary>
	public string name;	// std::string
	public int world_id;	// u32
	public string world_name;	// std::string
	public int grade_id;	// u32
	public string grade;	// std::string
	/// <summary>
	/// An s64 maps exactly onto long. No wrapping happens here.
	/// </summary>
	public long defeat_score;	// s64
	public int friend_num;	// u32
	public int friend_maxnum;	// u32
	public int friend_point;	// u32
	public string friend_code;	// std::string
	public int icon_id;	// u32
	/// <summary>
	/// This array is left null when the reply omits it, since nothing here initialises it. Check
	/// for null before iterating.
	/// </summary>
	public SSvFriendWorld[] world_list;	// generic.svFriendWorld[]
	/// <summary>
	/// Each record keeps an explicit public parameterless constructor, so it can still be created
	/// empty and filled field by field.
	/// </summary>
	public SSvFriendProfile() { }
}

// _ss_v_data_source/data_source/source/Generic/SFriend.xml:3

/*  <Target="Client">
        <Data>
            <name class="std::string" />
            <need_pt class="u32" />
        </Data>
    </Target>
*/
public class SSvFriendPointBonus
{
	public string name;	// std::string
	public int need_pt;	// u32
	public SSvFriendPointBonus() { }
}

// _ss_v_data_source/data_source/source/Generic/SFriend.xml:14

/*  <Target="Client">
        <Data>
            <msg1 class="std::string" />
            <msg2 class="std::string" />
            <msg3 class="std::string" />
        </Data>
    </Target>
*/
public class SSvGachaInfo
{
	public string msg1;	// std::string
	public string msg2;	// std::string
	public string msg3;	// std::string
	public SSvGachaInfo() { }
}

// _ss_v_data_source/data_source/source/Generic/SGacha.xml:3

/*  <Target="Client">
        <Data>
            <id class="u32" />
            <category class="u32" />
            <name class="std::string" />
            <image class="std::string" />
            <level class="u32" />
            <message class="std::string" />
            <term_message class="std::string" />
            <status class="u32" />
            <ticket_num class="u32" />
            <is_ticket_only class="u32" />
            <effect_type class="u32" />
            <recommend_list class='std::vector'>
                <data class='generic.svGacha_Recommend' />
            </recommend_list>

            <g1_type class='u32'/>
            <g1_ticket_type class='u32'/>
            <g1_ticket_name class='std::string'/>
            <g1_point_base class='u32'/>
            <g1_point class='u32'/>
            <g1_multi_num class='u32'/>
            <g1_button_name class='std::string'/>

            <g2_type class='u32'/>
            <g2_ticket_type class='u32'/>
            <g2_ticket_name class='std::string'/>
            <g2_point_base class='u32'/>
            <g2_point class='u32'/>
            <g2_multi_num class='u32'/>
            <g2_button_name class='std::string'/>

            <is_time class='u32'/>

            <is_box class="u32" />
            <box_remain class="u32" />
            <box_reset_enable class="u32" />
            <box_reset_need class="u32" />
            
            <is_no_auction class="u32" />

            <url class="std::string" />
        </Data>
    </Target>
*/
public class SSvGachaPack
{
    // 販売状態 (status); the source fixes no number, so the names are numbered in order
    public static class Status
    {
        public const int SALE_START = 0;	// 販売開始
        public const int SALE = 1;	// 販売中
    }

    public int id;	// u32
    public int category;	// u32
    public string name;	// std::string
    public string image;	// std::string
    public int level;	// u32
    public string message;	// std::string
    public string term_message;	// std::string
    public int status;	// u32
    public int ticket_num;	// u32
    public int is_ticket_only;	// u32
    public int effect_type;	// u32
    public SSvGachaRecomment[] recommend_list;	// generic.svGacha_Recommend[]

    public int g1_type;	// u32
    public int g1_ticket_type;	// u32
    public string g1_ticket_name;	// std::string
    public int g1_point_base;	// u32
    public int g1_point;	// u32
    public int g1_multi_num;	// u32
    public string g1_button_name;	// std::string

    public int g2_type;	// u32
    public int g2_ticket_type;	// u32
    public string g2_ticket_name;	// std::string
    public int g2_point_base;	// u32
    public int g2_point;	// u32
    public int g2_multi_num;	// u32
    public string g2_button_name;	// std::string

    public int is_time;	// u32

    public int is_box;	// u32
    public int box_remain;	// u32
    public int box_reset_enable;	// u32
    public int box_reset_need;	// u32
    public int is_no_auction;	// u32
    public string url;	// std::string
	public SSvGachaPack() { }
}

// _ss_v_data_source/data_source/source/Generic/SGacha.xml:12

/*  <Target="Client">
        <Data>
            <card_id class='u32' />
            <card_type class='u32' />
            <param_1_type class='u32' />
            <param_1_value class='u32' />
            <param_2_type class='u32' />
            <param_2_value class='u32' />
            <card_level class='u32' />
            <msg class='std::string' />
        </Data>
    </Target>
*/
public class SSvGachaRecomment
{
    public int card_id;	// u32
    public int card_type;	// u32
    public int param_1_type;	// u32
    public int param_1_value;	// u32
    public int param_2_type;	// u32
    public int param_2_value;	// u32
    public int card_level;	// u32
    public string msg;	// std::string
    public SSvGachaRecomment() { }
}

// _ss_v_data_source/data_source/source/Generic/SGacha.xml:32
/*  <Target="Client">
        <Data>
            <add_u_id class="s64" />
            <prize_id class="u32" />
            <prize_type class="u32" />
        </Data>
    </Target>
*/
public class SSvGachaPrize
{
    /// <summary>
    /// A temporary unique id for each granted card. It only distinguishes cards within one grant.
    /// </summary>
    public long add_u_id;   // s64    // カード付与時の 各カード固有の 一時的なユニークID
    public int prize_id;	// u32
    public int prize_type;	// u32
    public SSvGachaPrize() { }
}

// _ss_v_data_source/data_source/source/Generic/SGacha.xml:44
/*  <Target="Client">
        <Data>
            <prize_id class="u32" />
            <prize_type class="u32" />
        </Data>
    </Target>
*/
public class SSvGachaLineupPrize
{
    public int prize_id;	// u32
    public int prize_type;	// u32
    public SSvGachaLineupPrize() { }
}

// _ss_v_data_source/data_source/source/Generic/SGacha.xml:52
/*  <Target="Client">
        <Data>
            <type class="u32" />
            <idx class="u32" />
            <new_get class="u32" />
        </Data>
    </Target>
*/
public class SSvGachaOrder
{
    public int type;	// u32
    public int idx;	// u32
    /// <summary>
    /// A new-acquisition flag. Test it for non-zero rather than equality with 1.
    /// </summary>
    public int new_get;	// u32	//  新規 入手 フラグ
    public SSvGachaOrder() { }
}

// _ss_v_data_source/data_source/source/Generic/SGacha.xml:65
/*  <Target="Client">
        <Data>
            <type class="u32" />
            <idx class="u32" />
            <first_num class="u32" />
            <remain_num class="u32" />
        </Data>
    </Target>
*/
public class SSvGachaRemain
{
    public int type;	// u32
    public int idx;	// u32
    /// <summary>
    /// Both counts in this record are shared by all users. remain_num is expected to stay between 0
    /// and first_num.
    /// </summary>
    public int first_num;	// u32		//  普図チか目 出現数   （全ユーザー共通値）
    public int remain_num;	// u32	//  普図チ  残り出現数  （全ユーザー共通値）
    public SSvGachaRemain() { }
}

// _ss_v_data_source/data_source/source/Generic/SGacha.xml:79
/*  <Target="Client">
        <Data>
            <category class="u32" />
            <prize_list class='std::vector'>
                <data class="generic.svGacha_LineupPrize" />
            </prize_list>
        </Data>
    </Target>
*/
public class SSvGachaLineup
{
    public int category;	// u32
    public SSvGachaLineupPrize[] prize_list;	// generic.svGacha_LineupPrize[]
    public SSvGachaLineup() { }
}

// _ss_v_data_source/data_source/source/Generic/SGacha.xml:83
/*  <!--
    SGacha.xml から参照される構造 -->
    <Target="Client">
        <Data>
            <date class="s64" />
            <name class='string'/>
            <prize_id class="u32" />
            <prize_type class="u32" />
        </Data>
    </Target>
*/
public class SSvGachaHistory
{
    public long date;	// s64
    
    /// <summary>
    /// The name is looked up by prize_id and prize_type together, so both are needed to identify a
    /// prize.
    /// </summary>
    public string name;	// name取得用tableゎ prize_id + prize_type  の主キー
    public int prize_id;	// u32
    public int prize_type;	// u32
    public SSvGachaHistory() { }
}

// _ss_v_data_source/data_source/source/Generic/SGacha.xml:96
/*  <!--
    SGacha.xml から 参照される構造 -->
    <Target="Client">
        <Data>
            <id class="u32" />
            <view_type class="u32" />
        </Data>
    </Target>
*/
public class SSvGachaViewType
{
    /// <summary>
    /// This holds the gacha pack id, the same value as SSvGachaPack.id.
    /// </summary>
    public int id;	// u32            //  ここゎ ガチャ パックのＩＤ
    /// <summary>
    /// View type 0 is the normal display. No other values are defined here.
    /// </summary>
    public int view_type;	// u32	//  ０ : 通常の表示タイプ
    public SSvGachaViewType() { }
}

// _ss_v_data_source/data_source/source/Generic/SGacha.xml:109

/*  <Target="Client">
        <Data>
            <award_id class="u32" />
            <grade class="u32" />
        </Data>
    </Target>
*/
public class SSvGameCenterAchievement
{
    public int award_id;	// u32
    /// <summary>
    /// Grades run from 1 to 7. Grade 0 means there is no data to report.
    /// </summary>
    public int grade;	// u32 (1～7) グレード0は対象データなし
    public SSvGameCenterAchievement() { }
}

// _ss_v_data_source/data_source/source/Generic/SGC.xml:3

/*  <Target="Client">
        <Data>
            <id class="u32" />
            <type class="u32" />
            <grade class="u32" />
            <num class="u32" />
            <sell_coin class="u32" />
        </Data>
    </Target>
*/
public class SSvInventoryStoreItem
{
    public int id;	// u32
    public int type;	// u32
    public int grade;	// u32
    public int num;	// u32
    public int sell_coin;	// u32
    public SSvInventoryStoreItem() { }
}

// _ss_v_data_source/data_source/source/Generic/SInventory.xml:3

/*  <Target="Client">
        <Data>
            <items class='std::vector'>
                <data class='generic.svInventory_StoreItem'/>
            </items>
        </Data>
    </Target>
*/
public class SSvInventoryStore
{
    public SSvInventoryStoreItem[] items;	// generic.svInventory_StoreItem[]
    public SSvInventoryStore() { }
}

// _ss_v_data_source/data_source/source/Generic/SInventory.xml:13

/*  <Target="Client">
        <Data>
            <uniq_id class="s64" />
            <tile_id class="u32" />
            <type class="u32" />
            <level class="u32" />
            <sell_coin class="u32" />
        </Data>
    </Target>
*/
public class SSvInventoryFacilityItem
{
    public long uniq_id;	// s64
    /// <summary>
    /// The u16 fields in this record use short, so ids from 32768 to 65535 read back negative.
    /// </summary>
    public short tile_id;	// u16
    public short type;	// u16
    public int level;	// u32
    public int sell_coin;	// u32
	public SSvInventoryFacilityItem() { }
}

/*  <Target="Client">
        <Data>
            <items class='std::vector'>
                <data class="generic.svInventory_FacilityItem" />
            </items>
        </Data>
    </Target>
    <!-- Response Structure /!-->
*/
public class SSvInventoryFacility
{
    public SSvInventoryFacilityItem[] items;	// generic.svInventory_FacilityItem[]
    public SSvInventoryFacility() { }
}

// _ss_v_data_source/data_source/source/Generic/SInventory.xml:27

/*  <Target="Client">
        <Data>
            <type class="u32" />
            <uniq_id class="s64" />
        </Data>
    </Target>
*/
public class SSvInventoryCardItem
{
    public int type;	// u32
    public long uniq_id;	// s64
    public SSvInventoryCardItem() { }
}

/*  <Target="Client">
        <Data>
            <items class='std::vector'>
                <data class="generic.svInventory_CardItem" />
            </items>
            <monster_list class='std::vector'>
                <data class="generic.svMobileSuit" />
            </monster_list>
            <pilot_list class='std::vector'>
                <data class="generic.svPilot" />
            </pilot_list>
            <supporter_list class='std::vector'>
                <data class="generic.svSupporter" />
            </supporter_list>
        </Data>
    </Target>
    <!-- Response Structure /!-->
*/
public class SSvInventoryCard
{
    public SSvInventoryCardItem[] items;	// generic.svInventory_CardItem[]
    public SSvMobileSuit[] monster_list;	// generic.svMobileSuit[]
    public SSvPilot[] pilot_list;	// generic.svPilot[]
    public SSvSupporter[] supporter_list;	// generic.svSupporter[]
    public SSvInventoryCard() { }
}

// _ss_v_data_source/data_source/source/Generic/SInventory.xml:39

/*  <Target="Client">
    <Data>
        <viewtype_world class="u32" />
        <total_num class="u32" />
    </Data>
</Target>
*/
public class SSvInventoryPresentboxTabInfo
{
    public int viewtype_world;// u32
    public int total_num;	// u32
    public SSvInventoryPresentboxTabInfo() { }
}

// _ss_v_data_source/data_source/source/Generic/SInventory.xml:50
/*  <Target="Client">
        <Data>
            <id class='s64'/>
            <type class='u32'/>
            <title class='std::string'/>
            <desc class='std::string'/>
            <present_date class='s64'/>
            <limit_date class='s64'/>
            <sell_flag class='u32'/>
            <sell_price class='u32'/>
            <prize_type class='u32'/>
        </Data>
    </Target>
*/
public class SSvInventoryPresentboxItem
{
    public long id;// s64
    public int type;	// u32
    public string title;	// std::string
    public string desc;	// std::string
    public long present_date;	// s64
    public long limit_date;	// s64
    public int sell_flag;	// u32
    public int sell_price;	// u32
    public int prize_type;	// u32
    public SSvInventoryPresentboxItem() { }
}

// _ss_v_data_source/data_source/source/Generic/SInventory.xml:69

/*  <Target="Client">
        <Data>
            <present_uid class="s64" />
            <info class="generic.svMobileSuit" />
        </Data>
    </Target>
*/
public class SSvInventoryPresentboxMsInfo
{
    public long present_uid;	// s64
    public SSvMobileSuit info;	// generic.svMobileSuit
    public SSvInventoryPresentboxMsInfo() { }
}

// _ss_v_data_source/data_source/source/Generic/SInventory.xml:77

/*  <Target="Client">
        <Data>
            <present_uid class="s64" />
            <info class="generic.svPilot" />
        </Data>
    </Target>
*/
public class SSvInventoryPresentboxPilotInfo
{
    public long present_uid;	// s64
    public SSvPilot info;	// generic.svPilot
    public SSvInventoryPresentboxPilotInfo() { }
}

// _ss_v_data_source/data_source/source/Generic/SInventory.xml:85

/*  <Target="Client">
        <Data>
            <present_uid class="s64" />
            <info class="generic.svSupporter" />
        </Data>
    </Target>
*/
public class SSvInventoryPresentboxSupporterInfo
{
    public long present_uid;	// s64
    public SSvSupporter info;	// generic.svSupporter
    public SSvInventoryPresentboxSupporterInfo() { }
}

// _ss_v_data_source/data_source/source/Generic/SInventory.xml:93

/*  <Target="Client">
        <Data>
            <dest_type class='u32'/>
            <name class='std::string'/>
            <prize_uniq_id class='s64'/>
        </Data>
    </Target>
*/
public class SSvInventoryPresentboxItemNaviInfo
{
    public int dest_type;// u32
    public string name;	// std::string
    public long prize_uniq_id;	// s64
    public SSvInventoryPresentboxItemNaviInfo() { }
}

// _ss_v_data_source/data_source/source/Generic/SInventory.xml:124
/*  <Target="Client">
        <Data>
            <id class='s64'/>
            <type class='u32'/>
            <title class='std::string'/>
            <desc class='std::string'/>
            <create_date class='s64'/>
            <receive_date class='s64'/>
            <trash_date class='s64'/>
            <sell_date class='s64'/>
            <composition_flag class='u32'/>
            <del_cause class='u32'/>
        </Data>
    </Target>
*/
public class SSvInventoryPresentboxHistoryItem
{
    public long id;// s64
    public int type;	// u32
    public string title;	// std::string
    public string desc;	// std::string
    public long create_date;	// s64
    public long receive_date;	// s64
    public long trash_date;	// s64
    public long sell_date;	// s64
    public int composition_flag;	// u32
    public int del_cause;	// u32
    public SSvInventoryPresentboxHistoryItem() { }
}

// _ss_v_data_source/data_source/source/Generic/SInviteDispInfo.xml:3

/*  <Target="Client">
        <Data>
            <enable class="u32" />
            <code class="std::string" />
            <num class="u32" />
            <url class="std::string" />
        </Data>
    </Target>
*/
public class SSvInviteDispInfo
{
	public int enable;	// u32
	public string code;	// std::string
	public int num;	// u32
	public string url;	// std::string
	public SSvInviteDispInfo() { }
}

// _ss_v_data_source/data_source/source/Generic/SDatabase.xml:3
/*  <Target="Client">
        <Data>
            <category class="u8" />
            <id class="u32" />
            <num class="u32" />
        </Data>
    </Target>
*/
public class SSvItem
{
    /// <summary>
    /// Declared u8 but held in sbyte, so categories of 128 or more are negative here.
    /// </summary>
    public sbyte category;		// u8
    public int id;		// u32
    public int num;		// u32
    public SSvItem() { }
}

// _ss_v_data_source/data_source/source/Generic/SCommon.xml:39

/*  <Target="Client">
        <Data>
            <id class="u32" />
            <name class="std::string" />
            <caption class="std::string" />
        </Data>
    </Target>
*/
public class SSvConsumeItemBaseData
{
	public int id;	// u32
	public string name;	// std::string
	public string caption;	// std::string
	public SSvConsumeItemBaseData() { }
}

// _ss_v_data_source/data_source/source/Generic/SCommon.xml:45

/*  <Target="Client">
        <Data>
            <id class="u32" />
            <name class="std::string" />
        </Data>
    </Target>
*/
public class SSvEquipmentBaseData
{
	public int id;	// u32
	public string name;	// std::string
	public SSvEquipmentBaseData() { }
}

// _ss_v_data_source/data_source/source/Generic/SCommon.xml:50

/*  <Target="Client">
        <Data>
            <world_id class="u32" />
            <world_name class="std::string" />
            <sim_fqdn class="std::string" />
            <chat_fqdn class="std::string" />
            <sim_context_path class="std::string" />
            <chat_context_path class="std::string" />
            <start_tm_str class="std::string" />
            <online class="u32" />
            <regist class="u32" />
            <version class="std::string" />
	    <info class="std::string" />
            <is_full class="u32" />
            <is_maintenance class="u32" />
	    <is_regist_user class="u32" />
            <user_id class="u32" />
	    <nation_id class="u32" />
	    <is_invite_enable class="u32" />
            <gcpedia_url_ms class="std::string" />
            <gcpedia_url_pilot class="std::string" />
            <gcpedia_url_supporter class="std::string" />
            <season_id class="u32" />
			<account_season_id class="u32" />
			<is_change_season class="8" />
            <is_tutorial_change class="8" />
			<nation_rcmd class="struct" />
        </Data>
    </Target>
*/
public class SSvWorldInfo
{
	public int world_id;	// u32
	public string world_name;	// std::string
	public string sim_fqdn;	// std::string
	public string auction_fqdn;	// std::string
	public string chat_fqdn;	// std::string
	public string sim_context_path;	// std::string
	public string auction_context_path;	// std::string
	public string chat_context_path;	// std::string
	public string start_tm_str;	// std::string
	public int online;	// u32
	public int regist;	// u32
	public string version;	// std::string
	public string info;	// std::string
	public int is_full;	// u32
	public int is_maintenance;	// u32
	public int is_regist_user;	// u32
	public int user_id;	// u32
	public int nation_id;	// u32
	/// <summary>
	/// 1 means a player id is issued. Any other value means none is issued, so compare with 1
	/// rather than testing for non-zero.
	/// </summary>
	public int is_invite_enable;	// u32	// 1:playerID発行あり, その他:発行なし
	public string gcpedia_url_ms;     // std::string
	public string gcpedia_url_pilot ; // std::string
	public string gcpedia_url_supporter; // std::string
	public int season_id;	// u32
	public int account_season_id;	// u32
	/// <summary>
	/// The schema marks these two fields only with the bare class 8. They are read as u8 flags held
	/// in sbyte.
	/// </summary>
	public sbyte is_change_season;	// u8
	public sbyte is_tutorial_change;	// u8
	public SSvNationRecommend nation_rcmd;	// struct
    public SSvWorldInfo() { }
}

/*  <Target="Client">
        <Data>
            <nation_id class="u32" />
            <card_type class="u32" />
            <card_id class="u32" />
            <real_time class="s64" />
            <msg_caption class="std::string" />
            <msg_prize class="std::string" />
            <st_ts class="s64" />
            <ed_ts class="s64" />
        </Data>
    </Target>
*/
public class SSvNationRecommend
{
	public int nation_id;	// u32
	public int card_type;	// u32
	public int card_id;	// u32
	public long real_time;	// s64
	public string msg_caption;	// std::string
	public string msg_prize;	// std::string
	public long st_ts;	// s64
	public long ed_ts;	// s64
	public SSvNationRecommend() { }
}

/*  <Target="Client">
        <Data>
            <skit class="struct" />
        </Data>
    </Target>
*/
public class SSvPrologueSkit
{
	public SSvSkit skit;	// struct
	public SSvPrologueSkit() { }
}

// _ss_v_data_source/data_source/source/Generic/SCommon.xml:92

/*  <Target="Client">
        <Data>
            <day class="u32" />
            <x class="s8" />
            <y class="s8" />
            <bonus class="std::vector">
                <data class="struct" />
            </bonus>
        </Data>
    </Target>
*/
public class SSvLoginStamp
{
	public int day;	// u32
	/// <summary>
	/// Declared s8 in the schema, so the grid coordinates fit sbyte exactly, from -128 to 127.
	/// </summary>
	public sbyte x;	// s8
	public sbyte y;	// s8
	public SSvLoginBonus[] bonus;	// struct[]
	public SSvLoginStamp() { }
}

// _ss_v_data_source/data_source/source/Generic/SStamp.xml:3

/*  <Target="Client">
        <Data>
            <bonus_type class="u32" />
            <bonus_id class="u32" />
            <bonus_type_name class="std::string" />
            <bonus_num class="u32" />
        </Data>
    </Target>
*/
public class SSvLoginBonus
{
	public int bonus_type;	// u32
	public int bonus_id;	// u32
	public string bonus_type_name;	// std::string
	public int bonus_num;	// u32
	public SSvLoginBonus() { }
}

// _ss_v_data_source/data_source/source/Generic/SStamp.xml:93

/*  <Target="Client">
        <Data>
            <protect_flg class="u32" />
            <subject class="std::string" />
            <from class="std::string" />
            <open_flg class="u32" />
            <timestamp_rcv class="std::string" />
            <mail_id class="u32" />
            <is_system class="u32" />
        </Data>
    </Target>
*/
public class SSvMailRecList
{
	public int protect_flg;	// u32
	public string subject;	// std::string
	public string from;	// std::string
	public int open_flg;	// u32
	public string timestamp_rcv;	// std::string
	public int mail_id;	// u32
	public int is_system;	// u32
	public SSvMailRecList() { }
}

// _ss_v_data_source/data_source/source/Generic/SMail.xml:3

/*  <Target="Client">
        <Data>
            <protect_flg class="u32" />
            <subject class="std::string" />
            <send_to class="std::string" />
            <timestamp_send class="std::string" />
            <mail_id class="u32" />
        </Data>
    </Target>
*/
public class SSvMailSentList
{
	public int protect_flg;	// u32
	public string subject;	// std::string
	public string send_to;	// std::string
	public string timestamp_send;	// std::string
	public int mail_id;	// u32
	public SSvMailSentList() { }
}

// _ss_v_data_source/data_source/source/Generic/SMail.xml:33

/*  <Target="Client">
        <Data>
            <u_name class="std::string" />
            <u_id class="u32" />
        </Data>
    </Target>
*/
public class SSvMailSendList
{
	public string u_name;	// std::string
	public int u_id;	// u32
	public SSvMailSendList() { }
}

// _ss_v_data_source/data_source/source/Generic/SMail.xml:40

/*  <Target="Client">
        <Data>
            <subject class='std::string' />
            <from class='std::string' />
            <send_to class='std::string' />
            <open_flg class='u32' />
            <timestamp class='std::string' />
            <mail_id class='u32' />
            <is_system class='u32' />
            <mail_box_id class='u32' />
        </Data>
    </Target>
*/
public class SSvMailProtectList
{
    public string subject;	// std::string
    public string from;	// std::string
    public string send_to;	// std::string
    public int open_flg;	// u32
    public string timestamp;	// std::string
    public int mail_id;	// u32
    public int is_system;	// u32
    public int mail_box_id;	// u32
    public SSvMailProtectList() { }
}

// _ss_v_data_source/data_source/source/serviceBlockUser.xml:3

/*  <Target="Client">
        <Data>
            <create_dt class="s64" />
            <name class="std::string" />
            <user_id class="u32" />
            <uniq_id class="s64" />
        </Data>
    </Target>
*/
public class SSvBlockuserList
{
	public long create_dt;	// s64
	public string name;	// std::string
	public int user_id;	// u32
	public long uniq_id;	// s64    // 対象UserのuniqID
	public SSvBlockuserList() { }
}

// _ss_v_data_source/data_source/source/Generic/SMobileSuit.xml:3

/*  <Target="Client">
        <Data>
            <id class="u32" />
            <name class="std::string" />
            <rarity class="u32" />
            <race class="u32" />
            <type class="u32" />
            <cost class="u32" />
            <range class="u32" />
            <size class="u32" />
            <sell_price class="u32" />
            <wpn_n_name class="std::string" />
            <wpn_n_category class="u32" />
            <wpn_f_name class="std::string" />
            <wpn_f_category class="u32" />
            <wpn_s_name class="std::string" />
            <wpn_s_desc class="std::string" />
            <wpn_s_category class="u32" />
            <affi_fld_land class="u32" />
            <affi_fld_desert class="u32" />
            <affi_fld_snow class="u32" />
            <affi_fld_sea class="u32" />
            <affi_fld_space class="u32" />
            <card_dir class="u32" />
            <card_move_ground class="u32" />
            <card_move_space class="u32" />
            <card_vernier_ground class="u32" />
            <card_vernier_space class="u32" />
            <card_acteff_near class="u32" />
            <card_actmove_near class="u32" />
            <card_acteff_far class="u32" />
            <card_actmove_far class="u32" />
            <card_acteff_sp class="u32" />
            <card_actmove_sp class="u32" />
            <flag_material class="u32" />
            <skl class="std::vector">
                <data class="struct" />
            </skl>
            <sell_ncoin class="u32" />
            <sell_rcoin class="u32" />
        </Data>
    </Target>
*/
public class SSvMobileSuitBaseData
{
	public int id;	// u32
	public string name;	// std::string
	public int rarity;	// u32
	public int race;	// u32
	public int type;	// u32
	public int cost;	// u32
	public int range;	// u32
	public int size;	// u32
	public int sell_price;	// u32
	public string wpn_n_name;	// std::string
	public int wpn_n_category;	// u32
	public string wpn_f_name;	// std::string
	public int wpn_f_category;	// u32
	public string wpn_s_name;	// std::string
	public string wpn_s_desc;	// std::string
	public int wpn_s_category;	// u32
	public int affi_fld_land;	// u32
	public int affi_fld_desert;	// u32
	public int affi_fld_snow;	// u32
	public int affi_fld_sea;	// u32
	public int affi_fld_space;	// u32
	public int card_dir;	// u32
	public int card_move_ground;	// u32
	public int card_move_space;	// u32
	public int card_vernier_ground;	// u32
	public int card_vernier_space;	// u32
	public int card_acteff_near;	// u32
	public int card_actmove_near;	// u32
	public int card_acteff_far;	// u32
	public int card_actmove_far;	// u32
	public int card_acteff_sp;	// u32
	public int card_actmove_sp;	// u32
	public int flag_material;	// u32
	public SSvMobileSuitBaseDataSkill[] skl;	// struct[]
	public int sell_ncoin;	// u32
	public int sell_rcoin;	// u32
	public SSvMobileSuitBaseData() { }
}

// _ss_v_data_source/data_source/source/Generic/SMobileSuit.xml:39

/*  <Target="Client">
        <Data>
            <id class="u32" />
            <lv class="u32" />
        </Data>
    </Target>
*/
public class SSvMobileSuitBaseDataSkill
{
	public int id;	// u32
	public int lv;	// u32
	public SSvMobileSuitBaseDataSkill() { }
}

// _ss_v_data_source/data_source/source/Generic/SMobileSuit.xml:44

/*  <Target="Client">
        <Data>
            <tm class="s64" />
            <mons_id class="u32" />
            <num class="u32" />
        </Data>
    </Target>
*/
public class SSvMobileSuitRepair
{
	public long tm;	// s64
	public int mons_id;	// u32
	public int num;	// u32
	public SSvMobileSuitRepair() { }
}

// _ss_v_data_source/data_source/source/Generic/SMobileSuit.xml:49

/*  <Target="Client">
        <Data>
            <id class="u32" />
            <awake_id class="u32" />
            <type class="u32" />
            <growtype class="u32" />
            <name class="std::string" />
            <desc class="std::string" />
            <card_acteff class="u32" />
            <card_actmove class="u32" />
            <enable_learn class="u32" />
        </Data>
    </Target>
*/
public class SSvMobileSuitSkillBaseData
{
	public int id;	// u32
	public int awake_id;	// u32
	public int type;	// u32
	public int growtype;	// u32
	public string name;	// std::string
	public string desc;	// std::string
	public int card_acteff;	// u32
	public int card_actmove;	// u32
	public int enable_learn;	// u32
	public SSvMobileSuitSkillBaseData() { }
}

// _ss_v_data_source/data_source/source/Generic/SNation.xml:3

/*  <Target="Client">
        <Data>
            <id class="u32" />
            <name class="std::string" />
            <name_short class="std::string" />
            <navi_chara_id_gov class="u32" />
            <navi_chara_id_btl class="u32" />
            <color class="u32" />
            <detail class="array">
                <data class="struct" />
            </detail>
        </Data>
    </Target>
*/
public class SSvNationBaseData
{
	public int id;	// u32
	public string name;	// std::string
	public string name_short;	// std::string
	public int navi_chara_id_gov;	// u32
	public int navi_chara_id_btl;	// u32
	public int color;	// u32
	public SSvNationBaseDetailData[] detail;	// struct[]
	public SSvNationBaseData() { }
}

// _ss_v_data_source/data_source/source/Generic/SNation.xml:29

/*  <Target="Client">
        <Data>
            <detail_id class="u32" />
            <name class="std::string" />
            <name_short class="std::string" />
            <desc class="std::string" />
            <info class="std::string" />
        </Data>
    </Target>
*/
public class SSvNationBaseDetailData
{
	public int detail_id;	// u32
	public string name;	// std::string
	public string name_short;	// std::string
	public string desc;	// std::string
	public string info;	// std::string
	public SSvNationBaseDetailData() { }
}

// _ss_v_data_source/data_source/source/Generic/SNation.xml:41

/*  <Target="Client">
        <Data>
            <id class="u32" />
            <name class="std::string" />
            <cl_pic_fc class="std::string" />
        </Data>
    </Target>
*/
public class SSvNationFaceBaseData
{
	public int id;	// u32
	public string name;	// std::string
	public string cl_pic_fc;	// std::string
	public SSvNationFaceBaseData() { }
}

// _ss_v_data_source/data_source/source/Generic/SNotificationShopItemLimit.xml:3

/*  <Target="Client">
        <Data>
            <catalog_id class="u32" />
            <name class="std::string" />
            <end_time class="s64" />
        </Data>
    </Target>
*/
public class SSvNotificationShopItemLimit
{
    public int catalog_id;	// u32
    public string name;	// std::string
    /// <summary>
    /// The end of sale as a Unix time in seconds, stored in a long.
    /// </summary>
    public long end_time;	// s64 // 対象商品の販売終了日時(Unix time)
    public SSvNotificationShopItemLimit() { }
}

/*
    <!--
    ゲームオプション共通構造 -->
    <Target="Client">
        <Data>
            <key class='std::string' />
            <val class='std::string' />
        </Data>
    </Target>
*/
public class SSvOptionParam
{
    public string key;	// std::string
    public string val;	// std::string
    public SSvOptionParam() { }
}

// _ss_v_data_source/data_source/source/Generic/SOption.xml:3

/*  <Target="Client">
        <Data>
            <id class="u32" />
            <param_name class="std::string" />
            <name class="std::string" />
            <info class="std::string" />
            <default_value class="u32" />
        </Data>
    </Target>
*/
public class SSvOptionBaseData
{
    public int id;	// u32
    public string param_name;	// std::string
    public string name;	// std::string
    public string info;	// std::string
    public int default_value;	// u32
    public SSvOptionBaseData() { }
}

// _ss_v_data_source/data_source/source/Generic/SOption.xml:22

/*  <Target="Client">
        <Data>
            <product_id class="std::string" />
            <item_name class="std::string" />
            <add_cp class="u32" />
        </Data>
    </Target>
*/
public class SSvProductID
{
	public string product_id;	// std::string
	public string item_name;	// std::string
	public int add_cp;	// u32
	public SSvProductID() { }
}

// _ss_v_data_source/data_source/source/Generic/SProductID.xml:3

/*  <Target="Client">
        <Data>
            <id class="u32" />
            <name class="std::string" />
            <rarity class="u32" />
            <race class="u32" />
            <sell_price class="u32" />
            <flag_material class="u32" />
            <abi class="std::vector">
                <data class="struct" />
            </abi>
            <sell_ncoin class="u32" />
            <sell_rcoin class="u32" />
        </Data>
    </Target>
*/
public class SSvPilotBaseData
{
	public int id;	// u32
	public string name;	// std::string
	public int rarity;	// u32
	public int race;	// u32
	public int sell_price;	// u32
	public int flag_material;	// u32
	public SSvPilotBaseDataAbility[] abi;	// struct[]
	public int sell_ncoin;	// u32
	public int sell_rcoin;	// u32
	public SSvPilotBaseData() { }
}

// _ss_v_data_source/data_source/source/Generic/SPilot.xml:21

/*  <Target="Client">
        <Data>
            <id class="u32" />
            <lv class="u32" />
        </Data>
    </Target>
*/
public class SSvPilotBaseDataAbility
{
	public int id;	// u32
	public int lv;	// u32
	public SSvPilotBaseDataAbility() { }
}

// _ss_v_data_source/data_source/source/Generic/SPilot.xml:26

/*  <Target="Client">
        <Data>
            <id class="u32" />
            <awake_id class="u32" />
            <name class="std::string" />
            <desc class="std::string" />
        </Data>
    </Target>
*/
public class SSvPilotAbilityBaseData
{
	public int id;	// u32
	public int awake_id;	// u32
	public string name;	// std::string
	public string desc;	// std::string
	public SSvPilotAbilityBaseData() { }
}

// _ss_v_data_source/data_source/source/Generic/SPilot.xml:32

/*  <Target="Client">
        <Data>
            <category class="u32" />
            <icon_list class="std::vector">
                <data class="struct" />
            </icon_list>
        </Data>
    </Target>
*/
public class SSvPlayerIconBaseData
{
	public int category;	// u32
	public SSvPlayerIconItem[] icon_list;	// struct[]
	public SSvPlayerIconBaseData() { }
}

// _ss_v_data_source/data_source/source/Generic/SCommon.xml:60

/*  <Target="Client">
        <Data>
            <id class="u32" />
            <pic_id class="std::string" />
            <profile_icon_disp class="u32" />
        </Data>
    </Target>
*/
public class SSvPlayerIconItem
{
	public int id;	// u32
	public string pic_id;	// std::string
	public int profile_icon_disp;	// u32
	public SSvPlayerIconItem() { }
}

/*  <Target="Client">
        <Data>
            <type class="u8" />
            <value class="u16" />
        </Data>
    </Target>
*/
public class SSvUserLandChip
{
    /// <summary>
    /// The u8 type and u16 value are both narrowed into signed C# types. Values in the upper half
    /// of each range read back negative.
    /// </summary>
    public sbyte type;	// u8
    public short value;	// u16
	public SSvUserLandChip() { }
}

// _ss_v_data_source/data_source/source/Generic/SUserLand.xml:14
/*  <Target="Client">
        <Data>
            <id class="u32" />
            <name class="std::string" />
            <hp class="u32" />
            <hp_max class="u32" />
            <is_castle class="u32" />
            <lev class="u32" />
            <state class="u32" />
            <user_id class="u32" />
            <vari class="u32" />
            <x class="u32" />
            <y class="u32" />
            <map_chip class="std::vector">
                <data class="struct" />
            </map_chip>
            <commander_id class="u32" />
        </Data>
    </Target>
*/
public class SSvUserLand
{
    public int id;	// u32
    public string name;	// std::string
    public int hp;	// u32
    public int hp_max;	// u32
    public int is_castle;	// u32
    public int lev;	// u32
    public int state;	// u32
    public int user_id;	// u32
    public int vari;	// u32
    public int x;	// u32
    public int y;	// u32
    public SSvUserLandChip[] map_chip;	// struct[]
    public int commander_id;	// u32
    public SSvUserLand() { }
}

public class SSvQuest
{
	public int quest_id;
	public int new_flg;
	public int complete_flg;
	public int arrival_flg;
	public int finished_flg;
	public int icon;
	public int skit_flag;
	public int skit_start_id;
	public int skit_clear_id;
	public string title;
	public string desc;
	public SSvQuestPrize[] prize;
	public SSvQuestCondition[] condition;
	public string headline;
	public int group_id;
	public int quest_tree_tab;
	public int quest_tree_node;
	public int destination;
	public int view_priority_idx;
	public long complete_dt;
	public int prize_flg;
	public int visible_menu;
	public SSvQuest() { }
}

public class SSvQuestCondition
{
	public string msg;
	public string prg;
	public int clear;
	public SSvQuestCondition() { }
}

public class SSvQuestPrize
{
	// 報酬種別 (type). GameDef.PRIZE_TYPE_* has no class or skill prize; these follow its item
	// prize types (100 to 3500, in steps of 100) in order.
	public static class Type
	{
		public const int CLASS_STORE_LIST = GameDef.PRIZE_TYPE_MAX_UNIT_UP + 100;	// キャラクラス
		public const int SKILL = GameDef.PRIZE_TYPE_MAX_UNIT_UP + 200;	// スキル
	}
	public int type;
	public int id;
	public int num;
	public string name;
	public SSvQuestPrize() { }
}

public class SSvNavigationCharaBaseData
{
	public int id;
	public string cl_pic;
	public string name;
	public SSvNavigationCharaBaseData() { }
}

public class SSvQuestCellConnection
{
	public int parent;
	public int child;
	public SSvQuestCellConnection() { }
}

public class SSvQuestTreeMapTab
{
	public int tab;
	public SSvQuestTreeMapStage[] stage;
	public SSvQuestTreeMapNode[] node_list;
	public SSvQuestTreeMapTab() { }
}

public class SSvQuestTreeMapStage
{
	public int stage;
	public SSvQuestTreeMapNode[] node_list;
	public SSvQuestTreeMapStage() { }
}

public class SSvQuestStageDetailsByTab
{
	public int tab;
	public SSvQuestStageDetail[] list;
	public SSvQuestStageDetailsByTab() { }
}

public class SSvQuestStageDetail
{
	public string title;
	public int stage;
	public string pic_id;
	public SSvQuestStageDetail() { }
}

public class SSvQuestStageProgressInfo
{
	public int tree_tab;
	public int last_stage;
	public int new_stage;
	public SSvQuestStageProgressInfo() { }
}

public class SSvQuestTreeMapNode
{
	public int node;
	public SSvQuestTreeMapCell[] cell_list;
	public SSvQuestTreeMapNode() { }
}

public class SSvQuestTreeMapCell
{
	public int group_id;
	public int pos_x;
	public int destination;
	public int quest_category;
	public SSvQuestTreeMapCell() { }
}

public class SSvQuestTreeMapCellState
{
	public int icon_state;
	public int group_id;
	public int quest_id;
	public int is_battle;
	public int skit_playable;
	public SSvQuestTreeMapCellState() { }
}

public class SSvMembersInQuest
{
	public int quest_id;
	public SSvMemberInQuest[] member_list;
	public SSvMembersInQuest() { }
}

public class SSvMemberInQuest
{
	public int user_id;
	public string name;
	public int icon_id;
	public long update_tm;
	public SSvMemberInQuest() { }
}

public class SSvNaviInfo
{
	public SSvSkit skit;
	public SSvNaviInfo() { }
}

public class SSvRaceBaseData
{
	public int id;
	public string name;
	public SSvRaceBaseData() { }
}

public class SSvRankingPersonal
{
	public int alliance_key;
	public string alliance_name;
	public long attack_score;
	public long defense_score;
	public long defeat_score;
	public int nation_key;
	public int rank;
	public long total_score;
	public int user_key;
	public string user_name;
	/// <summary>
	/// The field name is spelled this way. Matching is by name, so keep the spelling.
	/// </summary>
	public int frield_req_state;
	public int side;
	public int account_id;
	public SSvRankingPersonal() { }
}

public class SSvRankingAlliance
{
	public long attack_score;
	public int average;
	public long defense_score;
	public long defeat_score;
	public int flag_recruit;
	public int nation_key;
	public int key;
	public string name;
	public int rank;
	public long total_score;
	public SSvRankingAlliance() { }
}

public class SSvBattleReportBattleList
{
	public string name;
	public int report_sche_id;
	public int battle_id;
	public int battle_type;
	public int separate_idx;
	public string begin_date;
	public string end_date;
	public int flag_join;
	public int is_battle_fin;
	public int join_nation_id;
	/// <summary>
	/// A bare int array of nation ids. It can be null or empty when no nations are listed.
	/// </summary>
	public int[] nation_list;
	public int rank_max;
	public int rank_min;
	public int win_nation_id;
	public int player_side;
	public int flag_fin_result_viewed;
	public SSvBattleReportBattleList() { }
}

public class SSvBattleReportInfo
{
	public int nation_id;
	public int alliance_id;
	public string alliance_name;
	public int lx;
	public int ly;
	public int user_id;
	public int user_icon_id;
	public string user_name;
	public int point;
	public string unit_name;
	public SSvBattleReportInfo() { }
}

public class SSvBattleDetailSupporter
{
	public int supporter_id;
	public int level;
	public int stamina;
	public SSvBattleDetailSupporter() { }
}

public class SSvBattleDetailReportBattle
{
	public int battle_result;
	public int battle_type;
	public int ani_bg_type;
	public string field_name;
	public SSvBattleReportInfo attack;
	public SSvBattleReportInfo defense;
	public SSvBattleDetailReportBattle() { }
}

public class SSvBattleDetailReport
{
	public long report_id;
	public int type;
	public int open_flg;
	public int protect_flg;
	public long report_dt;
	public SSvBattleDetailReportBattle battle;
	public SSvBattleDetailReport() { }
}

public class SSvBattleDetailPilot
{
	public int lev_after;
	public int lev_before;
	public int pilot_id;
	public SSvBattleDetailPilot() { }
}

public class SSvBattleDetailMobileSuit
{
	public int hc_after;
	public int hc_before;
	public int lev_after;
	public int lev_before;
	public int monster_id;
	public SSvBattleDetailPilot pilot;
	public int posmask;
	public int stamina;
	public SSvBattleDetailMobileSuit() { }
}

public class SSvBattleDetailDeadMsg
{
	public int pilot_id;
	public string msg;
	public SSvBattleDetailDeadMsg() { }
}

public class SSvBattleDetailSupporterTalkMsg
{
	public int category;
	public string msg;
	public int supporter_id;
	public SSvBattleDetailSupporterTalkMsg() { }
}

public class SSvReportFinResult
{
	public int key;
	public int nation_detail_id;
	public int face_id;
	public long score;
	public int rank;
	public int total_win;
	public int total_lose;
	public int total_even;
	public long total_defeat_score;
	public int total_ranking;
	public string comment;
	public SSvReportFinResult() { }
}

public class SSvReportQuickFinResult
{
	public int side;
	public long point;
	public SSvReportQuickFinResultPersonal[] player_list;
	public SSvReportQuickFinResult() { }
}

public class SSvReportQuickFinResultPersonal
{
	public int rank;
	public int nation_id;
	public int user_id;
	public string user_name;
	public long point;
	public int total_win;
	public int total_lose;
	public int total_even;
	public int rank_before;
	public int rank_after;
	public SSvReportQuickFinResultPersonal() { }
}

public class SSvReportWarCatalog
{
	public long key;
	public string name;
	public string time;
	public int[] entry;
	public int rank_max;
	public int rank_min;
	public int read_flag;
	public int rank;
	public SSvReportWarCatalog() { }
}

public class SSvReportWarEndReward
{
	public int defeat_rank;
	public long defeat_score;
	public int total_rank;
	public long total_score;
	public int atk_rank;
	public long atk_score;
	public int def_rank;
	public long def_score;
	public int alliance_total_rank;
	public long alliance_total_score;
	public int alliance_defeat_rank;
	public long alliance_defeat_score;
	public SSvReportWarEndRewardResource bonus_entry;
	public SSvReportWarEndRewardResource bonus_personal;
	public SSvReportWarEndRewardResource bonus_alliance_total;
	public SSvReportWarEndRewardResource bonus_alliance_defeat;
	public SSvReportWarEndReward() { }
}

public class SSvReportWarEndRewardResource
{
	public int add_exp;
	public SSvReportWarEndRewardItem[] prizes;
	public SSvReportWarEndRewardResource() { }
}

public class SSvReportWarEndRewardItem
{
	public int type;
	public int id;
	public string name;
	public int num;
	public SSvReportWarEndRewardItem() { }
}

public class SSvBattleReportDailyBattle
{
	public int begin_day_id;
	public int join_nation_id;
	public int daily_type;
	public string name;
	public long begin_dt;
	public long end_dt;
	public SSvBattleReportDailyBattle() { }
}

public class SSvBattleSituationRanking
{
	public int nation_id;
	public int id;
	public string name;
	public int rank;
	public long score;
	public SSvBattleSituationRanking() { }
}

public class SSvBattleSituationNationData
{
	public int id;
	public int nation_detail_id;
	public int nation_face_id;
	public string name;
	public int rank;
	public long score;
	public SSvBattleSituationRanking[] personal_rank;
	public SSvBattleSituationRanking[] alliance_rank;
	public SSvBattleSituationNationData() { }
}

public class SSvRankingData
{
	public long update_dt;
	public long total_score;
	public int total_rank;
	public long attack_score;
	public int attack_rank;
	public long defense_score;
	public int defense_rank;
	public long defeat_score;
	public int defeat_rank;
	public SSvRankingData() { }
}

public class SSvBattleSituationData
{
	public SSvRankingData own_rank_alliance;
	public SSvRankingData own_rank_personal;
	public long total_point;
	public SSvBattleSituationNationData[] nation_data;
	public SSvBattleSituationRanking[] personal_rank;
	public SSvBattleSituationRanking[] alliance_rank;
	public int player_side;
	public SSvRankingData own_rank_side;
	public SSvBattleSituationRankingQuick[] quick_rank;
	public SSvBattleSituationData() { }
}

public class SSvBattleSituationRankingQuick
{
	public int side;
	public long score;
	public SSvBattleSituationRanking[] personal_rank;
	public SSvBattleSituationRankingQuick() { }
}

public class SSvBattleSituationTowerImportant
{
	public SSvBattleSituationTowerImportantList[] tower_imp;
	public int total_siege_point;
	public SSvBattleSituationTowerImportant() { }
}

public class SSvBattleSituationTowerImportantList
{
	public string tower_name;
	public int field_id;
	public int total_sortie_num;
	public int siege_nation;
	public int field_lv;
	public int need_siege_point;
	public long protect_end_tm;
	public SSvBattleSituationTowerImportantList() { }
}

public class SSvBattleSituationRaid
{
	public int tgt_alliance_id;
	public string tgt_alliance_name;
	public long tgt_field_id;
	public string tgt_field_name;
	public int tgt_field_icon_id;
	public long tgt_user_id;
	public string tgt_user_name;
	public int tgt_x;
	public int tgt_y;
	public int total_num;
	public long tgt_reach_date;
	public SSvBattleSituationRaid() { }
}

public class SSvBattleSituationReport
{
	public long uniq_id;
	public int battle_id;
	public long field_id;
	public int map_id;
	public int nation_id;
	public long tgt_user_id;
	public string msg;
	public long date;
	public SSvBattleSituationReport() { }
}

public class SSvSkillGrowBaseDataCell
{
	public int cur_lv;
	public int need_exp;
	public SSvSkillGrowBaseDataCell() { }
}

public class SSvSkillGrowBaseDataSheet
{
	public SSvSkillGrowBaseDataCell[] array;
	public int growtype;
	public SSvSkillGrowBaseDataSheet() { }
}

public class SSvSkillGrowBaseData
{
	public SSvSkillGrowBaseDataSheet[] array;
	public int card_type;
	public SSvSkillGrowBaseData() { }
}

public class SSvSkillLearnRateBaseDataCell
{
	public int add_def_skilllv;
	public int rate;
	public int cp_rate;
	public SSvSkillLearnRateBaseDataCell() { }
}

public class SSvSkillLearnRateBaseDataSheet
{
	public SSvSkillLearnRateBaseDataCell[] array;
	public int add_rarity;
	public SSvSkillLearnRateBaseDataSheet() { }
}

public class SSvSkillLearnRateBaseData
{
	public SSvSkillLearnRateBaseDataSheet[] array;
	public int growtype;
	public SSvSkillLearnRateBaseData() { }
}

public class SSvSkillGrowMaterialBaseDataSheet
{
	public int card_id;
	public int fix_exp;
	public SSvSkillGrowMaterialBaseDataSheet() { }
}

public class SSvSkillGrowMaterialBaseData
{
	public SSvSkillGrowMaterialBaseDataSheet[] array;
	public int card_type;
	public SSvSkillGrowMaterialBaseData() { }
}

public class SSvSkillGrowValueBaseData
{
	public int cardtype;
	public SSvSkillGrowRarityBaseData[] array;
	public SSvSkillGrowValueBaseData() { }
}

public class SSvSkillGrowRarityBaseData
{
	public int rarity;
	public int bonus;
	public SSvSkillGrowRarityBaseData() { }
}

public class SSvSkillLevelInfo
{
	public int id;
	public int lv;
	public int exp_min;
	public int exp_max;
	public SSvSkillLevelInfo() { }
}

public class SSvSkitMessage
{
	public long id;
	public string body;
	public SSvSkitMessage() { }
}

public class SSvSkitActor
{
	public int id;
	public string body;
	public SSvSkitActor() { }
}

public class SSvSkitScript
{
	public int id;
	public string body;
	public string title;
	public SSvSkitScript() { }
}

public class SSvSkit
{
	public SSvSkitMessage[] message_list;
	public SSvSkitActor[] name_list;
	public SSvSkitScript[] skit_list;
	public SSvSkit() { }
}

public class SSvSkitTable
{
	public int skit_phase;
	public int skit_id;
	public SSvSkitTable() { }
}

/*  <Target="Client">
        <Data>
            <cur class="u32" />
            <max class="u32" />
        </Data>
    </Target>
*/
public class SSvSocialPrizeCount
{
    public int cur;	// u32
    public int max;	// u32
	public SSvSocialPrizeCount() { }
}

// _ss_v_data_source/data_source/source/Generic/SSocialMap.xml:19

/*  <Target="Client">
        <Data>
            <user_id class='u32'/>
            <user_name class='std::string'/>
            <base_name class='std::string'/>
            <user_icon_id class='u32'/>
            <battle_level class='u32'/>
            <faction_id class='u32'/>
            <alliance_id class='u32'/>
            <nation_id class='u32'/>
            <alliance_name class='std::string'/>
            <country_id class='u32'/>
            <familiarity class='s32'/>
            <flag_active class='s32'/>
            <flag_recruit class='s32'/>
            <feed class='-'/>
            <is_already_visit class="s32" />
        </Data>
    </Target>
*/
public class SSvSocialMapUser
{
	public int user_id;	// u32
	public string user_name;	// std::string
	public string base_name;	// std::string
	public int user_icon_id;	// u32
	public int battle_level;	// u32
	public int faction_id;	// u32
	public int alliance_id;	// u32
	public int nation_id;	// u32
	public string alliance_name;	// std::string
	public int country_id;	// u32
	public int familiarity;	// s32
	public int flag_active;	// s32
	public int flag_recruit;	// s32
	public int is_already_visit;	// s32
	public SSvSocialMapFeed feed;	// struct
	public SSvSocialMapUser() { }
}

/*  <Target="Client">
        <Data>
            <user_id class="u32" />
            <user_name class="std::string" />
            <alliance_id class="u32" />
            <alliance_name class="std::string" />
            <alliance_comment class="std::string" />
            <alliance_level class="u32" />
            <alliance_member class="u32" />
            <alliance_member_max class="u32" />
            <feed class="struct" />
            <appeal class="u32" />
        </Data>
    </Target>
*/
public class SSvSocialMapAlliance
{
	public int user_id;	// u32
	public string user_name;	// std::string
	public int alliance_id;	// u32
	public string alliance_name;	// std::string
	public string alliance_comment;	// std::string
	public int alliance_level;	// u32
	public int alliance_member;	// u32
	public int alliance_member_max;	// u32
	public SSvSocialMapFeed feed;	// struct
	/// <summary>
	/// This value is counted across the whole world, not just the current area.
	/// </summary>
	public int appeal;	// u32    //  ここゎ全世界内での値
	public SSvSocialMapAlliance() { }
}

/*  <Target="Client">
        <Data>
            <user_id class="u32" />
            <user_name class="std::string" />
            <user_icon class="u32" />
            <category class="u32" />
            <id class="u32" />
            <msg class="std::string" />
            <like_num class="u32" />
            <tm class="s64" />
            <type class="u32" />
        </Data>
    </Target>
*/
public class SSvSocialMapFeed
{
	public int user_id;	// u32
	public string user_name;	// std::string
	public int user_icon;	// u32
	public int category;	// u32
	public int id;	// u32
	public string msg;	// std::string
	public int like_num;	// u32
	public long tm;	// s64
	/// <summary>
	/// 0 means a feed item only, and 1 means a feed item with likes.
	/// </summary>
	public int type;	// u32    //  0=feedのみ  1=feedと「いいね」
	public SSvSocialMapFeed() { }
}

/*
      {
      x class='s8'/>   //  TownTypの x 座標値
      y class='s8'/>   //  TownTypの y 座標値
      <init_type class='u32'/>  //  配置施設の 初期配置データ種別
                 //  1 : TOWN_INIT_TYPE_REBUILD    = 再配置する
                 //  2 : TOWN_INIT_TYPE_RESOURCE   = 資源プールする
                 //  3 : TOWN_INIT_TYPE_PRODUCT    = 生産タイル制御を呼び出す
                 //  4 : TOWN_INIT_TYPE_COMMANDER  = 艦隊選択デバイスの 初期化を呼び出す
                 //  5 : TOWN_INIT_TYPE_UNIT_PILOT = 部隊変更デバイスの 初期化を呼び出す
      <init_id class='u32'/>    //  初期配置データ識別ＩＤ
                 //    TOWN_INIT_TYPE_RESOURCE   の場合は 資源ＩＤ
                 //    TOWN_INIT_TYPE_PRODUCT    の場合は 生産対象タイルＩＤ
                 //    TOWN_INIT_TYPE_COMMANDER  の場合は 資源ＩＤ
                 //    TOWN_INIT_TYPE_UNIT_PILOT の場合は 資源ＩＤ
    </TownTowTowRowRow>
*/
public class SSvTownTileInfo
{
	public long uniq_id;	// s64
	public sbyte x;	// s8
	public sbyte y;	// s8
	/// <summary>
	/// The schema lists a single string, but this field takes an array. A payload with one line
	/// still has to arrive as an array.
	/// </summary>
	public string[] lvup_msg;	// std::string
	public int support_num;	// u32
	/// <summary>
	/// The s8 fields in this record map one to one onto sbyte and need no cast.
	/// </summary>
	public sbyte support_button_state;	// s8
	public sbyte is_active;	// s8
	public sbyte cur_level;	// s8
	/// <summary>
	/// Declared s16, so it matches short exactly. fin_tile_id below has the same range.
	/// </summary>
	public short cur_tile_id;	// s16
	public sbyte fin_level;	// s8
	public short fin_tile_id;	// s16
	public sbyte product_type;	// s8
	public SSvTownTileProduct product_mat;	// generic.svTown_TileProduct
	public SSvBattleShipProduct product_commander;	// generic.svBattle_Ship
	/// <summary>
	/// The values 1 to 5 are listed in the header. init_id is read differently for each of them, so
	/// the two fields must be interpreted together.
	/// </summary>
	public int init_type;	// u32
	/// <summary>
	/// This is a resource id for types 2, 4 and 5 and a target tile id for type 3. The header gives
	/// no reading for type 1.
	/// </summary>
	public int init_id;	// u32
	public SSvTownTileInfo() { }
}

/*  <Target="Client">
        <Data>
            <tiles class='std::vector'>
                <data class='generic.svTown_TileInfo'/>
            </tiles>
            <tx_begin class='s8'/>   //  TownTypの x 座標値
            <ty_begin class='s8'/>   //  TownTypの y 座標値
        </Data>
    </Target>
*/
public class SSvTownFloorInfo
{
	public SSvTownTileInfo[] tiles;	// generic.svTown_TileInfo[]
	/// <summary>
	/// The header marks this as the town x coordinate. Being s8, it allows -128 to 127.
	/// </summary>
	public sbyte tx_begin;	// s8
	public sbyte ty_begin;	// s8
	public SSvTownFloorInfo() { }
}

/*
        FLOOR_MAX = 2,
    </TownTowTowRow>
    <Target="Client">
        <Data>
            <id class='s16'/>
            <num class='s8'/>
            <limit class='s8'/>
        </Data>
    </Target>
*/
public class SSvTownBuildInfo
{
	/// <summary>
	/// Tile ids are s16 here but u16 or u32 elsewhere. Ids that stay below 32768 compare equal
	/// across these records.
	/// </summary>
	public short id;	// s16
	/// <summary>
	/// num and limit are s8, so a per-building count above 127 cannot be represented.
	/// </summary>
	public sbyte num;	// s8
	public sbyte limit;	// s8
	public SSvTownBuildInfo() { }
}

/*  <Target="Client">
        <Data>
            <base_tm class='u64'/>
            <base_value class='float'/>
            <begin_tm class='u64'/>
            <mat_type class='u8'/>
            <product_value class='u32'/>
        </Data>
    </Target>
*/
public class SSvTownTileProduct
{
	/// <summary>
	/// Declared u64 but held in a signed long, so a value above long.MaxValue would read back
	/// negative. Compare times as read and do not treat a negative one as an earlier moment.
	/// </summary>
	public long base_tm;	// u64
	/// <summary>
	/// The only float in these records. It keeps its fractional part, unlike the integer
	/// product_value beside it.
	/// </summary>
	public float base_value;	// float
	public long begin_tm;	// u64
	/// <summary>
	/// Declared u8 but held in sbyte, so codes 128 to 255 read back as negative. Cast through byte
	/// before using it as a lookup key.
	/// </summary>
	public sbyte mat_type;	// u8
	public int product_value;	// u32
	public SSvTownTileProduct() { }
}

/*  <Target="Client">
        <Data>
            <fin_tm class='u64'/>
            <product_value class='u32'/>
        </Data>
    </Target>
*/
public class SSvTownTileProductEvent
{
	public long fin_tm;	// u64
	public int product_value;	// u32
	public SSvTownTileProductEvent() { }
}

/*  <Target="Client">
        <Data>
            <list class='std::vector'>
                <data class='generic.svTown_TileScheduleData'/>
            </list>
            <active_max class='u8'/>
            <reserve_max class='u8'/>
        </Data>
    </Target>
*/
public class SSvTownTileSchedule
{
	public SSvTownTileScheduleData[] list;	// generic.svTown_TileScheduleData[]
	/// <summary>
	/// Both maxima are u8 held in sbyte. A limit of 128 or more reads back negative, so any count
	/// compared against it will never fit.
	/// </summary>
	public sbyte active_max;	// u8
	public sbyte reserve_max;	// u8
	public SSvTownTileSchedule() { }
}

/*  <Target="Client">
        <Data>
            <is_enable_cancel class='u8'/>
            <sche_begin_tm class='s64'/>
            <sche_end_tm class='s64'/>
            <sche_type class='u8'/>
            <tile_uid class='s64'/>
            <uid class='s64'/>
            <view_tile_id class='u32'/>
            <view_tile_lv class='u32'/>
            <obstacle_idx class='s32'/>
        </Data>
    </Target>
*/
public class SSvTownTileScheduleData
{
	public sbyte is_enable_cancel;	// u8
	public long sche_begin_tm;	// s64
	public long sche_end_tm;	// s64
	public sbyte sche_type;	// u8
	public long tile_uid;	// s64
	public long uid;	// s64
	/// <summary>
	/// Declared u16 here but u32 in the schema. Held in short, so tile ids of 32768 or more turn
	/// negative, and ids past 65535 lose their upper bits.
	/// </summary>
	public short view_tile_id;	// u16
	/// <summary>
	/// The schema sends u32, but only the low byte fits in this sbyte.
	/// </summary>
	public sbyte view_tile_lv;	// u8
	/// <summary>
	/// The schema declares this field signed, so a negative index is a legitimate value and not a
	/// wrapped one.
	/// </summary>
	public int obstacle_idx;	// s32
	public SSvTownTileScheduleData() { }
}

// _ss_v_data_source/data_source/source/Generic/STown.xml:3

/*  <Target="Client">
        <Data>
            <id class="s16" />
            <name class="std::string" />
            <type class="s16" />
            <vari class="u8" />
            <category class="u8" />
            <size_w class="u8" />
            <size_h class="u8" />
            <mat_coin class="u32" />
            <mat_oil class="u32" />
            <mat_iron class="u32" />
            <unlock_level class="u8" />
            <is_build class="u8" />
            <is_sell class="u8" />
            <is_move class="u8" />
            <is_touch class="u8" />
            <is_onboard class="u8" />
            <detail class="std::string" />
            <level class="std::vector">
                <data class="generic.svTownTileBaseData_Lvup" />
            </level>
            <need_sec class="s64" />
            <group class="u32" />
            <eff_1 class="std::string" />
            <eff_2 class="std::string" />
            <effval_type_1 class="u8" />
            <effval_type_2 class="u8" />
            <unlock_item_id class="u32" />
            <unlock_item_num class="u32" />
        </Data>
    </Target>
*/
public class SSvTownTileBaseData
{
	/// <summary>
	/// Every u8 flag and size below is held in sbyte. Values 0 and 1 read back as sent, but sizes
	/// or levels of 128 or more turn negative.
	/// </summary>
	public short id;	// s16
	public string name;	// std::string
	public short type;	// s16
	public sbyte vari;	// u8
	public sbyte category;	// u8
	/// <summary>
	/// The width and height come from u8. Multiplying them gives the tile footprint, for example 2
	/// by 3 covering 6 cells.
	/// </summary>
	public sbyte size_w;	// u8
	public sbyte size_h;	// u8
	public int mat_coin;	// u32
	public int mat_oil;	// u32
	public int mat_iron;	// u32
	public sbyte unlock_level;	// u8
	/// <summary>
	/// The trailing notes on is_build and is_sell are phrased as questions. Test each flag only for
	/// zero or non-zero.
	/// </summary>
	public sbyte is_build;	// u8   ( == 0 へ変更が可能かどうか?)
	public sbyte is_sell;	// u8   ( == タウンタイルを売却可能かどうか?)
	public sbyte is_move;	// u8
	public sbyte is_touch;	// u8
	public sbyte is_onboard;	// u8
	public string detail;	// std::string
	/// <summary>
	/// Per-level rows. Each row carries its own level number, so look rows up by that number rather
	/// than assuming index 0 is level 1.
	/// </summary>
	public SSvTownTileLevel[] level;	// generic.svTownTileBaseData_Lvup[]
	public long need_sec;	// s64
	public int group;	// u32
	public string eff_1;	// std::string
	public string eff_2;	// std::string
	public sbyte effval_type_1;	// u8
	public sbyte effval_type_2;	// u8
	public int unlock_item_id;	// u32
	public int unlock_item_num;	// u32
	public SSvTownTileBaseData() { }
}

/*  <Target="Client">
        <Data>
            <level class="u8" />
            <lvup_coin class="u32" />
            <lvup_iron class="u32" />
            <lvup_oil class="u32" />
            <lvup_simrank class="u32" />
            <lvup_sec class="u32" />
            <sell_coin class="u32" />
            <val_a_m1000 class="u32" />
            <val_b_m1000 class="u32" />
            <valid_range class="u8" />
            <is_level_max class="u8" />
        </Data>
    </Target>
*/
public class SSvTownTileLevel
{
	/// <summary>
	/// The schema lists this field last, but it is declared first here. Matching is by name, so
	/// field order does not matter.
	/// </summary>
	public sbyte is_level_max;	// u8
	public sbyte level;	// u8
	public int lvup_coin;	// u32
	public int lvup_iron;	// u32
	public int lvup_oil;	// u32
	public int lvup_simrank;	// u32
	public int lvup_sec;	// u32
	public int sell_coin;	// u32
	/// <summary>
	/// The m1000 suffix marks a fixed-point value. Read it as thousandths, so 1500 means 1.5.
	/// </summary>
	public int val_a_m1000;	// u32
	public int val_b_m1000;	// u32
	public sbyte valid_range;	// u8
	public SSvTownTileLevel() { }
}

/*  <Target="Client">
        <Data>
            <tile_id class="u32" />
            <rebuild class="std::vector">
                <data class="struct" />
            </rebuild>
        </Data>
    </Target>
*/
public class SSvTownRebuildBaseData
{
	/// <summary>
	/// Declared u32 in the schema but held in short here. Tile ids above 32767 will not round-trip.
	/// </summary>
	public short tile_id;	// u16
	public SSvTownRebuild[] rebuild;	// struct[]
	public SSvTownRebuildBaseData() { }
}

// _ss_v_data_source/data_source/source/Generic/STown.xml:57

/*  <Target="Client">
        <Data>
            <need_coin class="u32" />
            <need_iron class="u32" />
            <need_oil class="u32" />
            <need_item_id class="u32" />
            <need_item_num class="u32" />
            <need_simrank class="u32" />
            <rebuild_tile_id class="u32" />
            <need_sec class="u32"/>
        </Data>
    </Target>
*/
public class SSvTownRebuild
{
	public int need_coin;	// u32
	public int need_iron;	// u32
	public int need_oil;	// u32
	public int need_item_id;	// u32
	public int need_item_num;	// u32
	public int need_simrank;	// u32
	/// <summary>
	/// Same narrowing as the tile_id fields: the u32 sent is kept in a short.
	/// </summary>
	public short rebuild_tile_id;	// u16
	public int need_sec;	// u32
	public SSvTownRebuild() { }
}

/*  <Target="Client">
        <Data>
            <tile_group_id class="u32" />
            <list class="std::vector">
                <data class="struct" />
            </list>
        </Data>
    </Target>
*/
public class SSvTownTileBuildNumBaseData
{
	public int tile_group_id;	// u32
	public SSvTownTileBuildNum[] list;	// struct[]
	public SSvTownTileBuildNumBaseData() { }
}

/*  <Target="Client">
        <Data>
            <sim_rank_max class="u32" />
            <build_max class="u32" />
        </Data>
    </Target>
*/
public class SSvTownTileBuildNum
{
	public int sim_rank_max;	// u32
	public int build_max;	// u32
	public SSvTownTileBuildNum() { }
}

/*  <Target="Client">
        <Data>
            <tile_id class="u32" />
            <level class="std::vector">
                <data class="struct" />
            </level>
        </Data>
    </Target>
*/
public class SSvTownObstacleBaseData
{
	/// <summary>
	/// u32 in the schema, short here, as with the other tile ids.
	/// </summary>
	public short tile_id;	// u16
	public SSvTownObstacle[] level;	// struct[]
	public SSvTownObstacleBaseData() { }
}

// _ss_v_data_source/data_source/source/Generic/STown.xml:101

/*  <Target="Client">
        <Data>
            <tile_level class="s8" />
            <need_sec class="s64" />
            <gain_coin class="u32" />
            <gain_iron class="u32" />
            <gain_oil class="u32" />
        </Data>
    </Target>
*/
public class SSvTownObstacle
{
	/// <summary>
	/// Signed s8 by schema, so negative levels are representable and intended to be distinct
	/// values.
	/// </summary>
	public sbyte tile_level;	// s8
	public long need_sec;	// s64
	public int gain_coin;	// u32
	public int gain_iron;	// u32
	public int gain_oil;	// u32
	public SSvTownObstacle() { }
}

// _ss_v_data_source/data_source/source/Generic/STown.xml:112

/*  <Target="Client">
        <Data>
            <id class="u32" />
            <flag_opened class="u8" />
            <flag_side_opened class="u8" />
            <event_id class="u32" />
            <area class="std::vector">
                <data class='generic.svTownAreaRect'/>
            </area>
            <items class="std::vector">
                <data class="generic.svItem" />
            </items>
        </Data>
    </Target>
*/
public class SSvTownExtensionArea
{
	/// <summary>
	/// Per the comment, id 0 marks an area that everyone can pass through. Do not treat 0 as
	/// "unset" here.
	/// </summary>
	public int id;	// u32。0～＞  0の筋者あ 全員通過可能エリア
	public sbyte flag_opened;	// u8
	public sbyte flag_side_opened;	// u8  // trueならサイドオープンＮＧＣレイ化しなる
	public int event_id;	// u32
	public SSvTownAreaRect[] area;	// generic.svTownAreaRect[]
	public SSvItem[] items;	// generic.svItem[]
	public SSvTownExtensionArea() { }
}

/*  <Target="Client">
        <Data>
            <x class='u8'/>
            <y class='u8'/>
            <w class='u8'/>
            <h class='u8'/>
        </Data>
    </Target>
*/
public class SSvTownAreaRect
{
	/// <summary>
	/// Rectangle fields come from u8 into sbyte. Coordinates or spans of 128 or more read back
	/// negative, which would make x + w wrong.
	/// </summary>
	public sbyte x;	// u8
	public sbyte y;	// u8
	public sbyte w;	// u8
	public sbyte h;	// u8
	public SSvTownAreaRect() { }
}

/*  <Target="Client">
        <Data>
            <grade class="u8"/>
            <product_min class="u32"/>
            <product_max class="u32"/>
        </Data>
    </Target>
*/
public class SSvProductGrade
{
	/// <summary>
	/// The grade comes from u8 into sbyte. product_min and product_max are expected to bound a
	/// range, with min no greater than max.
	/// </summary>
	public sbyte grade;	// u8
	public int product_min;	// u32
	public int product_max;	// u32
	public SSvProductGrade() { }
}

/*  <Target="Client">
        <Data>
            <product_icon class="u8" />
            <grade_list class="std::vector">
                <data class="generic.svProductGrade" />
            </grade_list>
        </Data>
    </Target>
*/
public class SSvProductGradeBaseData
{
	public sbyte product_icon;	// u8
	public SSvProductGrade[] grade_list;	// generic.svProductGrade[]
	public SSvProductGradeBaseData() { }
}

/*  <Target="Client">
        <Data>
            <combo_level class="u8" />
            <need_gauge_next class="u32" />
            <bonus class="u32" />
        </Data>
    </Target>
*/
public class SSvComboBonusRankBaseData
{
	public sbyte combo_level;	// u8
	public int need_gauge_next;	// u32
	public int bonus;	// u32
	public SSvComboBonusRankBaseData() { }
}

/*  <Target="Client">
        <Data>
            <fin_tm class='u64'/>
            <dif_value class='s32'/>
        </Data>
    </Target>
*/
public class SSvProductBonusEvent
{
	public long fin_tm;	// u64
	/// <summary>
	/// This field is declared s32, so a negative difference is a valid reduction and not an
	/// overflow.
	/// </summary>
	public int dif_value;	// s32
	public SSvProductBonusEvent() { }
}

/*  <Target="Client">
        <Data>
            <mat_type class='u16'/>
            <bonus_rate class='u32'/>
            <bonus_event class='std::vector'>
                <data class='generic.svProductBonusEvent'/>
            </bonus_event>
        </Data>
    </Target>
*/
public class SSvProductBonus
{
	/// <summary>
	/// Declared u16 but held in short. Material types of 32768 or more would read back negative.
	/// </summary>
	public short mat_type;	// u16
	public int bonus_rate;	// u32
	public SSvProductBonusEvent[] bonus_event;	// generic.svProductBonusEvent[]
	public SSvProductBonus() { }
}

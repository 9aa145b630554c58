using UnityEngine;

/// <summary>
/// These records are filled from server replies, so field names and types must keep matching the
/// reply. Flags such as is_already_visit are ints, not bools.
/// </summary>
public class SSvTownVisitor
{
	/** プレイヤー識別子 */
	public int user_id;
	/** プレイヤー名 */
	public string user_name;
	/** プレイヤー顔ID */
	public int user_icon;
	/** 連盟ID */
	public int alliance_id;
	/** 連盟名 */
	public string alliance_name;
	/** 訪問時間 */
	public long visit_dt;
	/** 伝言 */
	public string msg;
	/** 訪問済みフラグ */
	public int is_already_visit;
}
public class SSvTownQuestInfo
{
	/** スキット情報 */
	public SSvSkit skit;
}
public class SSvTownAceEventInfo
{
	/** スキット情報 */
	public SSvSkit skit;
}
public class SSvTownWarInfo
{
	/** スキット情報 */
	public SSvSkit skit;
}
public class SSvNewsDisplay
{
	/** ビューワのURL */
	public string url;
	/** 項目 */
	public string field;
	/** 画像の種類 0:PNG、1:GIF */
	public int banner_url_type;
	/** 表示停止メッセージの表示時間 ms */
	public int disable_msec;
}

public class SSvTownPassiveEventInfo
{
	/** スカウト兵器襲撃フラグ */
	public sbyte is_raid_event;
	/** スキット情報 */
	public SSvSkit skit;
}

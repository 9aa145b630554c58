using System;
using System.Collections.Generic;

/// <summary>
/// Shared enums, the prefab folder and formatting helpers for the friend screens.
/// </summary>
public class FriendDef
{
	//==================================================
	// 型
	//==================================================
	/// <summary> ItemType </summary>
	public enum ItemType
	{
		None = 0,

		Details,		// 詳細
		Apply,			// 申請
		Notification,	// お知らせ
		Message,		// メッセージ
	}

	/// <summary> FriendTab </summary>
	public enum FriendTab
	{
		None = 0,

		Friends,			// フレンド一覧
		Notifications,		// お知らせ
		Apply,				// 申請
		Profile,			// 自分のプロフィール
	}

	/// <summary> WarningType </summary>
	public enum WarningType
	{
		None = 0,

		FirstFriend,	// 初めてのフレンド
		InviteCode,		// フレンドコード承認
	}

	//==================================================
	// 定数変数
	//==================================================
	/// <summary> リソースパス </summary>
	public const string ResourcePath = "Assets/Resources/Prefabs/Friend/";

	/// <summary> フレンドポイントボーナス表示文字列 </summary>
	public static List<Tuple<int, string>> FriendPointBonusEntries = null;

	//==================================================
	// 汎用関数
	//==================================================
	/// <summary> 情報表示時間の取得 </summary>
	public static string GetTimeString(long seconds)
	{
		// Buckets use integer division and round down, e.g. 7199 seconds shows as 1 hour and 86400
		// as 1 day. Negative input falls into the first branch.
		if (seconds < 60)
		{
			// 1分未満
			return Localization.Localize( "FRIEND_PLAY_NOW" );
		}
		else if (seconds < ( 60 * 60 ))
		{
			// 1時間未満
			return Localization.Localize( "FRIEND_PLAY_MINUTES" ).Replace( "[TIME_01]", ( seconds / (60) ).ToString() );
		}
		else if (seconds < ( 60 * 60 * 24 ))
		{
			// 1日未満
			return Localization.Localize( "FRIEND_PLAY_HOURS" ).Replace( "[TIME_01]", ( seconds / ( 60 * 60 ) ).ToString() );
		}
		else
		{
			// 1日以上
			return Localization.Localize( "FRIEND_PLAY_DAYS" ).Replace( "[TIME_01]", ( seconds / ( 60 * 60 * 24 ) ).ToString() );
		}
	}

	/// <summary> ボタンダイアログの警告表示の取得 </summary>
	public static WarningType GetWarningType(SSvFriendInfo friendInfo)
	{
		// Rank 4 and 6 also select the bronze and silver star in FriendItemControl.Rank, so those
		// values must stay in step. Rank 10 gets a star but no warning.
		switch (friendInfo.rank)
		{
		case 4:
			// 初めてのフレンド
			return WarningType.FirstFriend;

		case 6:
			// フレンドコードの承認
			return WarningType.InviteCode;

		default:
			// 警告表示なし
			return WarningType.None;
		}
	}
}

/*
 * Exposes the native "NetAct" plugin to managed code as static methods over private P/Invoke
 * declarations. Most wrappers pass arguments straight through. Integer flag results become bool,
 * with any non-zero value read as true. The bool for sending to all users becomes -1 or 0.
 * UserData and InitParam are marshalled by reference, so their field order and types form part of
 * the native interface.
 */
using System;
using System.Runtime.InteropServices;

public class NetActMng
{
	// プラグイン名
	private const string pluginsName = "NetAct";

	/**
	 * プラグイン駆動
	 */
	[DllImport(pluginsName)]
	static extern int NETACT_Init(ref InitParam param);

	[DllImport(pluginsName)]
	static extern void NETACT_Exec();

	/**
	 * 起動状態取得
	 */
	[DllImport(pluginsName)]
	static extern int NETACT_IsBoot();

	/**
	 * 終了する
	 */
	[DllImport(pluginsName)]
	static extern void NETACT_TermReq();

	// 終了状態取得
	[DllImport(pluginsName)]
	static extern int NETACT_IsTerm();

	/**
	 * 終了フラグを立てる
	 */
	[DllImport(pluginsName)]
	static extern void NETACT_TermFinish();

	/**
	 * データの送受信
	 */
	[DllImport(pluginsName)]
	static extern void NETACT_SendData(byte[] data, ushort size, int sendAllUser);
	/// <summary>
	/// The caller supplies the buffer and its capacity in size. The plugin reports a length back
	/// through uOutSize by reference, and its int result is returned unchanged.
	/// </summary>
	[DllImport(pluginsName)]
	static extern int NETACT_RecvData(ref ushort uOutSize, byte[] data, ushort size);

	/**
	 * 現在接続しているユーザ数の取得する
	 */
	[DllImport(pluginsName)]
	static extern int NETACT_GetUserNum();

	/**
	 * プレイヤー番号を取得する
	 */
	[DllImport(pluginsName)]
	static extern int NETACT_GetPlayerNo();

	/**
	 * NetActが動作可能か否か
	 */
	[DllImport(pluginsName)]
	static extern int NETACT_IsActPlay();

	/**
	 * ゲーム開始する
	 */
	[DllImport(pluginsName)]
	static extern void NETACT_GameStart();

	/**
	 * ゲーム開始状態
	 */
	[DllImport(pluginsName)]
	static extern int NETACT_IsGameStart();

	/**
	 * ログを標準出力する
	 */
	[DllImport(pluginsName)]
	static extern void Debug_GetLogString(byte[] mes, int size);

	/**
	 * プレイヤー離脱しているか否か
	 */
	[DllImport(pluginsName)]
	static extern int NETACT_IsPlayerLeave(int iNo);

	/**
	 * サーバへping送信
	 */
	[DllImport(pluginsName)]
	static extern void NETACT_Ping();

	/**
	 * NetAct突然のシャットダウン
	 */
	[DllImport(pluginsName)]
	static extern void NETACT_Abort();

	/**
	 * NetAct突然のシャットダウンの判定
	 */
	[DllImport(pluginsName)]
	static extern int NETACT_IsAbort();

	/**
	 * NetAct情報クリア
	 */
	[DllImport(pluginsName)]
	static extern void NETACT_AllClear();

	/**
	 * 開始行動なし (出撃)
	 */
	[DllImport(pluginsName)]
	static extern void NETACT_SetFloorStart(int floorNo);

	/**
	 * クリア行動あり (宝箱, 撃墜報酬, コンボ数, 撃墜ポイント取得)
	 */
	[DllImport(pluginsName)]
	static extern void NETACT_SetFloorClear(int floorNo, int killNum, int comboNum, int killPoint, int treasureRank1Num, int treasureRank2Num, int treasureRank3Num);

	/**
	 * 終了行動なし (帰還, リタイア, 全滅, ダウン)
	 */
	[DllImport(pluginsName)]
	static extern void NETACT_SetFloorExit();

	/**
	 * ユーザ情報を渡す
	 *	※入っていない場合はwidは-1を入れる。
	 */
	[DllImport(pluginsName)]
	static extern void NETACT_GetUserData(ref UserData data, int iNo);

	/**
	 * ゲーム終了行動
	 */
	[DllImport(pluginsName)]
	static extern void NETACT_LeaveRoom();

	/**
	 * 解散したかどうか
	 */
	[DllImport(pluginsName)]
	static extern int NETACT_IsDissolutionRoom();

	/**
	 * 結果を取得：ミッションをクリアして帰還。
	 */
	[DllImport(pluginsName)]
	static extern int NETACT_IsResultCreateCheck();
	
	/**
	 * 結果を取得：ミッションをクリアしたチームへ途中参戦。
	 */
	[DllImport(pluginsName)]
	static extern int NETACT_IsResultJoinCheck();
	
	/**
	 * 結果を取得：クリアしていないミッションの再出動。
	 */
	[DllImport(pluginsName)]
	static extern int NETACT_IsResultDispatchCheck();

	/**
	 * 結果を取得：作成は-1、参加は1、それ以外は0
	 */
	[DllImport(pluginsName)]
	static extern int NETACT_GetResultCreateOrJoinCheck();

	/**
	 * ルームの情報を更新したか(プレイヤーが作成したミッションを始めるときに呼ばれる)
	 */
	[DllImport(pluginsName)]
	static extern int NETACT_IsUpdateRoom();

	/**
	 * ルーム情報を更新した後ルームの情報をクエリしているフラグを下ろす
	 */
	[DllImport(pluginsName)]
	static extern void NETACT_ClearUpdateRoom();
	
	/**
	 * 宝箱をとったことを告げる
	 */
	[DllImport(pluginsName)]
	static extern void NETACT_GetTreasureBox(int treasureId, int floorNo, int floorIdx);

	/**
	 * 蘇生成否区分IDを送る
	 */
	[DllImport(pluginsName)]
	static extern void NETACT_SetResurrection(int targetWorldId, int targetUserId, int method);

	/**
	 * 蘇生成否区分IDを受け取る (蘇生しなければ0が戻る)
	 */
	[DllImport(pluginsName)]
	static extern int NETACT_RecvResurrection();

	/**
	 * 死亡したことを知らせる
	 */
	[DllImport(pluginsName)]
	static extern void NETACT_SetPlayerDead();

	/**
	 * アイテムを使用する
	 */
	[DllImport(pluginsName)]
	static extern void NETACT_UsetItem(int item_id);

	/**
	 * チャット
	 */
	[DllImport(pluginsName)]
	static extern void NETACT_SendChatString(string mes);
    
	// 定型文
	[DllImport(pluginsName)]
	static extern void NETACT_SendChatMsgNo(string name, int iNo);
	/// <summary>
	/// Both the string array and the byte buffer are passed with explicit element counts, so the
	/// native side receives their capacities separately.
	/// </summary>
	[DllImport(pluginsName)]
	static extern int NETACT_ReciveChatString(string[] chatMsg, int ChatMsgSize, byte[] mes, int size);

	//
	// 定型文を取得する CSいてーのコールバック関数
	//
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	public delegate string ChatMesNoCallBack(int iMsgNo);
	
	/// <summary>
	/// This is a mutable static field, not a constant, so any code can change it at run time.
	/// </summary>
	public static int UserMax = 4;

	/// <summary>
	/// The values are fixed and non-contiguous. A result cast to this enum matches a named member
	/// only for these five codes.
	/// </summary>
	public enum SPD_RESULT
	{
		SPD_SUCCESS = 0,		// 部屋作成orルーム参加成功
		SPD_CLOSED = 1,			// 部屋クローズ中、作成不可
		SPD_MAX_USERS = 3,		// 部屋参加失敗、最大ユーザ数
		SPD_WRONG_PASSWORD = 5,	// 部屋作成失敗、パスワード間違い
		SPD_ROOM_NOT_FOUND = 16,	// ゲームルームが見つからない
	};

	/// <summary>
	/// TRUE is -1 rather than 1, the same encoding SendData uses for sending to all users. These
	/// values travel inside InitParam as int-sized fields.
	/// </summary>
	public enum SPE_BOOL
	{
		FALSE = 0,
		TRUE = -1
	};

	/// <summary>
	/// The parameter block is passed by reference, so the plugin can both read it and write back
	/// into the caller's struct.
	/// </summary>
	public static int Init(ref InitParam param)
	{
		return NETACT_Init(ref param);
	}

	public static void Exec()
	{
		NETACT_Exec();
	}

	public static bool IsBoot()
	{
		// Any non-zero result counts as booted, not only -1.
		return (NETACT_IsBoot() != 0 ? true : false);
	}

	public static void TermRequest()
	{
		NETACT_TermReq();
	}

	public static bool IsTerm()
	{
		return (NETACT_IsTerm() != 0 ? true : false);
	}

	public static void TermFinish()
	{
		NETACT_TermFinish();
	}

	public static void SendData(byte[] data, ushort size, bool sendAllUser)
	{
		// True is encoded as -1 and false as 0, matching SPE_BOOL.
		NETACT_SendData(data, size, (sendAllUser ? -1 : 0));
	}
	
	public static int RecvData(ref ushort uOutSize, byte[] data, ushort size)
	{
		int ret = NETACT_RecvData(ref uOutSize, data, size);
        return ret;
	}

	public static int GetUserNum()
	{
		return NETACT_GetUserNum();
	}

	public static int GetPlayerNo()
	{
		// While IsBoot is false this returns 0 without calling the plugin, so 0 is also what
		// callers see before boot.
		return (IsBoot() ? NETACT_GetPlayerNo() : 0);
	}
	
	public static bool IsActPlay()
	{
		return (NETACT_IsActPlay() != 0 ? true : false);
	}
	
	public static void GameStart()
	{
		NETACT_GameStart();
	}

	public static bool IsGameStart()
	{
		return (NETACT_IsGameStart() != 0 ? true : false);
	}
	
	public static void GetLogString(byte[] mes, int size)
	{
		Debug_GetLogString(mes, size);
	}

	public static bool IsPlayerLeave(int iNo)
	{
		return (NETACT_IsPlayerLeave(iNo) != 0 ? true : false);
	}
	
	public static void Ping()
	{
		NETACT_Ping();
	}
	
	public static void Abort()
	{
		NETACT_Abort();
	}
	public static bool IsAbort()
	{
		return (NETACT_IsAbort() != 0 ? true : false);
	}

	public static void AllClear()
	{
		NETACT_AllClear();
	}

	public static void SetFloorStart(int floorNo)
	{
		NETACT_SetFloorStart(floorNo);
	}
	public static void SetFloorClear(int floorNo, int killNum, int comboNum, int killPoint, int treasureRank1Num, int treasureRank2Num, int treasureRank3Num)
	{
		NETACT_SetFloorClear(floorNo, killNum, comboNum, killPoint, treasureRank1Num, treasureRank2Num, treasureRank3Num);
	}
	public static void SetFloorExit()
	{
		NETACT_SetFloorExit();
	}

	public static void GetUserData(ref UserData data, int iNo)
	{
		// The plugin fills the caller's struct in place for slot iNo.
		NETACT_GetUserData(ref data, iNo);
	}
	
	public static void LeaveRoom()
	{
		NETACT_LeaveRoom();
	}

	public static bool IsDissolutionRoom()
	{
		return (NETACT_IsDissolutionRoom() != 0 ? true : false);
	}

	public static bool IsResultCreateCheck()
	{
		return (NETACT_IsResultCreateCheck() != 0 ? true : false);
	}
	public static bool IsResultJoinCheck()
	{
		return (NETACT_IsResultJoinCheck() != 0 ? true : false);
	}
	public static bool IsResultDispatchCheck()
	{
		return (NETACT_IsResultDispatchCheck() != 0 ? true : false);
	}
	public static int GetResultCreateOrJoinCheck()
	{
		// This stays an int rather than a bool, because the plugin reports three distinct
		// outcomes.
		return (NETACT_GetResultCreateOrJoinCheck());
	}
	
	public static bool IsUpdateRoom()
	{
		return (NETACT_IsUpdateRoom() != 0 ? true : false);
	}

	public static void ClearUpdateRoom()
	{
		NETACT_ClearUpdateRoom();
	}

	/**
	 * 宝箱をとったことを告げる
	 */
	public static void GetTreasureBox(int treasureId, int floorNo, int floorIdx)
	{
		NETACT_GetTreasureBox(treasureId, floorNo, floorIdx);
	}

	/**
	 * 蘇生許可を送る
	 */
	public static void SetResurrection( int targetWorldId, int targetUserId, int method )	{
		NETACT_SetResurrection( targetWorldId, targetUserId, method );
	}

	/**
	 * 蘇生許可を取得する
	 */
	public static int RecvResurrection() {
		// The raw int is returned; its values line up with NET_ACT_RESURRECT, where NONE is 0.
		return NETACT_RecvResurrection();
	}

	/**
	 * 死亡したことを知らせる
	 */
	public static void SetPlayerDead()	{
		NETACT_SetPlayerDead();
	}

	/**
	 * アイテムを使用する
	 */
	public static void UsetItem(int itemId)	{
		NETACT_UsetItem(itemId);
	}

	/**
	 * チャット
	 */
	public static void SendChatString(string mes)
	{
		NETACT_SendChatString(mes);
	}
	
	// 定型文 
	public static void SendChatMesNo(string name, int iNo)
	{
		NETACT_SendChatMsgNo(name, iNo);
	}
	
	public static int ReciveChatString(string[] chatMsg, byte[] mes)
	{
		// The capacities come from the arrays' own lengths. A null array throws
		// NullReferenceException here, before the native call is made.
		return NETACT_ReciveChatString(chatMsg, chatMsg.Length, mes, mes.Length);
	}
	
	/**
	 * 蘇生成否区分ID
	 * Content : NetActMng Param
	 */
	public enum NET_ACT_RESURRECT{
		/// <summary>
		/// The numeric values must stay as they are, since they are compared against plain ints
		/// received from the plugin.
		/// </summary>
		NONE	= 0,
		OK			=	1,
		ERROR_ALREADY		=	2,
		ERROR_EXIT			=	3,
		ERROR_NO_WK			=	4,
		ERROR_NO_TGT		=	5,
		ERROR_ETC			=	6,
	};
	/**
	 * ユーザデータ
	 */
	public struct UserData
	{
		public int m_WorldId;
		public int m_UserId;
		public int m_UserSPID;
		public int m_MsId;
		public int m_MsLevel;
		public int m_PilotId;
		public int m_PilotLevel;

		/// <summary>
		/// Marshalled as an inline fixed buffer of 33 characters, which leaves room for at most 32
		/// characters plus a terminator. Longer names are truncated.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32+1)]
		public String m_UserName;
	}

	/// <summary>
	/// As with UserData, the field order is part of the native layout. These string fields carry no
	/// MarshalAs attribute, so they use default string marshalling rather than inline buffers.
	/// </summary>
	public struct InitParam
	{
		/// <summary>
		/// The enum's underlying type is int, so each SPE_BOOL field occupies four bytes in the
		/// native struct.
		/// </summary>
		public SPE_BOOL m_CreateRoom;
		public SPE_BOOL m_UseCryptFlag;

		public SPE_BOOL m_DebugConsoleFlag;
		
		public int  m_WorldId;
		public int  m_UserId;

		public string  m_UserName;

		public int  m_MsId;
		public int  m_MsLevel;
		public int	m_MsLevelLimit;

		public int  m_PilotId;
		public int  m_PilotLevel;

		public UInt32 m_DistributorSPID;
		public UInt32 m_LobbySPID;
		public UInt32 m_LobbyAttr;
		public UInt32 m_RoomSPID;
		public UInt32 m_GamesvSPID;

		public string  m_RoomPassword;
		public int  m_RoomType;
		public int  m_MissionId;

		public string  m_ServerIP;
		public ushort  m_ServerPort;
	};
}

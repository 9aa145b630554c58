/*
 * Stand-in for NetAct, the co-op server's client plug-in that NetActMng binds with
 * DllImport("NetAct"). A plain stand-in, not a client: it connects to nothing. After NETACT_Init
 * it is booted in a room with only this player: the room is made or joined at once (result 0),
 * this player is player 0 and the one user, what is sent goes nowhere and nothing is received.
 * Built by stubs/Stubs.csproj with the machine's cc into libNetAct.so.
 * Booleans are the plug-in's: -1 true, 0 false (NetActMng.SPE_BOOL).
 */
#include <stdint.h>
#include <string.h>

#define NA_TRUE (-1)
#define NA_FALSE 0

/* NetActMng.InitParam: strings come as char pointers, enums as int. */
typedef struct {
	int32_t m_CreateRoom;
	int32_t m_UseCryptFlag;
	int32_t m_DebugConsoleFlag;
	int32_t m_WorldId;
	int32_t m_UserId;
	const char *m_UserName;
	int32_t m_MsId;
	int32_t m_MsLevel;
	int32_t m_MsLevelLimit;
	int32_t m_PilotId;
	int32_t m_PilotLevel;
	uint32_t m_DistributorSPID;
	uint32_t m_LobbySPID;
	uint32_t m_LobbyAttr;
	uint32_t m_RoomSPID;
	uint32_t m_GamesvSPID;
	const char *m_RoomPassword;
	int32_t m_RoomType;
	int32_t m_MissionId;
	const char *m_ServerIP;
	uint16_t m_ServerPort;
} InitParam;

/* NetActMng.UserData: the name is a fixed buffer of 32 characters and its terminator. */
typedef struct {
	int32_t m_WorldId;
	int32_t m_UserId;
	int32_t m_UserSPID;
	int32_t m_MsId;
	int32_t m_MsLevel;
	int32_t m_PilotId;
	int32_t m_PilotLevel;
	char m_UserName[32 + 1];
} UserData;

static int s_boot;			/* booted by Init, until TermFinish */
static int s_term;			/* termination requested */
static int s_update_room;	/* room changed, until ClearUpdateRoom */
static int s_game_start;
static int s_abort;
static UserData s_self;		/* this player, as Init gave it */

static void clear_all(void)
{
	s_boot = 0;
	s_term = 0;
	s_update_room = 0;
	s_game_start = 0;
	s_abort = 0;
	memset(&s_self, 0, sizeof(s_self));
}

int NETACT_Init(InitParam *param)
{
	clear_all();
	s_self.m_WorldId = param->m_WorldId;
	s_self.m_UserId = param->m_UserId;
	s_self.m_MsId = param->m_MsId;
	s_self.m_MsLevel = param->m_MsLevel;
	s_self.m_PilotId = param->m_PilotId;
	s_self.m_PilotLevel = param->m_PilotLevel;
	if (param->m_UserName != NULL) {
		strncpy(s_self.m_UserName, param->m_UserName, sizeof(s_self.m_UserName) - 1);
	}
	s_boot = 1;
	s_update_room = 1;
	return 0;
}

void NETACT_Exec(void) {}
int NETACT_IsBoot(void) { return s_boot ? NA_TRUE : NA_FALSE; }
void NETACT_TermReq(void) { s_term = 1; }
int NETACT_IsTerm(void) { return s_term ? NA_TRUE : NA_FALSE; }
void NETACT_TermFinish(void) { clear_all(); }

void NETACT_SendData(const uint8_t *data, uint16_t size, int32_t sendAllUser) {}

int NETACT_RecvData(uint16_t *uOutSize, uint8_t *data, uint16_t size)
{
	*uOutSize = 0;
	return 0;
}

int NETACT_GetUserNum(void) { return s_boot ? 1 : 0; }
int NETACT_GetPlayerNo(void) { return 0; }
int NETACT_IsActPlay(void) { return s_game_start ? NA_TRUE : NA_FALSE; }
void NETACT_GameStart(void) { s_game_start = s_boot; }
int NETACT_IsGameStart(void) { return s_game_start ? NA_TRUE : NA_FALSE; }

void Debug_GetLogString(uint8_t *mes, int32_t size)
{
	if (size > 0) {
		mes[0] = 0;
	}
}

/* Only player 0 is in the room; every other number has left it. */
int NETACT_IsPlayerLeave(int32_t iNo) { return iNo == 0 ? NA_FALSE : NA_TRUE; }
void NETACT_Ping(void) {}
void NETACT_Abort(void) { s_abort = 1; }
int NETACT_IsAbort(void) { return s_abort ? NA_TRUE : NA_FALSE; }
void NETACT_AllClear(void) { s_game_start = 0; s_abort = 0; }
void NETACT_SetFloorStart(int32_t floorNo) {}
void NETACT_SetFloorClear(int32_t floorNo, int32_t killNum, int32_t comboNum, int32_t killPoint, int32_t treasureRank1Num, int32_t treasureRank2Num, int32_t treasureRank3Num) {}
void NETACT_SetFloorExit(void) {}

void NETACT_GetUserData(UserData *data, int32_t iNo)
{
	if (s_boot && iNo == 0) {
		*data = s_self;
	} else {
		memset(data, 0, sizeof(*data));
	}
}

void NETACT_LeaveRoom(void) {}
int NETACT_IsDissolutionRoom(void) { return NA_FALSE; }
int NETACT_IsResultCreateCheck(void) { return s_boot ? NA_TRUE : NA_FALSE; }
int NETACT_IsResultJoinCheck(void) { return s_boot ? NA_TRUE : NA_FALSE; }
int NETACT_IsResultDispatchCheck(void) { return s_game_start ? NA_TRUE : NA_FALSE; }
int NETACT_GetResultCreateOrJoinCheck(void) { return 0; }
int NETACT_IsUpdateRoom(void) { return s_update_room ? NA_TRUE : NA_FALSE; }
void NETACT_ClearUpdateRoom(void) { s_update_room = 0; }
void NETACT_GetTreasureBox(int32_t treasureId, int32_t floorNo, int32_t floorIdx) {}
void NETACT_SetResurrection(int32_t targetWorldId, int32_t targetUserId, int32_t method) {}
/* NetActMng.NET_ACT_RESURRECT.NONE: no revival arrived. */
int NETACT_RecvResurrection(void) { return 0; }
void NETACT_SetPlayerDead(void) {}
void NETACT_UsetItem(int32_t item_id) {}
void NETACT_SendChatString(const char *mes) {}
void NETACT_SendChatMsgNo(const char *name, int32_t iNo) {}

/* Fixed phrases in, the message's bytes out: no message, 0 bytes. */
int NETACT_ReciveChatString(const char **chatMsg, int32_t ChatMsgSize, uint8_t *mes, int32_t size)
{
	return 0;
}

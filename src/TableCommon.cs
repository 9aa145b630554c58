/// <summary>
/// Table definitions shared with the server.
/// </summary>
public class TableCommon
{
	// チュートリアルの種類(TutorialManager.Sequence の値)
	public enum TUTORIAL_TYPE
	{
		MENU = 1,	// メニューからの再プレイ: 最初の手順(プロローグ)から
	}

	// アイテムの種類
	public enum ITEM_TYPE
	{
		CHARACTER,
		ENHANCEMENT_PIECE,
		SP_SKILL_PIECE,
		TACTICS_SKILL_PIECE,
		PASSIVE_SKILL_PIECE,
		LEADER_SKILL_PIECE,
		ASSIST_UP_PIECE,
		SP_GAUGE_UP_PIECE,
		ITEM,
		MATERIAL,
		FOOD,
		FOOD_DROP_UP,
		MATERIAL_SET,
		FOOD_SET,
		GASHA_POINT_2,
		QUEST_COUNT_UP_ONCE,
		GASHA_POINT_1,
		HOME_POINT_UP,
		BATTLE_ITEM_SET,
		FRIEND_POINT,
		FRIEND_POINT_SET,
		COIN,
		COIN_SET,
		RESOURCE,
	}
}

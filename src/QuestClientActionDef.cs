/// <summary>
/// Tutorial and quest input actions are numbered from 0 with no gaps, and MAX is the count of them.
/// </summary>
public class QuestClientActionDef
{
	/** タウン　地面タッチ */
	public const int QUEST_CL_TOWN_TILE_TOUCH         = 0;
	/** タウン　カメラ振り*/
	public const int QUEST_CL_TOWN_SWIPE_CAMERA       = 1;
	/** タウン　カメラピンチ */
	public const int QUEST_CL_TOWN_PINCH_CAMERA       = 2;
	/** タウン　カメラスライド */
	public const int QUEST_CL_TOWN_SLIDE_CAMERA       = 3;
	/** コロニー　コロニー本体回転 */
	public const int QUEST_CL_TOWN_SWIPE_ROT_COLONY   = 4;
	/** 戦闘	戦場	マップタッチ */
	public const int QUEST_CL_BATTLE_FIELD_TOUCH      = 5;
	/** 戦闘	編成画面	マップタッチ */
	public const int QUEST_CL_BATTLE_CMDR_LIST_TOUCH  = 6;
	/** 戦闘	クエストリプレイスクリーン	しおり操作 */
	public const int QUEST_CL_BATTLE_REC_BOOKMARK     = 7;
	/** 戦闘	部隊選択	「編成リスト」タップ */
	public const int QUEST_CL_BATTLE_VIEW_SORTIELIST  = 8;
	/** チュートリアル	戦闘説明外画面　「了解」 */
	public const int QUEST_CL_TUTORIAL_VIEW_BTLSITU   = 9;
	/** チュートリアル	陣地構築画面　「決定」 */
	public const int QUEST_CL_TUTORIAL_VIEW_CAMP      = 10;
	/** チュートリアル	戦闘画面出撃ダイアログ　「出撃」 */
	public const int QUEST_CL_TUTORIAL_VIEW_BATTLE_1  = 11;
	/** チュートリアル	戦闘画面　NEXTタップでタウン画面戻り */
	public const int QUEST_CL_TUTORIAL_VIEW_BATTLE_2  = 12;
	/** クエストマップ　マップピンチイン・アウト */
	public const int QUEST_CL_QUESTMAP_PINCH_CAMERA	  = 13;
	/** タウン画面に戻るボタンタッチ */
	public const int QUEST_CL_RETURN	              = 14;
	/** 戦闘画面 フリック操作 */
	public const int QUEST_CL_FLICK_INPUT_BATTLE	  = 15;
	/** 計測項目数 */
	public const int MAX = 16;
}

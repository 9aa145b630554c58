/// <summary>
/// Character kinds run from 0 to 6, with NONE at -1; the MY_ variants follow STAGE.
/// </summary>
public enum ACT_CHARA_TYPE
{
	NONE = -1,
	PLAYER,
	ENEMY,
	ENEMY_BOSS,
	STAGE,
	MY_PLAYER,
	MY_ENEMY,
	MY_ENEMY_BOSS
}

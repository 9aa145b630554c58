/** サポーター下士官スキル */
public class SSvSupporterSkill
{
	/** スキル種別ID */
	public int id;
	/** 上士官率 e3 */
	public int rate;
}
/** サポーターボーナスリスト */
public class SSvSupporterBonusEffect
{
	/** 効果区分 */
	public int type;
	/** 効果値 */
	public int value;
}
/** サポーターボーナス */
public class SSvSupporterBonus
{
	/** 上士官ID */
	public int id;
	/** ボーナスリスト */
	public SSvSupporterBonusEffect[] efect_list;
}
/** サポーター情報 */
public class SSvSupporter
{
	/** 士官UniqID */
	public long uid;
	/** 士官SortID */
	public int sid;
	/** レベル */
	public int lv;
	/** 現レベルMAX */
	public int lv_max;
	/** 経験値 */
	public int exp;
	/** 現レベルMAXEXP */
	public int exp_max;
	/** 累計経験値 */
	public int exp_total;
	/** スタミナ */
	public int stamina;
	/** 鍵フラグ */
	public int is_lock;
	/** 兵装状態 */
	public int state;
	/** 表示状態 */
	public int view_state;
	/** 表示設定順番 */
	public int view_uidx;
	/** 削除可否フラグ */
	public int can_del;
	/** 称号 */
	public int star;
	/** 覚醒用獲得経験値 */
	public int awk_exp;
	/** 再配属可能時間 */
	public long recovery_time;
	/** 下士官スキルリスト */
	public SSvSupporterSkill[] skl;
}

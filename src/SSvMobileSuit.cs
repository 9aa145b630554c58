/** 兵器スキル情報 */
public class SSvMobileSuitSkill
{
	/** 兵器スキル種別ID */
	public int id;
	/** レベル */
	public int lv;
	/** 現レベルMAX */
	public int lv_max;
	/** 経験値 */
	public int exp;
	/** 現レベルMAXEXP */
	public int exp_max;
	/** ﾄｰﾀﾙの経験値 */
	public int exp_total;
	/** 発動確率 */
	public int rate;
	/** 射程(マス) */
	public int range;
}

/** 兵器自動修復情報 */
public class SSvMobileSuitRecovery
{
	/** 1秒間に消費するコイン数 */
	public int coin;
	/** 1秒間に消費する油数 */
	public int oil;
	/** 1秒間に消費する鉄数 */
	public int iron;
	/** 1秒間に回復するHP */
	public int sec_e3;
}

/** 兵器ボーナス情報 */
public class SSvMobileSuitBonus
{
	/** 演算パラメータ */
	public int param;
	/** 兵器ボーナス情報リスト */
	public SSvMobileSuitBonusList[] list;
}

/** 兵器ボーナス情報リスト */
public class SSvMobileSuitBonusList
{
	/** VIPLvID */
	public int id;
	/** 兵器ボーナス */
	public int b_e3;
}

/** 兵器情報 */
public class SSvMobileSuit
{
	/** 兵器UniqID */
	public long uid;
	/** 兵器SortID */
	public int mid;
	/** 兵器グループID */
	public int grp_id;
	/** レベル */
	public int lv;
	/** 現レベルの経験値 */
	public int exp;
	/** 現レベルの最大経験値 */
	public int exp_max;
	/** 覚醒用獲得経験値 */
	public int awk_exp;
	/** APｶﾚﾝﾄ_兵器耐久度ﾍﾞｰｽ32bit */
	public int cur_hp;
	/** APﾏｯｸｽ耐久度ﾍﾞｰｽ32bit */
	public int max_hp;
	/** Fｽﾀﾐﾅ32bit */
	public int stamina;
	/** 状態 */
	public int state;
	/** 表示状態 */
	public int view_state;
	/** 表示設定順番 */
	public int view_uidx;
	/** 売却可否フラグ */
	public int can_auc;
	/** 称号 */
	public int star;
	/** 称号タイプ */
	public int star_type;
	/** 削除可否フラグ */
	public int can_del;
	/** 鍵フラグ */
	public int is_lock;
	/** 搭乗士官UNIQUEID */
	public long ride_puid;
	/** 搭乗士官ID */
	public int ride_pid;
	/** 修理完了時間 */
	public long repair_time;
	/** 兵器ﾊﾟﾙｽ回復完了時間 */
	public long recovery_time;
	/** 攻撃力_兵器別 */
	public int atkn_e3;
	/** 攻撃力_相性別 */
	public int atkf_e3;
	/** 防御力_兵器別 */
	public int def_e3;
	/** 機動力_兵器別 */
	public int ini_e3;
	/** 回避型_兵器別 */
	public int agi_e3;
	/** 移動力_兵器別 */
	public int sie_e3;
	/** 攻撃力_兵器別_ボーナス */
	public int atkn_b_e3;
	/** 攻撃力_相性別_ボーナス */
	public int atkf_b_e3;
	/** 防御力_兵器別_ボーナス */
	public int def_b_e3;
	/** 機動力_兵器別_ボーナス */
	public int ini_b_e3;
	/** 回避型_兵器別_ボーナス */
	public int agi_b_e3;
	/** 移動力_兵器別_ボーナス */
	public int sie_b_e3;
	/** 兵器スキル情報配列 */
	public SSvMobileSuitSkill[] skl;
	/** 兵器ボーナス情報配列 */
	public SSvMobileSuitBonus[] bonus;
	/** 兵器自動修復情報 */
	public SSvMobileSuitRecovery recovery;
	/** 覚醒済みスキル情報フラグ 0:未覚醒 1:覚醒済み(スキルEXTRA情報に情報設定) */
	public sbyte is_esp_skl;
}

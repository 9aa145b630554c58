/// <summary>
/// Buff values for one character. The float fields are rates or amounts, and the enc_ fields are
/// integer resistances.
/// </summary>
public class ActParamBuffData
{
	public float	at_buki;			// 人 武器攻撃力
	public float	at_soubi;			// 人 装備攻撃力
	public float	df_tate;			// 人 盾守備力
	public float	df_soubi;			// 人 装備守備力
	public float	phy_at_buff;		// 人 物理攻撃力
	public float	phy_df_buff;		// 人 物理防御力
	public float	bem_at_buff;		// 人 たいひ攻撃力
	public float	bem_df_buff;		// 人 たいひ防御力
	public float	spd_buff;			// 人 移動速度
	public float	cr_buff;			// 人 クリティカル発生率
	public float	hl_buff;			// 人 回復量
	public float	sp_keigen;			// 人 消費汁軽減
	public float	sp_speed;			// 人 仕草速度
	public float	all_at_buff;		// 人 物理たいひ攻撃
	public float	all_df_buff;		// 人 物理たいひ防御
	public float	attri_buff;			// 武器 属性値
	public float	angle_speed;		// 人 回転速度
	public float	trans_am_buff;		// 人 人化時間
	public int		enc_poison;			// 人 どく抵抗力
	public int		enc_paralysis;		// 人 まひ抵抗力
	public int		enc_sleep;			// 人 ねむり抵抗力
	public int		enc_freeze;			// 人 こおり抵抗力
	public int		enc_stun;			// 人 スタン抵抗力
	public int		enc_burn;			// 人 やけど抵抗力
	public int		armor_buff;			// 鎧 枠
	/// <summary>
	/// Flag word with no comment of its own; its bits are read elsewhere.
	/// </summary>
	public int		weapon_flag;
}

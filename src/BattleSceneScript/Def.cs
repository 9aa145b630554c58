/*
 * Battle scene definitions: outcomes, sides, weapon reach and attack distance, formation bit
 * masks, attack kinds, buffs, effects, sounds, captions, card facing and vernier turn direction.
 * Only enums are declared. Explicit numbers fix the values of members that are not sequential.
 */
namespace BattleSceneScript
{
	/// <summary>
	/// Win is 1, Draw is 4 and Lose is 0. So the default is Lose, and Lose cannot be found by a bit
	/// test. The value 2 has no name.
	/// </summary>
	public enum Result
	{
		Win		= 1 << 0, // 攻撃側の勝利
		Lose	= 0, // 攻撃側の敗北
		Draw	= 1 << 2, // 引き分け
	}
	
	public enum TeamSide
	{
		Attack		= 0,
		Defense		= 1,
	}
	
	public enum WeaponRange
	{
		Short,
		Long,
	}
	
	/// <summary>
	/// None is 0 and is the default. Short, Middle and Long follow as 1, 2 and 3, so ordered
	/// comparisons depend on keeping this sequence.
	/// </summary>
	public enum AttackLength
	{
		None,
		Short,
		Middle,
		Long,
	}
	
	/// <summary>
	/// One bit per slot: front 1, 2, 4 and back 8, 16, 32. Supporter is 0 and owns no bit, and the
	/// paired members are bit sums such as CenterCenter = 2 + 16 = 18.
	/// </summary>
	public enum Posmask
	{
		// ポジションマスク（フォーメーション位置を表す）
		FrontLeft		= 1,
		FrontCenter		= 2,
		FrontRight		= 4,
		BackLeft		= 8,
		BackCenter		= 16,
		BackRight		= 32,
		Supporter		= 0,
		LeftLeft		= FrontLeft + BackLeft,
		CenterCenter	= FrontCenter + BackCenter,
		RightRight		= FrontRight + BackRight,
		FrontCenterLeft	= FrontCenter + FrontLeft,
		FrontCenterRight	= FrontCenter + FrontRight,
		BackCenterLeft	= BackCenter + BackLeft,
		BackCenterRight	= BackCenter + BackRight,
		/// <summary>
		/// m_Front is 1 + 2 + 4 = 7, so (mask &amp; m_Front) != 0 tells whether any front slot is
		/// set. For example, BackLeft gives 8 &amp; 7 = 0.
		/// </summary>
		m_Front			= FrontLeft + FrontCenter + FrontRight, // 前列
	}
	
	public enum WeaponCategory
	{
		Physics,
		Beam,
	}
	
	public enum WeaponType
	{
		ShortRange,
		LongRange,
		Special,
		Skill,
	}
	
	/// <summary>
	/// Values are sparse, and the numbers do not follow the comment groups. LongMeteorFullBurst
	/// (200034) and LongPsycoMega (200032) sit numerically among the 2000xx beams, and
	/// ShortBeamSlashZ (100051) follows the slash range. Any numeric range check therefore needs
	/// these exact values.
	/// </summary>
	public enum AttackType
	{
		None					= 0,
		// Short
		ShortSlashLargePink		= 100011,
		ShortSlashLargeYellow	= 100012,
		ShortSlashLargeGreen	= 100013,
		ShortSlashLargeBlue		= 100014,
		ShortSlashMiddlePink	= 100021,
		ShortSlashMiddleYellow	= 100022,
		ShortSlashMiddleGreen	= 100023,
		ShortSlashMiddleBlue	= 100024,
		ShortSlashSmallPink		= 100031,
		ShortSlashSmallYellow	= 100032,
		ShortSlashSmallGreen	= 100033,
		ShortSlashSmallBlue		= 100034,
		ShortThrustPink			= 100041,
		ShortThrustYellow		= 100042,
		ShortThrustGreen		= 100043,
		ShortThrustBlue			= 100044,
		ShortBlowLarge			= 111001,
		ShortBlowSmall			= 112001,
		ShortBlowMultipleSmall	= 113001,
		ShortBlowShining		= 111002,
		ShortBlowMaster			= 111003,
		ShortBeamSlashZ			= 100051,
		// Long
		LongBeamPink			= 200011,
		LongBeamYellow			= 200012,
		LongBeamGreen			= 200013,
		LongBeamBlue			= 200014,
		LongBeamSpecial			= 200015,
		LongMegaBeamYellow		= 200022,
		LongMegaBeamPink		= 200023,
		LongMegaBeamBlue		= 200024,
		LongMissileL			= 211000,
		LongMissileM			= 212000,
		LongMissileS			= 213000,
		LongBulletSingle		= 221002,
		LongBulletMultiple		= 222002,
		LongFunnelNewGundam		= 230001,
		LongFunnelElmeth		= 230002,
		LongFunnelZeong			= 230003,
		LongFunnelQubeley		= 230004,
		LongFunnelSazabi		= 230005,
		LongFunnelStrikeFreedom	= 230006,
		LongFunnelProvidence	= 230007,
		LongFunnelLegend		= 230008,
		LongFunnelGeymalk		= 230009,
		LongBazookaLarge		= 241000,
		LongBazookaSmall		= 241001,
		LongCannonLarge			= 251000,
		LongCannonSmall			= 251001,
		LongRailGun				= 261000,
		LongBeamMagnum			= 262000,
		// Special
		LongSpecialFullBurstOne	= 270000,
		LongSpecialFullBurstAll	= 280000,
		LongMeteorFullBurst		= 200034,
		LongPsycoMega			= 200032,
		LongDestroyBeam			= 290000,
		LongDestroyScylla		= 300000,
		LongEnergyBullet		= 310000,
	}
	
	/// <summary>
	/// Values are explicit and out of order: ActiveRate is 32, StartupBeta is 33, and 5 is unnamed.
	/// </summary>
	public enum SkillBuffType
	{
		None					= 0,
		ActiveRate				= 32,
		ActiveAlpha				= 1,
		ActiveBeta				= 2,
		StartupRate				= 3,
		StartupAlpha			= 4,
		StartupBeta				= 33,
		ShiftRate				= 6,
		ShiftAlpha				= 7,
		ShiftBeta				= 8,
		PierceRate				= 9,
		PierceAlpha				= 10,
		PierceBeta				= 11,
		CleaveRate				= 12,
		CleaveAlpha				= 13,
		CleaveBeta				= 14,
		Damage					= 15,
		WaitTurn				= 16,
		EffectiveTurn			= 17,
	}
	
	/// <summary>
	/// Counts up from 1 to ParamReaction at 31. ParamClairsentience is set to 34, so 32 and 33 are
	/// unnamed. An insertion before ParamReaction renumbers every implicit member after it.
	/// </summary>
	public enum BuffType
	{
		None					= 0,
		ParamAttackShortRange,
		ParamAttackLongRange,
		ParamDefense,
		ParamIntelligence,
		ParamAgility,
		ParamSiege,
		ParamDodge,
		ParamCritical,
		ParamWeaponSpRate,
		ParamWeaponSpValue,
		Range,
		Guard,
		Barrier,
		Stun,
		FirstStrike,
		Counter,
		SkillAllFires,
		SkillProhibited,
		SkillInvalid,
		GuardIgnore,
		BarrierIgnore,
		Pursuit,
		Provoke,
		Dodge,
		Poison,
		DeadlyPoison,
		ParamGrappleSense,
		ParamShootingSense,
		ParamEndurance,
		ParamAbility,
		ParamReaction,
		ParamClairsentience		= 34,
	}
	
	public enum CaptionType
	{
		BattleStart,
		StartUp,
	}
	
	public enum EffectType
	{
		None		= 0,
		Normal		= 1,
		Pierce		= 2,
		Cleave		= 3,
		BombAll		= 4,
		BombCross	= 5,
		RangeAll	= 6,
		All			= 7,
	}
	
	public enum SeId
	{
		Stun,
	}
	
	/// <summary>
	/// Setting Invalid explicitly to -1 keeps Front at 0, Left at 1 and Right at 2. The default
	/// value is therefore Front, not Invalid.
	/// </summary>
	public enum CardDirection
	{
		Invalid = -1, // 向きなし (none of the data's directions)
		Front, // 前方向き
		Left, // 左向き
		Right, // 右向き
	}
	
	
	/// <summary>
	/// Blue is 0 and so is the default.
	/// </summary>
	public enum CardVernier
	{
		Blue, // 左回り
		Yellow, // 右回り
	}
	
	// ステータス補正のタイプ（BattleBuffManager 内で使用）
	public enum BuffKind
	{
		None,			// なし
		Add,			// 加算（相対値を寄与）
		Delete,			// 削除
		Conf,			// 設定（絶対値を代入）
		Break,			// ステータスをせき止める（＝「停止」状態）
		In,				// ステータスを正の方向に加減算する
		Sub,			// ステータスを負の方向に加減算する
		IconAdd,		// アイコンの追加
		IconDelete,		// アイコンの削除
	}
}

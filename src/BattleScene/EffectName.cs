/*
 * Holds compile-time string constants that name battle effect assets by slash-separated relative
 * paths without file extensions, grouped by folder: Damages, Bullets, Shots, Guards, Others, plus
 * two directly under Effects. Every constant except the two Vernier ones comes in a pair whose
 * name ends in L or R and whose path ends in _l or _r, so callers choose the side by choosing the
 * constant. There are no methods or state. Because the values are const, each use site gets its
 * own copy at compile time, so code that reads a changed value must be rebuilt to see it.
 */
namespace BattleScene {
  /// <summary>
  /// バトル行動演出エフェクト名
  /// </summary>
  public class EffectName {
    /// <summary>
    /// Short-range attack entries point into the Damages folder, not Bullets. Each one has the same
    /// value as the DamageShort constant with the same suffix, so the same asset loads whether it
    /// is looked up as an attack or as a damage. In the two-letter suffixes, the first letter
    /// matches the path's middle segment (L, M or S) and the second matches the side: SlashML gives
    /// slash_m_l.
    /// </summary>
    public const string AttackShortSlashLL		= "Effects/Damages/slash_l_l";
    public const string AttackShortSlashLR		= "Effects/Damages/slash_l_r";
    public const string AttackShortSlashML		= "Effects/Damages/slash_m_l";
    public const string AttackShortSlashMR		= "Effects/Damages/slash_m_r";
    public const string AttackShortSlashSL		= "Effects/Damages/slash_s_l";
    public const string AttackShortSlashSR		= "Effects/Damages/slash_s_r";
    /// <summary>
    /// Thrust has no middle segment, only the side letter.
    /// </summary>
    public const string AttackShortThrustL		= "Effects/Damages/thrust_l";
    public const string AttackShortThrustR		= "Effects/Damages/thrust_r";
    public const string AttackShortBlowLL		= "Effects/Damages/blow_l_l";
    public const string AttackShortBlowLR		= "Effects/Damages/blow_l_r";
    public const string AttackShortBlowSL		= "Effects/Damages/blow_s_l";
    public const string AttackShortBlowSR		= "Effects/Damages/blow_s_r";
    /// <summary>
    /// The multi-hit blow exists only with the S segment (blow_multi_s_l and _r).
    /// </summary>
    public const string AttackShortBlowMultipleSL		= "Effects/Damages/blow_multi_s_l";
    public const string AttackShortBlowMultipleSR		= "Effects/Damages/blow_multi_s_r";
    public const string AttackShortBlowShiningL		= "Effects/Damages/blow_shining_l";
    public const string AttackShortBlowShiningR		= "Effects/Damages/blow_shining_r";
    public const string AttackShortBlowMasterL		= "Effects/Damages/blow_master_l";
    public const string AttackShortBlowMasterR		= "Effects/Damages/blow_master_r";
    /// <summary>
    /// From here on, long-range attacks use the Bullets folder, and every file name starts with
    /// bullet_.
    /// </summary>
    public const string AttackLongBeamL         = "Effects/Bullets/bullet_beam_l";
    public const string AttackLongBeamR         = "Effects/Bullets/bullet_beam_r";
    public const string AttackLongBeamSpecialL	= "Effects/Bullets/bullet_beam_special_l";
    public const string AttackLongBeamSpecialR	= "Effects/Bullets/bullet_beam_special_r";
    public const string AttackLongMegaBeamL		= "Effects/Bullets/bullet_beam_mega_l";
    public const string AttackLongMegaBeamR		= "Effects/Bullets/bullet_beam_mega_r";
    public const string AttackLongMegaBeamPinkL	= "Effects/Bullets/bullet_beam_mega_pink_l";
    public const string AttackLongMegaBeamPinkR	= "Effects/Bullets/bullet_beam_mega_pink_r";
    public const string AttackLongMegaBeamBlueL	= "Effects/Bullets/bullet_beam_mega_blue_l";
    public const string AttackLongMegaBeamBlueR	= "Effects/Bullets/bullet_beam_mega_blue_r";
    /// <summary>
    /// Missile keeps the L, M and S segments. Bazooka and cannon below have only L and S.
    /// </summary>
    public const string AttackLongMissileLL     = "Effects/Bullets/bullet_missile_l_l";
    public const string AttackLongMissileLR     = "Effects/Bullets/bullet_missile_l_r";
    public const string AttackLongMissileML     = "Effects/Bullets/bullet_missile_m_l";
    public const string AttackLongMissileMR     = "Effects/Bullets/bullet_missile_m_r";
    public const string AttackLongMissileSL     = "Effects/Bullets/bullet_missile_s_l";
    public const string AttackLongMissileSR     = "Effects/Bullets/bullet_missile_s_r";
    /// <summary>
    /// The same file names reappear under Effects/Shots in the Shot constants, for example
    /// bullet_physics_single_l. Only the folder tells the two assets apart.
    /// </summary>
    public const string AttackLongBulletSingleL	= "Effects/Bullets/bullet_physics_single_l";
    public const string AttackLongBulletSingleR	= "Effects/Bullets/bullet_physics_single_r";
    public const string AttackLongBulletMultipleL	= "Effects/Bullets/bullet_physics_multiple_l";
    public const string AttackLongBulletMultipleR	= "Effects/Bullets/bullet_physics_multiple_r";
    /// <summary>
    /// The funnel variants A, B, C and Cmn each have matching file names in the Bullets, Damages
    /// and Shots folders, so one funnel attack can reach its three assets by changing only the
    /// folder.
    /// </summary>
    public const string AttackLongFunnelAL		= "Effects/Bullets/bullet_funnel_a_l";
    public const string AttackLongFunnelAR		= "Effects/Bullets/bullet_funnel_a_r";
    public const string AttackLongFunnelBL		= "Effects/Bullets/bullet_funnel_b_l";
    public const string AttackLongFunnelBR		= "Effects/Bullets/bullet_funnel_b_r";
    public const string AttackLongFunnelCL		= "Effects/Bullets/bullet_funnel_c_l";
    public const string AttackLongFunnelCR		= "Effects/Bullets/bullet_funnel_c_r";
    public const string AttackLongFunnelCmnL	= "Effects/Bullets/bullet_funnel_cmn_l";
    public const string AttackLongFunnelCmnR	= "Effects/Bullets/bullet_funnel_cmn_r";
    /// <summary>
    /// These share their file names with the ShotBazooka constants but live in the Bullets folder.
    /// </summary>
    public const string AttackLongBazookaLL	= "Effects/Bullets/bullet_bazooka_l_l";
    public const string AttackLongBazookaLR	= "Effects/Bullets/bullet_bazooka_l_r";
    public const string AttackLongBazookaSL	= "Effects/Bullets/bullet_bazooka_s_l";
    public const string AttackLongBazookaSR	= "Effects/Bullets/bullet_bazooka_s_r";
    public const string AttackLongCannonLL		= "Effects/Bullets/bullet_cannon_l_l";
    public const string AttackLongCannonLR		= "Effects/Bullets/bullet_cannon_l_r";
    public const string AttackLongCannonSL		= "Effects/Bullets/bullet_cannon_s_l";
    public const string AttackLongCannonSR		= "Effects/Bullets/bullet_cannon_s_r";
    /// <summary>
    /// Railgun has Attack and Damage constants but no Shot constant.
    /// </summary>
    public const string AttackLongRailGunL      = "Effects/Bullets/bullet_railgun_l";
    public const string AttackLongRailGunR      = "Effects/Bullets/bullet_railgun_r";
    /// <summary>
    /// Beam magnum and the full-burst entries below have no Damage or Shot constant in this class.
    /// </summary>
    public const string AttackLongBeamMagnumL		= "Effects/Bullets/bullet_beam_magnum_l";
    public const string AttackLongBeamMagnumR		= "Effects/Bullets/bullet_beam_magnum_r";
    public const string AttackLongFullBurstOneL		= "Effects/Bullets/bullet_full_burst_one_l";
    public const string AttackLongFullBurstOneR		= "Effects/Bullets/bullet_full_burst_one_r";
    public const string AttackLongFullBurstAllL		= "Effects/Bullets/bullet_full_burst_all_l";
    public const string AttackLongFullBurstAllR		= "Effects/Bullets/bullet_full_burst_all_r";
    /// <summary>
    /// Energy bullet has a Shot counterpart (ShotEnergyBulletL and R) but no Damage constant.
    /// </summary>
    public const string AttackLongEnergyBulletL		= "Effects/Bullets/bullet_energy_bullet_l";
    public const string AttackLongEnergyBulletR		= "Effects/Bullets/bullet_energy_bullet_r";

    /// <summary>
    /// This block repeats the AttackShort values exactly. Because equal const strings are one
    /// value, two of these cannot both be case labels in the same switch, and they collide as
    /// dictionary keys.
    /// </summary>
    public const string DamageShortSlashLL		= "Effects/Damages/slash_l_l";
    public const string DamageShortSlashLR		= "Effects/Damages/slash_l_r";
    public const string DamageShortSlashML		= "Effects/Damages/slash_m_l";
    public const string DamageShortSlashMR		= "Effects/Damages/slash_m_r";
    public const string DamageShortSlashSL		= "Effects/Damages/slash_s_l";
    public const string DamageShortSlashSR		= "Effects/Damages/slash_s_r";
    public const string DamageShortThrustL		= "Effects/Damages/thrust_l";
    public const string DamageShortThrustR		= "Effects/Damages/thrust_r";
    public const string DamageShortBlowLL		= "Effects/Damages/blow_l_l";
    public const string DamageShortBlowLR		= "Effects/Damages/blow_l_r";
    public const string DamageShortBlowSL		= "Effects/Damages/blow_s_l";
    public const string DamageShortBlowSR		= "Effects/Damages/blow_s_r";
    public const string DamageShortBlowMultipleSL		= "Effects/Damages/blow_multi_s_l";
    public const string DamageShortBlowMultipleSR		= "Effects/Damages/blow_multi_s_r";
    public const string DamageShortBlowShiningL		= "Effects/Damages/blow_shining_l";
    public const string DamageShortBlowShiningR		= "Effects/Damages/blow_shining_r";
    public const string DamageShortBlowMasterL		= "Effects/Damages/blow_master_l";
    public const string DamageShortBlowMasterR		= "Effects/Damages/blow_master_r";
    /// <summary>
    /// Long-range damage lives in the Damages folder with the bullet_ prefix, and most entries have
    /// only a side letter, no size segment. Beam damage has no Special, Mega or colour variants,
    /// unlike the attack beams.
    /// </summary>
    public const string DamageLongBeamL         = "Effects/Damages/bullet_beam_l";
    public const string DamageLongBeamR         = "Effects/Damages/bullet_beam_r";
    /// <summary>
    /// Missile damage has one asset per side, while missile attacks have L, M and S.
    /// </summary>
    public const string DamageLongMissileL      = "Effects/Damages/bullet_missile_l";
    public const string DamageLongMissileR      = "Effects/Damages/bullet_missile_r";
    /// <summary>
    /// A single asset per side serves physical bullet damage; there is no Single or Multiple split
    /// here.
    /// </summary>
    public const string DamageLongBulletL		= "Effects/Damages/bullet_physics_l";
    public const string DamageLongBulletR		= "Effects/Damages/bullet_physics_r";
    public const string DamageLongFunnelAL		= "Effects/Damages/bullet_funnel_a_l";
    public const string DamageLongFunnelAR		= "Effects/Damages/bullet_funnel_a_r";
    public const string DamageLongFunnelBL		= "Effects/Damages/bullet_funnel_b_l";
    public const string DamageLongFunnelBR		= "Effects/Damages/bullet_funnel_b_r";
    public const string DamageLongFunnelCL		= "Effects/Damages/bullet_funnel_c_l";
    public const string DamageLongFunnelCR		= "Effects/Damages/bullet_funnel_c_r";
    public const string DamageLongFunnelCmnL	= "Effects/Damages/bullet_funnel_cmn_l";
    public const string DamageLongFunnelCmnR	= "Effects/Damages/bullet_funnel_cmn_r";
    /// <summary>
    /// Bazooka damage reuses the missile damage files rather than having its own.
    /// </summary>
    public const string DamageLongBazookaL		= "Effects/Damages/bullet_missile_l";
    public const string DamageLongBazookaR		= "Effects/Damages/bullet_missile_r";
    /// <summary>
    /// The cannon constants keep the LL and SL names, but both sizes resolve to bullet_missile_l
    /// (and LR and SR both to bullet_missile_r). The size letter has no effect on which damage
    /// asset loads, and the result is the same as DamageLongMissileL.
    /// </summary>
    public const string DamageLongCannonLL		= "Effects/Damages/bullet_missile_l";
    public const string DamageLongCannonLR		= "Effects/Damages/bullet_missile_r";
    public const string DamageLongCannonSL		= "Effects/Damages/bullet_missile_l";
    public const string DamageLongCannonSR		= "Effects/Damages/bullet_missile_r";
    /// <summary>
    /// Railgun is the only long-range weapon besides beam and funnel with a damage file named after
    /// itself.
    /// </summary>
    public const string DamageLongRailGunL      = "Effects/Damages/bullet_railgun_l";
    public const string DamageLongRailGunR      = "Effects/Damages/bullet_railgun_r";

    /// <summary>
    /// Shot entries point into Effects/Shots. No beam, missile or railgun shot constant exists in
    /// this block.
    /// </summary>
    public const string ShotBulletSingleL		= "Effects/Shots/bullet_physics_single_l";
    public const string ShotBulletSingleR		= "Effects/Shots/bullet_physics_single_r";
    public const string ShotBulletMultipleL		= "Effects/Shots/bullet_physics_multiple_l";
    public const string ShotBulletMultipleR		= "Effects/Shots/bullet_physics_multiple_r";
    public const string ShotFunnelAL			= "Effects/Shots/bullet_funnel_a_l";
    public const string ShotFunnelAR			= "Effects/Shots/bullet_funnel_a_r";
    public const string ShotFunnelBL			= "Effects/Shots/bullet_funnel_b_l";
    public const string ShotFunnelBR			= "Effects/Shots/bullet_funnel_b_r";
    public const string ShotFunnelCL			= "Effects/Shots/bullet_funnel_c_l";
    public const string ShotFunnelCR			= "Effects/Shots/bullet_funnel_c_r";
    public const string ShotFunnelCmnL			= "Effects/Shots/bullet_funnel_cmn_l";
    public const string ShotFunnelCmnR			= "Effects/Shots/bullet_funnel_cmn_r";
    /// <summary>
    /// Bazooka and cannon shots keep the L and S size segments, matching their attack entries.
    /// </summary>
    public const string ShotBazookaLL			= "Effects/Shots/bullet_bazooka_l_l";
    public const string ShotBazookaLR			= "Effects/Shots/bullet_bazooka_l_r";
    public const string ShotBazookaSL			= "Effects/Shots/bullet_bazooka_s_l";
    public const string ShotBazookaSR			= "Effects/Shots/bullet_bazooka_s_r";
    public const string ShotCannonLL			= "Effects/Shots/bullet_cannon_l_l";
    public const string ShotCannonLR			= "Effects/Shots/bullet_cannon_l_r";
    public const string ShotCannonSL			= "Effects/Shots/bullet_cannon_s_l";
    public const string ShotCannonSR			= "Effects/Shots/bullet_cannon_s_r";
    public const string ShotEnergyBulletL		= "Effects/Shots/bullet_energy_bullet_l";
    public const string ShotEnergyBulletR		= "Effects/Shots/bullet_energy_bullet_r";

    /// <summary>
    /// Guards fall into three categories per side: beam, bullet and other.
    /// </summary>
    public const string GuardBeamL              = "Effects/Guards/guard_beam_l";
    public const string GuardBeamR              = "Effects/Guards/guard_beam_r";
    public const string GuardBulletL            = "Effects/Guards/guard_bullet_l";
    public const string GuardBulletR            = "Effects/Guards/guard_bullet_r";
    public const string GuardOtherL             = "Effects/Guards/guard_other_l";
    public const string GuardOtherR             = "Effects/Guards/guard_other_r";

    /// <summary>
    /// General reactions in Effects/Others: dodge, die, and parameter up and down, each with one
    /// asset per side.
    /// </summary>
    public const string DodgeL                  = "Effects/Others/dodge_l";
    public const string DodgeR                  = "Effects/Others/dodge_r";
    public const string DieL                    = "Effects/Others/die_l";
    public const string DieR                    = "Effects/Others/die_r";
    public const string ParameterUpL            = "Effects/Others/param_up_l";
    public const string ParameterUpR            = "Effects/Others/param_up_r";
    public const string ParameterDownL          = "Effects/Others/param_down_l";
    public const string ParameterDownR          = "Effects/Others/param_down_r";
    
    /// <summary>
    /// The two Vernier constants sit directly under Effects, with no L/R pair and no side suffix,
    /// so the same asset serves either side.
    /// </summary>
    public const string VernierBlue = "Effects/ef_blg_move_b";
    public const string VernierYellow = "Effects/ef_blg_move_o";
    /// <summary>
    /// The z slash lives in the Damages folder beside the other slashes, but unlike them it has no
    /// Attack-prefixed twin in this class.
    /// </summary>
    public const string DamegeShortSlashZL = "Effects/Damages/slash_z_l";
    public const string DamegeShortSlashZR = "Effects/Damages/slash_z_r";
    /// <summary>
    /// Despite the Shot prefix, these and the constants below point into the Bullets folder, not
    /// Shots. The prefix on a name here does not tell which folder its asset is in.
    /// </summary>
    public const string ShotMeteorFullBurstAllSprL = "Effects/Bullets/bullet_meteor_full_burst_l";
    public const string ShotMeteorFullBurstAllSprR = "Effects/Bullets/bullet_meteor_full_burst_r";
    /// <summary>
    /// Each side has its own file, like the other Bullets entries.
    /// </summary>
    public const string ShotPsycoMeagaL = "Effects/Bullets/bullet_psyco_mega_l";
    public const string ShotPsycoMeagaR = "Effects/Bullets/bullet_psyco_mega_r";
    /// <summary>
    /// Destroy beam and Scylla share the bullet_destry stem but are separate files. Neither has a
    /// Damage or Guard counterpart here.
    /// </summary>
    public const string ShotDestroyBeamL = "Effects/Bullets/bullet_destry_l";
    public const string ShotDestroyBeamR = "Effects/Bullets/bullet_destry_r";
    public const string ShotDestroyScyllaL = "Effects/Bullets/bullet_destry_scylla_l";
    public const string ShotDestroyScyllaR = "Effects/Bullets/bullet_destry_scylla_r";
  }
}

/// <summary>
/// 自機配置数上限下限種類
/// </summary>
public enum ACT_PLACE_PL_COUNT_TYPE : int
{
    /// <summary>
    /// AND_OVER takes value 0 and AND_UNDER takes 1, so the zero default of a field of this type
    /// already reads as AND_OVER. Adding a member above AND_OVER would shift both values, and NONE
    /// would follow AND_OVER.
    /// </summary>
    AND_OVER,
    /// <summary>
    /// AND_UNDER is 1, the only member with a non-zero value.
    /// </summary>
    AND_UNDER,
    /// <summary>
    /// The name CActStage.IsPlayerCountCheck uses for AND_OVER, the default 0.
    /// </summary>
    NONE = AND_OVER,
}

/// <summary>
/// プレイヤーステートの種類
/// </summary>
public enum ACT_PLAYER_STATE : sbyte
{
    /// <summary>
    /// The type is sbyte, so each value must fit in -128..127. NONE (0) is also the default of an
    /// unset field. NOW is 1, CLEAR is 2 and MAX is 3, one past the last state.
    /// </summary>
    NONE = 0,
    NOW,
    CLEAR,
    MAX
}

/// <summary>
/// 機体すべて
/// </summary>
public enum ACT_PL_DEF : int
{
    /// <summary>
    /// NONE (-1) lies outside 0..MAX-1. The zero default of an unset field is the first row, not
    /// NONE, so "not chosen" must be set to NONE explicitly.
    /// </summary>
    NONE = -1,

    /// <summary>
    /// Ranks 02 to 09 each take three floors in a row, so DEF_RANKnn_MSN03_FLRff is
    /// 3*(nn-2)+(ff-1); for example RANK05 FLR02 is 3*3+1 = 10. The last of them, RANK09 FLR03, is
    /// 23.
    /// </summary>
    DEF_RANK02_MSN03_FLR01 = 0,
    /// <summary>
    /// HOLD and DEF_RANK02_MSN03_FLR01 share value 0, so ToString on 0 may give either name and a
    /// switch cannot have a case for both.
    /// </summary>
    HOLD = DEF_RANK02_MSN03_FLR01,      // the first row, the lower bound of GetActPlDefenseData
    DEF_RANK02_MSN03_FLR02,
    DEF_RANK02_MSN03_FLR03,

    DEF_RANK03_MSN03_FLR01,
    DEF_RANK03_MSN03_FLR02,
    DEF_RANK03_MSN03_FLR03,

    DEF_RANK04_MSN03_FLR01,
    DEF_RANK04_MSN03_FLR02,
    DEF_RANK04_MSN03_FLR03,

    DEF_RANK05_MSN03_FLR01,
    DEF_RANK05_MSN03_FLR02,
    DEF_RANK05_MSN03_FLR03,

    DEF_RANK06_MSN03_FLR01,
    DEF_RANK06_MSN03_FLR02,
    DEF_RANK06_MSN03_FLR03,

    DEF_RANK07_MSN03_FLR01,
    DEF_RANK07_MSN03_FLR02,
    DEF_RANK07_MSN03_FLR03,

    DEF_RANK08_MSN03_FLR01,
    DEF_RANK08_MSN03_FLR02,
    DEF_RANK08_MSN03_FLR03,

    DEF_RANK09_MSN03_FLR01,
    DEF_RANK09_MSN03_FLR02,
    DEF_RANK09_MSN03_FLR03,

    /// <summary>
    /// DEF_SP_R3 through DEF_SP_R10 follow as 24..31, one value per rank from 3 to 10.
    /// </summary>
    DEF_SP_R3,
    DEF_SP_R4,
    DEF_SP_R5,
    DEF_SP_R6,
    DEF_SP_R7,
    DEF_SP_R8,
    DEF_SP_R9,
    DEF_SP_R10,

    /// <summary>
    /// The DEF_ESC groups start at 32. Each block of three takes the next three values: RANK7 MSN01
    /// is 32..34, RANK9 is 35..37, and RANK10 MSN01 to MSN03 is 38..46.
    /// </summary>
    DEF_ESC_RANK7_MSN01_FLR01,
    DEF_ESC_RANK7_MSN01_FLR02,
    DEF_ESC_RANK7_MSN01_FLR03,

    DEF_ESC_RANK9_MSN01_FLR01,
    /// <summary>
    /// The rows of this group take 35..37 even though their MSN parts differ, because the value is
    /// set only by position.
    /// </summary>
    DEF_ESC_RANK9_MSN02_FLR02,
    DEF_ESC_RANK9_MSN03_FLR03,

    DEF_ESC_RANK10_MSN01_FLR01,
    DEF_ESC_RANK10_MSN01_FLR02,
    DEF_ESC_RANK10_MSN01_FLR03,

    DEF_ESC_RANK10_MSN02_FLR01,
    DEF_ESC_RANK10_MSN02_FLR02,
    DEF_ESC_RANK10_MSN02_FLR03,

    DEF_ESC_RANK10_MSN03_FLR01,
    DEF_ESC_RANK10_MSN03_FLR02,
    DEF_ESC_RANK10_MSN03_FLR03,

    /// <summary>
    /// The RANK8 MSN04 and MSN05 blocks come after the RANK10 blocks, at 47..49 and 50..52, so
    /// values do not rise with rank.
    /// </summary>
    DEF_ESC_RANK8_MSN04_FLR01,
    DEF_ESC_RANK8_MSN04_FLR02,
    DEF_ESC_RANK8_MSN04_FLR03,

    DEF_ESC_RANK8_MSN05_FLR01,
    DEF_ESC_RANK8_MSN05_FLR02,
    DEF_ESC_RANK8_MSN05_FLR03,

    /// <summary>
    /// These five single rows are 53..57, and MAX follows at 58. Each value is only its position,
    /// so a new row added anywhere but just before MAX shifts every later value, including MAX.
    /// </summary>
    DEF_ESC_RANK8_SP_FLR01,
    DEF_SP_R9_FOR_BGZ,
    DEF_ESC_RANK9_SP_FLR01,
    DEF_ESC_RANK10_SP_FLR01,
    DEF_ESC_RANK7_SP_FLR01,

    MAX,
}

/// <summary>
/// 職名すべて
/// ※ここ間違えると外人部隊エラー出やすいので
/// ちゃんと設定すること
/// </summary>
public enum ACT_PL_JOB : int
{
    /// <summary>
    /// NONE is -1 and the zero default is GUNDAM, so a job field that was never set reads as
    /// GUNDAM, not NONE.
    /// </summary>
    NONE = -1,

    GUNDAM,
    PLCC_MIKI_120 = GUNDAM,             // the first row, the lower bound of GetActPlayerData
    GUNCANNON,
    GUNTANK,
    BUSTER,
    AILE_STRIKE,
    GM,
    GINN,
    AEGIS,
    ZAKUII,
    /// <summary>
    /// DEFENSE_BASE (9) sits between the machine names, and every job after it counts on from it.
    /// </summary>
    DEFENSE_BASE,
    CHAR_ZAKUII,
    PROTOTYPE_GUNDAM,
    MIGUEL_GINN,
    STRIKE_DAGGER,
    DOM,
    PHYSALIS,
    PROVIDENCE,
    CHAR_ZGOK,
    CHAR_GELGOOG,
    C_D_ZAKUII,
    FREEDOM,
    ZETA_GUNDAM,
    INFINITE_JUSTICE,
    NU_GUNDAM,
    STRIKE_FREEDOM,
    SAZABI,
    GUNDAM_EXIA,
    LIVE_CONCERT_ZAKU,
    QUBELEY,
    DESTINY,
    ZZ_GUNDAM,
    WING_ZERO_EW,
    GOD_GUNDAM,
    GOUF_IGNITED,
    GUNDAM_FINAL,
    /// <summary>
    /// DUMMY36..DUMMY40 hold 35..39, so the number in each name is one more than its value. Go by
    /// position, not by the name.
    /// </summary>
    DUMMY36,
    DUMMY37,
    DUMMY38,
    DUMMY39,
    DUMMY40,
    
    /// <summary>
    /// MAX is 40: the 35 named jobs from GUNDAM (0) to GUNDAM_FINAL (34), plus five DUMMY rows.
    /// </summary>
    MAX
}

/// <summary>
/// 機体レベル種別
/// </summary>
public enum ACT_PL_LV : int
{
    LV0,
    /// <summary>
    /// LV_1 is 0, the same as LV0, while LV1 is 1. The two names differ only by the underscore.
    /// </summary>
    LV_1 = LV0,                         // the first row, the lower bound of GetActPlayerLvData
    LV1,                // ★1
    LV2,                // ★2
    LV3,                // ★3
    LV4,                // ★4
    LV5,                // ★5
    LV6,                // ★6
    LV7,                // ★7
    LV8,                // ★8
    LV9,                // ★9
    LV10,               // ★10
    /// <summary>
    /// MAX is 11, covering LV0 and the ten star levels LV1..LV10.
    /// </summary>
    MAX
}

/// <summary>
/// 機体の攻撃スキル
/// </summary>
public enum ACT_PL_SKILL : int
{
    /// <summary>
    /// NONE (-1) and NO_SET (0) differ: the zero default of an unset field is NO_SET, not NONE.
    /// </summary>
    NONE = -1,
    NO_SET,
    AR_001_001_TA_ACTIVE = NO_SET,      // the first row, the lower bound of GetActPlayerSkillData

    /// <summary>
    /// The GUNDAM skills are 1..16. Each later block counts on from the one before it, so PROGDM is
    /// 17..21 and GUNCANNON is 22..33.
    /// </summary>
    GUNDAM_ATTACK01,
    GUNDAM_ATTACK02,
    GUNDAM_ATTACK03,
    GUNDAM_ATTACK04,
    GUNDAM_ATTACK05,
    GUNDAM_ATTACK06,
    GUNDAM_ATTACK07,
    GUNDAM_ATTACK08,
    GUNDAM_ATTACK09,
    GUNDAM_ATTACK10,
    GUNDAM_ATTACK11,
    GUNDAM_ATTACK12,
    GUNDAM_ATTACK13,
    GUNDAM_ATTACK14,
    GUNDAM_ATTACK15,
    GUNDAM_ATTACK16,

    /// <summary>
    /// The skill blocks do not follow ACT_PL_JOB order (PROGDM comes second here but
    /// PROTOTYPE_GUNDAM is job 11), and their sizes run from 3 to 16. No fixed stride maps a job to
    /// its skills.
    /// </summary>
    PROGDM_ATTACK01,
    PROGDM_ATTACK02,
    PROGDM_ATTACK03,
    PROGDM_ATTACK04,
    PROGDM_ATTACK05,

    GUNCANNON_ATTACK01,
    GUNCANNON_ATTACK02,
    GUNCANNON_ATTACK03,
    GUNCANNON_ATTACK04,
    GUNCANNON_ATTACK05,
    GUNCANNON_ATTACK06,
    GUNCANNON_ATTACK07,
    GUNCANNON_ATTACK08,
    GUNCANNON_ATTACK09,
    GUNCANNON_ATTACK10,
    GUNCANNON_ATTACK11,
    GUNCANNON_ATTACK12,

    GUNTANK_ATTACK01,
    GUNTANK_ATTACK02,
    GUNTANK_ATTACK03,
    GUNTANK_ATTACK04,
    GUNTANK_ATTACK05,
    GUNTANK_ATTACK06,
    GUNTANK_ATTACK07,

    GM_ATTACK01,
    GM_ATTACK02,
    GM_ATTACK03,
    GM_ATTACK04,
    GM_ATTACK05,
    GM_ATTACK06,
    GM_ATTACK07,

    ZAKUII_ATTACK01,
    ZAKUII_ATTACK02,
    ZAKUII_ATTACK03,
    ZAKUII_ATTACK04,
    ZAKUII_ATTACK05,
    ZAKUII_ATTACK06,
    ZAKUII_ATTACK07,
    ZAKUII_ATTACK08,
    ZAKUII_ATTACK09,
    ZAKUII_ATTACK10,

    CHAR_ZAKUII_ATTACK01,
    CHAR_ZAKUII_ATTACK02,
    CHAR_ZAKUII_ATTACK03,
    CHAR_ZAKUII_ATTACK04,
    CHAR_ZAKUII_ATTACK05,
    CHAR_ZAKUII_ATTACK06,
    CHAR_ZAKUII_ATTACK07,

    C_D_ZAKUII_ATTACK01,
    C_D_ZAKUII_ATTACK02,
    C_D_ZAKUII_ATTACK03,
    C_D_ZAKUII_ATTACK04,
    C_D_ZAKUII_ATTACK05,
    C_D_ZAKUII_ATTACK06,
    
    AILE_STRIKE_ATTACK01,
    AILE_STRIKE_ATTACK02,
    AILE_STRIKE_ATTACK03,
    AILE_STRIKE_ATTACK04,
    AILE_STRIKE_ATTACK05,
    AILE_STRIKE_ATTACK06,
    AILE_STRIKE_ATTACK07,

    AEGIS_ATTACK01,
    AEGIS_ATTACK02,
    AEGIS_ATTACK03,
    AEGIS_ATTACK04,
    AEGIS_ATTACK05,
    AEGIS_ATTACK06,
    AEGIS_ATTACK07,
    
    BUSTER_ATTACK01,
    BUSTER_ATTACK02,
    BUSTER_ATTACK03,
    BUSTER_ATTACK04,
    BUSTER_ATTACK05,
    BUSTER_ATTACK06,
    BUSTER_ATTACK07,
    BUSTER_ATTACK08,
    BUSTER_ATTACK09,
    BUSTER_ATTACK10,

    STRIKE_DAGGER_ATTACK01,
    STRIKE_DAGGER_ATTACK02,
    STRIKE_DAGGER_ATTACK03,
    STRIKE_DAGGER_ATTACK04,
    STRIKE_DAGGER_ATTACK05,
    STRIKE_DAGGER_ATTACK06,
    STRIKE_DAGGER_ATTACK07,

    GINN_ATTACK01,
    GINN_ATTACK02,
    GINN_ATTACK03,
    GINN_ATTACK04,
    GINN_ATTACK05,
    GINN_ATTACK06,
    GINN_ATTACK07,

    /// <summary>
    /// The five PILOT_SKILL rows sit among the machine blocks at 109..113, between GINN (102..108)
    /// and MIGUEL_GINN (114..121).
    /// </summary>
    PILOT_SKILL_HP,
    PILOT_SKILL_ATK,
    PILOT_SKILL_DEF,
    PILOT_SKILL_SPD,
    PILOT_SKILL_EN,

    MIGUEL_GINN_ATTACK01,
    MIGUEL_GINN_ATTACK02,
    MIGUEL_GINN_ATTACK03,
    MIGUEL_GINN_ATTACK04,
    MIGUEL_GINN_ATTACK05,
    MIGUEL_GINN_ATTACK06,
    MIGUEL_GINN_ATTACK07,
    MIGUEL_GINN_ATTACK08,

    DOM_ATTACK01,
    DOM_ATTACK02,
    DOM_ATTACK03,
    DOM_ATTACK04,
    DOM_ATTACK05,
    DOM_ATTACK06,
    DOM_ATTACK07,

    PHYSALIS_ATTACK01,
    PHYSALIS_ATTACK02,
    PHYSALIS_ATTACK03,
    PHYSALIS_ATTACK04,
    PHYSALIS_ATTACK05,
    PHYSALIS_ATTACK06,

    PROVIDENCE_ATTACK01,
    PROVIDENCE_ATTACK02,
    /// <summary>
    /// DRAGOON_TEST is 137 and falls straight after PROVIDENCE_ATTACK02 (136), inside the run of
    /// machine skills.
    /// </summary>
    DRAGOON_TEST,
    
    CHAR_ZGOK_ATTACK01,
    CHAR_ZGOK_ATTACK02,
    CHAR_ZGOK_ATTACK03,
    CHAR_ZGOK_ATTACK04,
    CHAR_ZGOK_ATTACK05,
    CHAR_ZGOK_ATTACK06,
    CHAR_ZGOK_ATTACK07,

    CHAR_GELGOOG_ATTACK01,
    CHAR_GELGOOG_ATTACK02,
    CHAR_GELGOOG_ATTACK03,
    CHAR_GELGOOG_ATTACK04,
    CHAR_GELGOOG_ATTACK05,
    CHAR_GELGOOG_ATTACK06,

    FREEDOM_ATTACK01,
    FREEDOM_ATTACK02,
    FREEDOM_ATTACK03,
    FREEDOM_ATTACK04,
    FREEDOM_ATTACK05,
    FREEDOM_ATTACK06,
    FREEDOM_ATTACK07,
    FREEDOM_ATTACK08,

    ZETA_GUNDAM_ATTACK01,
    ZETA_GUNDAM_ATTACK02,
    ZETA_GUNDAM_ATTACK03,
    ZETA_GUNDAM_ATTACK04,
    ZETA_GUNDAM_ATTACK05,
    ZETA_GUNDAM_ATTACK06,
    ZETA_GUNDAM_ATTACK07,
    ZETA_GUNDAM_ATTACK08,

    INFINITE_JUSTICE_ATTACK01,
    INFINITE_JUSTICE_ATTACK02,
    INFINITE_JUSTICE_ATTACK03,
    INFINITE_JUSTICE_ATTACK04,
    INFINITE_JUSTICE_ATTACK05,
    INFINITE_JUSTICE_ATTACK06,
    INFINITE_JUSTICE_ATTACK07,
    INFINITE_JUSTICE_ATTACK08,
    INFINITE_JUSTICE_ATTACK09,

    STRIKE_FREEDOM_ATTACK01,
    STRIKE_FREEDOM_ATTACK02,
    STRIKE_FREEDOM_ATTACK03,
    STRIKE_FREEDOM_ATTACK04,
    STRIKE_FREEDOM_ATTACK05,
    STRIKE_FREEDOM_ATTACK06,
    STRIKE_FREEDOM_ATTACK07,
    STRIKE_FREEDOM_ATTACK08,

    SAZABI_ATTACK01,
    SAZABI_ATTACK02,
    SAZABI_ATTACK03,
    SAZABI_ATTACK04,
    SAZABI_ATTACK05,
    SAZABI_ATTACK06,
    SAZABI_ATTACK07,
    
    NU_GUNDAM_ATTACK01,
    NU_GUNDAM_ATTACK02,
    NU_GUNDAM_ATTACK03,
    NU_GUNDAM_ATTACK04,
    NU_GUNDAM_ATTACK05,
    NU_GUNDAM_ATTACK06,
    NU_GUNDAM_ATTACK07,

    QUBELEY_ATTACK01,
    QUBELEY_ATTACK02,
    QUBELEY_ATTACK03,
    QUBELEY_ATTACK04,
    QUBELEY_ATTACK05,
    QUBELEY_ATTACK06,
    QUBELEY_ATTACK07,

    GUNDAM_EXIA_ATTACK01,
    GUNDAM_EXIA_ATTACK02,
    GUNDAM_EXIA_ATTACK03,
    GUNDAM_EXIA_ATTACK04,
    GUNDAM_EXIA_ATTACK05,
    GUNDAM_EXIA_ATTACK06,
    GUNDAM_EXIA_ATTACK07,

    DESTINY_ATTACK01,
    DESTINY_ATTACK02,
    DESTINY_ATTACK03,
    DESTINY_ATTACK04,
    DESTINY_ATTACK05,
    DESTINY_ATTACK06,
    DESTINY_ATTACK07,

    ZZ_GUNDAM_ATTACK01,
    ZZ_GUNDAM_ATTACK02,
    ZZ_GUNDAM_ATTACK03,
    ZZ_GUNDAM_ATTACK04,
    ZZ_GUNDAM_ATTACK05,
    ZZ_GUNDAM_ATTACK06,
    ZZ_GUNDAM_ATTACK07,

    WING_ZERO_EW_ATTACK01,
    WING_ZERO_EW_ATTACK02,
    WING_ZERO_EW_ATTACK03,
    WING_ZERO_EW_ATTACK04,
    WING_ZERO_EW_ATTACK05,
    WING_ZERO_EW_ATTACK06,
    WING_ZERO_EW_ATTACK07,

    GUNDAM_FINAL_ATTACK01,
    GUNDAM_FINAL_ATTACK02,
    GUNDAM_FINAL_ATTACK03,
    GUNDAM_FINAL_ATTACK04,
    GUNDAM_FINAL_ATTACK05,
    GUNDAM_FINAL_ATTACK06,
    GUNDAM_FINAL_ATTACK07,
        
    /// <summary>
    /// MAX is 240. GUNDAM_FINAL_ATTACK07, the last skill, is 239.
    /// </summary>
    MAX,
}

/// <summary>
/// 敵優先度
/// </summary>
public enum ACT_PRIO_EN : sbyte
{
    /// <summary>
    /// The type is sbyte. NONE is 0 and the states after it rise by one each, up to APPEAR at 7 and
    /// MAX at 8.
    /// </summary>
    NONE = 0,
    IDLE,
    MOVE,                   //（射撃なしで）移動中
    LEVEL_3 = MOVE,         // the third level (2): the bosses pick an attack at or below it
    /// <summary>
    /// ATTACK is 3, the first value above LEVEL_3 (2).
    /// </summary>
    ATTACK,                 //射撃中（射撃レールを移動している）
    GUARD,                  //盾装備
    DAMAGE,                 //ダメージ
    /// <summary>
    /// DAMAGE_ATK is 6. In ACT_PRIO_PL value 6 is IDLE_CANCEL, so the two priority types match by
    /// number only from 0 to 5.
    /// </summary>
    DAMAGE_ATK,             //ダメージを受けた後攻撃をする
    APPEAR,                 //出現中
    MAX
}

/// <summary>
/// 機体の優先度
/// </summary>
public enum ACT_PRIO_PL : sbyte
{
    /// <summary>
    /// The values 0..5 here hold the same names as in ACT_PRIO_EN. After DAMAGE (5) the two differ,
    /// and MAX here is 7, not 8.
    /// </summary>
    NONE = 0,
    IDLE,                   //待機中
    MOVE,                   //（射撃なしで）移動中
    ATTACK,                 //射撃中（射撃レールを移動している）
    GUARD,                  //盾装備
    DAMAGE,                 //ダメージ
    /// <summary>
    /// IDLE_CANCEL is 6, just above DAMAGE, and the last state before MAX.
    /// </summary>
    IDLE_CANCEL,            //待機した後のブレーキ
    MAX
}

/// <summary>
/// パッシブタイプ
/// </summary>
public enum ACT_PSV_TYPE : sbyte
{
    /// <summary>
    /// NONE (0) is the default and START is 1. Unlike the other enums here, this one has no MAX
    /// member.
    /// </summary>
    NONE = 0,
    START,
}

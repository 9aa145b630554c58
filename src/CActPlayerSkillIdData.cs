/*
 * Builds a fixed lookup table from integer skill ids to ACT_PL_SKILL values and publishes it
 * through one static field. The whole table is filled inside the static constructor, which the
 * runtime runs once before the field is first read, so callers never see it half built. Callers
 * then read m_SkillIdToActSkillId by key. The keys come in two shapes: seven-digit ids that count
 * up in their last digit within a group, and small ids below 250 written in a mix of hex and
 * decimal.
 */
using System.Collections.Generic;

/// <summary>
/// Has no instance members; it is used only through its static field, and nothing here offers a
/// reverse lookup from ACT_PL_SKILL back to an id.
/// </summary>
public class CActPlayerSkillIdData
{
    /// <summary>
    /// Holds the finished table once the static constructor returns. The field is public and not
    /// readonly, so other code can replace or edit it. A lookup through the indexer with an
    /// unlisted id throws KeyNotFoundException, while TryGetValue returns false, so callers facing
    /// ids that might not be listed should use TryGetValue.
    /// </summary>
    public static Dictionary<int, ACT_PL_SKILL> m_SkillIdToActSkillId;

    /// <summary>
    /// Every entry uses Dictionary.Add, which throws ArgumentException on a repeated key. Inside a
    /// static constructor that exception becomes a TypeInitializationException, and the class then
    /// stays unusable for the rest of the process. Any new id must therefore differ from every key
    /// below, across both the seven-digit range and the small range.
    /// </summary>
    static CActPlayerSkillIdData()
    {
        // Fills a local dictionary and assigns it to the field only at the end, so the field is
        // not set to a partly filled table if an Add throws part way through.
        Dictionary<int, ACT_PL_SKILL> dictionary = new Dictionary<int, ACT_PL_SKILL>();
        // Key 0 maps to NO_SET, so a zero id resolves to a real enum value rather than failing the
        // lookup.
        dictionary.Add(0, ACT_PL_SKILL.NO_SET);
        // A seven-digit group shares its first six digits and steps the last one. Here 1010101
        // through 1010107 give GUNDAM_ATTACK01 through 07.
        dictionary.Add(1010101, ACT_PL_SKILL.GUNDAM_ATTACK01);
        dictionary.Add(1010102, ACT_PL_SKILL.GUNDAM_ATTACK02);
        dictionary.Add(1010103, ACT_PL_SKILL.GUNDAM_ATTACK03);
        dictionary.Add(1010104, ACT_PL_SKILL.GUNDAM_ATTACK04);
        dictionary.Add(1010105, ACT_PL_SKILL.GUNDAM_ATTACK05);
        dictionary.Add(1010106, ACT_PL_SKILL.GUNDAM_ATTACK06);
        dictionary.Add(1010107, ACT_PL_SKILL.GUNDAM_ATTACK07);
        // The small-id run for this group starts here. Decimal 11 to 15 continue as hex 0x10 to
        // 0x13, which are 16 to 19, so ATTACK08 to ATTACK16 sit on the nine consecutive keys 11 to
        // 19.
        dictionary.Add(11, ACT_PL_SKILL.GUNDAM_ATTACK08);
        dictionary.Add(12, ACT_PL_SKILL.GUNDAM_ATTACK09);
        dictionary.Add(13, ACT_PL_SKILL.GUNDAM_ATTACK10);
        dictionary.Add(14, ACT_PL_SKILL.GUNDAM_ATTACK11);
        dictionary.Add(15, ACT_PL_SKILL.GUNDAM_ATTACK12);
        // 0x10 is decimal 16. Mixing hex and decimal literals does not change the keys, but a new
        // entry must be checked against both spellings to avoid a clash.
        dictionary.Add(0x10, ACT_PL_SKILL.GUNDAM_ATTACK13);
        dictionary.Add(0x11, ACT_PL_SKILL.GUNDAM_ATTACK14);
        dictionary.Add(0x12, ACT_PL_SKILL.GUNDAM_ATTACK15);
        dictionary.Add(0x13, ACT_PL_SKILL.GUNDAM_ATTACK16);
        // This group and some later ones have only seven-digit keys and no small-id entries.
        dictionary.Add(1020101, ACT_PL_SKILL.PROGDM_ATTACK01);
        dictionary.Add(1020102, ACT_PL_SKILL.PROGDM_ATTACK02);
        dictionary.Add(1020103, ACT_PL_SKILL.PROGDM_ATTACK03);
        dictionary.Add(1020104, ACT_PL_SKILL.PROGDM_ATTACK04);
        dictionary.Add(1020105, ACT_PL_SKILL.PROGDM_ATTACK05);
        dictionary.Add(1030101, ACT_PL_SKILL.GUNCANNON_ATTACK01);
        dictionary.Add(1030102, ACT_PL_SKILL.GUNCANNON_ATTACK02);
        dictionary.Add(1030103, ACT_PL_SKILL.GUNCANNON_ATTACK03);
        dictionary.Add(1030104, ACT_PL_SKILL.GUNCANNON_ATTACK04);
        dictionary.Add(1030105, ACT_PL_SKILL.GUNCANNON_ATTACK05);
        dictionary.Add(1030106, ACT_PL_SKILL.GUNCANNON_ATTACK06);
        dictionary.Add(1030107, ACT_PL_SKILL.GUNCANNON_ATTACK07);
        // 0x20 to 0x24 are decimal 32 to 36, holding GUNCANNON_ATTACK08 to ATTACK12.
        dictionary.Add(0x20, ACT_PL_SKILL.GUNCANNON_ATTACK08);
        dictionary.Add(0x21, ACT_PL_SKILL.GUNCANNON_ATTACK09);
        dictionary.Add(0x22, ACT_PL_SKILL.GUNCANNON_ATTACK10);
        dictionary.Add(0x23, ACT_PL_SKILL.GUNCANNON_ATTACK11);
        dictionary.Add(0x24, ACT_PL_SKILL.GUNCANNON_ATTACK12);
        dictionary.Add(1040101, ACT_PL_SKILL.GUNTANK_ATTACK01);
        dictionary.Add(1040102, ACT_PL_SKILL.GUNTANK_ATTACK02);
        dictionary.Add(1040103, ACT_PL_SKILL.GUNTANK_ATTACK03);
        dictionary.Add(1040104, ACT_PL_SKILL.GUNTANK_ATTACK04);
        dictionary.Add(1040105, ACT_PL_SKILL.GUNTANK_ATTACK05);
        dictionary.Add(1040106, ACT_PL_SKILL.GUNTANK_ATTACK06);
        dictionary.Add(1040107, ACT_PL_SKILL.GUNTANK_ATTACK07);
        dictionary.Add(1050101, ACT_PL_SKILL.GM_ATTACK01);
        dictionary.Add(1050102, ACT_PL_SKILL.GM_ATTACK02);
        dictionary.Add(1050103, ACT_PL_SKILL.GM_ATTACK03);
        // Lookup goes by key, not by listing order. 1050105 returns GM_ATTACK04 and 1050104
        // returns GM_ATTACK05, so the last digit does not always match the ATTACK number.
        dictionary.Add(1050105, ACT_PL_SKILL.GM_ATTACK04);
        dictionary.Add(1050104, ACT_PL_SKILL.GM_ATTACK05);
        dictionary.Add(1050106, ACT_PL_SKILL.GM_ATTACK06);
        // Key 50 is decimal and is the only small key in this group. A later entry written as 0x32
        // would equal it and make Add throw.
        dictionary.Add(50, ACT_PL_SKILL.GM_ATTACK07);
        dictionary.Add(1060101, ACT_PL_SKILL.ZAKUII_ATTACK01);
        dictionary.Add(1060102, ACT_PL_SKILL.ZAKUII_ATTACK02);
        dictionary.Add(1060103, ACT_PL_SKILL.ZAKUII_ATTACK03);
        dictionary.Add(1060104, ACT_PL_SKILL.ZAKUII_ATTACK04);
        dictionary.Add(1060105, ACT_PL_SKILL.ZAKUII_ATTACK05);
        dictionary.Add(1060106, ACT_PL_SKILL.ZAKUII_ATTACK06);
        // 0x39, 0x3a and 0x3b are 57, 58 and 59, and together with the decimal 60 below they form
        // the run 57 to 60 for ZAKUII_ATTACK07 to ATTACK10.
        dictionary.Add(0x39, ACT_PL_SKILL.ZAKUII_ATTACK07);
        dictionary.Add(0x3a, ACT_PL_SKILL.ZAKUII_ATTACK08);
        dictionary.Add(0x3b, ACT_PL_SKILL.ZAKUII_ATTACK09);
        dictionary.Add(60, ACT_PL_SKILL.ZAKUII_ATTACK10);
        dictionary.Add(1070101, ACT_PL_SKILL.CHAR_ZAKUII_ATTACK01);
        dictionary.Add(1070102, ACT_PL_SKILL.CHAR_ZAKUII_ATTACK02);
        dictionary.Add(1070103, ACT_PL_SKILL.CHAR_ZAKUII_ATTACK03);
        dictionary.Add(1070104, ACT_PL_SKILL.CHAR_ZAKUII_ATTACK04);
        dictionary.Add(1070105, ACT_PL_SKILL.CHAR_ZAKUII_ATTACK05);
        dictionary.Add(1070106, ACT_PL_SKILL.CHAR_ZAKUII_ATTACK06);
        dictionary.Add(1070107, ACT_PL_SKILL.CHAR_ZAKUII_ATTACK07);
        dictionary.Add(1080101, ACT_PL_SKILL.C_D_ZAKUII_ATTACK01);
        dictionary.Add(1080102, ACT_PL_SKILL.C_D_ZAKUII_ATTACK02);
        dictionary.Add(1080103, ACT_PL_SKILL.C_D_ZAKUII_ATTACK03);
        dictionary.Add(1080104, ACT_PL_SKILL.C_D_ZAKUII_ATTACK04);
        dictionary.Add(1080105, ACT_PL_SKILL.C_D_ZAKUII_ATTACK05);
        dictionary.Add(1080106, ACT_PL_SKILL.C_D_ZAKUII_ATTACK06);
        dictionary.Add(2010101, ACT_PL_SKILL.AILE_STRIKE_ATTACK01);
        dictionary.Add(2010102, ACT_PL_SKILL.AILE_STRIKE_ATTACK02);
        dictionary.Add(2010103, ACT_PL_SKILL.AILE_STRIKE_ATTACK03);
        dictionary.Add(2010104, ACT_PL_SKILL.AILE_STRIKE_ATTACK04);
        dictionary.Add(2010105, ACT_PL_SKILL.AILE_STRIKE_ATTACK05);
        dictionary.Add(2010106, ACT_PL_SKILL.AILE_STRIKE_ATTACK06);
        dictionary.Add(2010107, ACT_PL_SKILL.AILE_STRIKE_ATTACK07);
        dictionary.Add(2020101, ACT_PL_SKILL.AEGIS_ATTACK01);
        dictionary.Add(2020102, ACT_PL_SKILL.AEGIS_ATTACK02);
        dictionary.Add(2020103, ACT_PL_SKILL.AEGIS_ATTACK03);
        dictionary.Add(2020104, ACT_PL_SKILL.AEGIS_ATTACK04);
        dictionary.Add(2020105, ACT_PL_SKILL.AEGIS_ATTACK05);
        dictionary.Add(2020106, ACT_PL_SKILL.AEGIS_ATTACK06);
        dictionary.Add(2020107, ACT_PL_SKILL.AEGIS_ATTACK07);
        dictionary.Add(2030101, ACT_PL_SKILL.BUSTER_ATTACK01);
        dictionary.Add(2030102, ACT_PL_SKILL.BUSTER_ATTACK02);
        dictionary.Add(2030103, ACT_PL_SKILL.BUSTER_ATTACK03);
        dictionary.Add(2030104, ACT_PL_SKILL.BUSTER_ATTACK04);
        dictionary.Add(2030105, ACT_PL_SKILL.BUSTER_ATTACK05);
        dictionary.Add(2030106, ACT_PL_SKILL.BUSTER_ATTACK06);
        dictionary.Add(2030107, ACT_PL_SKILL.BUSTER_ATTACK07);
        // 0x60 to 0x62 are decimal 96 to 98.
        dictionary.Add(0x60, ACT_PL_SKILL.BUSTER_ATTACK08);
        dictionary.Add(0x61, ACT_PL_SKILL.BUSTER_ATTACK09);
        dictionary.Add(0x62, ACT_PL_SKILL.BUSTER_ATTACK10);
        dictionary.Add(2040101, ACT_PL_SKILL.STRIKE_DAGGER_ATTACK01);
        dictionary.Add(2040102, ACT_PL_SKILL.STRIKE_DAGGER_ATTACK02);
        dictionary.Add(2040103, ACT_PL_SKILL.STRIKE_DAGGER_ATTACK03);
        // As with the GM group, 2040105 maps to STRIKE_DAGGER_ATTACK04 and 2040104 to ATTACK05.
        dictionary.Add(2040105, ACT_PL_SKILL.STRIKE_DAGGER_ATTACK04);
        dictionary.Add(2040104, ACT_PL_SKILL.STRIKE_DAGGER_ATTACK05);
        dictionary.Add(2040106, ACT_PL_SKILL.STRIKE_DAGGER_ATTACK06);
        // 0x69 is decimal 105.
        dictionary.Add(0x69, ACT_PL_SKILL.STRIKE_DAGGER_ATTACK07);
        dictionary.Add(2050101, ACT_PL_SKILL.GINN_ATTACK01);
        dictionary.Add(2050102, ACT_PL_SKILL.GINN_ATTACK02);
        dictionary.Add(2050103, ACT_PL_SKILL.GINN_ATTACK03);
        dictionary.Add(2050104, ACT_PL_SKILL.GINN_ATTACK04);
        dictionary.Add(2050105, ACT_PL_SKILL.GINN_ATTACK05);
        dictionary.Add(2050106, ACT_PL_SKILL.GINN_ATTACK06);
        // 0x70 is decimal 112.
        dictionary.Add(0x70, ACT_PL_SKILL.GINN_ATTACK07);
        // These five keys share the 90101 prefix and map to the PILOT_SKILL values. They sit
        // between two machine groups in the listing, but a dictionary has no ordering by key, so
        // their position here has no effect on lookups.
        dictionary.Add(9010101, ACT_PL_SKILL.PILOT_SKILL_HP);
        dictionary.Add(9010102, ACT_PL_SKILL.PILOT_SKILL_ATK);
        dictionary.Add(9010103, ACT_PL_SKILL.PILOT_SKILL_DEF);
        dictionary.Add(9010104, ACT_PL_SKILL.PILOT_SKILL_SPD);
        dictionary.Add(9010105, ACT_PL_SKILL.PILOT_SKILL_EN);
        dictionary.Add(2060101, ACT_PL_SKILL.MIGUEL_GINN_ATTACK01);
        dictionary.Add(2060102, ACT_PL_SKILL.MIGUEL_GINN_ATTACK02);
        dictionary.Add(2060103, ACT_PL_SKILL.MIGUEL_GINN_ATTACK03);
        dictionary.Add(2060104, ACT_PL_SKILL.MIGUEL_GINN_ATTACK04);
        dictionary.Add(2060105, ACT_PL_SKILL.MIGUEL_GINN_ATTACK05);
        dictionary.Add(2060106, ACT_PL_SKILL.MIGUEL_GINN_ATTACK06);
        dictionary.Add(2060107, ACT_PL_SKILL.MIGUEL_GINN_ATTACK07);
        // 0x7d is decimal 125.
        dictionary.Add(0x7d, ACT_PL_SKILL.MIGUEL_GINN_ATTACK08);
        dictionary.Add(1090101, ACT_PL_SKILL.DOM_ATTACK01);
        dictionary.Add(1090102, ACT_PL_SKILL.DOM_ATTACK02);
        dictionary.Add(1090103, ACT_PL_SKILL.DOM_ATTACK03);
        dictionary.Add(1090104, ACT_PL_SKILL.DOM_ATTACK04);
        dictionary.Add(1090105, ACT_PL_SKILL.DOM_ATTACK05);
        dictionary.Add(1090106, ACT_PL_SKILL.DOM_ATTACK06);
        dictionary.Add(1090107, ACT_PL_SKILL.DOM_ATTACK07);
        // PHYSALIS, PROVIDENCE and DRAGOON_TEST have only small keys. 0x85 to 0x8b are 133 to 139,
        // then come decimal 140 and 0x8d, which is 141, giving the unbroken run 133 to 141.
        dictionary.Add(0x85, ACT_PL_SKILL.PHYSALIS_ATTACK01);
        dictionary.Add(0x86, ACT_PL_SKILL.PHYSALIS_ATTACK02);
        dictionary.Add(0x87, ACT_PL_SKILL.PHYSALIS_ATTACK03);
        dictionary.Add(0x88, ACT_PL_SKILL.PHYSALIS_ATTACK04);
        dictionary.Add(0x89, ACT_PL_SKILL.PHYSALIS_ATTACK05);
        dictionary.Add(0x8a, ACT_PL_SKILL.PHYSALIS_ATTACK06);
        dictionary.Add(0x8b, ACT_PL_SKILL.PROVIDENCE_ATTACK01);
        dictionary.Add(140, ACT_PL_SKILL.PROVIDENCE_ATTACK02);
        dictionary.Add(0x8d, ACT_PL_SKILL.DRAGOON_TEST);
        dictionary.Add(1100101, ACT_PL_SKILL.CHAR_ZGOK_ATTACK01);
        dictionary.Add(1100102, ACT_PL_SKILL.CHAR_ZGOK_ATTACK02);
        dictionary.Add(1100103, ACT_PL_SKILL.CHAR_ZGOK_ATTACK03);
        dictionary.Add(1100104, ACT_PL_SKILL.CHAR_ZGOK_ATTACK04);
        dictionary.Add(1100105, ACT_PL_SKILL.CHAR_ZGOK_ATTACK05);
        dictionary.Add(1100106, ACT_PL_SKILL.CHAR_ZGOK_ATTACK06);
        dictionary.Add(1100107, ACT_PL_SKILL.CHAR_ZGOK_ATTACK07);
        dictionary.Add(1110101, ACT_PL_SKILL.CHAR_GELGOOG_ATTACK01);
        dictionary.Add(1110102, ACT_PL_SKILL.CHAR_GELGOOG_ATTACK02);
        dictionary.Add(1110103, ACT_PL_SKILL.CHAR_GELGOOG_ATTACK03);
        dictionary.Add(1110104, ACT_PL_SKILL.CHAR_GELGOOG_ATTACK04);
        dictionary.Add(1110105, ACT_PL_SKILL.CHAR_GELGOOG_ATTACK05);
        dictionary.Add(1110106, ACT_PL_SKILL.CHAR_GELGOOG_ATTACK06);
        dictionary.Add(2070101, ACT_PL_SKILL.FREEDOM_ATTACK01);
        dictionary.Add(2070102, ACT_PL_SKILL.FREEDOM_ATTACK02);
        dictionary.Add(2070103, ACT_PL_SKILL.FREEDOM_ATTACK03);
        dictionary.Add(2070104, ACT_PL_SKILL.FREEDOM_ATTACK04);
        dictionary.Add(2070105, ACT_PL_SKILL.FREEDOM_ATTACK05);
        dictionary.Add(2070106, ACT_PL_SKILL.FREEDOM_ATTACK06);
        dictionary.Add(2070107, ACT_PL_SKILL.FREEDOM_ATTACK07);
        // 0xa2 is decimal 162, the only small key for this group.
        dictionary.Add(0xa2, ACT_PL_SKILL.FREEDOM_ATTACK08);
        dictionary.Add(1120101, ACT_PL_SKILL.ZETA_GUNDAM_ATTACK01);
        dictionary.Add(1120102, ACT_PL_SKILL.ZETA_GUNDAM_ATTACK02);
        dictionary.Add(1120103, ACT_PL_SKILL.ZETA_GUNDAM_ATTACK03);
        dictionary.Add(1120104, ACT_PL_SKILL.ZETA_GUNDAM_ATTACK04);
        dictionary.Add(1120105, ACT_PL_SKILL.ZETA_GUNDAM_ATTACK05);
        dictionary.Add(1120106, ACT_PL_SKILL.ZETA_GUNDAM_ATTACK06);
        dictionary.Add(1120107, ACT_PL_SKILL.ZETA_GUNDAM_ATTACK07);
        // Decimal 170 is the only small key for this group.
        dictionary.Add(170, ACT_PL_SKILL.ZETA_GUNDAM_ATTACK08);
        dictionary.Add(2090101, ACT_PL_SKILL.INFINITE_JUSTICE_ATTACK01);
        dictionary.Add(2090102, ACT_PL_SKILL.INFINITE_JUSTICE_ATTACK02);
        dictionary.Add(2090103, ACT_PL_SKILL.INFINITE_JUSTICE_ATTACK03);
        dictionary.Add(2090104, ACT_PL_SKILL.INFINITE_JUSTICE_ATTACK04);
        dictionary.Add(2090105, ACT_PL_SKILL.INFINITE_JUSTICE_ATTACK05);
        dictionary.Add(2090106, ACT_PL_SKILL.INFINITE_JUSTICE_ATTACK06);
        dictionary.Add(2090107, ACT_PL_SKILL.INFINITE_JUSTICE_ATTACK07);
        // 0xb2 and 0xb3 are 178 and 179.
        dictionary.Add(0xb2, ACT_PL_SKILL.INFINITE_JUSTICE_ATTACK08);
        dictionary.Add(0xb3, ACT_PL_SKILL.INFINITE_JUSTICE_ATTACK09);
        dictionary.Add(2080101, ACT_PL_SKILL.STRIKE_FREEDOM_ATTACK01);
        dictionary.Add(2080102, ACT_PL_SKILL.STRIKE_FREEDOM_ATTACK02);
        dictionary.Add(2080103, ACT_PL_SKILL.STRIKE_FREEDOM_ATTACK03);
        dictionary.Add(2080104, ACT_PL_SKILL.STRIKE_FREEDOM_ATTACK04);
        dictionary.Add(2080105, ACT_PL_SKILL.STRIKE_FREEDOM_ATTACK05);
        dictionary.Add(2080106, ACT_PL_SKILL.STRIKE_FREEDOM_ATTACK06);
        dictionary.Add(2080107, ACT_PL_SKILL.STRIKE_FREEDOM_ATTACK07);
        // From 0xbc, which is 188, the keys run without a gap up to 0xca, which is 202. This run
        // covers STRIKE_FREEDOM_ATTACK08, the seven SAZABI entries (189 to 195) and the seven
        // NU_GUNDAM entries (196 to 202).
        dictionary.Add(0xbc, ACT_PL_SKILL.STRIKE_FREEDOM_ATTACK08);
        dictionary.Add(0xbd, ACT_PL_SKILL.SAZABI_ATTACK01);
        dictionary.Add(190, ACT_PL_SKILL.SAZABI_ATTACK02);
        dictionary.Add(0xbf, ACT_PL_SKILL.SAZABI_ATTACK03);
        dictionary.Add(0xc0, ACT_PL_SKILL.SAZABI_ATTACK04);
        dictionary.Add(0xc1, ACT_PL_SKILL.SAZABI_ATTACK05);
        dictionary.Add(0xc2, ACT_PL_SKILL.SAZABI_ATTACK06);
        dictionary.Add(0xc3, ACT_PL_SKILL.SAZABI_ATTACK07);
        dictionary.Add(0xc4, ACT_PL_SKILL.NU_GUNDAM_ATTACK01);
        dictionary.Add(0xc5, ACT_PL_SKILL.NU_GUNDAM_ATTACK02);
        dictionary.Add(0xc6, ACT_PL_SKILL.NU_GUNDAM_ATTACK03);
        dictionary.Add(0xc7, ACT_PL_SKILL.NU_GUNDAM_ATTACK04);
        // Decimal 200 lies in the middle of the hex run 0xc4 to 0xca, that is 196 to 202, and
        // fills the slot that 0xc8 would otherwise take.
        dictionary.Add(200, ACT_PL_SKILL.NU_GUNDAM_ATTACK05);
        dictionary.Add(0xc9, ACT_PL_SKILL.NU_GUNDAM_ATTACK06);
        dictionary.Add(0xca, ACT_PL_SKILL.NU_GUNDAM_ATTACK07);
        dictionary.Add(1130101, ACT_PL_SKILL.QUBELEY_ATTACK01);
        dictionary.Add(1130102, ACT_PL_SKILL.QUBELEY_ATTACK02);
        dictionary.Add(1130103, ACT_PL_SKILL.QUBELEY_ATTACK03);
        dictionary.Add(1130104, ACT_PL_SKILL.QUBELEY_ATTACK04);
        dictionary.Add(1130105, ACT_PL_SKILL.QUBELEY_ATTACK05);
        dictionary.Add(1130106, ACT_PL_SKILL.QUBELEY_ATTACK06);
        dictionary.Add(1130107, ACT_PL_SKILL.QUBELEY_ATTACK07);
        dictionary.Add(3010101, ACT_PL_SKILL.GUNDAM_EXIA_ATTACK01);
        dictionary.Add(3010102, ACT_PL_SKILL.GUNDAM_EXIA_ATTACK02);
        dictionary.Add(3010103, ACT_PL_SKILL.GUNDAM_EXIA_ATTACK03);
        dictionary.Add(3010104, ACT_PL_SKILL.GUNDAM_EXIA_ATTACK04);
        dictionary.Add(3010105, ACT_PL_SKILL.GUNDAM_EXIA_ATTACK05);
        dictionary.Add(3010106, ACT_PL_SKILL.GUNDAM_EXIA_ATTACK06);
        dictionary.Add(3010107, ACT_PL_SKILL.GUNDAM_EXIA_ATTACK07);
        dictionary.Add(2100101, ACT_PL_SKILL.DESTINY_ATTACK01);
        dictionary.Add(2100102, ACT_PL_SKILL.DESTINY_ATTACK02);
        dictionary.Add(2100103, ACT_PL_SKILL.DESTINY_ATTACK03);
        dictionary.Add(2100104, ACT_PL_SKILL.DESTINY_ATTACK04);
        dictionary.Add(2100105, ACT_PL_SKILL.DESTINY_ATTACK05);
        dictionary.Add(2100106, ACT_PL_SKILL.DESTINY_ATTACK06);
        dictionary.Add(2100107, ACT_PL_SKILL.DESTINY_ATTACK07);
        dictionary.Add(1140101, ACT_PL_SKILL.ZZ_GUNDAM_ATTACK01);
        dictionary.Add(1140102, ACT_PL_SKILL.ZZ_GUNDAM_ATTACK02);
        dictionary.Add(1140103, ACT_PL_SKILL.ZZ_GUNDAM_ATTACK03);
        dictionary.Add(1140104, ACT_PL_SKILL.ZZ_GUNDAM_ATTACK04);
        dictionary.Add(1140105, ACT_PL_SKILL.ZZ_GUNDAM_ATTACK05);
        dictionary.Add(1140106, ACT_PL_SKILL.ZZ_GUNDAM_ATTACK06);
        dictionary.Add(1140107, ACT_PL_SKILL.ZZ_GUNDAM_ATTACK07);
        // WING_ZERO_EW and GUNDAM_FINAL have only small keys. 0xe7 to 0xed are 231 to 237, and
        // 0xee to 0xf4 are 238 to 244, with decimal 240 among them.
        dictionary.Add(0xe7, ACT_PL_SKILL.WING_ZERO_EW_ATTACK01);
        dictionary.Add(0xe8, ACT_PL_SKILL.WING_ZERO_EW_ATTACK02);
        dictionary.Add(0xe9, ACT_PL_SKILL.WING_ZERO_EW_ATTACK03);
        dictionary.Add(0xea, ACT_PL_SKILL.WING_ZERO_EW_ATTACK04);
        dictionary.Add(0xeb, ACT_PL_SKILL.WING_ZERO_EW_ATTACK05);
        dictionary.Add(0xec, ACT_PL_SKILL.WING_ZERO_EW_ATTACK06);
        dictionary.Add(0xed, ACT_PL_SKILL.WING_ZERO_EW_ATTACK07);
        dictionary.Add(0xee, ACT_PL_SKILL.GUNDAM_FINAL_ATTACK01);
        dictionary.Add(0xef, ACT_PL_SKILL.GUNDAM_FINAL_ATTACK02);
        dictionary.Add(240, ACT_PL_SKILL.GUNDAM_FINAL_ATTACK03);
        dictionary.Add(0xf1, ACT_PL_SKILL.GUNDAM_FINAL_ATTACK04);
        dictionary.Add(0xf2, ACT_PL_SKILL.GUNDAM_FINAL_ATTACK05);
        dictionary.Add(0xf3, ACT_PL_SKILL.GUNDAM_FINAL_ATTACK06);
        // 0xf4, decimal 244, is the largest small key in the table. Every seven-digit key is at
        // least 1010101, so the two ranges cannot overlap.
        dictionary.Add(0xf4, ACT_PL_SKILL.GUNDAM_FINAL_ATTACK07);
        // Publishes the completed table. It runs only after every Add above has succeeded.
        m_SkillIdToActSkillId = dictionary;
    }
}

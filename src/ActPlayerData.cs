/*
 * Defines data records for player characters, player skills, enemy attack lists and per-motion
 * flag tables, and converts each to and from a compact binary stream. Each class derived from
 * ActBinaryData writes its fields in TextWrite and rebuilds them in TextRead, reading back in
 * exactly the order and width they were written, so the two methods of a class must change
 * together. Variable-length arrays are stored as a count followed by the items, while the motion
 * flag grids use fixed sizes that both sides assume without storing them. Nested records, such as
 * passives and fly entries, sit inline inside their owner's stream, so a change to one record's
 * layout shifts every value after it.
 */
using System;
using System.IO;
using UnityEngine;

[Serializable]
public class ActAttackEnJobData : ActBinaryData
{
	/// <summary>
	/// Enemy attack ids for one job; the count is stored in a single byte, so at most 255 entries
	/// round-trip intact, and the array must be non-null before TextWrite.
	/// </summary>
	public ACT_ATTACK_EN[]	attack_id;

	/// <summary>
	/// Leaves attack_id null; TextRead or the other constructor must fill it before TextWrite is
	/// called.
	/// </summary>
	public ActAttackEnJobData() { }

	/// <summary>
	/// Keeps the caller's array reference, so later changes to that array show through this record.
	/// </summary>
	public ActAttackEnJobData(
		ACT_ATTACK_EN[]	_attack_id)
	{
		attack_id = _attack_id;
	}

	/// <summary>
	/// The layout is one count byte followed by one Int16 per id, so each enum value must fit the
	/// signed 16-bit range; for three ids the stream holds the count 3 and then three Int16 values.
	/// </summary>
	public override void TextWrite(TextWriter tw)
	{
		tw.WriteByte((byte)attack_id.Length);
		for (int i = 0; i < attack_id.Length; i++) {
			tw.WriteInt16((short)attack_id[i]);
		}
	}

	/// <summary>
	/// Reverses TextWrite: reads the count byte (0 to 255), allocates a fresh array of that size
	/// and fills it in order; a count of 0 yields an empty array rather than null.
	/// </summary>
	public override void TextRead(TextReader tr)
	{
		int	attack_id_num = 0;
		attack_id_num = tr.ReadByte();
		attack_id = new ACT_ATTACK_EN[attack_id_num];
		for (int i = 0; i < attack_id_num; i++) {
			attack_id[i] = (ACT_ATTACK_EN)tr.ReadInt16();
		}
	}
}



[Serializable]
public class ActAttackEnbJobData : ActBinaryData
{
	/// <summary>
	/// Same layout as ActAttackEnJobData but for ACT_ATTACK_ENB ids; the one-byte count again
	/// limits the array to 255 entries.
	/// </summary>
	public ACT_ATTACK_ENB[]	attack_id;

	public ActAttackEnbJobData() { }

	public ActAttackEnbJobData(
		ACT_ATTACK_ENB[]	_attack_id)
	{
		attack_id = _attack_id;
	}

	/// <summary>
	/// Writes a one-byte count and then each id as an Int16; TextRead below must consume the same
	/// sequence.
	/// </summary>
	public override void TextWrite(TextWriter tw)
	{
		tw.WriteByte((byte)attack_id.Length);
		for (int i = 0; i < attack_id.Length; i++) {
			tw.WriteInt16((short)attack_id[i]);
		}
	}

	/// <summary>
	/// A count of 0 produces an empty array and reads nothing more.
	/// </summary>
	public override void TextRead(TextReader tr)
	{
		int	attack_id_num = 0;
		attack_id_num = tr.ReadByte();
		attack_id = new ACT_ATTACK_ENB[attack_id_num];
		for (int i = 0; i < attack_id_num; i++) {
			attack_id[i] = (ACT_ATTACK_ENB)tr.ReadInt16();
		}
	}
}



/// <summary>
/// Passive entry held inside ActPlayerData; it has no read or write methods of its own, and
/// ActPlayerData stores its three fields as one Int16 followed by two signed bytes.
/// </summary>
[Serializable]
public class ActPassiveData
{
    public ACT_STATUS_CHANGE status;
    public ACT_TGT tgt;
    public ACT_PSV_TYPE type;

	/// <summary>
	/// Used by ActPlayerData.TextRead, which creates an empty entry and then assigns each field
	/// from the stream.
	/// </summary>
	public ActPassiveData() {}

    public ActPassiveData(ACT_STATUS_CHANGE _status, ACT_TGT _tgt, ACT_PSV_TYPE _type)
    {
        status = _status;
        tgt = _tgt;
        type = _type;
    }
}



/// <summary>
/// Per-character player settings: model and weapon ids, a run of float tuning values, and the
/// skill, skill_eff_lv, skill_sp and passive lists.
/// </summary>
[Serializable]
public class ActPlayerData : ActBinaryData
{
    public string icon_name;
    public ACT_MDL_ID model_id;
    public string fbx_name;
    /// <summary>
    /// buki_l and buki_r share the ACT_MDL_ID type with model_id but are stored as signed bytes, so
    /// only values from -128 to 127 survive a round trip here, while model_id is stored as an
    /// Int16.
    /// </summary>
    public ACT_MDL_ID buki_l;
    public ACT_MDL_ID buki_r;
    public ACT_ENC_TYPE enc_type;
    public float scale;
    public float speed;
    public float vernier;
    public float sp_kaihuku;
    public float sp_guard1;
    public float sp_guard2;
    public float sp_guard3;
    public float sp_charge;
    public float sp_vernier;
    public float sp_vernier_st;
    public float eff_scale;
    public float eff_z;
    public float ench_scale;
    public float oidasi_rate;
    public float oidasi_r;
    public float hit_r;
    public float ang_rate;
    public float hukitobi_rate;
    public float add_camera_dist;
    /// <summary>
    /// The four arrays below use Int16 counts rather than a byte, and none is checked for null, so
    /// all must be assigned before TextWrite.
    /// </summary>
    public ACT_PL_SKILL[] skill;
    public ACT_SKILL_EFF_LV[] skill_eff_lv;
    public short[] skill_sp;
    public ActPassiveData[] passive;
    public ACT_EFFECT dead_eff;
    public ACT_EFFECT revive_eff;
    public float head_2d;
    public float kosi_2d;
	
    public ActPlayerData() { }

    public ActPlayerData(
        string _icon_name,
        ACT_MDL_ID _model_id,
        string _fbx_name,
        ACT_MDL_ID _buki_l,
        ACT_MDL_ID _buki_r,
        ACT_ENC_TYPE _enc_type,
        float _scale,
        float _speed,
        float _vernier,
        float _sp_kaihuku,
        float _sp_guard1,
        float _sp_guard2,
        float _sp_guard3,
        float _sp_charge,
        float _sp_vernier,
        float _sp_vernier_st,
        float _eff_scale,
        float _eff_z,
        float _ench_scale,
        float _oidasi_rate,
        float _oidasi_r,
        float _hit_r,
        float _ang_rate,
        float _hukitobi_rate,
        float _add_camera_dist,
        ACT_PL_SKILL[] _skill,
        ACT_SKILL_EFF_LV[] _skill_eff_lv,
        short[] _skill_sp,
        ActPassiveData[] _passive,
        ACT_EFFECT _dead_eff,
        ACT_EFFECT _revive_eff,
        float _head_2d,
        float _kosi_2d
	)
    {
        icon_name = _icon_name;
        model_id = _model_id;
        fbx_name = _fbx_name;
        buki_l = _buki_l;
        buki_r = _buki_r;
        enc_type = _enc_type;
        scale = _scale;
        speed = _speed;
        vernier = _vernier;
        sp_kaihuku = _sp_kaihuku;
        sp_guard1 = _sp_guard1;
        sp_guard2 = _sp_guard2;
        sp_guard3 = _sp_guard3;
        sp_charge = _sp_charge;
        sp_vernier = _sp_vernier;
        sp_vernier_st = _sp_vernier_st;
        eff_scale = _eff_scale;
        eff_z = _eff_z;
        ench_scale = _ench_scale;
        oidasi_rate = _oidasi_rate;
        oidasi_r = _oidasi_r;
        hit_r = _hit_r;
        ang_rate = _ang_rate;
        hukitobi_rate = _hukitobi_rate;
        add_camera_dist = _add_camera_dist;
        skill = _skill;
        skill_eff_lv = _skill_eff_lv;
        skill_sp = _skill_sp;
        passive = _passive;
        dead_eff = _dead_eff;
        revive_eff = _revive_eff;
        head_2d = _head_2d;
        kosi_2d = _kosi_2d;
    }

    /// <summary>
    /// The order here is the file format: icon name, model id, model file name, three signed-byte
    /// ids, nineteen floats, four counted lists, two effect ids and two final floats; TextRead must
    /// follow the same sequence field for field.
    /// </summary>
    public override void TextWrite(TextWriter tw)
    {
        tw.WriteString(icon_name);
        tw.WriteInt16((short)model_id);
        tw.WriteString(fbx_name);
        tw.WriteSByte((sbyte)buki_l);
        tw.WriteSByte((sbyte)buki_r);
        tw.WriteSByte((sbyte)enc_type);
        tw.WriteFloat(scale);
        tw.WriteFloat(speed);
        tw.WriteFloat(vernier);
        tw.WriteFloat(sp_kaihuku);
        tw.WriteFloat(sp_guard1);
        tw.WriteFloat(sp_guard2);
        tw.WriteFloat(sp_guard3);
        tw.WriteFloat(sp_charge);
        tw.WriteFloat(sp_vernier);
        tw.WriteFloat(sp_vernier_st);
        tw.WriteFloat(eff_scale);
        tw.WriteFloat(eff_z);
        tw.WriteFloat(ench_scale);
        tw.WriteFloat(oidasi_rate);
        tw.WriteFloat(oidasi_r);
        tw.WriteFloat(hit_r);
        tw.WriteFloat(ang_rate);
        tw.WriteFloat(hukitobi_rate);
        tw.WriteFloat(add_camera_dist);
        // Counts are written as Int16, so each list must stay within 32767 entries for TextRead to
        // recover its length.
        tw.WriteInt16((short)skill.Length);
        for (int i = 0; i < skill.Length; i++)
        {
            tw.WriteInt16((short)skill[i]);
        }
        tw.WriteInt16((short)skill_eff_lv.Length);
        for (int i = 0; i < skill_eff_lv.Length; i++)
        {
            tw.WriteInt16((short)skill_eff_lv[i]);
        }
        tw.WriteInt16((short)skill_sp.Length);
        for (int i = 0; i < skill_sp.Length; i++)
        {
            tw.WriteInt16(skill_sp[i]);
        }
        // Each passive is written inline as status (Int16), tgt (signed byte) and type (signed
        // byte), so a list of two passives adds a count and then six values; every element must be
        // non-null.
        tw.WriteInt16((short)passive.Length);
        for (int i = 0; i < passive.Length; i++)
        {
            tw.WriteInt16((short)(passive[i].status));
            tw.WriteSByte((sbyte)(passive[i].tgt));
            tw.WriteSByte((sbyte)(passive[i].type));
        }
        // The effect ids are stored as signed bytes, limiting their values to -128 to 127.
        tw.WriteSByte((sbyte)dead_eff);
        tw.WriteSByte((sbyte)revive_eff);
        tw.WriteFloat(head_2d);
        tw.WriteFloat(kosi_2d);
    }

    /// <summary>
    /// Mirrors TextWrite step for step, with num reused for each list count. Because counts are
    /// read as signed Int16, a negative count from damaged data makes the array allocation throw
    /// instead of giving an empty list.
    /// </summary>
    public override void TextRead(TextReader tr)
    {
        int num = 0;
        icon_name = tr.ReadString();
        model_id = (ACT_MDL_ID)tr.ReadInt16();
        fbx_name = tr.ReadString();
        buki_l = (ACT_MDL_ID)tr.ReadSByte();
        buki_r = (ACT_MDL_ID)tr.ReadSByte();
        enc_type = (ACT_ENC_TYPE)tr.ReadSByte();
        scale = tr.ReadFloat();
        speed = tr.ReadFloat();
        vernier = tr.ReadFloat();
        sp_kaihuku = tr.ReadFloat();
        sp_guard1 = tr.ReadFloat();
        sp_guard2 = tr.ReadFloat();
        sp_guard3 = tr.ReadFloat();
        sp_charge = tr.ReadFloat();
        sp_vernier = tr.ReadFloat();
        sp_vernier_st = tr.ReadFloat();
        eff_scale = tr.ReadFloat();
        eff_z = tr.ReadFloat();
        ench_scale = tr.ReadFloat();
        oidasi_rate = tr.ReadFloat();
        oidasi_r = tr.ReadFloat();
        hit_r = tr.ReadFloat();
        ang_rate = tr.ReadFloat();
        hukitobi_rate = tr.ReadFloat();
        add_camera_dist = tr.ReadFloat();
        num = (int)tr.ReadInt16();
        skill = new ACT_PL_SKILL[num];
        for (int i = 0; i < num; i++)
        {
            skill[i] = (ACT_PL_SKILL)tr.ReadInt16();
        }
        num = (int)tr.ReadInt16();
        skill_eff_lv = new ACT_SKILL_EFF_LV[num];
        for (int i = 0; i < num; i++)
        {
            skill_eff_lv[i] = (ACT_SKILL_EFF_LV)tr.ReadInt16();
        }
        num = (int)tr.ReadInt16();
        skill_sp = new short[num];
        for (int i = 0; i < num; i++)
        {
            skill_sp[i] = tr.ReadInt16();
        }
        num = (int)tr.ReadInt16();
        // Passive entries are rebuilt through the parameterless constructor and filled in the same
        // status, tgt, type order that TextWrite used.
        passive = new ActPassiveData[num];
        for (int i = 0; i < num; i++)
        {
            passive[i] = new ActPassiveData();
            passive[i].status = (ACT_STATUS_CHANGE)tr.ReadInt16();
            passive[i].tgt = (ACT_TGT)tr.ReadSByte();
            passive[i].type = (ACT_PSV_TYPE)tr.ReadSByte();
        }
        dead_eff = (ACT_EFFECT)tr.ReadSByte();
        revive_eff = (ACT_EFFECT)tr.ReadSByte();
        head_2d = tr.ReadFloat();
        kosi_2d = tr.ReadFloat();
    }
}



/// <summary>
/// Holds the same three icon fields that ActPlayerSkillData carries; unlike the other classes here
/// it has no parameterless constructor, no Serializable attribute and no binary read or write.
/// </summary>
public class ActPlayerSkillIconData
{
	public ACT_SKILL_ICON_COLOR	skill_icon_col;
    public ACT_SKILL_ICON_TYPE skill_icon_type;
    public byte skill_icon_type_idx;

	public ActPlayerSkillIconData(
	    ACT_SKILL_ICON_COLOR _skill_icon_col,
        ACT_SKILL_ICON_TYPE _skill_icon_type,
        byte _skill_icon_type_idx)
	{
		skill_icon_col = _skill_icon_col;
		skill_icon_type = _skill_icon_type;
		skill_icon_type_idx = _skill_icon_type_idx;
	}
}



/// <summary>
/// One player skill: icon and control settings, three motion groups (at_mot with next_mot, the
/// move_ pair and the vernier_ pair), the lv_lock, force_key_rot_flag and hit_shift lists, combo
/// settings and a nested list of ActFlyCntData records.
/// </summary>
[Serializable]
public class ActPlayerSkillData : ActBinaryData
{
    public ACT_PL_SKILL id;
    public ACT_SKILL_ICON_COLOR skill_icon_col;
    public ACT_SKILL_ICON_TYPE skill_icon_type;
    public byte skill_icon_type_idx;
	public ACT_SKILL_CHANGE_TGT skill_change_tgt;
    public ACT_STOCK_CHARGE_TYPE	stock_charge_type;
    public float				stock_charge_zero_pow;
    public float				stock_charge_ari_pow;
    public ACT_SKILL_CONTROL_TYPE	control_type;
    public ACT_SKILL_RANGE_TYPE	range_type;
    public byte loop;
    public byte charge;
    public byte warikomi;
    public short cool_down;
    public byte tgt_en_atk;
    /// <summary>
    /// Each at_mot list has a one-byte count, while each next_mot grid is stored as its two
    /// dimensions in bytes followed by the cells row by row.
    /// </summary>
    public ACT_MOTION_PL_STATE[] at_mot;
	public ACT_MOTION_PL_STATE[,] next_mot;
    public ACT_MOTION_PL_STATE[] move_at_mot;
    public ACT_MOTION_PL_STATE[,] move_next_mot;
    public ACT_MOTION_PL_STATE[] vernier_at_mot;
    public ACT_MOTION_PL_STATE[,] vernier_next_mot;
    public ACT_MOTION_PL_STATE tap_motion_state;
    public byte[] lv_lock;
    public byte[] lv_lock_charge;
    public ACT_FORCE_KEY_ROT[] force_key_rot_flag;
    public ACT_HIT_SHIFT[] hit_shift;
    public ACT_COMBO_ST_TYPE combo_st_type;
    public byte combo_st_val;
    public ACT_TGT combo_tgt;
    public ACT_STATUS_CHANGE combo_status_change;
    public byte combo_status_val;
    public ActFlyCntData[] fly;

    /// <summary>
    /// Leaves every array null; TextRead allocates them all, but TextWrite on an instance built
    /// this way fails at the first array.
    /// </summary>
    public ActPlayerSkillData() { }

    public ActPlayerSkillData(
        ACT_PL_SKILL _id,
        ACT_SKILL_ICON_COLOR _skill_icon_col,
        ACT_SKILL_ICON_TYPE _skill_icon_type,
        byte _skill_icon_type_idx,
        ACT_SKILL_CHANGE_TGT _skill_change_tgt,
        ACT_STOCK_CHARGE_TYPE _stock_charge_type,
        float _stock_charge_zero_pow,
        float _stock_charge_ari_pow,
        ACT_SKILL_CONTROL_TYPE _control_type,
        ACT_SKILL_RANGE_TYPE _range_type,
        byte _loop,
        byte _charge,
        byte _warikomi,
        short _cool_down,
        byte _tgt_en_atk,
        ACT_MOTION_PL_STATE[] _at_mot,
        ACT_MOTION_PL_STATE[,] _next_mot,
		ACT_MOTION_PL_STATE[] _move_at_mot,
		ACT_MOTION_PL_STATE[,] _move_next_mot,
        ACT_MOTION_PL_STATE[] _vernier_at_mot,
        ACT_MOTION_PL_STATE[,] _vernier_next_mot,
        ACT_MOTION_PL_STATE _tap_motion_state,
        byte[] _lv_lock,
        byte[] _lv_lock_charge,
        ACT_FORCE_KEY_ROT[] _force_key_rot_flag,
        ACT_HIT_SHIFT[] _hit_shift,
        ACT_COMBO_ST_TYPE _combo_st_type,
        byte _combo_st_val,
        ACT_TGT _combo_tgt,
        ACT_STATUS_CHANGE _combo_status_change,
        byte _combo_status_val,
        ActFlyCntData[] _fly)
    {
        id = _id;
        skill_icon_col = _skill_icon_col;
        skill_icon_type = _skill_icon_type;
        skill_icon_type_idx = _skill_icon_type_idx;
        skill_change_tgt = _skill_change_tgt;
        stock_charge_type = _stock_charge_type;
        stock_charge_zero_pow = _stock_charge_zero_pow;
        stock_charge_ari_pow = _stock_charge_ari_pow;
        control_type = _control_type;
        range_type = _range_type;
        loop = _loop;
        charge = _charge;
        warikomi = _warikomi;
        cool_down = _cool_down;
        tgt_en_atk = _tgt_en_atk;
        at_mot = _at_mot;
        next_mot = _next_mot;
		move_at_mot = _move_at_mot;
		move_next_mot = _move_next_mot;
        vernier_at_mot = _vernier_at_mot;
        vernier_next_mot = _vernier_next_mot;
        tap_motion_state = _tap_motion_state;
        lv_lock = _lv_lock;
        lv_lock_charge = _lv_lock_charge;
        force_key_rot_flag = _force_key_rot_flag;
        hit_shift = _hit_shift;
        combo_st_type = _combo_st_type;
        combo_st_val = _combo_st_val;
        combo_tgt = _combo_tgt;
        combo_status_change = _combo_status_change;
        combo_status_val = _combo_status_val;
        fly = _fly;
    }

    /// <summary>
    /// The write order defines the stream layout: scalars, the three motion groups, tap state, four
    /// byte-counted lists, combo settings and finally each fly record. Widths vary by field: id,
    /// stock_charge_type and every motion state use Int32, icon, control and range types Int16, and
    /// the remaining values single bytes.
    /// </summary>
    public override void TextWrite(TextWriter tw)
    {
        tw.WriteInt32((int)id);
        tw.WriteInt16((short)skill_icon_col);
        tw.WriteInt16((short)skill_icon_type);
        tw.WriteByte(skill_icon_type_idx);
        tw.WriteSByte((sbyte)skill_change_tgt);
        tw.WriteInt32((int)stock_charge_type);
        tw.WriteFloat(stock_charge_zero_pow);
        tw.WriteFloat(stock_charge_ari_pow);
        tw.WriteInt16((short)control_type);
        tw.WriteInt16((short)range_type);
        tw.WriteByte(loop);
        tw.WriteByte(charge);
        tw.WriteByte(warikomi);
        tw.WriteInt16(cool_down);
        tw.WriteByte(tgt_en_atk);
        tw.WriteByte((byte)at_mot.Length);
        for (int i = 0; i < at_mot.Length; i++)
        {
            tw.WriteInt32((int)at_mot[i]);
        }
        // The stored grid dimensions come from the CActCharaBase constants, not from next_mot
        // itself, so next_mot must be at least that large in both directions or the loop indexes
        // past it. If the constants were 3 and 4, this would write the bytes 3 and 4 followed by
        // 12 Int32 cells, row 0 first.
        tw.WriteByte((byte)(CActCharaBase.ACT_SKILL_ATTACK_MAX));
        tw.WriteByte((byte)(CActCharaBase.ACT_SKILL_NEXT_ATTACK_MAX));
        for (int i = 0; i < CActCharaBase.ACT_SKILL_ATTACK_MAX; i++)
        {
            for (int j = 0; j < CActCharaBase.ACT_SKILL_NEXT_ATTACK_MAX; j++)
            {
                tw.WriteInt32((int)next_mot[i, j]);
            }
        }


        // Same layout for the move_ pair; move_next_mot must also cover the CActCharaBase
        // dimensions.
        tw.WriteByte((byte)move_at_mot.Length);
        for (int i = 0; i < move_at_mot.Length; i++)
        {
            tw.WriteInt32((int)move_at_mot[i]);
        }
        tw.WriteByte((byte)(CActCharaBase.ACT_SKILL_ATTACK_MAX));
        tw.WriteByte((byte)(CActCharaBase.ACT_SKILL_NEXT_ATTACK_MAX));
        for (int i = 0; i < CActCharaBase.ACT_SKILL_ATTACK_MAX; i++)
        {
            for (int j = 0; j < CActCharaBase.ACT_SKILL_NEXT_ATTACK_MAX; j++)
            {
                tw.WriteInt32((int)move_next_mot[i, j]);
            }
        }




        // Same layout again for the vernier_ pair, with the same size requirement on
        // vernier_next_mot.
        tw.WriteByte((byte)vernier_at_mot.Length);
        for (int i = 0; i < vernier_at_mot.Length; i++)
        {
            tw.WriteInt32((int)vernier_at_mot[i]);
        }
        tw.WriteByte((byte)(CActCharaBase.ACT_SKILL_ATTACK_MAX));
        tw.WriteByte((byte)(CActCharaBase.ACT_SKILL_NEXT_ATTACK_MAX));
        for (int i = 0; i < CActCharaBase.ACT_SKILL_ATTACK_MAX; i++)
        {
            for (int j = 0; j < CActCharaBase.ACT_SKILL_NEXT_ATTACK_MAX; j++)
            {
                tw.WriteInt32((int)vernier_next_mot[i, j]);
            }
        }
        // tap_motion_state sits between the third motion group and the lock lists; moving it
        // changes where every later field is read from.
        tw.WriteInt32((int)tap_motion_state);
        tw.WriteByte((byte)lv_lock.Length);
        for(int i = 0; i < lv_lock.Length; i++)
        {
            tw.WriteByte(lv_lock[i]);
        }
        tw.WriteByte((byte)lv_lock_charge.Length);
        for (int i = 0; i < lv_lock_charge.Length; i++)
        {
            tw.WriteByte(lv_lock_charge[i]);
        }
        tw.WriteByte((byte)force_key_rot_flag.Length);
        for (int i = 0; i < force_key_rot_flag.Length; i++)
        {
            tw.WriteSByte((sbyte)force_key_rot_flag[i]);
        }
        tw.WriteByte((byte)hit_shift.Length);
        for (int i = 0; i < hit_shift.Length; i++)
        {
            tw.WriteSByte((sbyte)hit_shift[i]);
        }
        tw.WriteSByte((sbyte)combo_st_type);
        tw.WriteByte(combo_st_val);
        tw.WriteSByte((sbyte)combo_tgt);
        tw.WriteInt16((short)combo_status_change);
        tw.WriteByte(combo_status_val);
        // Fly records follow the one-byte count with no per-record length, so TextRead relies on
        // ActFlyCntData.TextRead consuming exactly what its TextWrite produced.
        tw.WriteByte((byte)fly.Length);
        for (int i = 0; i < fly.Length; i++)
        {
            fly[i].TextWrite(tw);
        }
    }

    /// <summary>
    /// Reads fields back in TextWrite's order. Unlike the writer, it sizes each next_mot grid from
    /// the two bytes stored in the stream, so data written with other CActCharaBase constants still
    /// loads with its own shape.
    /// </summary>
    public override void TextRead(TextReader tr)
    {
        int num = 0;
        id = (ACT_PL_SKILL)tr.ReadInt32();
        skill_icon_col = (ACT_SKILL_ICON_COLOR)tr.ReadInt16();
        skill_icon_type = (ACT_SKILL_ICON_TYPE)tr.ReadInt16();
        skill_icon_type_idx = tr.ReadByte();
        skill_change_tgt = (ACT_SKILL_CHANGE_TGT)tr.ReadSByte();
        stock_charge_type = (ACT_STOCK_CHARGE_TYPE)tr.ReadInt32();
        stock_charge_zero_pow = tr.ReadFloat();
        stock_charge_ari_pow = tr.ReadFloat();
        control_type = (ACT_SKILL_CONTROL_TYPE)tr.ReadInt16();
        range_type = (ACT_SKILL_RANGE_TYPE)tr.ReadInt16();
        loop = tr.ReadByte();
        charge = tr.ReadByte();
        warikomi = tr.ReadByte();
        cool_down = tr.ReadInt16();
        tgt_en_atk = tr.ReadByte();
        num = tr.ReadByte();
        at_mot = new ACT_MOTION_PL_STATE[num];
        for (int i = 0; i < at_mot.Length; i++)
        {
            at_mot[i] = (ACT_MOTION_PL_STATE)tr.ReadInt32();
        }
        // A stored 0 in either dimension gives an empty grid, and no cells are read for it.
        int max_skill_attack = tr.ReadByte();
        int max_skill_next_attack = tr.ReadByte();
        next_mot = new ACT_MOTION_PL_STATE[max_skill_attack, max_skill_next_attack];
        for (int i = 0; i < max_skill_attack; i++)
        {
            for (int j = 0; j < max_skill_next_attack; j++)
            {
                next_mot[i, j] = (ACT_MOTION_PL_STATE)tr.ReadInt32();
            }
        }


        num = tr.ReadByte();
        move_at_mot = new ACT_MOTION_PL_STATE[num];
        for (int i = 0; i < move_at_mot.Length; i++)
        {
            move_at_mot[i] = (ACT_MOTION_PL_STATE)tr.ReadInt32();
        }
        int move_max_skill_attack = tr.ReadByte();
        int move_max_skill_next_attack = tr.ReadByte();
        move_next_mot = new ACT_MOTION_PL_STATE[move_max_skill_attack, move_max_skill_next_attack];
        for (int i = 0; i < move_max_skill_attack; i++)
        {
            for (int j = 0; j < move_max_skill_next_attack; j++)
            {
                move_next_mot[i, j] = (ACT_MOTION_PL_STATE)tr.ReadInt32();
            }
        }


        num = tr.ReadByte();
        vernier_at_mot = new ACT_MOTION_PL_STATE[num];
        for (int i = 0; i < vernier_at_mot.Length; i++)
        {
            vernier_at_mot[i] = (ACT_MOTION_PL_STATE)tr.ReadInt32();
        }
        int vernier_max_skill_attack = tr.ReadByte();
        int vernier_max_skill_next_attack = tr.ReadByte();
        vernier_next_mot = new ACT_MOTION_PL_STATE[vernier_max_skill_attack, vernier_max_skill_next_attack];
        for (int i = 0; i < vernier_max_skill_attack; i++)
        {
            for (int j = 0; j < vernier_max_skill_next_attack; j++)
            {
                vernier_next_mot[i, j] = (ACT_MOTION_PL_STATE)tr.ReadInt32();
            }
        }
        tap_motion_state = (ACT_MOTION_PL_STATE)tr.ReadInt32();
        num = tr.ReadByte();
        lv_lock = new byte[num];
        for (int i = 0; i < lv_lock.Length; i++)
        {
            lv_lock[i] = tr.ReadByte();
        }
        num = tr.ReadByte();
        lv_lock_charge = new byte[num];
        for (int i = 0; i < lv_lock_charge.Length; i++)
        {
            lv_lock_charge[i] = tr.ReadByte();
        }
        num = tr.ReadByte();
        force_key_rot_flag = new ACT_FORCE_KEY_ROT[num];
        for (int i = 0; i < force_key_rot_flag.Length; i++)
        {
            force_key_rot_flag[i] = (ACT_FORCE_KEY_ROT)tr.ReadSByte();
        }
        num = tr.ReadByte();
        hit_shift = new ACT_HIT_SHIFT[num];
        for (int i = 0; i < hit_shift.Length; i++)
        {
            hit_shift[i] = (ACT_HIT_SHIFT)tr.ReadSByte();
        }
        combo_st_type = (ACT_COMBO_ST_TYPE)tr.ReadSByte();
        combo_st_val = tr.ReadByte();
        combo_tgt = (ACT_TGT)tr.ReadSByte();
        combo_status_change = (ACT_STATUS_CHANGE)tr.ReadInt16();
        combo_status_val = tr.ReadByte();
        num = tr.ReadByte();
        // Each entry is a new ActFlyCntData that reads its own fields from the shared stream; a
        // count of 0 gives an empty array.
        fly = new ActFlyCntData[num];
        for (int i = 0; i < fly.Length; i++)
        {
            fly[i] = new ActFlyCntData();
            fly[i].TextRead(tr);
        }
    }
}



/// <summary>
/// Fourteen signed bytes in _s/_e pairs, written and read in declaration order with no count or
/// length prefix, so the record is always the same fixed sequence of fourteen values.
/// </summary>
[Serializable]
public class ActMotionPlayerParts : ActBinaryData
{
	public sbyte		cancel_s;
	public sbyte		cancel_e;
	public sbyte		can_atk_s;
	public sbyte		can_atk_e;
	public sbyte		attack_s;
	public sbyte		attack_e;
	public sbyte		armor_s;
	public sbyte		armor_e;
	public sbyte		muteki_s;
	public sbyte		muteki_e;
	public sbyte		ang_lock_s;
	public sbyte		ang_lock_e;
	public sbyte		dash_disable_s;
	public sbyte		dash_disable_e;

	public ActMotionPlayerParts() {}

    public ActMotionPlayerParts(
        sbyte _cancel_s,
        sbyte _cancel_e,
        sbyte _can_atk_s,
        sbyte _can_atk_e,
        sbyte _attack_s,
        sbyte _attack_e,
        sbyte _armor_s,
        sbyte _armor_e,
        sbyte _muteki_s,
        sbyte _muteki_e,
        sbyte _ang_lock_s,
        sbyte _ang_lock_e,
        sbyte _dash_disable_s,
        sbyte _dash_disable_e)
    {
        cancel_s = _cancel_s;
        cancel_e = _cancel_e;
        can_atk_s = _can_atk_s;
        can_atk_e = _can_atk_e;
        attack_s = _attack_s;
        attack_e = _attack_e;
        armor_s = _armor_s;
        armor_e = _armor_e;
        muteki_s = _muteki_s;
        muteki_e = _muteki_e;
        ang_lock_s = _ang_lock_s;
        ang_lock_e = _ang_lock_e;
        dash_disable_s = _dash_disable_s;
        dash_disable_e = _dash_disable_e;
    }

	/// <summary>
	/// Changing the order here without the same change in TextRead would swap fields when reading
	/// back.
	/// </summary>
	public override void TextWrite(TextWriter tw)
	{
		tw.WriteSByte(cancel_s);
		tw.WriteSByte(cancel_e);
		tw.WriteSByte(can_atk_s);
		tw.WriteSByte(can_atk_e);
		tw.WriteSByte(attack_s);
		tw.WriteSByte(attack_e);
		tw.WriteSByte(armor_s);
		tw.WriteSByte(armor_e);
		tw.WriteSByte(muteki_s);
		tw.WriteSByte(muteki_e);
		tw.WriteSByte(ang_lock_s);
		tw.WriteSByte(ang_lock_e);
		tw.WriteSByte(dash_disable_s);
		tw.WriteSByte(dash_disable_e);
	}

	public override void TextRead(TextReader tr)
	{
		cancel_s = tr.ReadSByte();
		cancel_e = tr.ReadSByte();
		can_atk_s = tr.ReadSByte();
		can_atk_e = tr.ReadSByte();
		attack_s = tr.ReadSByte();
		attack_e = tr.ReadSByte();
		armor_s = tr.ReadSByte();
		armor_e = tr.ReadSByte();
		muteki_s = tr.ReadSByte();
		muteki_e = tr.ReadSByte();
		ang_lock_s = tr.ReadSByte();
		ang_lock_e = tr.ReadSByte();
		dash_disable_s = tr.ReadSByte();
		dash_disable_e = tr.ReadSByte();
	}
}



/// <summary>
/// Two separate byte-counted lists: at_lv as signed bytes and at_job_id as Int16 ids. The lists may
/// differ in length, since nothing here ties their sizes together.
/// </summary>
[Serializable]
public class ActMotionPlLvData : ActBinaryData
{
	public sbyte[]	at_lv;
    public ACT_ATTACK_PL_JOB[] at_job_id;


	public ActMotionPlLvData() {}

	public ActMotionPlLvData(
		sbyte[]	_at_lv,
        ACT_ATTACK_PL_JOB[] _at_job_id)
	{
		at_lv = _at_lv;
        at_job_id = _at_job_id;
	}

	public override void TextWrite(TextWriter tw)
	{
        tw.WriteByte((byte)at_lv.Length);
        for (int i = 0; i < at_lv.Length; i++)
        {
            tw.WriteSByte(at_lv[i]);
        }
        tw.WriteByte((byte)at_job_id.Length);
        for (int i = 0; i < at_job_id.Length; i++)
        {
            tw.WriteInt16((short)at_job_id[i]);
        }
	}

	/// <summary>
	/// Reads each count as an unsigned byte (0 to 255) and allocates the list before filling it,
	/// at_lv first and then at_job_id.
	/// </summary>
	public override void TextRead(TextReader tr)
	{
		int num = 0;

        num = (int)tr.ReadByte();
        at_lv = new sbyte[num];
        for (int i = 0; i < at_lv.Length; i++)
        {
            at_lv[i] = tr.ReadSByte();
        }

        num = (int)tr.ReadByte();
        at_job_id = new ACT_ATTACK_PL_JOB[num];
        for (int i = 0; i < at_job_id.Length; i++)
        {
            at_job_id[i] = (ACT_ATTACK_PL_JOB)tr.ReadInt16();
        }
	}
}



/// <summary>
/// Fixed 40-row flag table: one self_flag per row plus ten buki_flag cells per row. Sizes are never
/// stored in the stream, so the 40 and 10 repeated in the constructor, TextWrite and TextRead must
/// stay equal.
/// </summary>
[Serializable]
public class ActMotionPlayerBukiData : ActBinaryData
{
    public short[]		self_flag;
	public short[,]		buki_flag;


	public ActMotionPlayerBukiData() {}

	/// <summary>
	/// Splits a source grid with one extra leading column: column 0 of each row goes to self_flag
	/// and columns 1 to 10 go to buki_flag shifted left by one. For example _buki_flag[3, 0]
	/// becomes self_flag[3] and _buki_flag[3, 5] becomes buki_flag[3, 4]. The source must be at
	/// least 40 by 11, or indexing throws.
	/// </summary>
	public ActMotionPlayerBukiData(short[,] _buki_flag)
	{
		int max_skill_attack = 40;
		int max_skill_next_attack = 10;

		self_flag = new short[max_skill_attack];
		buki_flag = new short[max_skill_attack, max_skill_next_attack];

		for (int i = 0; i < max_skill_attack; i++) {
			self_flag[i] = _buki_flag[i, 0];
			for (int j = 0; j < max_skill_next_attack; j++) {
				buki_flag[i, j] = _buki_flag[i, j + 1];
			}
		}
	}

    /// <summary>
    /// Writes row by row, each row as its self_flag followed by its ten buki_flag cells, giving 40
    /// × 11 = 440 Int16 values; this interleaving matches the layout of the constructor's source
    /// grid.
    /// </summary>
    public override void TextWrite(TextWriter tw)
	{
		int max_skill_attack = 40;
		int max_skill_next_attack = 10;

		for (int i = 0; i < max_skill_attack; i++) {
			tw.WriteInt16(self_flag[i]);
			for (int j = 0; j < max_skill_next_attack; j++) {
				tw.WriteInt16(buki_flag[i, j]);
			}
		}
	}

	/// <summary>
	/// Allocates new arrays and reads the same 440 values in the same row order, since no count
	/// precedes them.
	/// </summary>
	public override void TextRead(TextReader tr)
	{
		int max_skill_attack = 40;
		int max_skill_next_attack = 10;

		self_flag = new short[max_skill_attack];
		buki_flag = new short[max_skill_attack, max_skill_next_attack];

		for (int i = 0; i < max_skill_attack; i++) {
			self_flag[i] = tr.ReadInt16();
			for (int j = 0; j < max_skill_next_attack; j++) {
				buki_flag[i, j] = tr.ReadInt16();
			}
		}
    }
}



/// <summary>
/// Same structure as the player table but with 60 rows of one self_flag and ten buki_flag cells; 60
/// and 10 must match across all three methods.
/// </summary>
[Serializable]
public class ActMotionEnemyBukiData : ActBinaryData
{
    public short[]		self_flag;
	public short[,]		buki_flag;


	public ActMotionEnemyBukiData() {}

	/// <summary>
	/// The source grid must be at least 60 by 11; column 0 feeds self_flag and columns 1 to 10 fill
	/// buki_flag[i, 0] to buki_flag[i, 9].
	/// </summary>
	public ActMotionEnemyBukiData(short[,] _buki_flag)
	{
		int max_attack = 60;
		int max_next_attack = 10;

		self_flag = new short[max_attack];
		buki_flag = new short[max_attack, max_next_attack];

		for (int i = 0; i < max_attack; i++) {
			self_flag[i] = _buki_flag[i, 0];
			for (int j = 0; j < max_next_attack; j++) {
				buki_flag[i, j] = _buki_flag[i, j + 1];
			}
		}
	}

    /// <summary>
    /// Emits 60 rows of 11 Int16 values, 660 in all, with self_flag leading each row.
    /// </summary>
    public override void TextWrite(TextWriter tw)
	{
		int max_attack = 60;
		int max_next_attack = 10;

		for (int i = 0; i < max_attack; i++) {
			tw.WriteInt16(self_flag[i]);
			for (int j = 0; j < max_next_attack; j++) {
				tw.WriteInt16(buki_flag[i, j]);
			}
		}
	}

	/// <summary>
	/// Reads back exactly 660 values in the writer's row order.
	/// </summary>
	public override void TextRead(TextReader tr)
	{
		int max_attack = 60;
		int max_next_attack = 10;

		self_flag = new short[max_attack];
		buki_flag = new short[max_attack, max_next_attack];

		for (int i = 0; i < max_attack; i++) {
			self_flag[i] = tr.ReadInt16();
			for (int j = 0; j < max_next_attack; j++) {
				buki_flag[i, j] = tr.ReadInt16();
			}
		}
    }
}



/// <summary>
/// Boss variant with 15 rows; apart from the row count it keeps the same one-plus-ten column split
/// and stream layout as the other two flag tables.
/// </summary>
[Serializable]
public class ActMotionEnemyBossBukiData : ActBinaryData
{
    public short[]		self_flag;
	public short[,]		buki_flag;


	public ActMotionEnemyBossBukiData() {}

	/// <summary>
	/// Needs a source grid of at least 15 by 11, with column 0 of each row copied to self_flag.
	/// </summary>
	public ActMotionEnemyBossBukiData(short[,] _buki_flag)
	{
		int max_attack = 15;
		int max_next_attack = 10;

		self_flag = new short[max_attack];
		buki_flag = new short[max_attack, max_next_attack];

		for (int i = 0; i < max_attack; i++) {
			self_flag[i] = _buki_flag[i, 0];
			for (int j = 0; j < max_next_attack; j++) {
				buki_flag[i, j] = _buki_flag[i, j + 1];
			}
		}
	}

    /// <summary>
    /// Emits 15 rows of 11 Int16 values, 165 in all.
    /// </summary>
    public override void TextWrite(TextWriter tw)
	{
		int max_attack = 15;
		int max_next_attack = 10;

		for (int i = 0; i < max_attack; i++) {
			tw.WriteInt16(self_flag[i]);
			for (int j = 0; j < max_next_attack; j++) {
				tw.WriteInt16(buki_flag[i, j]);
			}
		}
	}

	/// <summary>
	/// Reads the 165 values in the same order; the stream holds no marker of which flag table wrote
	/// it, so the caller must pick the matching class.
	/// </summary>
	public override void TextRead(TextReader tr)
	{
		int max_attack = 15;
		int max_next_attack = 10;

		self_flag = new short[max_attack];
		buki_flag = new short[max_attack, max_next_attack];

		for (int i = 0; i < max_attack; i++) {
			self_flag[i] = tr.ReadInt16();
			for (int j = 0; j < max_next_attack; j++) {
				buki_flag[i, j] = tr.ReadInt16();
			}
		}
    }
}

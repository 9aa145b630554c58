/*
 * Holds one set of character stats, two ints followed by ten floats, and copies them to and from a
 * stream through the TextWrite and TextRead overrides of ActBinaryData. Both methods walk the
 * fields in the same fixed order. The stream carries no field names, so that order is the format.
 */
using UnityEngine;
using System.IO;
using System;

[Serializable]
public class ActParamData : ActBinaryData
{
	public int          hp;
	public int          sp;
	public float        sp_rcv;
	public float        physical_at;
	public float        physical_df;
	public float        beam_at;
	public float        beam_df;
	public float        hit;
	public float        dodge;
	public float        critical;
	public float        run_speed;
	public float        endurance;
	
	public ActParamData()
	{
	}
	
	public ActParamData(
					int		_hp,
					int		_sp,
					float	_sp_rcv,
					float	_physical_at,
					float	_physical_df,
					float	_beam_at,
					float	_beam_df,
					float	_hit,
					float	_dodge,
					float	_critical,
					float	_run_speed,
					float	_endurance
			)
	{
		this.hp = _hp;
		this.sp = _sp;
		this.sp_rcv = _sp_rcv;
		this.physical_at = _physical_at;
		this.physical_df = _physical_df;
		this.beam_at = _beam_at;
		this.beam_df = _beam_df;
		this.hit = _hit;
		this.dodge = _dodge;
		this.critical = _critical;
		this.run_speed = _run_speed;
		this.endurance = _endurance;
	}

	/// <summary>
	/// Zeroes all twelve stats, which are the same values a parameterless construction leaves.
	/// </summary>
	public void Clear()
	{
		this.hp = 0;
		this.sp = 0;
		this.sp_rcv = 0;
		this.physical_at = 0;
		this.physical_df = 0;
		this.beam_at = 0;
		this.beam_df = 0;
		this.hit = 0;
		this.dodge = 0;
		this.critical = 0;
		this.run_speed = 0;
		this.endurance = 0;
	}
	
	/// <summary>
	/// Writes hp and sp as Int32 and the other ten fields as floats. TextRead must consume them in
	/// exactly this order, because inserting or reordering a field on one side shifts every later
	/// value when the data is read back.
	/// </summary>
	public override void TextWrite( TextWriter tw )
	{
		tw.WriteInt32( this.hp );
		tw.WriteInt32( this.sp );
		tw.WriteFloat( this.sp_rcv );
		tw.WriteFloat( this.physical_at );
		tw.WriteFloat( this.physical_df );
		tw.WriteFloat( this.beam_at );
		tw.WriteFloat( this.beam_df );
		tw.WriteFloat( this.hit );
		tw.WriteFloat( this.dodge );
		tw.WriteFloat( this.critical );
		tw.WriteFloat( this.run_speed );
		tw.WriteFloat( this.endurance );
	}
	
	public override void TextRead( TextReader tr )
	{
		this.hp = tr.ReadInt32();
		this.sp = tr.ReadInt32();
		this.sp_rcv = tr.ReadFloat();
		this.physical_at = tr.ReadFloat();
		this.physical_df = tr.ReadFloat();
		this.beam_at = tr.ReadFloat();
		this.beam_df = tr.ReadFloat();
		this.hit = tr.ReadFloat();
		this.dodge = tr.ReadFloat();
		this.critical = tr.ReadFloat();
		this.run_speed = tr.ReadFloat();
		this.endurance = tr.ReadFloat();
	}
}

/*
 * ActEffectData holds a particle id, a count, a touch count and three byte arrays. It is written
 * and read field by field through its ActBinaryData overrides. Each array goes out as a 16-bit
 * length followed by its bytes. TextRead must consume fields in exactly the order TextWrite emits
 * them.
 */
using UnityEngine;
using System;



[Serializable]
public class ActEffectData : ActBinaryData
{
	public ACT_PTC ptc_id;
	public byte count;
	public byte[] pl_eff_count;
	public byte[] tw_eff_count;
	public byte touch_count;
	public byte[] touch_tw_eff_count;

	public ActEffectData(){}

	public ActEffectData(ACT_PTC _ptc_id, byte _count, byte[] _pl_eff_count, byte[] _tw_eff_count, byte _touch_count, byte[] _touch_tw_eff_count)
	{
		ptc_id = _ptc_id;
		count = _count;
		pl_eff_count = _pl_eff_count;
		tw_eff_count = _tw_eff_count;
		touch_count = _touch_count;
		touch_tw_eff_count = _touch_tw_eff_count;
	}

	public override void	TextWrite(TextWriter tw)
	{
		// The id and every array length are stored as 16 bits. All three arrays must be non-null
		// before writing.
		tw.WriteInt16((short)ptc_id);
		tw.WriteByte(count);

		tw.WriteInt16((short)pl_eff_count.Length);
		for( int i = 0; i < pl_eff_count.Length; ++i)
		{
			tw.WriteByte(pl_eff_count[i]);
		}

		tw.WriteInt16((short)tw_eff_count.Length);
		for( int i = 0; i < tw_eff_count.Length; ++i)
		{
			tw.WriteByte(tw_eff_count[i]);
		}

		tw.WriteByte(touch_count);

		tw.WriteInt16((short)touch_tw_eff_count.Length);
		for( int i = 0; i < touch_tw_eff_count.Length; ++i)
		{
			tw.WriteByte(touch_tw_eff_count[i]);
		}

	}

	public override void	TextRead(TextReader tr)
	{
		// This local shadows the count field, which is why the field is written through
		// this.count.
		int count = 0;

		ptc_id = (ACT_PTC)tr.ReadInt16();
		this.count = tr.ReadByte();

		count = tr.ReadInt16();
		pl_eff_count = new byte[count];
		for( int i = 0; i < count; ++i)
		{
			pl_eff_count[i] = tr.ReadByte();
		}

		count = tr.ReadInt16();
		tw_eff_count = new byte[count];
		for( int i = 0; i < count; ++i)
		{
			tw_eff_count[i] = tr.ReadByte();
		}

		touch_count = tr.ReadByte();

		count = tr.ReadInt16();
		touch_tw_eff_count = new byte[count];
		for( int i = 0; i < count; ++i)
		{
			touch_tw_eff_count[i] = tr.ReadByte();
		}

	}
}

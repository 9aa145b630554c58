/*
 * Carries a mission's server id, two byte fields and an ordered list of floor-set ids. They are
 * written and read in one fixed order: Int32 server_id, one byte each for eff_no and kaisou, then
 * an Int32 count and one Int16 per floor set.
 */
using UnityEngine;
using System;

[Serializable]
public class ActMissionData : ActBinaryData {
  public int    server_id;
  public byte   eff_no;
  public byte   kaisou;

  public ACT_FLOOR_SET[]  floor_set_id;

  #region 初期化
	public ActMissionData () {
	}

  public ActMissionData ( int                 _server_id,
                          byte                _eff_no,
                          byte                _kaisou,
                          ACT_FLOOR_SET[]     _floor_set_id
                        ) {
    this.server_id     = _server_id;
    this.eff_no        = _eff_no;
    this.kaisou        = _kaisou;
    this.floor_set_id  = _floor_set_id;
  }
  #endregion

  #region テキストの入出力
  public override void TextWrite ( TextWriter tw ) {
    tw.WriteInt32( this.server_id );
    // Both fields are single bytes, so their values are limited to 0 through 255.
    tw.WriteByte( this.eff_no );
    tw.WriteByte( this.kaisou );

    // floor_set_id must be non-null here. An empty array writes only a count of 0, and TextRead
    // then produces an empty array.
    tw.WriteInt32( this.floor_set_id.Length );
    for ( int i = 0; i < this.floor_set_id.Length; i++ ) {
      tw.WriteInt16( (short)this.floor_set_id[i] );
    }
  }

  public override void TextRead ( TextReader tr ) {
    int num;
    this.server_id  = tr.ReadInt32();
    this.eff_no     = tr.ReadByte();
    this.kaisou     = tr.ReadByte();

    num = tr.ReadInt32();
    // Replaces any existing array with a new one sized from the stream's count.
    this.floor_set_id = new ACT_FLOOR_SET[num];
    for ( int i = 0; i < num; i++ ) {
      this.floor_set_id[i] = (ACT_FLOOR_SET)tr.ReadInt16();
    }
  }
  #endregion
}

/*
 * Stores an ordered list of floor ids and serializes it as an Int32 count followed by one Int16
 * per id. TextRead rebuilds the array from that count.
 */
using UnityEngine;
using System;

[Serializable]
public class ActFloorSetData : ActBinaryData {
  public ACT_FLOOR[]  floor_id;

  #region 初期化
	public ActFloorSetData () {
	}

  public ActFloorSetData ( ACT_FLOOR[] _floor_id ) {
    this.floor_id = _floor_id;
  }
  #endregion

  #region テキストの入出力
  public override void TextWrite ( TextWriter tw ) {
    tw.WriteInt32( this.floor_id.Length );
    for ( int i = 0; i < this.floor_id.Length; i++ ) {
      // Ids are narrowed to 16 bits, so values outside the short range would not round-trip.
      tw.WriteInt16( (short)this.floor_id[i] );
    }
  }

  public override void TextRead ( TextReader tr ) {
    int num;
    num = tr.ReadInt32();
    this.floor_id = new ACT_FLOOR[num];
    for ( int i = 0; i < num; i++ ) {
      this.floor_id[i] = (ACT_FLOOR)tr.ReadInt16();
    }
  }
  #endregion
}

/*
 * Holds one floor's setup and turns it into or out of a sequential stream: prefab name,
 * placements, two camera choices with offsets, door effect, BGM, goal type, heal stones and two
 * text grids. TextWrite emits each field in a fixed order, and TextRead consumes them in exactly
 * that order, so the two methods must change together. Each variable-length part starts with an
 * Int32 count. Heal stones use their own TextWrite and TextRead, so their data sits inline between
 * goal_type and the text grids.
 */
using UnityEngine;
using System;

[Serializable]
public class ActFloorData : ActBinaryData {
  public string         floor_prefab_name;
  public ACT_PLACEMENT[]placement_id;
  public ACT_CAMERA     camera;
  public ACT_CAMERA     enshutu_camera;
  public float          cam_ofs_x;
  public float          cam_ofs_y;
  public float          cam_ofs_z;
  public float          cam_ofs_ang;
  public ACT_EFFECT     door_effect;
  public ACT_ENSHUTU_CAMERA   enshutu;
  public BgmManager.BGM_INDEX bgm;
  public ACT_GOAL_TYPE  goal_type;
  public ActHealStoneData[]   heal_stone;

  public string[,] start_text;
  public string[,] end_text;

  #region 初期化
	/// <summary>
	/// Leaves every field at its default, with the arrays null, so calling TextWrite here would
	/// throw. It exists so TextRead can fill an empty object.
	/// </summary>
	public ActFloorData () {
	}

  /// <summary>
  /// Stores the caller's arrays by reference rather than copying them, so later changes to those
  /// arrays show up in this object.
  /// </summary>
  public ActFloorData ( string                    _floor_prefab_name,
                        ACT_PLACEMENT[]           _placement_id,
                        ACT_CAMERA                _camera,
                        ACT_CAMERA                _enshutu_camera,
                        float                     _cam_ofs_x,
                        float                     _cam_ofs_y,
                        float                     _cam_ofs_z,
                        float                     _cam_ofs_ang,
                        ACT_EFFECT                _door_effect,
                        ACT_ENSHUTU_CAMERA        _enshutu,
                        BgmManager.BGM_INDEX      _bgm,
                        ACT_GOAL_TYPE             _goal_type,
                        ActHealStoneData[]        _heal_stone,
                        string[,]                 _start_text,
                        string[,]                 _end_text
                      ) {

    this.floor_prefab_name   = _floor_prefab_name;
    this.placement_id       = _placement_id;
    this.camera             = _camera;
    this.enshutu_camera     = _enshutu_camera;
    this.cam_ofs_x          = _cam_ofs_x;
    this.cam_ofs_y          = _cam_ofs_y;
    this.cam_ofs_z          = _cam_ofs_z;
    this.cam_ofs_ang        = _cam_ofs_ang;
    this.door_effect        = _door_effect;
    this.enshutu            = _enshutu;
    this.bgm                = _bgm;
    this.goal_type          = _goal_type;
    this.heal_stone         = _heal_stone;

    this.start_text         = _start_text;
    this.end_text           = _end_text;
  }
  #endregion

  #region テキストの入出力
  public override void TextWrite ( TextWriter tw ) {
    tw.WriteString( this.floor_prefab_name );

    // The count prefix lets TextRead size the array. For example, two placements write Int32 2
    // followed by two Int16 values.
    tw.WriteInt32( this.placement_id.Length );
    for ( int i = 0; i < this.placement_id.Length; i++ ) {
      // Each placement is narrowed to 16 bits, so enum values must fit in a short to survive the
      // round trip.
      tw.WriteInt16( (short)this.placement_id[i] );
    }
    tw.WriteInt32( (int)this.camera );
    tw.WriteInt32( (int)this.enshutu_camera );
    tw.WriteFloat( this.cam_ofs_x );
    tw.WriteFloat( this.cam_ofs_y );
    tw.WriteFloat( this.cam_ofs_z );
    tw.WriteFloat( this.cam_ofs_ang );
    // door_effect uses 16 bits and enshutu only a signed byte (-128 to 127), while the camera, bgm
    // and goal_type fields use 32 bits. TextRead must read these same widths.
    tw.WriteInt16( (short)this.door_effect );
    tw.WriteSByte( (sbyte)this.enshutu );
    tw.WriteInt32( (int)this.bgm );
    tw.WriteInt32( (int)this.goal_type );

    tw.WriteInt32( this.heal_stone.Length );
    for ( int i = 0; i < this.heal_stone.Length; i++ ) {
      // Each stone appends its own fields here, so changing ActHealStoneData's format shifts
      // everything written after this point.
      this.heal_stone[i].TextWrite( tw );
    }

    // The dimensions are written as a fixed 4 by 3 rather than taken from the array. So start_text
    // and end_text must be at least 4x3, or the indexing throws, and any extra rows or columns are
    // dropped.
    tw.WriteInt32( 4 );
    tw.WriteInt32( 3 );
    for ( int i = 0; i < 4; i++ ) {
      for ( int j = 0; j < 3; j++ ) {
        // Cells are written row by row, matching the outer-i, inner-j order that TextRead uses.
        tw.WriteString( this.start_text[i,j] );
      }
    }
    tw.WriteInt32( 4 );
    tw.WriteInt32( 3 );
    for ( int i = 0; i < 4; i++ ) {
      for ( int j = 0; j < 3; j++ ) {
        tw.WriteString( this.end_text[i,j] );
      }
    }
  }

  /// <summary>
  /// Rebuilds every field from the stream and allocates fresh arrays sized from the stored counts.
  /// It therefore works on a default-constructed instance and replaces any earlier arrays.
  /// </summary>
  public override void TextRead ( TextReader tr ) {
    int num = 0;
    int num2 = 0;
    this.floor_prefab_name   = tr.ReadString();

    num = tr.ReadInt32();
    this.placement_id       = new ACT_PLACEMENT[num];
    for ( int i = 0; i < num; i++ ) {
      this.placement_id[i] = (ACT_PLACEMENT)tr.ReadInt16();
    }
    this.camera              = (ACT_CAMERA)tr.ReadInt32();
    this.enshutu_camera      = (ACT_CAMERA)tr.ReadInt32();
    this.cam_ofs_x           = tr.ReadFloat();
    this.cam_ofs_y           = tr.ReadFloat();
    this.cam_ofs_z           = tr.ReadFloat();
    this.cam_ofs_ang         = tr.ReadFloat();
    this.door_effect         = (ACT_EFFECT)tr.ReadInt16();
    // Reads with the same widths TextWrite used. Any mismatch would misalign every later field.
    this.enshutu             = (ACT_ENSHUTU_CAMERA)tr.ReadSByte();
    this.bgm                 = (BgmManager.BGM_INDEX)tr.ReadInt32();
    this.goal_type           = (ACT_GOAL_TYPE)tr.ReadInt32();

    num = tr.ReadInt32();
    this.heal_stone = new ActHealStoneData[num];
    for ( int i = 0; i < num; i++ ) {
      // Each entry needs a new object before its TextRead can fill it, because the freshly
      // allocated array holds only nulls.
      this.heal_stone[i] = new ActHealStoneData() ;
      this.heal_stone[i].TextRead( tr );
    }

    // The grid size comes from the stream rather than from the 4x3 constants, so data written with
    // other dimensions still loads.
    num  = tr.ReadInt32();
    num2 = tr.ReadInt32();
    this.start_text = new string[num,num2];
    for ( int i = 0; i < num; i++ ) {
      for ( int j = 0; j < num2; j++ ) {
        this.start_text[i,j] = tr.ReadString();
      }
    }

    num  = tr.ReadInt32();
    num2 = tr.ReadInt32();
    this.end_text = new string[num,num2];
    for ( int i = 0; i < num; i++ ) {
      for ( int j = 0; j < num2; j++ ) {
        this.end_text[i,j] = tr.ReadString();
      }
    }
  }
  #endregion
}

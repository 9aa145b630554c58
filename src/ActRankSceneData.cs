/*
 * Maps a rank to a scene name, a prefab name and a shadow model id. It serializes them as Int32
 * rank, two strings, then the model id.
 */
using UnityEngine;
using System;

[Serializable]
public class ActRankSceneData : ActBinaryData {
  public int    rank;
  public string scene_name;
  public string prefab_name;
  public ACT_MDL_ID shadow_mdl;


  #region 初期化
	public ActRankSceneData () {
	}

  public ActRankSceneData ( int                 _rank,
                            string              _scene_name,
                            string              _prefab_name,
                            ACT_MDL_ID          _shadow_mdl
                          ) {
    this.rank        = _rank;
    this.scene_name  = _scene_name;
    this.prefab_name = _prefab_name;
    this.shadow_mdl  = _shadow_mdl;
  }
  #endregion

  #region テキストの入出力
  public override void TextWrite ( TextWriter tw ) {
    tw.WriteInt32( this.rank );
    tw.WriteString( this.scene_name );
    tw.WriteString( this.prefab_name );
    // The id is cut to a short before being widened to Int32. TextRead's matching short cast
    // restores it only for values within the short range; for example, 70000 comes back as 4464.
    tw.WriteInt32( (short)this.shadow_mdl );
  }

  /// <summary>
  /// Reads in the same order TextWrite writes, so the two strings must stay between rank and the
  /// model id.
  /// </summary>
  public override void TextRead ( TextReader tr ) {
    this.rank        = tr.ReadInt32();
    this.scene_name  = tr.ReadString();
    this.prefab_name = tr.ReadString();
    this.shadow_mdl  = (ACT_MDL_ID)(short)tr.ReadInt32();
  }
  #endregion
}

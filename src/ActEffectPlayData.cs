using UnityEngine;

// ACTエフェクト再生のシステム的なデータ
public class ActEffPlayStock
{
	public ACT_CHARA_TYPE	chara_type;		// キャラタイプ
	public int				eff_play_id;	// エフェクト再生テーブルIndex

	public ACT_EFFECT		eff_id;			// 秒ごと前方疑似エフェクト(ファイアボールの腕が燃えているとこ等)
	public ACT_EFF_PLAY_STATE state;		// エフェクト再生状態
	/// <summary>
	/// Kept as a float so fractional frame steps accumulate, such as under slow motion.
	/// </summary>
	public float			frame;			// 再生開始からのフレーム時間（小数点もしっかり扱う）
	public int				eff_idx;		// ファンク内で再生した再生したエフェクトのIndex番号

	public int				eff_uniq;		// 再生したエフェクトのユニーク値

	public Vector3			global_pos;		// グローバル指定の位置(変更されても、再生されたエフェクトの値は引っ張ってこない）
	public int				mot_state;		// モーション状態(モーション切り替わったら、プレイ消えるようにしたい)

	public ACT_BUKI_ENC		enchant;		// エンチャント状態

	public int				ench_sc_flag;	// エンチャントスタック値

	public ACT_NODE			force_node;		// エフェクト元を他のキャラの腰に付けると戦いにならないので...
	public float			hit_rot_y;		//  吹き飛びの方向が前提になるので...
}

/// <summary>
/// Fixed-size record of 2 + 2 + 1 + 1 + 2 + 2 + 4*4 + 4 + 4*7 + 1 + 4 + 1 + 1 = 65 bytes; the
/// reader must mirror this order.
/// </summary>
[System.Serializable]
// ACTエフェクト再生データ
public class ActEffectPlayData : ActBinaryData
{
	public ACT_EFFECT 		eff_id;				// エフェクトID番号
	/// <summary>
	/// Used only when eff_id is 0, per the field's own note.
	/// </summary>
	public ACT_EFFECT 		eff_r;				// FRCsであるエフェクトID番号(eff_id が 0 の時のみ使用、エフェクトの方向が一定になる)
	public ACT_NODE			eff_node;			// エフェクトを置くノード
	public ACT_NODE_TYPE	eff_node_type;		// ノードのポジション | 上か下か
	public short 			eff_start_frame;	// エフェクト再生開始タイミング
	public short 			eff_end_frame;		// エフェクト再生終了タイミング
	public float 			off_x;				// ローカルX座標オフセット
	public float 			off_y;				// ローカルY座標オフセット
	public float 			off_z;				// ローカルZ座標オフセット
	public float 			global_z;			// グローバルZ座標オフセット
	public ACT_EFF_ROT_TYPE	rot_type;			// 向きのタイプ
	public float 			rx;					// X回転
	public float 			ry;					// Y回転
	public float 			rz;					// Z回転
	public float 			sx;					// X拡大率
	public float 			sy;					// Y拡大率
	public float 			sz;					// Z拡大率
	public float 			speed;				// 秒間に何フレーム進むか(ゲーム開始時から何フレームか)
	public ACT_EFF_FORCE_TYPE		force;			// 強制停止するか
	public float			fade;				// 透明度（遅延開始後、何秒間半透明になるか）

	/// <summary>
	/// Stored as a byte flag: 0 applies the character scale, 1 does not.
	/// </summary>
	public byte 			no_chara_scale;		// キャラのスケールを適用しない 0：する、1：しない
	/// <summary>
	/// Stored as a byte flag: 0 follows slow motion, 1 ignores it.
	/// </summary>
	public byte				slow_off;			// スローの影響を受けない	0：受ける、1：受けない

	public ActEffectPlayData() { }
	// 値を指定
	public ActEffectPlayData(ACT_EFFECT _eff_id, ACT_EFFECT _eff_r, ACT_NODE _eff_node, ACT_NODE_TYPE _eff_node_type, short _eff_start_frame, short _eff_end_frame,
		float _off_x, float _off_y, float _off_z, float _global_z, ACT_EFF_ROT_TYPE _rot_type, float _rx, float _ry, float _rz ,float _sx ,float _sy, float _sz,
		float _speed, ACT_EFF_FORCE_TYPE _force, float _fade, byte _no_chara_scale,  byte _slow_off)
	{
		eff_id = _eff_id;
		eff_r = _eff_r;
		eff_node = _eff_node;
		eff_node_type = _eff_node_type;
		eff_start_frame = _eff_start_frame;
		eff_end_frame = _eff_end_frame;
		off_x = _off_x;
		off_y = _off_y;
		off_z = _off_z;
		global_z = _global_z;
		rot_type = _rot_type;
		rx = _rx;
		ry = _ry;
		rz = _rz;
		sx = _sx;
		sy = _sy;
		sz = _sz;
		speed = _speed;
		force = _force;
		fade = _fade;
		no_chara_scale = _no_chara_scale;
		slow_off = _slow_off;
	}
	
	// テキストデータの書き出し
	public override void TextWrite(TextWriter tw)
	{
		tw.WriteInt16((short)eff_id);								// sizeof( short );
		tw.WriteInt16((short)eff_r);								// sizeof( short );
		tw.WriteSByte((sbyte)eff_node);								// sizeof( sbyte );
		tw.WriteSByte((sbyte)eff_node_type);						// sizeof( sbyte );
		tw.WriteInt16(eff_start_frame);								// sizeof( short );
		tw.WriteInt16(eff_end_frame);								// sizeof( short );
		tw.WriteFloat(off_x);										// sizeof(float);
		tw.WriteFloat(off_y);										// sizeof(float);
		tw.WriteFloat(off_z);										// sizeof(float);
		tw.WriteFloat(global_z);									// sizeof(float);
		// rot_type takes four bytes although the node enums beside it take one.
		tw.WriteInt32((int)rot_type);								// sizeof( int );
		tw.WriteFloat(rx);											// sizeof(float);
		tw.WriteFloat(ry);											// sizeof(float);
		tw.WriteFloat(rz);											// sizeof(float);
		tw.WriteFloat(sx);											// sizeof(float);
		tw.WriteFloat(sy);											// sizeof(float);
		tw.WriteFloat(sz);											// sizeof(float);
		tw.WriteFloat(speed);										// sizeof(float);
		// force is written as an unsigned byte, so enum values must fit in 0..255.
		tw.WriteByte((byte)force);									// sizeof( byte );
		tw.WriteFloat(fade);										// sizeof(float);
		tw.WriteByte(no_chara_scale);								// sizeof( byte );
		tw.WriteByte(slow_off);										// sizeof( byte );
	}
	
	// テキストデータの読み込み
	public override void TextRead(TextReader tr)
	{
		eff_id = (ACT_EFFECT)tr.ReadInt16();						// sizeof( short );
		eff_r = (ACT_EFFECT)tr.ReadInt16();							// sizeof( short );
		eff_node = (ACT_NODE)tr.ReadSByte();						// sizeof( sbyte );
		eff_node_type = (ACT_NODE_TYPE)tr.ReadSByte();				// sizeof( sbyte );
		eff_start_frame = tr.ReadInt16();							// sizeof( short );
		eff_end_frame = tr.ReadInt16();								// sizeof( short );
		off_x = tr.ReadFloat();										// sizeof(float);
		off_y = tr.ReadFloat();										// sizeof(float);
		off_z = tr.ReadFloat();										// sizeof(float);
		global_z = tr.ReadFloat();									// sizeof(float);
		rot_type = (ACT_EFF_ROT_TYPE)tr.ReadInt32();				// sizeof( int );
		rx = tr.ReadFloat();										// sizeof(float);
		ry = tr.ReadFloat();										// sizeof(float);
		rz = tr.ReadFloat();										// sizeof(float);
		sx = tr.ReadFloat();										// sizeof(float);
		sy = tr.ReadFloat();										// sizeof(float);
		sz = tr.ReadFloat();										// sizeof(float);
		speed = tr.ReadFloat();										// sizeof(float);
		// Read with ReadByte to match the unsigned write above.
		force = (ACT_EFF_FORCE_TYPE)tr.ReadByte();					// sizeof( byte );
		fade = tr.ReadFloat();										// sizeof(float);
		no_chara_scale = tr.ReadByte();								// sizeof( byte );
		slow_off = tr.ReadByte();									// sizeof( byte );
	}
}

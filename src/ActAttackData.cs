using UnityEngine;

/// <summary>
/// Mixed layout: scalars are fixed-width, while the five arrays each carry a four-byte count before
/// their short elements.
/// </summary>
[System.Serializable]
// ACT攻撃基本データ
public class ActAttackData : ActBinaryData
{
	public short 		sp;				// 必要SP
	public sbyte 		hit_count;		// 攻撃ヒット数
	public sbyte 		hit_gap;		// ヒットに必要なフレーム間隔
	public ACT_IKARI_TGT	ikari_tgt;		// 攻撃が当っていない時の怒り量
	public short		ikari;			// 怒り量
	public ACT_GUARD_MUKOU guard_mukou;	// ガード無効
	public short[]		hit;			// ヒットモーション番号
	public short[]		fly;			// 吹き飛びモーション番号
	public short[]		eff_play;		// ヒットプレイ番号
	/// <summary>
	/// hit_se is held as an int but stored as a short, so values outside -32768..32767 do not
	/// survive a write and read.
	/// </summary>
	public int			hit_se;			// ヒット時のSE
	/// <summary>
	/// se_id elements are likewise narrowed to short on write and widened back on read.
	/// </summary>
	public int[]		se_id;			// 再生SEID
	/// <summary>
	/// se_id and se_frame are written with separate counts, so nothing here enforces that each
	/// sound has a frame.
	/// </summary>
	public short[]		se_frame;		// 再生SEフレーム時間
	public float		camera_add_dist;// カメラ距離変更
	public float		camera_add_ang;	// カメラ角度変更
	public float		camera_add_time;// カメラ角度変更時間
	public ACT_ADD_CAMERA camera_add;	// カメラ付加効果移行
	public sbyte		camera_add_wait;// カメラ付加効果待ち時間
	public ACT_ADD_CAMERA camera_hit_add;	// カメラヒット付加効果移行
	public sbyte		camera_hit_add_wait;// カメラヒット付加効果待ち時間

	public ActAttackData() { }
	// 値を指定
	public ActAttackData(short _sp, sbyte _hit_count, sbyte _hit_gap, ACT_IKARI_TGT _ikari_tgt, short _ikari, ACT_GUARD_MUKOU _guard_mukou, short[] _hit, short[] _fly, short[] _eff_play,
		int _hit_se, int[] _se_id, short[] _se_frame, float _camera_add_dist, float _camera_add_ang, float _camera_add_time, ACT_ADD_CAMERA _camera_add, sbyte _camera_add_wait,
		ACT_ADD_CAMERA _camera_hit_add, sbyte _camera_hit_add_wait)
	{
		sp = _sp;
		hit_count = _hit_count;
		hit_gap = _hit_gap;
		ikari_tgt = _ikari_tgt;
		ikari = _ikari;
		guard_mukou = _guard_mukou;
        hit = _hit;
		fly = _fly;
		eff_play = _eff_play;
		hit_se = _hit_se;
		se_id = _se_id;
		se_frame = _se_frame;
		camera_add_dist = _camera_add_dist;
		camera_add_ang = _camera_add_ang;
		camera_add_time = _camera_add_time;
		camera_add = _camera_add;
		camera_add_wait = _camera_add_wait;
		camera_hit_add = _camera_hit_add;
		camera_hit_add_wait = _camera_hit_add_wait;
	}
	
	// テキストデータの書き出し
	public override void TextWrite(TextWriter tw)
	{
		tw.WriteInt16(sp);											// sizeof( short );
		tw.WriteSByte(hit_count);									// sizeof( byte );
		tw.WriteSByte(hit_gap);										// sizeof( byte );
		tw.WriteSByte((sbyte)ikari_tgt);							// sizeof( byte );
		tw.WriteInt16(ikari);										// sizeof( short );
		tw.WriteSByte((sbyte)guard_mukou);							// sizeof( byte );

		// A null array throws here; empty arrays write just their count of zero.
		tw.WriteInt32(hit.Length);									// sizeof( int );
		for (int i = 0; i < hit.Length; i++) {
			tw.WriteInt16(hit[i]);									// sizeof( short );
		}
		tw.WriteInt32(fly.Length);									// sizeof( int );
		for (int i = 0; i < fly.Length; i++) {
			tw.WriteInt16(fly[i]);									// sizeof( short );
		}
		tw.WriteInt32(eff_play.Length);								// sizeof( int );
		for (int i = 0; i < eff_play.Length; i++) {
			tw.WriteInt16(eff_play[i]);								// sizeof( short );
		}
		// Sound id is narrowed here and read back with ReadInt16, so the two sides stay symmetric
		// at two bytes.
		tw.WriteInt16((short)hit_se);								// sizeof( short );
		tw.WriteInt32(se_id.Length);								// sizeof( int );
		for (int i = 0; i < se_id.Length; i++) {
			tw.WriteInt16((short)se_id[i]);							// sizeof( short );
		}
		tw.WriteInt32(se_frame.Length);								// sizeof( int );
		for (int i = 0; i < se_frame.Length; i++) {
			tw.WriteInt16(se_frame[i]);								// sizeof( short );
		}
		tw.WriteFloat(camera_add_dist);								// sizeof(float);
		tw.WriteFloat(camera_add_ang);								// sizeof(float);
		tw.WriteFloat(camera_add_time);								// sizeof(float);
		// camera_add is written as an int; its values are read back by the same four-byte cast.
		tw.WriteInt32((int)camera_add);								// sizeof( uint );
		tw.WriteSByte(camera_add_wait);								// sizeof( byte );
		tw.WriteInt32((int)camera_hit_add);							// sizeof( uint );
		tw.WriteSByte(camera_hit_add_wait);							// sizeof( byte );
	}
	
	// テキストデータの読み込み
	public override void TextRead(TextReader tr)
	{
		int len = 0;

		sp = tr.ReadInt16();										// sizeof( short );
		hit_count = tr.ReadSByte();									// sizeof( byte );
		hit_gap = tr.ReadSByte();									// sizeof( byte );
		ikari_tgt = (ACT_IKARI_TGT)tr.ReadSByte();					// sizeof( byte );
		ikari = tr.ReadInt16();										// sizeof( short );
		guard_mukou = (ACT_GUARD_MUKOU)tr.ReadSByte();				// sizeof( byte );

		// A negative count from a damaged stream makes the allocation throw.
		len = tr.ReadInt32();										// sizeof( int );
		hit = new short[len];
		for (int i = 0; i < len; i++) {
			hit[i] = tr.ReadInt16();								// sizeof( short );
		}
		len = tr.ReadInt32();										// sizeof( int );
		fly = new short[len];
		for (int i = 0; i < len; i++) {
			fly[i] = tr.ReadInt16();								// sizeof( short );
		}
		len = tr.ReadInt32();										// sizeof( int );
		eff_play = new short[len];
		for (int i = 0; i < len; i++) {
			eff_play[i] = tr.ReadInt16();							// sizeof( short );
		}
		hit_se = tr.ReadInt16();									// sizeof( short );
		len = tr.ReadInt32();										// sizeof( int );
		se_id = new int[len];
		for (int i = 0; i < len; i++) {
			se_id[i] = tr.ReadInt16();								// sizeof( short );
		}
		len = tr.ReadInt32();										// sizeof( int );
		se_frame = new short[len];
		for (int i = 0; i < len; i++) {
			se_frame[i] = tr.ReadInt16();							// sizeof( short );
		}
		camera_add_dist = tr.ReadFloat();							// sizeof(float);
		camera_add_ang = tr.ReadFloat();							// sizeof(float);
		camera_add_time = tr.ReadFloat();							// sizeof(float);
		camera_add = (ACT_ADD_CAMERA)tr.ReadInt32();				// sizeof( uint );
		camera_add_wait = tr.ReadSByte();							// sizeof( byte );
		camera_hit_add = (ACT_ADD_CAMERA)tr.ReadInt32();			// sizeof( uint );
		camera_hit_add_wait = tr.ReadSByte();						// sizeof( byte );
	}
}

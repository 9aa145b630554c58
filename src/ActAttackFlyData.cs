/*
 * Holds one serializable table row describing a flying attack's model, effect, motion, homing, hit
 * and sound settings, and converts it to and from a sequential stream. The full constructor only
 * copies its arguments into fields. TextWrite and TextRead walk the fields in one fixed order with
 * fixed widths, so each value is found only by its position. Adding, removing, reordering or
 * retyping a field means changing both methods the same way, or every later value is misread.
 */
using System.IO;
using System;

using UnityEngine;

/// <summary>
/// 攻撃エフェクトテーブルデータ
/// </summary>
[Serializable]
public class ActAttackFlyData : ActBinaryData {
	// エフェクトID
	public ACT_MDL_ID mdl;
	public ACT_EFFECT eff_id;
	public ACT_EFFECT eff_r;			// 連動エフェクトID
	public ACT_NODE eff_node;			// エフェクト生成位置
	public ACT_NODE_TYPE eff_node_type;		// エフェクト生成位置タイプ
	public float eff_fade;				// フェードアウト開始タイミングに掛かる時間(1.0f = LIFE)
	public float eff_speed;				// エフェクトスピード

	public float global_z;				// Plane全体回転(Z)

	public ACT_EFF_ROT_TYPE rot_type;		// 回転方向タイプ
	public float rx, ry, rz;
	public float mx, my, mz;			// 移動速度
		
	public float px,py,pz;				// 位置オフセット

	public ACT_FLY_TYPE fly_type;			// フライ飛行タイプ
	public float tate, yoko, takasa;

	public float ax, ay, az;			// swing系の加速度
	public float add_ang;				// 追加角度

	public float tx,ty,tz;				// tgt xyz

	public float mdl_sx,mdl_sy,mdl_sz;		// モデルスケール
	public float eff_sx,eff_sy,eff_sz;		// エフェクトスケール

	/// <summary>
	/// Signed 16 bits, so only -32768 to 32767 can be stored or streamed.
	/// </summary>
	public Int16 life;					// LIFEフレーム数(1/10)
	public Int16 wait;					// 移動開始待ち時間
	public ACT_NODE wait_node;		// 待ち時間カウント開始位置
	public ACT_NODE_TYPE node_type;	// 位置タイプ
	public Int16 wait_draw_off;			// Draw時当たり判定が一瞬なくなる時間(生成時に目視するため?)

	public sbyte hit_count;					// 同じ対象に attack_active_interval 回必ずヒットする
	public sbyte no_kabe_coli;				// 1：壁に接触しても消えない

	public Int16 bom_at_id;					// 球体のサイズ
	public ACT_BOM_TYPE bom_type;			// 爆発種類

	/// <summary>
	/// One unsigned byte, so the range is 0 to 255.
	/// </summary>
	public byte ho_frame;					// ホーミング 0: off 1以上: 関連フレーム 1以下:毎フレーム
	public float ho_kaku;
	public byte ho_wait;					// ホーミング開始タイミング(ターゲットに対しての発射から何フレーム後に発生するか)
	public float ho_gensui;					// ホーミングが発生するときに現在の向きがどれだけ影響するか


	public byte ho_frame_y;					// ホーミング 0: off 1以上: 関連フレーム 1以下:毎フレーム
	public float ho_kaku_y;
	public byte ho_wait_y;					// ホーミング開始タイミング(ターゲットに対しての発射から何フレーム後に発生するか)

	public byte coli;
	/// <summary>
	/// Held as int but written and read as 16 bits, so only -32768 to 32767 survive a round trip;
	/// 40000 comes back as -25536.
	/// </summary>
	public int bom_se;						// 爆発時のSE
	/// <summary>
	/// Each entry is streamed as 16 bits and widened back to int on reading, after a one-byte
	/// count.
	/// </summary>
	public int[] se_id;
	/// <summary>
	/// Streamed as a one-byte count followed by one byte per entry; its count is independent of
	/// se_id's.
	/// </summary>
	public byte[] se_frame;


	/// <summary>
	/// Leaves se_id and se_frame null, so TextWrite on such an instance throws until TextRead or
	/// direct assignment fills them.
	/// </summary>
	public ActAttackFlyData() {}
	/// <summary>
	/// Copies every argument without checks; the two arrays are stored by reference, so later
	/// changes made by the caller show up in this object.
	/// </summary>
	public ActAttackFlyData(
		ACT_MDL_ID _mdl,ACT_EFFECT _eff_id,ACT_EFFECT _eff_r,
		ACT_NODE _eff_node,ACT_NODE_TYPE _eff_node_type,
		float _eff_fade,float _eff_speed,float _global_z,
		ACT_EFF_ROT_TYPE _rot_type,
		float _rx,float _ry,float _rz,float _mx,float _my,float _mz,
		float _px,float _py,float _pz,
		ACT_FLY_TYPE _fly_type,
		float _tate,float _yoko,float _takasa,
		float _ax,float _ay,float _az,float _add_ang,
		float _tx,float _ty,float _tz,
		float _mdl_sx,float _mdl_sy,float _mdl_sz,float _eff_sx,float _eff_sy,float _eff_sz,
		Int16 _life,Int16 _wait,ACT_NODE _wait_node,ACT_NODE_TYPE _node_type,Int16 _wait_draw_off,
		sbyte _hit_count,sbyte _no_kabe_coli,Int16 _bom_at_id,ACT_BOM_TYPE _bom_type,
		byte _ho_frame,float _ho_kaku,byte _ho_wait,float _ho_gensui,
		byte _ho_frame_y,float _ho_kaku_y,byte _ho_wait_y,
		byte _coli,
		int _bom_se,
		int[] _se_id,byte[] _se_frame) {

		mdl = _mdl;
		eff_id = _eff_id;
		eff_r = _eff_r;
		eff_node = _eff_node;
		eff_node_type = _eff_node_type;

		eff_fade = _eff_fade;
		eff_speed = _eff_speed;

		global_z = _global_z;
		rot_type = _rot_type;
		
		rx = _rx; ry = _ry; rz = _rz;
		mx = _mx; my = _my; mz = _mz;

		px = _px; py = _py; pz = _pz;

		fly_type = _fly_type;
		tate = _tate; yoko = _yoko; takasa = _takasa;

		ax = _ax; ay = _ay; az = _az;
		add_ang = _add_ang;

		tx = _tx; ty = _ty; tz = _tz;

		mdl_sx = _mdl_sx;
		mdl_sy = _mdl_sy;
		mdl_sz = _mdl_sz;
		eff_sx = _eff_sx;
		eff_sy = _eff_sy;
		eff_sz = _eff_sz;

		life = _life;
		wait = _wait;
		wait_node = _wait_node;
		node_type = _node_type;
		wait_draw_off = _wait_draw_off;

		hit_count = _hit_count;
		no_kabe_coli = _no_kabe_coli;
		bom_at_id = _bom_at_id;
		bom_type = _bom_type;

		ho_frame = _ho_frame;
		ho_kaku = _ho_kaku;
		ho_wait = _ho_wait;
		ho_gensui = _ho_gensui;

		ho_frame_y = _ho_frame_y;
		ho_kaku_y = _ho_kaku_y;
		ho_wait_y = _ho_wait_y;

		coli = _coli;

		bom_se = _bom_se;

		se_id = _se_id;
		se_frame = _se_frame;
	}

	/// <summary>
	/// Emits the fields in declaration order and narrows each enum to the width TextRead expects:
	/// model and effect IDs as 16 bits, node, node type and fly type as signed bytes, and rotation
	/// and bomb types as 32 bits. An enum value wider than its slot is truncated, so (short)70000
	/// writes 4464.
	/// </summary>
	public override void TextWrite(TextWriter tw) {
		tw.WriteInt16((short)mdl);
		tw.WriteInt16((short)eff_id);
		tw.WriteInt16((short)eff_r);
		tw.WriteSByte((sbyte)eff_node);
		tw.WriteSByte((sbyte)eff_node_type);
		tw.WriteFloat(eff_fade);
		tw.WriteFloat(eff_speed);
		tw.WriteFloat(global_z);
		tw.WriteInt32((int)rot_type);
		tw.WriteFloat(rx); tw.WriteFloat(ry); tw.WriteFloat(rz);
		tw.WriteFloat(mx); tw.WriteFloat(my); tw.WriteFloat(mz);
		tw.WriteFloat(px); tw.WriteFloat(py); tw.WriteFloat(pz);
		tw.WriteSByte((sbyte)fly_type);
		tw.WriteFloat(tate); tw.WriteFloat(yoko); tw.WriteFloat(takasa);
		tw.WriteFloat(ax); tw.WriteFloat(ay); tw.WriteFloat(az);
		tw.WriteFloat(add_ang);
		tw.WriteFloat(tx); tw.WriteFloat(ty); tw.WriteFloat(tz);
		tw.WriteFloat(mdl_sx);
		tw.WriteFloat(mdl_sy);
		tw.WriteFloat(mdl_sz);
		tw.WriteFloat(eff_sx);
		tw.WriteFloat(eff_sy);
		tw.WriteFloat(eff_sz);
		tw.WriteInt16(life);					// LIFEフレーム数(1/10)
		tw.WriteInt16(wait);					// 移動開始待ち時間
		tw.WriteSByte((sbyte)wait_node);		// 待ち時間カウント開始位置
		tw.WriteSByte((sbyte)node_type);	// 位置タイプ
		tw.WriteInt16(wait_draw_off);			// Draw時当たり判定が一瞬なくなる時間(生成時に目視するため?)
		tw.WriteSByte(hit_count);					// 同じ対象に attack_active_interval 回必ずヒットする
		tw.WriteSByte(no_kabe_coli);				// 1：壁に接触しても消えない
		tw.WriteInt16(bom_at_id);					// 球体のサイズ
		tw.WriteInt32((int)bom_type);			// 爆発種類
		tw.WriteByte(ho_frame);				// ホーミング 0: off 1以上: 関連フレーム 1以下:毎フレーム
		tw.WriteFloat(ho_kaku);
		tw.WriteByte(ho_wait);				// ホーミング開始タイミング(ターゲットに対しての発射から何フレーム後に発生するか)
		tw.WriteFloat(ho_gensui);					// ホーミングが発生するときに現在の向きがどれだけ影響するか
		tw.WriteByte(ho_frame_y);				// ホーミング 0: off 1以上: 関連フレーム 1以下:毎フレーム
		tw.WriteFloat(ho_kaku_y);
		tw.WriteByte(ho_wait_y);				// ホーミング開始タイミング(ターゲットに対しての発射から何フレーム後に発生するか)
		tw.WriteByte(coli);
		tw.WriteInt16((short)bom_se);					// 爆発時のSE

		// Each array is written as a one-byte count and then its elements, so each array must hold
		// at most 255 entries for TextRead to land on the right bytes; a 256-entry array would
		// write a count of 0.
		tw.WriteByte((byte)se_id.Length);
		for (int i=0; i<se_id.Length;++i) {
			tw.WriteInt16((short)se_id[i]);
		}
		tw.WriteByte((byte)se_frame.Length);
		for (int i=0; i < se_frame.Length;++i) {
			tw.WriteByte(se_frame[i]);
		}
	}

	/// <summary>
	/// Reads in exactly TextWrite's order and widths and casts integers back to enums without range
	/// checks, so an unknown code becomes an unnamed enum value rather than an error. Both arrays
	/// are replaced with new ones sized from the stream.
	/// </summary>
	public override void TextRead(TextReader tr) {
		// Reused for both array counts; each count is one unsigned byte, so it ranges from 0 to
		// 255.
		int count = 0;
		mdl = (ACT_MDL_ID)tr.ReadInt16();
		eff_id = (ACT_EFFECT)tr.ReadInt16();
		eff_r = (ACT_EFFECT)tr.ReadInt16();
		eff_node = (ACT_NODE)tr.ReadSByte();
		eff_node_type = (ACT_NODE_TYPE)tr.ReadSByte();
		eff_fade = tr.ReadFloat();
		eff_speed = tr.ReadFloat();
		global_z = tr.ReadFloat();

		rot_type = (ACT_EFF_ROT_TYPE)tr.ReadInt32();
		
		rx = tr.ReadFloat();
		ry = tr.ReadFloat();
		rz = tr.ReadFloat();
		
		mx = tr.ReadFloat();
		my = tr.ReadFloat();
		mz = tr.ReadFloat();
		
		px = tr.ReadFloat();
		py = tr.ReadFloat();
		pz = tr.ReadFloat();
		
		fly_type = (ACT_FLY_TYPE)tr.ReadSByte();
		
		tate = tr.ReadFloat();
		yoko = tr.ReadFloat();
		takasa = tr.ReadFloat();
		
		ax = tr.ReadFloat();
		ay = tr.ReadFloat();
		az = tr.ReadFloat();
		
		add_ang = tr.ReadFloat();

		tx = tr.ReadFloat();
		ty = tr.ReadFloat();
		tz = tr.ReadFloat();

		
		mdl_sx = tr.ReadFloat();
		mdl_sy = tr.ReadFloat();
		mdl_sz = tr.ReadFloat();
		eff_sx = tr.ReadFloat();
		eff_sy = tr.ReadFloat();
		eff_sz = tr.ReadFloat();

		life = tr.ReadInt16();					// LIFEフレーム数(1/10)
		wait = tr.ReadInt16();					// 移動開始待ち時間
		wait_node = (ACT_NODE)tr.ReadSByte();		// 待ち時間カウント開始位置
		node_type = (ACT_NODE_TYPE)tr.ReadSByte();	// 位置タイプ
		wait_draw_off = tr.ReadInt16();			// Draw時当たり判定が一瞬なくなる時間(生成時に目視するため?)
		hit_count = tr.ReadSByte();					// 同じ対象に attack_active_interval 回必ずヒットする
		no_kabe_coli = tr.ReadSByte();				// 1：壁に接触しても消えない
		bom_at_id = tr.ReadInt16();					// 球体のサイズ
		bom_type = (ACT_BOM_TYPE)tr.ReadInt32();			// 爆発種類

		ho_frame = tr.ReadByte();				// ホーミング 0: off 1以上: 関連フレーム 1以下:毎フレーム
		ho_kaku = tr.ReadFloat();
		ho_wait = tr.ReadByte();				// ホーミング開始タイミング(ターゲットに対しての発射から何フレーム後に発生するか)
		ho_gensui = tr.ReadFloat();					// ホーミングが発生するときに現在の向きがどれだけ影響するか

		ho_frame_y = tr.ReadByte();				// ホーミング 0: off 1以上: 関連フレーム 1以下:毎フレーム
		ho_kaku_y = tr.ReadFloat();
		ho_wait_y = tr.ReadByte();				// ホーミング開始タイミング(ターゲットに対しての発射から何フレーム後に発生するか)

		coli =  tr.ReadByte();
		// The 16-bit value is sign-extended into the int field, so values written from outside the
		// 16-bit range do not come back unchanged.
		bom_se = tr.ReadInt16();					// 爆発時のSE

		// A count of 0 gives an empty array, not null, so a later TextWrite still works; a count
		// of 2 followed by 5 and 9 gives se_id {5, 9}.
		count = tr.ReadByte();
		se_id = new int[count];
		for (int i=0; i<count;++i) {
			se_id[i] = tr.ReadInt16();
		}
		
		count = tr.ReadByte();
		se_frame = new byte[count];
		for (int i=0; i < count;++i) {
			se_frame[i] = tr.ReadByte();
		}
	}
	
	
}

using UnityEngine;

/// <summary>
/// Fixed-layout record with no counts: every field is always written, and reader and writer must
/// keep the same order and widths.
/// </summary>
[System.Serializable]
// ACT攻撃当たり基本データ
public class ActAttackHitData : ActBinaryData
{
	public ACT_HIT_TGT 		hit_target;			// ヒット対象
	public float 			front_damage;		// ダメージ量(前)
	public float 			back_damage;		// ダメージ量(後)
	public ACT_AT_DAMAGE_TYPE	at_damage_type;		// 攻撃ダメージの補正種類
	/// <summary>
	/// damage_hit, attri and hit_target are cast to sbyte on write, so their enum values must fit
	/// in -128..127.
	/// </summary>
	public ACT_DAMAGE_HIT		damage_hit;			// 大きなダメージを受けた時のふっとばし強制、ボス状態
	public ACT_STATUS_CHANGE	status_change;		// ステータス変化(攻撃力減、被ダメージ増加等)
	public ACT_ATTRIBUTE		attri;				// 属性( "ACT_ATTRIBUTE" で定義)
	public short				attri_val;			// 属性値
	/// <summary>
	/// status1 and status2 take four bytes each while their values take two, so each pair uses 6
	/// bytes in the stream.
	/// </summary>
	public ACT_ST_PARAM				status1;			// ステータス変動パラメータ１
	public short				status_val1;		// ステータス変動の値１
	public ACT_ST_PARAM				status2;			// ステータス変動パラメータ２
	public short				status_val2;		// ステータス変動の値２
	public sbyte				no_kawarimi;		// 身代わりに埋もれない
	public ACT_HUKI_MUKI_TYPE	huki_rot_type;		// 吹き飛ばし角度設定
	public float				tate;				// 吹き飛ばし 角度補正	中心から前後の範囲
	public float				yoko;				// 吹き飛ばし 角度補正	中心から左右の範囲
	public float				takasa;				// 吹き飛ばし 角度補正	上下の範囲
	public short				damage_f;			// 前方向の固定吹き飛ばし度
	public short				damage_b;			// 後方向の固定吹き飛ばし度
	public short				damage_eff;			// 空中制御強制エフェクトID番号
	public ACT_NODE					node;				// 攻撃位置の設定するノードポイント
	/// <summary>
	/// start_f and end_f are signed 16-bit offsets, limited to -32768..32767 frames.
	/// </summary>
	public short				start_f;			// 矩形・円形当たり開始オフセットフレーム
	public short				end_f;				// 矩形・円形当たり終了オフセットフレーム
	public ACT_ATTACK_COLI_TYPE	katati;				// 攻撃当たり形状
	public float 				radius;				// 攻撃当たり半径
	public float 				width;				// 攻撃矩形当たり幅
	public float 				height;				// 攻撃矩形当たり高さ
	public float 				y_min;				// 攻撃矩形上端
	public float 				y_max;				// 攻撃矩形下端
	public float 				off_x;				// 攻撃矩形当たりX座標オフセット
	public float 				off_y;				// 攻撃矩形当たりY座標オフセット
	public float 				off_z;				// 攻撃矩形当たりZ座標オフセット
	public sbyte				mot_stop;			// モーション停止再生
	public ACT_CAMERA_SHAKE		shake;				// カメラ震え
	public float				oidasi;				// 敵架空オフセット

	public ActAttackHitData() { }
	// 値を指定
	public ActAttackHitData(ACT_HIT_TGT _hit_target, float _front_damage, float _back_damage, ACT_AT_DAMAGE_TYPE _at_damage_type, ACT_DAMAGE_HIT _damage_hit,
							ACT_STATUS_CHANGE _status_change, ACT_ATTRIBUTE _attri, short _attri_val, ACT_ST_PARAM _status1, short _status_val1, ACT_ST_PARAM _status2, short _status_val2, 
							sbyte _no_kawarimi, ACT_HUKI_MUKI_TYPE _huki_rot_type, float _tate, float _yoko, float _takasa, short _damage_f, short _damage_b, short _damage_eff,
							ACT_NODE _node, short _start_f, short _end_f, ACT_ATTACK_COLI_TYPE _katati, float _radius, float _width, float _height, float _y_min, float _y_max, float _off_x, float _off_y, float _off_z, 
							sbyte _mot_stop, ACT_CAMERA_SHAKE _shake, float _oidasi)
	{
		hit_target = _hit_target;
		front_damage = _front_damage;
		back_damage = _back_damage;
		at_damage_type = _at_damage_type;
		damage_hit = _damage_hit;
		status_change = _status_change;
		attri = _attri;
		attri_val = _attri_val;
		status1 = _status1;
		status_val1 = _status_val1;
		status2 = _status2;
		status_val2 = _status_val2;
		no_kawarimi = _no_kawarimi;
		huki_rot_type = _huki_rot_type;
		tate = _tate;
		yoko = _yoko;
		takasa = _takasa;
		damage_f = _damage_f;
		damage_b = _damage_b;
		damage_eff = _damage_eff;
		node = _node;
		start_f = _start_f;
		end_f = _end_f;
		katati = _katati;
		radius = _radius;
		width = _width;
		height = _height;
		y_min = _y_min;
		y_max = _y_max;
		off_x = _off_x;
		off_y = _off_y;
		off_z = _off_z;
		mot_stop = _mot_stop;
		shake = _shake;
		oidasi = _oidasi;
	}
	
	// テキストデータの書き出し
	public override void TextWrite(TextWriter tw)
	{
		// データを記載
		tw.WriteSByte((sbyte)hit_target);						// sizeof( sbyte );
		tw.WriteFloat( front_damage );							// sizeof(float);
		tw.WriteFloat( back_damage );							// sizeof(float);
		tw.WriteSByte((sbyte)at_damage_type);					// sizeof( sbyte );
		tw.WriteSByte((sbyte)damage_hit);						// sizeof( sbyte );

		tw.WriteInt16((short)status_change);					// sizeof( short );
		tw.WriteSByte((sbyte)attri);							// sizeof( sbyte );
		tw.WriteInt16(attri_val);								// sizeof( short );
		tw.WriteInt32((int)status1);							// sizeof( int );
		tw.WriteInt16(status_val1);								// sizeof( short );

		tw.WriteInt32((int)status2);							// sizeof( int );
		tw.WriteInt16(status_val2);								// sizeof( short );
		tw.WriteSByte(no_kawarimi);								// sizeof( sbyte );
		tw.WriteSByte((sbyte)huki_rot_type);					// sizeof( sbyte );
		tw.WriteFloat(tate);									// sizeof(float);
		tw.WriteFloat(yoko);									// sizeof(float);
		tw.WriteFloat(takasa);									// sizeof(float);

		tw.WriteInt16(damage_f);								// sizeof( short );
		tw.WriteInt16(damage_b);								// sizeof( short );
		tw.WriteInt16(damage_eff);								// sizeof( short );
		tw.WriteSByte((sbyte)node);								// sizeof( sbyte );
		tw.WriteInt16(start_f);									// sizeof( short );
		tw.WriteInt16(end_f);									// sizeof( short );
		tw.WriteSByte((sbyte)katati);							// sizeof( sbyte );
															
		tw.WriteFloat(radius);									// sizeof(float);
		tw.WriteFloat(width);									// sizeof(float);
		tw.WriteFloat(height);									// sizeof(float);
		tw.WriteFloat(y_min);									// sizeof(float);
		tw.WriteFloat(y_max);									// sizeof(float);
		tw.WriteFloat(off_x);									// sizeof(float);
		tw.WriteFloat(off_y);									// sizeof(float);
		tw.WriteFloat(off_z);									// sizeof(float);
		tw.WriteSByte(mot_stop);								// sizeof( sbyte );

		// shake is written as a full int even though most enums here use a byte, so its values may
		// exceed the sbyte range.
		tw.WriteInt32((int)shake);								// sizeof( int );
		tw.WriteFloat(oidasi);									// sizeof(float);
	}
	
	// テキストデータの読み込み
	public override void TextRead(TextReader tr)
	{
		// Each cast from the read width relies on the matching write having used that same width;
		// changing one side alone shifts every later field.
		hit_target = (ACT_HIT_TGT)tr.ReadSByte();				// sizeof( sbyte );
		front_damage = tr.ReadFloat();							// sizeof(float);
		back_damage = tr.ReadFloat();							// sizeof(float);
		at_damage_type = (ACT_AT_DAMAGE_TYPE)tr.ReadSByte();	// sizeof( sbyte );
		damage_hit = (ACT_DAMAGE_HIT)tr.ReadSByte();			// sizeof( sbyte );

		status_change = (ACT_STATUS_CHANGE)tr.ReadInt16();		// sizeof( short );
		attri = (ACT_ATTRIBUTE)tr.ReadSByte();					// sizeof( sbyte );
		attri_val = tr.ReadInt16();								// sizeof( short );
		status1 = (ACT_ST_PARAM)tr.ReadInt32();					// sizeof( int );
		status_val1 = tr.ReadInt16();							// sizeof( short );

		status2 = (ACT_ST_PARAM)tr.ReadInt32();					// sizeof( int );
		status_val2 = tr.ReadInt16();							// sizeof( short );
		no_kawarimi = tr.ReadSByte();							// sizeof( sbyte );
		huki_rot_type = (ACT_HUKI_MUKI_TYPE)tr.ReadSByte();		// sizeof( sbyte );
		tate = tr.ReadFloat();									// sizeof(float);
		yoko = tr.ReadFloat();									// sizeof(float);
		takasa = tr.ReadFloat();								// sizeof(float);

		damage_f = tr.ReadInt16();								// sizeof( short );
		damage_b = tr.ReadInt16();								// sizeof( short );
		damage_eff = tr.ReadInt16();							// sizeof( short );
		node = (ACT_NODE)tr.ReadSByte();						// sizeof( sbyte );
		start_f = tr.ReadInt16();								// sizeof( short );
		end_f = tr.ReadInt16();									// sizeof( short );
		katati = (ACT_ATTACK_COLI_TYPE)tr.ReadSByte();			// sizeof( sbyte );
															
		radius = tr.ReadFloat();								// sizeof(float);
		width = tr.ReadFloat();									// sizeof(float);
		height = tr.ReadFloat();								// sizeof(float);
		y_min = tr.ReadFloat();									// sizeof(float);
		y_max = tr.ReadFloat();									// sizeof(float);
		off_x = tr.ReadFloat();									// sizeof(float);
		off_y = tr.ReadFloat();									// sizeof(float);
		off_z = tr.ReadFloat();									// sizeof(float);
		mot_stop = tr.ReadSByte();								// sizeof( sbyte );

		shake = (ACT_CAMERA_SHAKE)tr.ReadInt32();				// sizeof( int );
		oidasi = tr.ReadFloat();								// sizeof(float);
	}
}

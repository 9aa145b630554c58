using UnityEngine;

/// <summary>
/// Fixed-size record of 3*2 + 1 + 1 + 3*2 + 1 + 4 + 2*2 = 23 bytes with no counts.
/// </summary>
[System.Serializable]
// ACTステータス変化データ
public class ActStatusChangeData : ActBinaryData
{
	public short		damage_gap;		// ダメージ付与間隔
	public short		time;			// 変化持続時間
	public short		wait_time;		// 変化待ち時間
	public ACT_ST_ICON_TYPE type;		// 変化のタイプ
	public ACT_STATUS_CHANGE_MOJI moji;	// 状態文字表示
	public short		eff;			// 付与エフェクト
	/// <summary>
	/// at_id, hit_id, fly_id and fly_at_id are only used for ST_MORYO per their notes.
	/// </summary>
	public short		at_id;			// 攻撃技ID(ST_MORYO用)
	public short		hit_id;			// 攻撃技受け止められ(ST_MORYO用)
	public ACT_ST_SPECIAL special;	// 特殊効果
	/// <summary>
	/// val is a percentage, so 10.0 stands for 10 percent.
	/// </summary>
	public float		val;			// 変化値[%]
	public short		fly_id;			// 吹き飛びモーション(ST_MORYO用)
	public short		fly_at_id;		// 被攻撃モーション(ST_MORYO用)

	public ActStatusChangeData () {}
	// 値を指定
	public ActStatusChangeData(short _damage_gap, short _time, short _wait_time, ACT_ST_ICON_TYPE _type, ACT_STATUS_CHANGE_MOJI _moji, short _eff, short _at_id, 
		short _hit_id, ACT_ST_SPECIAL _special, float _val, short _fly_id, short _fly_at_id)
	{
		damage_gap = _damage_gap;
		time = _time;
		wait_time = _wait_time;
		type = _type;
		moji = _moji;
		eff = _eff;
		at_id = _at_id;
		hit_id = _hit_id;
		special = _special;
		val = _val;
		fly_id = _fly_id;
		fly_at_id = _fly_at_id;
	}
	
	// テキストデータの書き出し
	public override void TextWrite(TextWriter tw)
	{
		tw.WriteInt16(damage_gap);					// sizeof( short );
		tw.WriteInt16(time);						// sizeof( short );
		tw.WriteInt16(wait_time);					// sizeof( short );
		// type, moji and special are stored as signed bytes and must fit in -128..127.
		tw.WriteSByte((sbyte)type);					// sizeof( byte );
		tw.WriteSByte((sbyte)moji);					// sizeof( byte );
		tw.WriteInt16(eff);							// sizeof( short );
		tw.WriteInt16(at_id);						// sizeof( short );
		tw.WriteInt16(hit_id);						// sizeof( short );
		tw.WriteSByte((sbyte)special);				// sizeof( byte );
		tw.WriteFloat(val);							// sizeof( float );
		tw.WriteInt16(fly_id);						// sizeof( short );
		tw.WriteInt16(fly_at_id);					// sizeof( short );
	}
	
	// テキストデータの読み込み
	public override void TextRead(TextReader tr)
	{
		damage_gap = tr.ReadInt16();				// sizeof( short );
		time = tr.ReadInt16();						// sizeof( short );
		wait_time = tr.ReadInt16();					// sizeof( short );
		type = (ACT_ST_ICON_TYPE)tr.ReadSByte();	// sizeof( byte );
		moji = (ACT_STATUS_CHANGE_MOJI)tr.ReadSByte();	// sizeof( byte );
		eff = tr.ReadInt16();						// sizeof( short );
		at_id = tr.ReadInt16();						// sizeof( short );
		hit_id = tr.ReadInt16();					// sizeof( short );
		special = (ACT_ST_SPECIAL)tr.ReadSByte();	// sizeof( sbyte );
		val = tr.ReadFloat();						// sizeof( float );
		fly_id = tr.ReadInt16();					// sizeof( short );
		fly_at_id = tr.ReadInt16();					// sizeof( short );
	}
}

// ACTステータス再生データ
public class ActStatusPlayData
{
    public ACT_STATUS_CHANGE	id;			// 変化ID
	public float				time;		// ステータスの持続時間
	public float				gap_count;	// ダメージ付与のフレーム間隔をカウント
	public int					eff_play_idx;// エフェクト再生番号
	public float				bust_rate;	// バースト死していたら、バーストレート加算値(%)
	public float				wait_time;	// 待ち時間
}

// 受け身状態パラメータ
public class ActStatusChangePassiveData
{
    public ACT_ST_SPECIAL special; // 特殊効果
    public float val; // 変化値[%]

    public ActStatusChangePassiveData(ACT_ST_SPECIAL _special, float _val)
    {
        special = _special;
        val = _val;
    }
}

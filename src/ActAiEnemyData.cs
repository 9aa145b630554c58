/*
 * Defines table records for AI behaviour, enemy and boss parameters, player level values, defence
 * targets and stage objects. Most derive from ActBinaryData, so each one writes itself with
 * TextWrite and rebuilds itself with TextRead. Nested tables are written depth-first: a count,
 * then each element's own values. TextRead must therefore consume values in exactly the order and
 * width that TextWrite produced them. Where a field is an array or child object, TextRead
 * allocates a fresh one sized by the stored count. Two damage-calculation holders have no
 * serialization and only preallocate their parameter objects.
 */
using System;

//==============================================================
//	敵小＆ボスのAI行動テーブル
//==============================================================
[System.Serializable]
public class ActAiLockData : ActBinaryData
{
	/// <summary>
	/// One lock entry with four values: think_time, tgt_id, action and kakuritu. TextWrite and
	/// TextRead handle them in this declaration order.
	/// </summary>
	public short think_time;			// 思考時間
	/// <summary>
	/// tgt_id goes to the stream as a signed byte, so every enum value used here must fit in
	/// -128..127 to survive a write/read round trip.
	/// </summary>
	public ACT_AI_TGT_TYPE	tgt_id;		// 対象キャラ
	public short action;				// 対象行動
	public sbyte kakuritu;				// 確率

	/// <summary>
	/// Leaves every field at its default. The counted-list readers call this to make empty
	/// instances, then fill each one with TextRead.
	/// </summary>
	public ActAiLockData() {}
	public ActAiLockData( short _think_time, ACT_AI_TGT_TYPE _tgt_id, short _action, sbyte _kakuritu)
	{
		think_time = _think_time;
		tgt_id = _tgt_id;
		action = _action;
		kakuritu = _kakuritu;
	}
	/// <summary>
	/// Writes think_time and action as Int16, and tgt_id and kakuritu as signed bytes. If this
	/// order or width changes without the matching change in TextRead, every later value in the
	/// stream shifts.
	/// </summary>
	public override void TextWrite( TextWriter tw )
	{
		tw.WriteInt16( think_time );		// 思考時間
		tw.WriteSByte( (sbyte)tgt_id );	// 対象キャラ
		tw.WriteInt16( action );			// 対象行動
		tw.WriteSByte( kakuritu );			// 確率
	}
	public override void TextRead( TextReader tr )
	{
		think_time = tr.ReadInt16();				// 思考時間
		// The signed byte is cast back to the enum, mirroring the cast made on write.
		tgt_id = (ACT_AI_TGT_TYPE)tr.ReadSByte();	// 対象キャラ
		action = tr.ReadInt16();					// 対象行動
		kakuritu = tr.ReadSByte();					// 確率
	}
}
//==============================================================
[System.Serializable]
public class ActAiKyoriLockData	: ActBinaryData
{
	/// <summary>
	/// A float key followed by the lock entries attached to it. Both are written and read as one
	/// unit.
	/// </summary>
	public float kyori;
	/// <summary>
	/// action_data must be non-null before TextWrite, since its Length is read unconditionally. The
	/// parameterless constructor leaves it null.
	/// </summary>
	public ActAiLockData[] action_data;

	public ActAiKyoriLockData() {}
	public ActAiKyoriLockData( float _kyori, ActAiLockData[] _action_data )
	{
		kyori = _kyori;
		action_data = _action_data;
	}
	public override void TextWrite( TextWriter tw )
	{
		tw.WriteFloat( kyori );
		// The count is cast to a byte, so the array must hold at most 255 entries for TextRead to
		// rebuild it. Each entry writes its own four values right after the count.
		tw.WriteByte( (byte)action_data.Length );
		for( int i = 0; i < action_data.Length; i++ )
		{
			action_data[i].TextWrite( tw );
		}
	}
	public override void TextRead( TextReader tr )
	{
		// i holds the stored count. A count of zero yields an empty array, not null.
		int i = 0;
		kyori = tr.ReadFloat();

		i = tr.ReadByte();
		action_data = new ActAiLockData[i];
		for( int j = 0; j < i; j++ )
		{
			// Each element starts empty and is filled by its own TextRead, which consumes exactly
			// the values its TextWrite emitted.
			action_data[j] = new ActAiLockData();
			action_data[j].TextRead( tr );
		}
	}
}
//==============================================================
[System.Serializable]
public class ActAiKyoriLockSetData : ActBinaryData
{
	/// <summary>
	/// Two levels of counted lists. This array holds ActAiKyoriLockData items, and each of those
	/// holds its own ActAiLockData array.
	/// </summary>
	public ActAiKyoriLockData[] kyori_data;

	public ActAiKyoriLockSetData() {}
	public ActAiKyoriLockSetData( ActAiKyoriLockData[] _kyori_data )
	{
		kyori_data = _kyori_data;
	}
	public override void TextWrite( TextWriter tw )
	{
		// Example: two entries, holding three and one lock entries. The stream gets count 2,
		// float, count 3, three records, float, count 1, one record. TextRead walks the same
		// sequence depth-first.
		tw.WriteByte( (byte)kyori_data.Length );
		for( int i = 0; i < kyori_data.Length; i++ )
		{
			kyori_data[i].TextWrite( tw );
		}
	}
	public override void TextRead( TextReader tr )
	{
		int i = 0;
		// The outer count is read first, then each child consumes its float, its own count and its
		// records before the next child starts.
		i = tr.ReadByte();
		kyori_data = new ActAiKyoriLockData[i];
		for( int j = 0; j < i; j++ )
		{
			kyori_data[j] = new ActAiKyoriLockData();
			kyori_data[j].TextRead( tr );
		}
	}
}

//==============================================================
//	敵小＆ボスのAI行動テーブル
//==============================================================
[System.Serializable]
public class ActAiActExData
{
	/// <summary>
	/// This class has no TextWrite or TextRead of its own. ActAiExData writes these four fields
	/// inline, so a new field here must also be added to both of its methods.
	/// </summary>
	public ACT_AI_TGT_TYPE	tgt_id;			// 対象キャラ
	public short move;					// 移動
	public short action;					// 対象行動
	public short tunagi_frame;	// モーションつなぎ時間

	/// <summary>
	/// Used by ActAiExData.TextRead to create an empty entry before assigning its fields.
	/// </summary>
	public ActAiActExData() {}
	public ActAiActExData( ACT_AI_TGT_TYPE _tgt_id, short _move, short _action, short _tunagi_frame)
	{
		tgt_id = _tgt_id;
		move = _move;
		action = _action;
		tunagi_frame = _tunagi_frame;
	}
}

//==============================================================
[System.Serializable]
public class ActAiExData : ActBinaryData
{
	public ActAiActExData[] action_data;

	public ActAiExData() {}
	public ActAiExData( ActAiActExData[] _action_data )
	{
		action_data = _action_data;
	}
	public override void TextWrite( TextWriter tw )
	{
		// Unlike the byte counts used elsewhere, this count is written with WriteInt16, allowing
		// up to 32767 entries. TextRead must use ReadInt16 to match.
		tw.WriteInt16( (short)action_data.Length );
		for( int i = 0; i < action_data.Length; i++ )
		{
			// Per entry: tgt_id as a signed byte, then move, action and tunagi_frame as Int16, in
			// that order.
			tw.WriteSByte( (sbyte)action_data[i].tgt_id );
			tw.WriteInt16( action_data[i].move );
			tw.WriteInt16( action_data[i].action );
			tw.WriteInt16( action_data[i].tunagi_frame );
		}
	}
	public override void TextRead( TextReader tr )
	{
		int i = 0;
		// The count is read as Int16 to mirror the write side. Each entry is then created empty
		// and its four values are assigned in write order.
		i = tr.ReadInt16();
		action_data = new ActAiActExData[i];
		for( int j = 0; j < i; j++ )
		{
			action_data[j] = new ActAiActExData();
			action_data[j].tgt_id = (ACT_AI_TGT_TYPE)tr.ReadSByte();
			action_data[j].move = tr.ReadInt16();
			action_data[j].action = tr.ReadInt16();
			action_data[j].tunagi_frame = tr.ReadInt16();
		}
	}
}

//==============================================================
//	敵小＆ボスのPLやられ行動テーブル
//==============================================================
[System.Serializable]
public class ActAiEnYarareActData : ActBinaryData
{
	/// <summary>
	/// One reaction entry: an action number written as Int16, then a probability written as a
	/// signed byte.
	/// </summary>
	public short action;				// 対象行動
	public sbyte kakuritu;			// 確率

	public ActAiEnYarareActData() {}
	public ActAiEnYarareActData( short _action, sbyte _kakuritu)
	{
		action = _action;
		kakuritu = _kakuritu;
	}
	public override void TextWrite( TextWriter tw )
	{
		tw.WriteInt16( action );						// 対象行動
		tw.WriteSByte( kakuritu );						// 確率
	}
	public override void TextRead( TextReader tr )
	{
		action = tr.ReadInt16();						// 対象行動
		kakuritu = tr.ReadSByte();						// 確率
	}
}

[System.Serializable]
public class ActAiEnYarareData : ActBinaryData
{
	/// <summary>
	/// act_data must be non-null before TextWrite and hold at most 255 entries, because its length
	/// is written as a byte.
	/// </summary>
	public ActAiEnYarareActData[]	act_data;

	public ActAiEnYarareData() {}
	public ActAiEnYarareData( ActAiEnYarareActData[] _act_data )
	{
		act_data = _act_data;
	}
	public override void TextWrite( TextWriter tw )
	{
		tw.WriteByte( (byte)act_data.Length );
		for( int i = 0; i < act_data.Length; i++ )
		{
			act_data[i].TextWrite( tw );
		}
	}
	public override void TextRead( TextReader tr )
	{
		// The byte count sizes the array, and each ActAiEnYarareActData reads its own two values
		// in turn.
		int i = tr.ReadByte();
		act_data = new ActAiEnYarareActData[i];
		for( int j = 0; j < i; j++ )
		{
			act_data[j] = new ActAiEnYarareActData();
			act_data[j].TextRead( tr );
		}
	}
}

//==============================================================
//	敵小＆ボスのデータテーブル
//==============================================================
[System.Serializable]
public class ActAiEnData : ActBinaryData
{
	/// <summary>
	/// The field order here matches the stream layout. TextWrite and TextRead both go from job_id
	/// to ikari_down_type top to bottom, and every array is preceded by a byte count.
	/// </summary>
	public short job_id;							// 敵職業
	public byte level;							// 敵レベル
	public short point;							// 敵獲得ポイント
	/// <summary>
	/// item_rank is widened to Int32 on the stream, while ikari_down_type is narrowed to Int16.
	/// Each enum's stored width is set by these casts, not by the enum type.
	/// </summary>
	public ACT_ITEM_DROP_TYPE item_rank;			// アイテムドロップランク
	/// <summary>
	/// base_param serializes itself. TextRead replaces it with a new ActParamData before reading.
	/// </summary>
	public ActParamData base_param;					// 基本ステータス
	public byte hp_up;							// HP上昇度
	public short add_yoroke_atk;					// ダメージ変動量
	public short[] attribute_week;				// 属性弱点（AC_ATT_TYPE）指定
	public short[] st_durability;					// 状態異常耐性（AC_ST_TYPE）指定
	/// <summary>
	/// Elements are written through their own TextWrite. TextRead creates each one with the
	/// parameterless constructor before calling its TextRead.
	/// </summary>
	public ActAiKyoriMoveData[] kyori_data;			// プレイヤーとの距離による移動率
	/// <summary>
	/// Each ex_id value is stored as Int16, so it must fit the short range.
	/// </summary>
	public ACT_EN_AI_EX[] ex_id;					// 特殊行動実行確率指定 HPランダム 遠巻きダッシュ
	public short[] hp_act;						// HP割合による行動指定
	public short[] yarare_mot_state;				// PLやられ時の移動
	/// <summary>
	/// Each element is itself a counted list of ActAiEnYarareActData, so this field nests two
	/// levels of counts.
	/// </summary>
	public ActAiEnYarareData[] yarare;				// PLやられ行動テーブル
	public float leave_time;						// 放置可能時間
	public int leave_attack;						// 放置アタック数値
	public int all_ikari_val;						// 怒り値（生成ガーディアンにも与える）
	public ACT_APPEAR_LOOP appear_loop;				// 出現後の挙動タイプ
	public float appear_loop_wait;					// 待機タイプ時の待機待ち時間
	public short base_think_time;						// 基本思考時間
	public ACT_LEAVE_MOVE_TYPE	base_leave_mv_type;	// 基本逃亡タイプ
	public int base_place_stage_idx;				// 基本配置
	public int base_place_idx;						// 基本配置
	public float base_x;							// 基本配置
	public float base_z;							// 基本配置
	public float base_r;							// 基本配置
	public short base_move;							// 基本移動率
	public ACT_IKARI_DOWN_TYPE	ikari_down_type;	// 怒り減少条件

	public ActAiEnData() {}
	/// <summary>
	/// Array and object arguments are stored as references, so later changes to the caller's arrays
	/// show through in this record.
	/// </summary>
	public ActAiEnData(short _job_id, byte _level, short _point, ACT_ITEM_DROP_TYPE _item_rank, ActParamData _base_param, byte _hp_up,
				short _add_yoroke_atk, short[] _attribute_week, short[] _st_durability,
				ActAiKyoriMoveData[] _kyori_data, ACT_EN_AI_EX[] _ex_id, short[] _hp_act, short[] _yarare_mot_state, ActAiEnYarareData[] _yarare,
				float _leave_time, int _leave_attack, int _all_ikari_val,
				ACT_APPEAR_LOOP _appear_loop, float _appear_loop_wait,
				short _base_think_time, ACT_LEAVE_MOVE_TYPE _base_leave_mv_type,
				int _base_place_stage_idx, int _base_place_idx, float _base_x, float _base_z, float _base_r, short _base_move, ACT_IKARI_DOWN_TYPE _ikari_down_type)
	{
		job_id = _job_id;
		level = _level;
		point = _point;
		item_rank = _item_rank;
		base_param = _base_param;
		hp_up = _hp_up;
		add_yoroke_atk = _add_yoroke_atk;
		attribute_week = _attribute_week;
		st_durability = _st_durability;
		kyori_data = _kyori_data;
		ex_id = _ex_id;
		hp_act = _hp_act;
		yarare_mot_state = _yarare_mot_state;
		yarare = _yarare;
		leave_time = _leave_time;
		leave_attack = _leave_attack;
		all_ikari_val = _all_ikari_val;

		appear_loop = _appear_loop;
		appear_loop_wait = _appear_loop_wait;

		base_think_time = _base_think_time;
		base_leave_mv_type = _base_leave_mv_type;
		base_place_stage_idx = _base_place_stage_idx;
		base_place_idx = _base_place_idx;
		base_x = _base_x;
		base_z = _base_z;
		base_r = _base_r;
		base_move = _base_move;
		ikari_down_type = _ikari_down_type;
	}
	/// <summary>
	/// base_param and every array field must be non-null here, since each is used without a check.
	/// A record built with the parameterless constructor and never filled throws at the first of
	/// them.
	/// </summary>
	public override void TextWrite( TextWriter tw )
	{
		tw.WriteInt16( job_id );						// 敵職業
		tw.WriteByte( level );							// 敵レベル
		tw.WriteInt16( point );							// 敵獲得ポイント
		tw.WriteInt32( (int)item_rank );			// アイテムドロップランク
		base_param.TextWrite( tw );						// 基本ステータス
		tw.WriteByte( hp_up );							// HP上昇度
		tw.WriteInt16( add_yoroke_atk );				// ダメージ変動量 0 = 通常 1 = 固定（代わりに下限値になる）
		// Each short array is written as a byte count followed by one Int16 per element. Every
		// list must therefore hold at most 255 elements.
		tw.WriteByte( (byte)attribute_week.Length );	// 属性弱点情報
		for( int i = 0; i < attribute_week.Length; i++ )
		{
			tw.WriteInt16( attribute_week[i] );
		}
		tw.WriteByte( (byte)st_durability.Length );	// 状態異常耐性情報
		for( int i = 0; i < st_durability.Length; i++ )
		{
			tw.WriteInt16( st_durability[i] );
		}
		tw.WriteByte( (byte)kyori_data.Length );		// プレイヤーとの距離による移動率
		for( int i = 0; i < kyori_data.Length; i++ )
		{
			kyori_data[i].TextWrite( tw );
		}
		// Enum values are narrowed to Int16 per element. TextRead casts them back the same way.
		tw.WriteByte( (byte)ex_id.Length );			// 特殊行動実行確率指定 HPランダム 遠巻きダッシュ
		for( int i = 0; i < ex_id.Length; i++ )
		{
			tw.WriteInt16( (short)ex_id[i] );
		}
		tw.WriteByte( (byte)hp_act.Length );			// HP割合による行動指定
		for( int i = 0; i < hp_act.Length; i++ )
		{
			tw.WriteInt16( hp_act[i] );
		}
		tw.WriteByte( (byte)yarare_mot_state.Length );	// PLやられによる移動
		for( int i = 0; i < yarare_mot_state.Length; i++ )
		{
			tw.WriteInt16( yarare_mot_state[i] );
		}
		// Each yarare entry writes its own byte count and records, so the stream nests a second
		// counted list here.
		tw.WriteByte( (byte)yarare.Length );			// PLやられの時の行動
		for( int i = 0; i < yarare.Length; i++ )
		{
			yarare[i].TextWrite( tw );
		}
		tw.WriteFloat( leave_time );					// 放置可能時間
		tw.WriteInt32( leave_attack );					// 放置アタック数値
		tw.WriteInt32( all_ikari_val );					// 怒り値（生成ガーディアンにも与える）

		tw.WriteInt32( (int)appear_loop );			// 出現後の挙動タイプ
		tw.WriteFloat( appear_loop_wait );				// 待機タイプ時の待機待ち時間

		tw.WriteInt16( base_think_time );				// 基本思考時間
		tw.WriteInt32( (int)base_leave_mv_type );	// 基本逃亡タイプ
		tw.WriteInt32( base_place_stage_idx );			// 基本配置
		tw.WriteInt32( base_place_idx );				// 基本配置
		tw.WriteFloat( base_x );						// 基本配置
		tw.WriteFloat( base_z );						// 基本配置
		tw.WriteFloat( base_r );						// 基本配置
		tw.WriteInt16( base_move );						// 基本移動率
		tw.WriteInt16( (short)ikari_down_type );		// 怒り減少条件
	}
	public override void TextRead( TextReader tr )
	{
		// i holds each list's count in turn. Every list is read right after its count, in the same
		// order TextWrite used.
		int i = 0;
		job_id = tr.ReadInt16();									// 敵職業
		level = tr.ReadByte();										// 敵レベル
		point = tr.ReadInt16();										// 敵獲得ポイント
		item_rank = (ACT_ITEM_DROP_TYPE)tr.ReadInt32();				// アイテムドロップランク
		// A fresh ActParamData is allocated before reading, so the object previously held in
		// base_param is not reused.
		base_param = new ActParamData();
		base_param.TextRead( tr );									// 基本ステータス
		hp_up = tr.ReadByte();										// HP上昇度
		add_yoroke_atk = tr.ReadInt16();							// ダメージ変動量 0 = 通常 1 = 固定（代わりに下限値になる）
		i = tr.ReadByte();											// 属性弱点情報
		attribute_week = new short[i];
		for( int j = 0; j < i; j++ ){
			attribute_week[j] = tr.ReadInt16();
		}
		i = tr.ReadByte();											// 状態異常耐性情報
		st_durability = new short[i];
		for( int j = 0; j < i; j++ ){
			st_durability[j] = tr.ReadInt16();
		}
		i = tr.ReadByte();											// プレイヤーとの距離による移動率
		kyori_data = new ActAiKyoriMoveData[i];
		for( int j = 0; j < i; j++ ){
			kyori_data[j] = new ActAiKyoriMoveData();
			kyori_data[j].TextRead( tr );
		}
		i = tr.ReadByte();											// 特殊行動実行確率指定 HPランダム 遠巻きダッシュ
		ex_id = new ACT_EN_AI_EX[i];
		for( int j = 0; j < i; j++ ){
			// The cast to the enum does not check the value, so any stored short becomes an ex_id
			// entry even if it names no enum member.
			ex_id[j] = (ACT_EN_AI_EX)tr.ReadInt16();
		}
		i = tr.ReadByte();											// HP割合による行動指定
		hp_act = new short[i];
		for( int j = 0; j < i; j++ ){
			hp_act[j] = tr.ReadInt16();
		}
		i = tr.ReadByte();											// PLやられの移動率
		yarare_mot_state = new short[i];
		for( int j = 0; j < i; j++ ){
			yarare_mot_state[j] = tr.ReadInt16();
		}
		i = tr.ReadByte();											// PLやられの時の行動
		yarare = new ActAiEnYarareData[i];
		for( int j = 0; j < i; j++ ){
			yarare[j] = new ActAiEnYarareData();
			yarare[j].TextRead( tr );
		}
		leave_time = tr.ReadFloat();								// 放置可能時間
		leave_attack = tr.ReadInt32();								// 放置アタック数値
		all_ikari_val = tr.ReadInt32();								// 怒り値（生成ガーディアンにも与える）

		// appear_loop and base_leave_mv_type come back from Int32, matching WriteInt32 on the
		// write side.
		appear_loop = (ACT_APPEAR_LOOP)tr.ReadInt32();				// 出現後の挙動タイプ
		appear_loop_wait = tr.ReadFloat();							// 待機タイプ時の待機待ち時間

		base_think_time = tr.ReadInt16();							// 基本思考時間
		base_leave_mv_type = (ACT_LEAVE_MOVE_TYPE)tr.ReadInt32();	// 基本逃亡タイプ
		base_place_stage_idx = tr.ReadInt32();						// 基本配置
		base_place_idx = tr.ReadInt32();							// 基本配置
		base_x = tr.ReadFloat();									// 基本配置
		base_z = tr.ReadFloat();									// 基本配置
		base_r = tr.ReadFloat();									// 基本配置
		base_move = tr.ReadInt16();									// 基本移動率
		// Read as Int16 to match the short written by TextWrite, then cast to the enum. This is
		// the last value of the record.
		ikari_down_type = (ACT_IKARI_DOWN_TYPE)tr.ReadInt16();		// 怒り減少条件
	}
}

//==============================================================
//	ボスのひるみ確率設定テーブル
//==============================================================
[System.Serializable]
public class ActAiEnbChanceData : ActBinaryData
{
	/// <summary>
	/// Four values in a fixed order: chance_id as a signed byte, val and yarare_mot_state as Int16,
	/// and loop_count as a byte in 0..255.
	/// </summary>
	public ACT_CHANCE_BOSS_ID chance_id;
	public short val;
	public ACT_MOTION_ENB_STATE yarare_mot_state;
	public byte loop_count;

	public ActAiEnbChanceData() {}
	public ActAiEnbChanceData( ACT_CHANCE_BOSS_ID _chance_id, short _val, ACT_MOTION_ENB_STATE _yarare_mot_state, byte _loop_count )
	{
		chance_id = _chance_id;
		val = _val;
		yarare_mot_state = _yarare_mot_state;
		loop_count = _loop_count;
	}
	public override void TextWrite( TextWriter tw )
	{
		// chance_id must fit in -128..127, since it is narrowed to a signed byte here and read
		// back with ReadSByte.
		tw.WriteSByte( (sbyte)chance_id );
		tw.WriteInt16( val );
		tw.WriteInt16( (short)yarare_mot_state );
		tw.WriteByte( loop_count );
	}
	public override void TextRead( TextReader tr )
	{
		chance_id = (ACT_CHANCE_BOSS_ID)tr.ReadSByte();
		val = tr.ReadInt16();
		yarare_mot_state = (ACT_MOTION_ENB_STATE)tr.ReadInt16();
		loop_count = tr.ReadByte();
	}
}
//==============================================================
//	ボス用データ
//==============================================================
[System.Serializable]
public class ActAiEnbData : ActBinaryData
{
	/// <summary>
	/// The field order matches the stream layout. Compared with ActAiEnData there is no level, and
	/// st_recover, st_time, chance, kyori_ai_type, kyori_ai_id, hp_shoukan_idx, hp_damage_kaihi and
	/// atk_id are added.
	/// </summary>
	public short job_id;						// 敵職業
	public short point;						// 敵獲得ポイント
	public ActParamData base_param;				// 基本ステータス
	public byte hp_up;						// HP上昇度
	public short add_yoroke_atk;				// ダメージ変動量
	public short[] attribute_week;			// 属性弱点（AC_ATT_TYPE）指定
	public short[] st_durability;				// 状態異常耐性（AC_ST_TYPE）指定
	public short[] st_recover;				// 状態異常回復量
	public short[] st_time;					// 状態異常時間
	public ActAiEnbChanceData[] chance;			// ボスひるみ耐性
	public byte kyori_ai_type;				// 距離確率テーブルで１を指定した場合は確率テーブルID22、２はID23を選択する
	public short kyori_ai_id;					// 距離確率テーブルID
	/// <summary>
	/// ex_id and atk_id are enum arrays whose elements are stored as Int16 each.
	/// </summary>
	public ACT_ENB_AI_EX[] ex_id;				// 特殊行動実行
	public short[] hp_act;					// HP割合による行動指定
	public short[] hp_shoukan_idx;			// HP割合による自動召喚テーブル指定
	public short[] hp_damage_kaihi;			// HP割合による緊急回避テーブル指定
	public ACT_ENB_ATK[] atk_id;				// 攻撃職業指定
	public int all_ikari_val;					// 怒り値（生成ガーディアンにも与える）

	public ActAiEnbData() {}
	public ActAiEnbData( short _job_id, short _point, ActParamData _base_param, byte _hp_up,
						short _add_yoroke_atk, short[] _attribute_week, short[] _st_durability,
						short[] _st_recover, short[] _st_time, ActAiEnbChanceData[] _chance,
						byte _kyori_ai_type, short _kyori_ai_id, ACT_ENB_AI_EX[] _ex_id,
						short[] _hp_act, short[] _hp_shoukan_idx, short[] _hp_damage_kaihi,
						ACT_ENB_ATK[] _atk_id, int _all_ikari_val
						)
	{
		job_id = _job_id;
		point = _point;
		base_param = _base_param;
		hp_up = _hp_up;
		add_yoroke_atk = _add_yoroke_atk;
		attribute_week = _attribute_week;
		st_durability = _st_durability;
		st_recover = _st_recover;
		st_time = _st_time;
		chance = _chance;
		kyori_ai_type = _kyori_ai_type;
		kyori_ai_id = _kyori_ai_id;
		ex_id = _ex_id;
		hp_act = _hp_act;
		hp_shoukan_idx = _hp_shoukan_idx;
		hp_damage_kaihi = _hp_damage_kaihi;
		atk_id = _atk_id;
		all_ikari_val = _all_ikari_val;
	}
	/// <summary>
	/// base_param and all nine array fields must be non-null before this runs. Each array gets a
	/// byte count, so none may exceed 255 entries.
	/// </summary>
	public override void TextWrite( TextWriter tw )
	{
		tw.WriteInt16( job_id );						// 敵職業
		tw.WriteInt16( point );							// 敵獲得ポイント
		base_param.TextWrite( tw );						// 基本ステータス
		tw.WriteByte( hp_up );							// HP上昇度
		tw.WriteInt16( add_yoroke_atk );				// ダメージ変動量 0 = 通常 1 = 固定（代わりに下限値になる）
		tw.WriteByte( (byte)attribute_week.Length );	// 属性弱点情報
		for( int i = 0; i < attribute_week.Length; i++ )
		{
			tw.WriteInt16( attribute_week[i] );
		}
		tw.WriteByte( (byte)st_durability.Length );	// 状態異常耐性情報
		for( int i = 0; i < st_durability.Length; i++ )
		{
			tw.WriteInt16( st_durability[i] );
		}
		tw.WriteByte( (byte)st_recover.Length );	// 状態異常回復情報
		for( int i = 0; i < st_recover.Length; i++ )
		{
			tw.WriteInt16( st_recover[i] );
		}
		tw.WriteByte( (byte)st_time.Length );	// 状態異常継続情報
		for( int i = 0; i < st_time.Length; i++ )
		{
			tw.WriteInt16( st_time[i] );
		}
		// Each chance entry writes its four values inline after the count, through
		// ActAiEnbChanceData.TextWrite.
		tw.WriteByte( (byte)chance.Length );			// ボスひるみ耐性
		for( int i = 0; i < chance.Length; i++ )
		{
			chance[i].TextWrite( tw );
		}
		// kyori_ai_type and kyori_ai_id are plain scalars between the chance list and the ex_id
		// list, so they carry no count.
		tw.WriteByte( kyori_ai_type );					// 距離確率テーブルで１を指定した場合は確率テーブルID22、２はID23を選択する
		tw.WriteInt16( kyori_ai_id );					// 距離確率テーブルを指定する条件が整っていたら実行する
		tw.WriteByte( (byte)ex_id.Length );			// 特殊行動実行
		for( int i = 0; i < ex_id.Length; i++ )
		{
			tw.WriteInt16( (short)ex_id[i] );
		}
		tw.WriteByte( (byte)hp_act.Length );			// HP割合による行動指定
		for( int i = 0; i < hp_act.Length; i++ )
		{
			tw.WriteInt16( hp_act[i] );
		}
		// hp_shoukan_idx and hp_damage_kaihi use the same layout: a byte count plus one Int16 per
		// element.
		tw.WriteByte( (byte)hp_shoukan_idx.Length );			// HP割合による自動召喚テーブル指定
		for( int i = 0; i < hp_shoukan_idx.Length; i++ )
		{
			tw.WriteInt16( hp_shoukan_idx[i] );
		}
		tw.WriteByte( (byte)hp_damage_kaihi.Length );			// HP割合による緊急回避テーブル指定
		for( int i = 0; i < hp_damage_kaihi.Length; i++ )
		{
			tw.WriteInt16( hp_damage_kaihi[i] );
		}
		tw.WriteByte( (byte)atk_id.Length );			// 攻撃職業指定
		for( int i = 0; i < atk_id.Length; i++ )
		{
			tw.WriteInt16( (short)atk_id[i] );
		}
		tw.WriteInt32( all_ikari_val );					// 怒り値（生成ガーディアンにも与える）
	}
	public override void TextRead( TextReader tr )
	{
		// Reads everything back in TextWrite order. Every list is re-created from its stored
		// count, replacing any array the fields held before.
		int i = 0;
		job_id = tr.ReadInt16();							// 敵職業
		point = tr.ReadInt16();								// 敵獲得ポイント
		base_param = new ActParamData();
		base_param.TextRead( tr );							// 基本ステータス
		hp_up = tr.ReadByte();								// HP上昇度
		add_yoroke_atk = tr.ReadInt16();					// ダメージ変動量 0 = 通常 1 = 固定（代わりに下限値になる）
		i = tr.ReadByte();									// 属性弱点情報
		attribute_week = new short[i];
		for( int j = 0; j < i; j++ ){
			attribute_week[j] = tr.ReadInt16();
		}
		i = tr.ReadByte();									// 状態異常耐性情報
		st_durability = new short[i];
		for( int j = 0; j < i; j++ ){
			st_durability[j] = tr.ReadInt16();
		}
		i = tr.ReadByte();									// 状態異常回復情報
		st_recover = new short[i];
		for( int j = 0; j < i; j++ ){
			st_recover[j] = tr.ReadInt16();
		}
		i = tr.ReadByte();									// 状態異常継続情報
		st_time = new short[i];
		for( int j = 0; j < i; j++ ){
			st_time[j] = tr.ReadInt16();
		}
		i = tr.ReadByte();									// ボスひるみ耐性
		chance = new ActAiEnbChanceData[i];
		// Each chance entry is created empty and then consumes its signed byte, two Int16 values
		// and a byte.
		for( int j = 0; j < i; j++ ){
			chance[j] = new ActAiEnbChanceData();
			chance[j].TextRead( tr );
		}
		kyori_ai_type = tr.ReadByte();						// 距離確率テーブルで１を指定した場合は確率テーブルID22、２はID23を選択する
		kyori_ai_id = tr.ReadInt16();						// 距離確率テーブルを指定する条件が整っていたら実行する
		i = tr.ReadByte();									// 特殊行動実行
		ex_id = new ACT_ENB_AI_EX[i];
		for( int j = 0; j < i; j++ ){
			ex_id[j] = (ACT_ENB_AI_EX)tr.ReadInt16();
		}
		i = tr.ReadByte();									// HP割合による行動指定
		hp_act = new short[i];
		for( int j = 0; j < i; j++ ){
			hp_act[j] = tr.ReadInt16();
		}
		i = tr.ReadByte();									// HP割合による自動召喚テーブル指定
		hp_shoukan_idx = new short[i];
		for( int j = 0; j < i; j++ ){
			hp_shoukan_idx[j] = tr.ReadInt16();
		}
		i = tr.ReadByte();									// HP割合による緊急回避テーブル指定
		hp_damage_kaihi = new short[i];
		for( int j = 0; j < i; j++ ){
			hp_damage_kaihi[j] = tr.ReadInt16();
		}
		i = tr.ReadByte();									// 攻撃職業指定
		atk_id = new ACT_ENB_ATK[i];
		for( int j = 0; j < i; j++ ){
			atk_id[j] = (ACT_ENB_ATK)tr.ReadInt16();
		}
		// all_ikari_val closes the record as an Int32.
		all_ikari_val = tr.ReadInt32();						// 怒り値（生成ガーディアンにも与える）
	}
}

//=================================================================================================
//	ボス用攻撃選択テーブル
//=================================================================================================
[System.Serializable]
public class ActEnemyBossAtkParts
{
	/// <summary>
	/// Has no serializer of its own. ActEnemyBossAtkData writes at_mot_state as Int32 and kakuritu
	/// as Int16 for each part.
	/// </summary>
	public int at_mot_state;	// 指定モーション
	public short kakuritu;		// 確率
	public ActEnemyBossAtkParts() {}
	public ActEnemyBossAtkParts( int _at_mot_state, short _kakuritu )
	{
		at_mot_state = _at_mot_state;
		kakuritu = _kakuritu;
	}
}
[System.Serializable]
public class ActEnemyBossAtkData : ActBinaryData
{
	public ActEnemyBossAtkParts[] data;

	public ActEnemyBossAtkData() {}
	public ActEnemyBossAtkData( ActEnemyBossAtkParts[] _data)
	{
		data = _data;
	}
	public override void TextWrite( TextWriter tw )
	{
		// The count is written as Int16, not a byte, so up to 32767 parts fit. TextRead reads it
		// with ReadInt16.
		tw.WriteInt16( (short)data.Length );
		for( int i = 0; i < data.Length; i++ )
		{
			tw.WriteInt32( data[i].at_mot_state );
			tw.WriteInt16( data[i].kakuritu );
		}
	}
	public override void TextRead( TextReader tr )
	{
		int i = 0;
		// Each part is built with the parameterless constructor, then given at_mot_state and
		// kakuritu in write order.
		i = tr.ReadInt16();
		data = new ActEnemyBossAtkParts[i];
		for( int j = 0; j < i; j++ ){
			data[j] = new ActEnemyBossAtkParts();
			data[j].at_mot_state = tr.ReadInt32();
			data[j].kakuritu = tr.ReadInt16();
		}
	}
}


//=================================================================================================
//=================================================================================================
[System.Serializable]
public class ActPlayerLvData : ActBinaryData
{
	/// <summary>
	/// param is a counted list. The two grids store no dimensions and always use fixed shapes of 40
	/// by 4 and 40 by 10.
	/// </summary>
	public ActParamData[] param;
	public short[,] add_attri_val;
	public short[,] st_durability;

	public ActPlayerLvData() {}
	public ActPlayerLvData( ActParamData[] _param, short[,] _add_attri_val, short[,] _st_durability )
	{
		param = _param;
		add_attri_val = _add_attri_val;
		st_durability = _st_durability;
	}
	public override void TextWrite( TextWriter tw )
	{
		tw.WriteByte( (byte)param.Length );
		for( int i = 0; i < param.Length; i++ )
		{
			param[i].TextWrite( tw );
		}
		// The loops use fixed bounds, so add_attri_val must be at least 40 by 4, or indexing
		// throws. Extra cells in a larger array are not written. Values go out row by row: [0,0],
		// [0,1], [0,2], [0,3], [1,0]…, 160 Int16 values in all.
		for( int i = 0; i < 40; i++ )
		{
			for( int j = 0; j < 4; j++ )
			{
				tw.WriteInt16( add_attri_val[i,j] );
			}
		}
		// st_durability must be at least 40 by 10. It is written row by row as 400 Int16 values.
		for( int i = 0; i < 40; i++ )
		{
			for( int j = 0; j < 10; j++ )
			{
				tw.WriteInt16( st_durability[i,j] );
			}
		}
	}
	public override void TextRead( TextReader tr )
	{
		// Only param has a stored count. Its byte limit means at most 255 entries.
		int i = tr.ReadByte();
		param = new ActParamData[i];
		for( int j = 0; j < i; j++ )
		{
			param[j] = new ActParamData();
			param[j].TextRead( tr );
		}
		// These shapes are hard-coded and must agree with the loop bounds in TextWrite. Otherwise
		// the grids read misaligned values.
		int x = 40;
		int y = 4;
		add_attri_val = new short[x,y];
		for( int j = 0; j < x; j++ )
		{
			for( int k = 0; k < y; k++ )
			{
				add_attri_val[j,k] = tr.ReadInt16();
			}
		}
		x = 40;
		y = 10;
		st_durability = new short[x,y];
		for( int j = 0; j < x; j++ )
		{
			for( int k = 0; k < y; k++ )
			{
				st_durability[j,k] = tr.ReadInt16();
			}
		}
	}
}

//=================================================================================================
//	やられタイミング計算クラス
//=================================================================================================
public class ActDamageCalcAtData
{
	/// <summary>
	/// Not derived from ActBinaryData and not marked serializable. It is a working holder filled at
	/// run time, not a stored table.
	/// </summary>
	public ActParamData			param;
	public ActParamBuffData		buff_data;
	public ActParamSlotData		slot_data;
	public ActAttackHitData		hit_data;
	public int						hit_id;
	public ACT_EN_FAMILY		family;
	public float				bust_rate;
	public ACT_FB_TYPE			fb_type;
	public ACT_CHARA_TYPE		hit_chara_type;
	public int						hit_chara_idx;
	public bool					dot_flag;

	// ダメージ
	public ACT_SKILL_CHANGE_TGT	skill_change_tgt;
	public ACT_SKILL_NUM_TYPE	skill_num_type;
	public int					skill_effect;
	public int					skill_attack_power;

	// 回復
	public int					hp_rcv;

	// オートアイテム使用
	public int					hp_auto;

	/// <summary>
	/// Allocates param, buff_data, slot_data and hit_data so callers can write into them directly.
	/// The value fields, such as hit_id, bust_rate, dot_flag and the skill, hp_rcv and hp_auto
	/// values, keep their defaults.
	/// </summary>
	public ActDamageCalcAtData()
	{
		//-----------------------------
		param = new ActParamData();
		buff_data = new ActParamBuffData();
		slot_data = new ActParamSlotData();
		hit_data = new ActAttackHitData();
	}
}



/// <summary>
/// Holds the same param, buff_data and slot_data trio as ActDamageCalcAtData, without the hit and
/// skill fields. Its constructor preallocates all three.
/// </summary>
public class ActDamageCalcDfData
{
	public ActParamData			param;
	public ActParamBuffData		buff_data;
	public ActParamSlotData		slot_data;
	public ActDamageCalcDfData()
	{
		//-----------------------------
		param = new ActParamData();
		buff_data = new ActParamBuffData();
		slot_data = new ActParamSlotData();
	}
}



//=================================================================================================
//	パネルディフェンス
//=================================================================================================
[System.Serializable]
public class ActPlDefenseTgtPos : ActBinaryData
{
	/// <summary>
	/// An x/z pair written and read as two floats. It serves as an element of
	/// ActPlDefenseData.tgt_pos.
	/// </summary>
	public float x;
	public float z;
	public ActPlDefenseTgtPos() {}
	public ActPlDefenseTgtPos( float _x, float _z)
	{
		x = _x;
		z = _z;
	}
	public override void TextWrite( TextWriter tw )
	{
		tw.WriteFloat( x );
		tw.WriteFloat( z );

	}
	public override void TextRead( TextReader tr )
	{
		x = tr.ReadFloat();
		z = tr.ReadFloat();

	}
}
[System.Serializable]
public class ActPlDefenseData : ActBinaryData
{
	/// <summary>
	/// job_id and def_type are written as Int16, and tgt_move_type as Int32. The field order here
	/// is the stream order.
	/// </summary>
	public ACT_PL_JOB					job_id;			// 敵職業
	public ACT_DEF_TYPE					def_type;				// 防衛タイプ
	public ActParamData						base_param;				// 基本ステータス
	public short[]								attribute_week;			// 属性弱点（AC_ATT_TYPE）指定
	public short[]								st_durability;			// 状態異常耐性（AC_ST_TYPE）指定
	public short								ikari_frame;			// 怒り値計算フレーム数
	public short								ikari;					// 怒り値計算時に加算する怒り値
	public ActAiKyoriMoveData[]				kyori_data;				// プレイヤーとの距離による移動率

	// ターゲット用
	public ACT_DEF_TGT_MOVE					tgt_move_type;	// ターゲット移動タイプ
	public int									tgt_hanyou;				// 反応距離
	public int									tgt_time;				// 同地点待機時間
	public short								tgt_move;				// ターゲット移動時間
	public short								tgt_count;				// ターゲット
	public ActPlDefenseTgtPos[]				tgt_pos;				// 移動位置指定（tgt_moveがTGT_MOVE_POS_SETの時に有効）

	/// <summary>
	/// Leaves base_param and every array null. TextRead fills them all, but TextWrite needs them
	/// set first.
	/// </summary>
	public ActPlDefenseData()
	{
		
	}
	public ActPlDefenseData( ACT_PL_JOB _job_id, ACT_DEF_TYPE _def_type, ActParamData _base_param,
		short[] _attribute_week, short[] _st_durability,
		short _ikari_frame, short _ikari,
		ActAiKyoriMoveData[] _kyori_data,
		ACT_DEF_TGT_MOVE _tgt_move_type, int _tgt_hanyou, int _tgt_time, short _tgt_move, short _tgt_count, ActPlDefenseTgtPos[] _tgt_pos )
	{
		job_id = _job_id;
		def_type = _def_type;
		base_param = _base_param;
		attribute_week = _attribute_week;
		st_durability = _st_durability;
		ikari_frame = _ikari_frame;
		ikari = _ikari;
		kyori_data = _kyori_data;

		tgt_move_type = _tgt_move_type;
		tgt_hanyou = _tgt_hanyou;
		tgt_time = _tgt_time;
		tgt_move = _tgt_move;
		tgt_count = _tgt_count;
		tgt_pos = _tgt_pos;
	}
	public override void TextWrite( TextWriter tw )
	{
		// The enums are narrowed to Int16 on write and cast back from ReadInt16 in TextRead.
		tw.WriteInt16( (short)job_id );					// 敵職業
		tw.WriteInt16( (short)def_type );				// 防衛タイプ
		base_param.TextWrite( tw );						// 基本ステータス
		tw.WriteByte( (byte)attribute_week.Length );	// 属性弱点情報
		for( int i = 0; i < attribute_week.Length; i++ )
		{
			tw.WriteInt16( attribute_week[i] );
		}
		tw.WriteByte( (byte)st_durability.Length );	// 状態異常耐性情報
		for( int i = 0; i < st_durability.Length; i++ )
		{
			tw.WriteInt16( st_durability[i] );
		}
		tw.WriteInt16( ikari_frame );						// 怒り値計算フレーム数
		tw.WriteInt16( ikari );								// 怒り値計算時に加算する怒り値
		// Each ActAiKyoriMoveData writes itself after a byte count, the same layout ActAiEnData
		// uses for its kyori_data.
		tw.WriteByte( (byte)kyori_data.Length );		// プレイヤーとの距離による移動率
		for( int i = 0; i < kyori_data.Length; i++ )
		{
			kyori_data[i].TextWrite( tw );
		}

		tw.WriteInt32( (int)tgt_move_type );				// ターゲット移動タイプ
		tw.WriteInt32( tgt_hanyou );						// 反応距離
		tw.WriteInt32( tgt_time );							// 同地点待機時間
		tw.WriteInt16( tgt_move );							// ターゲット移動時間
		tw.WriteInt16( tgt_count );							// ターゲット

		// tgt_pos is written whatever tgt_move_type holds, so it must be non-null even when
		// unused. An empty array writes just a zero count.
		tw.WriteByte( (byte)tgt_pos.Length );			// 移動位置指定（tgt_moveがTGT_MOVE_POS_SETの時に有効）
		for( int i = 0; i < tgt_pos.Length; i++ )
		{
			tgt_pos[i].TextWrite( tw );
		}
	}
	public override void TextRead( TextReader tr )
	{
		// Mirrors TextWrite step by step. The scalar target fields sit between the kyori_data list
		// and the tgt_pos list.
		int i = 0;
		job_id = (ACT_PL_JOB)tr.ReadInt16();								// 敵職業
		def_type = (ACT_DEF_TYPE)tr.ReadInt16();							// 防衛タイプ
		base_param = new ActParamData();
		base_param.TextRead( tr );											// 基本ステータス
		i = tr.ReadByte();													// 属性弱点情報
		attribute_week = new short[i];
		for( int j = 0; j < i; j++ ){
			attribute_week[j] = tr.ReadInt16();
		}
		i = tr.ReadByte();													// 状態異常耐性情報
		st_durability = new short[i];
		for( int j = 0; j < i; j++ ){
			st_durability[j] = tr.ReadInt16();
		}
		ikari_frame = tr.ReadInt16();										// 怒り値計算フレーム数
		ikari = tr.ReadInt16();												// 怒り値計算時に加算する怒り値
		i = tr.ReadByte();													// プレイヤーとの距離による移動率
		kyori_data = new ActAiKyoriMoveData[i];
		for( int j = 0; j < i; j++ ){
			kyori_data[j] = new ActAiKyoriMoveData();
			kyori_data[j].TextRead( tr );
		}

		tgt_move_type = (ACT_DEF_TGT_MOVE)tr.ReadInt32();						// ターゲット移動タイプ
		tgt_hanyou = tr.ReadInt32();										// 反応距離
		tgt_time = tr.ReadInt32();											// 同地点待機時間
		tgt_move = tr.ReadInt16();											// ターゲット移動時間
		tgt_count = tr.ReadInt16();											// ターゲット

		// The byte count sizes tgt_pos, and each position reads its own two floats.
		i = tr.ReadByte();													// 移動位置指定
		tgt_pos = new ActPlDefenseTgtPos[i];
		for( int j = 0; j < i; j++ ){
			tgt_pos[j] = new ActPlDefenseTgtPos();
			tgt_pos[j].TextRead( tr );
		}
	}
}

/////////////////////////////////////////////////////////////////
//共通ヘルパー
/////////////////////////////////////////////////////////////////
[System.Serializable]
public abstract class ActBinaryData
{
	/// <summary>
	/// Contract for every derived table: TextWrite emits the fields in a fixed order and width.
	/// TextRead must consume them in the same order and width. Containers call these on each child
	/// in sequence after writing or reading its count.
	/// </summary>
	public abstract void TextWrite( TextWriter tw );
	public abstract void TextRead( TextReader tr );
	/// <summary>
	/// Derived classes rely on a parameterless constructor so readers can create empty instances
	/// before calling TextRead.
	/// </summary>
	public ActBinaryData() {}
}


[System.Serializable]
public class ActTakaraData
{
	/// <summary>
	/// Holds a position, a rotation about y and a byte probability in 0..255. It does not derive
	/// from ActBinaryData and has no TextWrite or TextRead.
	/// </summary>
	public float x;						// 宝箱位置
	public float y;						// 宝箱位置
	public float z;						// 宝箱位置
	public float rot_y;					// 宝箱の向き
	public byte kakuritu;				// 出現確率

	public ActTakaraData() {}
	public ActTakaraData( float _x, float _y, float _z, float _rot_y, byte _kakuritu )
	{
		x = _x;
		y = _y;
		z = _z;
		rot_y = _rot_y;
		kakuritu = _kakuritu;
	}
}
//----------------------------------
[System.Serializable]
public class ActHealStoneData : ActBinaryData
{
	/// <summary>
	/// flag is stored as a byte, so it holds 0..255. The position follows as three floats.
	/// </summary>
	public byte flag;					// 使用するか
	public float x;						// 位置
	public float y;						// 位置
	public float z;						// 位置
	public ActHealStoneData() {}
	public ActHealStoneData( byte _flag, float _x, float _y, float _z )
	{
		flag = _flag;
		x = _x;
		y = _y;
		z = _z;
	}
	/// <summary>
	/// Writes flag, then x, y and z. TextRead consumes them in the same order.
	/// </summary>
	public override void TextWrite( TextWriter tw )
	{
		tw.WriteByte( flag );
		tw.WriteFloat( x );
		tw.WriteFloat( y );
		tw.WriteFloat( z );
	}
	public override void TextRead( TextReader tr )
	{
		flag = tr.ReadByte();
		x = tr.ReadFloat();
		y = tr.ReadFloat();
		z = tr.ReadFloat();
	}
}

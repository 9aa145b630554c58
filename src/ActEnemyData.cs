/// <summary>
/// Defines the stat records for ordinary and boss enemies and streams them through the TextWriter
/// and TextReader passed to their ActBinaryData overrides. ActEnemyData and ActEnemyBossData each
/// write their scalars in a fixed order, then each array as a 16-bit count followed by its
/// elements. Their TextRead methods take the same fields back in the same order and widths,
/// allocating new arrays from the counts they read. The helper types ActFlyCntData, ActEnemyAiData
/// and ActEnemyBossParts are written inline by the parents' loops, so their element layouts also
/// live there. A field added or moved in one method of a class must be matched in the other, or
/// every later field is read from the wrong position.
/// </summary>
[System.Serializable]
public class ActFlyCntData : ActBinaryData
{
	public short	id;
	public sbyte	count;


	public ActFlyCntData()
	{
	}
	public ActFlyCntData(short _id, sbyte _count)
	{
		id = _id;
		count = _count;
	}

	/// <summary>
	/// Writes id as 16 bits and then count as 8 bits; the enemy and boss records write the same two
	/// values in the same order inside their fly loops without calling this method.
	/// </summary>
	public override void TextWrite(TextWriter tw)
	{
		tw.WriteInt16(id);
		tw.WriteSByte(count);
	}
	public override void TextRead(TextReader tr)
	{
		id = tr.ReadInt16();
		count = tr.ReadSByte();
	}
}

/// <summary>
/// Pairs a motion state with an AI type. It has no serialization of its own: ActEnemyData writes
/// both values as signed bytes, so only enum values in -128..127 survive being written and read
/// back.
/// </summary>
[System.Serializable]
public class ActEnemyAiData
{
	public ActEnemyAiData()
	{
	}
	public ActEnemyAiData(ACT_MOTION_EN_STATE _mot_state, ACT_AI_TYPE _ai_type)
	{
		mot_state = _mot_state;
		ai_type = _ai_type;
	}

	public ACT_MOTION_EN_STATE	mot_state;
	public ACT_AI_TYPE			ai_type;
}

[System.Serializable]
public class ActEnemyData : ActBinaryData
{
	public ActEnemyData(){}

	/// <summary>
	/// Arrays are reference types, so ai_data and fly keep the caller's arrays rather than copies.
	/// TextWrite reads the Length of both, so neither may be null.
	/// </summary>
	public ActEnemyData(ACT_EN_FAMILY _family, ACT_MDL_ID _model_id, string _fbx_name, byte _material_idx, ACT_ENEMY_TYPE _type, float _scale, short _offset_y,
		float _speed, float _vernier, float _shadow, float _oidasi_r, float _hit_r, float _eff_scale, float _eff_z, float _oidasi_pl_rate, float _oidasi_rate, float _oidasi_enb_rate, float _ang_rate, float _hukitobi_rate,
		byte _dead_com_ok, byte _nav_off, ActEnemyAiData[] _ai_data, ActFlyCntData[] _fly, int _node_buki_coli_top, int _node_arrow_rot, float _head_2d, float _kosi_2d)
	{
		family = _family;
		model_id = _model_id;
		fbx_name = _fbx_name;
		material_idx = _material_idx;
		type = _type;
		scale = _scale;
		offset_y = _offset_y;
		speed = _speed;
		vernier = _vernier;
		shadow = _shadow;
		oidasi_r = _oidasi_r;
		hit_r = _hit_r;
		eff_scale = _eff_scale;
		eff_z = _eff_z;
		oidasi_pl_rate = _oidasi_pl_rate;
		oidasi_rate = _oidasi_rate;
		oidasi_enb_rate = _oidasi_enb_rate;
		ang_rate = _ang_rate;
		hukitobi_rate = _hukitobi_rate;
		dead_com_ok = _dead_com_ok;
		nav_off = _nav_off;
		ai_data = _ai_data;
		fly = _fly;
		node_buki_coli_top = _node_buki_coli_top;
		node_arrow_rot = _node_arrow_rot;
		head_2d = _head_2d;
		kosi_2d = _kosi_2d;
	}

	/// <summary>
	/// Writes family as a signed byte and model_id as 16 bits, then the FBX name and the scalar
	/// fields in declaration order, with offset_y as a 16-bit integer and the rest as bytes or
	/// floats.
	/// </summary>
	public override void TextWrite(TextWriter tw)
	{
		tw.WriteSByte((sbyte)family);
		tw.WriteInt16((short)model_id);
		tw.WriteString(fbx_name);
		tw.WriteByte(material_idx);
		tw.WriteSByte((sbyte)type);
		tw.WriteFloat(scale);
		tw.WriteInt16(offset_y);
		tw.WriteFloat(speed);
		tw.WriteFloat(vernier);
		tw.WriteFloat(shadow);
		tw.WriteFloat(oidasi_r);
		tw.WriteFloat(hit_r);
		tw.WriteFloat(eff_scale);
		tw.WriteFloat(eff_z);
		tw.WriteFloat(oidasi_pl_rate);
		tw.WriteFloat(oidasi_rate);
		tw.WriteFloat(oidasi_enb_rate);
		tw.WriteFloat(ang_rate);
		tw.WriteFloat(hukitobi_rate);
		tw.WriteByte(dead_com_ok);
		tw.WriteByte(nav_off);
		// Each array goes out as a 16-bit count followed by its elements. A zero-length array
		// writes only the count 0, and TextRead rebuilds an empty array from it. The cast to short
		// means a count must stay within 0..32767 to be read back as the same length.
		tw.WriteInt16((short)ai_data.Length);
		for(int i = 0; i < ai_data.Length; i++){
			tw.WriteSByte((sbyte)ai_data[i].mot_state);
			tw.WriteSByte((sbyte)ai_data[i].ai_type);
		}
		// Each fly entry is a 16-bit id followed by an 8-bit count, the same bytes
		// ActFlyCntData.TextWrite would produce for that entry.
		tw.WriteInt16((short)fly.Length);
		for(int i = 0; i < fly.Length; i++){
			tw.WriteInt16(fly[i].id);
			tw.WriteSByte(fly[i].count);
		}
		tw.WriteInt32(node_buki_coli_top);
		tw.WriteInt32(node_arrow_rot);
		tw.WriteFloat(head_2d);
		tw.WriteFloat(kosi_2d);
	}

	/// <summary>
	/// Takes the fields back in TextWrite's order. The enum casts restore the narrowed values, so a
	/// family written as the signed byte 3 reads back as (ACT_EN_FAMILY)3.
	/// </summary>
	public override void TextRead(TextReader tr)
	{
		int num = 0;
		family = (ACT_EN_FAMILY)tr.ReadSByte();
		model_id = (ACT_MDL_ID)tr.ReadInt16();
		fbx_name = tr.ReadString();
		material_idx = tr.ReadByte();
		type = (ACT_ENEMY_TYPE)tr.ReadSByte();
		scale = tr.ReadFloat();
		offset_y = tr.ReadInt16();
		speed = tr.ReadFloat();
		vernier = tr.ReadFloat();
		shadow = tr.ReadFloat();
		oidasi_r = tr.ReadFloat();
		hit_r = tr.ReadFloat();
		eff_scale = tr.ReadFloat();
		eff_z = tr.ReadFloat();
		oidasi_pl_rate = tr.ReadFloat();
		oidasi_rate = tr.ReadFloat();
		oidasi_enb_rate = tr.ReadFloat();
		ang_rate = tr.ReadFloat();
		hukitobi_rate = tr.ReadFloat();
		dead_com_ok = tr.ReadByte();
		nav_off = tr.ReadByte();
		num = tr.ReadInt16();
		// Replaces the arrays instead of filling them, so arrays held before the read are dropped.
		// Each element is created before its fields are assigned.
		ai_data = new ActEnemyAiData[num];
		for(int i = 0; i < num; i++){
			ai_data[i] = new ActEnemyAiData();
			ai_data[i].mot_state = (ACT_MOTION_EN_STATE)tr.ReadSByte();
			ai_data[i].ai_type = (ACT_AI_TYPE)tr.ReadSByte();
		}
		num = tr.ReadInt16();
		fly = new ActFlyCntData[num];
		for(int i = 0; i < num; i++){
			fly[i] = new ActFlyCntData();
			fly[i].id = tr.ReadInt16();
			fly[i].count = tr.ReadSByte();
		}
		node_buki_coli_top = tr.ReadInt32();
		node_arrow_rot = tr.ReadInt32();
		head_2d = tr.ReadFloat();
		kosi_2d = tr.ReadFloat();
	}

	public ACT_EN_FAMILY	family;					// 家族
	public ACT_MDL_ID		model_id;				// モデルID
	public string			fbx_name;				// FBX名
	public byte				material_idx;			// マテリアルインデックス
	public ACT_ENEMY_TYPE	type;					// 地上専用か空中専用か陸空
	public float			scale;					// 人 Sccale
	public short			offset_y;				// Octreeの補正からモデルの補正に移した
	public float			speed;					// 移動速度
	public float			vernier;				// 方向転換速度
	public float			shadow;					// 影半径倍率
	public float			oidasi_r;				// 追い出し半径
	public float			hit_r;					// 当たり半径
	public float			eff_scale;				// エフェクトスケール
	public float			eff_z;					// エフェクト位置からのオフセット
	public float			oidasi_pl_rate;			// プレイヤーの位置の旧位置とのベクトル
	public float			oidasi_rate;			// プレイヤーの位置座標からの食い込みベクトル	
	public float			oidasi_enb_rate;		// ENBから受けた食い込みめり込み倍率化		
	public float			ang_rate;				// 移動方向に対する向いている方向の辻褄合わせベクトル
	public float			hukitobi_rate;			// 吹き飛ばし倍率
	public byte				dead_com_ok;			// 死亡時コンポーネントを削除する
	public byte				nav_off;				// ナビゲーションオフ(0:ナビゲーションあり,1:ナビゲーションなし)
	public ActEnemyAiData[]	ai_data;				// AIデータの配列
	public ActFlyCntData[]	fly;
	public int				node_buki_coli_top;		// 武器の当たり判定の根本のボーンの深さ
	public int				node_arrow_rot;			// 矢が刺さっている部位のボーンの深さ
	public float			head_2d;				// 頭の高さにあたるもの
	public float			kosi_2d;				// 腰の高さにあたるもの
}

/// <summary>
/// Node and radius pair for one of a boss's push-out or hit parts. ActEnemyBossData writes each
/// pair inline, as the node in a signed byte followed by the radius as a float.
/// </summary>
[System.Serializable]
public class ActEnemyBossParts
{
	public ActEnemyBossParts()
	{
	}

	public ActEnemyBossParts(ACT_NODE _node, float _radius)
	{
		node = _node;
		radius = _radius;
	}

	public ACT_NODE	node;							// 当たり判定の針のノード
	public float	radius;							// 当たり判定の針の半径
}

[System.Serializable]
public class ActEnemyBossData : ActBinaryData
{
	public ActEnemyBossData(){}

	/// <summary>
	/// Stores model_buki, target_node, oidasi, hit and fly by reference. TextWrite reads the Length
	/// of all five, so none may be null.
	/// </summary>
	public ActEnemyBossData(ACT_EN_FAMILY _family, ACT_MDL_ID _model_id, string _fbx_name, ACT_MDL_ID[] _model_buki, byte _material_idx,
		byte _raid_boss, float _scale, float _offset_y, float _speed, float _vernier, float _shadow, float _oidasi_pl_rate, float _oidasi_rate, float _eff_z, float _hukitobi_rate, float _ang_rate,
		byte _dead_com_ok, ACT_NODE[] _target_node, ActEnemyBossParts[] _oidasi, ActEnemyBossParts[] _hit, float _eff_scale, ActFlyCntData[] _fly, float _head_2d, float _kosi_2d)
	{
			family = _family;
			model_id = _model_id;
			fbx_name = _fbx_name;
			model_buki = _model_buki;
			material_idx = _material_idx;
			raid_boss = _raid_boss;
			scale = _scale;
			offset_y = _offset_y;
			speed = _speed;
			vernier = _vernier;
			shadow = _shadow;
			oidasi_pl_rate = _oidasi_pl_rate;
			oidasi_rate = _oidasi_rate;
			eff_z = _eff_z;
			hukitobi_rate = _hukitobi_rate;
			ang_rate = _ang_rate;
			dead_com_ok = _dead_com_ok;
			target_node = _target_node;
			oidasi = _oidasi;
			hit = _hit;
			eff_scale = _eff_scale;
			fly = _fly;
			head_2d = _head_2d;
			kosi_2d = _kosi_2d;
	}

	/// <summary>
	/// Unlike ActEnemyData, this writes offset_y as a float and places the weapon model list
	/// between the FBX name and material_idx. Ordinary and boss records therefore have different
	/// layouts, and each can only be read by its own TextRead.
	/// </summary>
	public override void TextWrite(TextWriter tw)
	{
		tw.WriteSByte((sbyte)family);
		tw.WriteInt16((short)model_id);
		tw.WriteString(fbx_name);
		// Weapon model IDs are written as a 16-bit count, then each ID narrowed to 16 bits.
		tw.WriteInt16((short)model_buki.Length);
		for(int i = 0; i < model_buki.Length; i++){
			tw.WriteInt16((short)model_buki[i]);
		}
		tw.WriteByte(material_idx);
		tw.WriteByte(raid_boss);
		tw.WriteFloat(scale);
		tw.WriteFloat(offset_y);
		tw.WriteFloat(speed);
		tw.WriteFloat(vernier);
		tw.WriteFloat(shadow);
		tw.WriteFloat(oidasi_pl_rate);
		tw.WriteFloat(oidasi_rate);
		tw.WriteFloat(eff_z);
		tw.WriteFloat(hukitobi_rate);
		tw.WriteFloat(ang_rate);
		tw.WriteByte(dead_com_ok);
		// Target bones are written as one signed byte each, after a 16-bit count.
		tw.WriteInt16((short)target_node.Length);
		for(int i = 0; i < target_node.Length; i++){
			tw.WriteSByte((sbyte)target_node[i]);
		}
		// The push-out and hit lists share one layout: a 16-bit count, then for each part its node
		// as a signed byte and its radius as a float.
		tw.WriteInt16((short)oidasi.Length);
		for(int i = 0; i < oidasi.Length; i++){
			tw.WriteSByte((sbyte)oidasi[i].node);
			tw.WriteFloat(oidasi[i].radius);
		}
		tw.WriteInt16((short)hit.Length);
		for(int i = 0; i < hit.Length; i++){
			tw.WriteSByte((sbyte)hit[i].node);
			tw.WriteFloat(hit[i].radius);
		}
		// eff_scale is written after the part lists rather than with the other floats, and
		// TextRead reads it at the same point, so the two methods must keep it in this position
		// together.
		tw.WriteFloat(eff_scale);
		tw.WriteInt16((short)fly.Length);
		for(int i = 0; i < fly.Length; i++){
			tw.WriteInt16(fly[i].id);
			tw.WriteSByte(fly[i].count);
		}
		tw.WriteFloat(head_2d);
		tw.WriteFloat(kosi_2d);
	}

	/// <summary>
	/// Reads the fields in TextWrite's order, replacing every array with a new one sized by the
	/// count just read.
	/// </summary>
	public override void TextRead(TextReader tr)
	{
		int num = 0;
		family = (ACT_EN_FAMILY)tr.ReadSByte();
		model_id = (ACT_MDL_ID)tr.ReadInt16();
		fbx_name = tr.ReadString();
		num = tr.ReadInt16();
		model_buki = new ACT_MDL_ID[num];
		for(int i = 0; i < num; i++){
			model_buki[i] = (ACT_MDL_ID)tr.ReadInt16();
		}
		material_idx = tr.ReadByte();
		raid_boss = tr.ReadByte();
		scale = tr.ReadFloat();
		offset_y = tr.ReadFloat();
		speed = tr.ReadFloat();
		vernier = tr.ReadFloat();
		shadow = tr.ReadFloat();
		oidasi_pl_rate = tr.ReadFloat();
		oidasi_rate = tr.ReadFloat();
		eff_z = tr.ReadFloat();
		hukitobi_rate = tr.ReadFloat();
		ang_rate = tr.ReadFloat();
		dead_com_ok = tr.ReadByte();
		num = tr.ReadInt16();
		target_node = new ACT_NODE[num];
		for(int i = 0; i < num; i++){
			target_node[i] = (ACT_NODE)tr.ReadSByte();
		}
		num = tr.ReadInt16();
		// For each part, the object is created before its node and radius are read into it.
		oidasi = new ActEnemyBossParts[num];
		for(int i = 0; i < num; i++){
			oidasi[i] = new ActEnemyBossParts();
			oidasi[i].node = (ACT_NODE)tr.ReadSByte();
			oidasi[i].radius = tr.ReadFloat();
		}
		num = tr.ReadInt16();
		hit = new ActEnemyBossParts[num];
		for(int i = 0; i < num; i++){
			hit[i] = new ActEnemyBossParts();
			hit[i].node = (ACT_NODE)tr.ReadSByte();
			hit[i].radius = tr.ReadFloat();
		}
		eff_scale = tr.ReadFloat();
		num = tr.ReadInt16();
		fly = new ActFlyCntData[num];
		for(int i = 0; i < num; i++){
			fly[i] = new ActFlyCntData();
			fly[i].id = tr.ReadInt16();
			fly[i].count = tr.ReadSByte();
		}
		head_2d = tr.ReadFloat();
		kosi_2d = tr.ReadFloat();
	}

	public ACT_EN_FAMILY			family;					// 家族
	public ACT_MDL_ID				model_id;				// モデルID
	public string					fbx_name;				// FBX名
	public ACT_MDL_ID[]				model_buki;				// モデルIDの武器
	public byte						material_idx;			// マテリアルインデックス
	public byte						raid_boss;			// 討伐隊ボス(0:出ない,1:出る)
	public float					scale;					// 人 Sccale
	public float					offset_y;				// Octreeの補正からモデルの補正に移した
	public float					speed;					// 移動速度
	public float					vernier;				// 方向転換速度
	public float					shadow;					// 影半径倍率
	public float					oidasi_pl_rate;			// プレイヤーの位置の旧位置とのベクトル
	public float					oidasi_rate;			// プレイヤーの位置座標からの食い込みベクトル
	public float					eff_z;					// エフェクト位置からのオフセット
	public float					hukitobi_rate;			// 吹き飛ばし倍率
	public float					ang_rate;				// 移動方向に対する向いている方向の辻褄合わせベクトル
	public byte						dead_com_ok;			// 死亡時コンポーネントを削除する
	public ACT_NODE[]				target_node;			// ターゲットにするボーンを持っている配列
	public ActEnemyBossParts[]		oidasi;					// 押し出し判定の針を持っている配列
	public ActEnemyBossParts[]		hit;					// 当たり判定の針を持っている配列
	public float					eff_scale;				// エフェクトサイズ
	public ActFlyCntData[]			fly;
	public float					head_2d;				// 頭の高さにあたるもの
	public float					kosi_2d;				// 腰の高さにあたるもの
}

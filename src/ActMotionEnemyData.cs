/// <summary>
/// Defines per-motion frame, lock and collision tables for enemies and bosses, plus state entries
/// that link a motion state to a motion, a priority and follow-up states. Each class derives from
/// ActBinaryData and streams its fields through TextWrite and TextRead in a fixed order. The
/// container classes write a length and then either let each element write itself or write the
/// values directly. Frame and collision lists use 32-bit counts, while lock lists and the arrays in
/// the two motion tables use one-byte counts, so their length limits differ. Readers allocate new
/// arrays from the counts they read and create each element before filling it.
/// </summary>
[System.Serializable]
public class ActMotionEnFrameParts : ActBinaryData
{
	public ActMotionEnFrameParts()
	{
	}

	public ActMotionEnFrameParts(sbyte _start, sbyte _end)
	{
		start = _start;
		end = _end;
	}

	/// <summary>
	/// Both frames are signed bytes, so their type limits each start and end to frame indices
	/// -128..127.
	/// </summary>
	public override void TextWrite(TextWriter tw)
	{
		tw.WriteSByte(start);
		tw.WriteSByte(end);
	}

	public override void TextRead(TextReader tr)
	{
		start = tr.ReadSByte();
		end = tr.ReadSByte();
	}

	public sbyte	start;							// 開始フレーム
	public sbyte	end;							// 終了フレーム
}

[System.Serializable]
public class ActMotionEnFrameData : ActBinaryData
{
	public ActMotionEnFrameData()
	{
	}

	public ActMotionEnFrameData(ActMotionEnFrameParts[] _frame)
	{
		frame = _frame;
	}

	/// <summary>
	/// Writes a 32-bit element count, then lets each element write itself, so ActMotionEnFrameParts
	/// owns the element layout. frame and each of its elements must be non-null.
	/// </summary>
	public override void TextWrite(TextWriter tw)
	{
		tw.WriteInt32(frame.Length);
		for(int i = 0; i < frame.Length; i++){
			frame[i].TextWrite(tw);
		}
	}

	/// <summary>
	/// Reads the count, allocates the array, then creates each element and has it read its own two
	/// bytes. This takes back exactly what TextWrite produced.
	/// </summary>
	public override void TextRead(TextReader tr)
	{
		int num = tr.ReadInt32();
		frame = new ActMotionEnFrameParts[num];
		for(int i = 0; i < num; i++){
			frame[i] = new ActMotionEnFrameParts();
			frame[i].TextRead(tr);
		}
	}

	public ActMotionEnFrameParts[]	frame;
}

[System.Serializable]
public class ActMotionEnLockParts : ActBinaryData
{
	public ActMotionEnLockParts()
	{
	}

	public ActMotionEnLockParts(byte _lock_flag, byte _movelock, byte _anglock)
	{
		lock_flag = _lock_flag;
		movelock = _movelock;
		anglock = _anglock;
	}

	/// <summary>
	/// Writes the three flag bytes in field order, and TextRead takes them back in the same order.
	/// </summary>
	public override void TextWrite(TextWriter tw)
	{
		tw.WriteByte(lock_flag);
		tw.WriteByte(movelock);
		tw.WriteByte(anglock);
	}

	public override void TextRead(TextReader tr)
	{
		lock_flag = tr.ReadByte();
		movelock = tr.ReadByte();
		anglock = tr.ReadByte();
	}

	public byte		lock_flag;							// ロックオン
	public byte		movelock;							// 移動ロック
	public byte		anglock;							// 回転ロック

}

[System.Serializable]
public class ActMotionEnLockData : ActBinaryData
{
	public ActMotionEnLockData()
	{
	}

	public ActMotionEnLockData(ActMotionEnLockParts[] _lock_data)
	{
		lock_data = _lock_data;
	}

	public override void TextWrite(TextWriter tw)
	{

		// The count is cast to a single byte, so lock_data may hold at most 255 entries for the
		// count to read back correctly. For example, 256 entries would be written with the count 0
		// while all 256 elements still follow.
		tw.WriteByte((byte)lock_data.Length);
		for(int i = 0; i < lock_data.Length; i++){
			lock_data[i].TextWrite(tw);
		}
	}

	public override void TextRead(TextReader tr)
	{
		// ReadByte returns a byte, so num is in 0..255 and the array size is never negative.
		int num = tr.ReadByte();
		lock_data = new ActMotionEnLockParts[num];
		for(int i = 0; i < num; i++){
			lock_data[i] = new ActMotionEnLockParts();
			lock_data[i].TextRead(tr);
		}
	}

	public ActMotionEnLockParts[]	lock_data;
}

[System.Serializable]
public class ActMotionEnColiParts : ActBinaryData
{
	public ActMotionEnColiParts()
	{
	}

	public ActMotionEnColiParts(byte _kosi, byte _kosi_coli)
	{
		kosi = _kosi;
		kosi_coli = _kosi_coli;
	}

	/// <summary>
	/// Writes the two bytes in field order. ActMotionLockData holds these same two flags next to
	/// the lock flags in one six-byte record.
	/// </summary>
	public override void TextWrite(TextWriter tw)
	{
		tw.WriteByte(kosi);
		tw.WriteByte(kosi_coli);
	}

	public override void TextRead(TextReader tr)
	{
		kosi = tr.ReadByte();
		kosi_coli = tr.ReadByte();
	}

	public byte		kosi;								// 腰回転
	public byte		kosi_coli;							// 腰当たり判定
}

[System.Serializable]
public class ActMotionEnColiData : ActBinaryData
{
	public ActMotionEnColiData()
	{
	}

	public ActMotionEnColiData(ActMotionEnColiParts[] _coli_data)
	{
		coli_data = _coli_data;
	}

	/// <summary>
	/// Follows the frame list's pattern: a 32-bit count, then each element writes itself.
	/// </summary>
	public override void TextWrite(TextWriter tw)
	{
		tw.WriteInt32(coli_data.Length);
		for(int i = 0; i < coli_data.Length; i++){
			coli_data[i].TextWrite(tw);
		}
	}

	public override void TextRead(TextReader tr)
	{
		int num = tr.ReadInt32();
		coli_data = new ActMotionEnColiParts[num];
		for(int i = 0; i < num; i++){
			coli_data[i] = new ActMotionEnColiParts();
			coli_data[i].TextRead(tr);
		}
	}

	public ActMotionEnColiParts[]	coli_data;
}

[System.Serializable]
public class ActMotionEnemyData : ActBinaryData
{
	public ActMotionEnemyData()
	{
	}

	/// <summary>
	/// Stores the four arrays by reference. TextWrite reads the Length of each, so none may be
	/// null.
	/// </summary>
	public ActMotionEnemyData(ACT_ATTACK_EN_JOB[] _at_job_id, ACT_MOT_ID[] _mot_id, ACT_ARMOR_TYPE[] _armor_type, byte[] _mot_speed)
	{
		at_job_id = _at_job_id;
		mot_id = _mot_id;
		armor_type = _armor_type;
		mot_speed = _mot_speed;
	}

	/// <summary>
	/// Writes each of the four arrays as a one-byte count followed by its values: attack job IDs
	/// and motion IDs as 16 bits, armor types as signed bytes and speeds as raw bytes. Each array
	/// must stay within 255 entries for its length to read back unchanged.
	/// </summary>
	public override void TextWrite(TextWriter tw)
	{
		tw.WriteByte((byte)at_job_id.Length);
		for(int i = 0; i < at_job_id.Length; i++){
			tw.WriteInt16((short)at_job_id[i]);
		}
		tw.WriteByte((byte)mot_id.Length);
		for(int i = 0; i < mot_id.Length; i++){
			tw.WriteInt16((short)mot_id[i]);
		}
		tw.WriteByte((byte)armor_type.Length);
		for(int i = 0; i < armor_type.Length; i++){
			tw.WriteSByte((sbyte)armor_type[i]);
		}
		tw.WriteByte((byte)mot_speed.Length);
		for(int i = 0; i < mot_speed.Length; i++){
			tw.WriteByte(mot_speed[i]);
		}
	}

	/// <summary>
	/// Reads the four arrays back in the same order and widths. Each array's length comes from its
	/// own count, so the arrays need not be the same length.
	/// </summary>
	public override void TextRead(TextReader tr)
	{
		int num = 0;
		num = tr.ReadByte();
		at_job_id = new ACT_ATTACK_EN_JOB[num];
		for(int i = 0; i < num; i++){
			at_job_id[i] = (ACT_ATTACK_EN_JOB)tr.ReadInt16();
		}
		num = tr.ReadByte();
		mot_id = new ACT_MOT_ID[num];
		for(int i = 0; i < num; i++){
			mot_id[i] = (ACT_MOT_ID)tr.ReadInt16();
		}
		num = tr.ReadByte();
		armor_type = new ACT_ARMOR_TYPE[num];
		for(int i = 0; i < num; i++){
			armor_type[i] = (ACT_ARMOR_TYPE)tr.ReadSByte();
		}
		num = tr.ReadByte();
		mot_speed = new byte[num];
		for(int i = 0; i < num; i++){
			mot_speed[i] = tr.ReadByte();
		}
	}

	public ACT_ATTACK_EN_JOB[]		at_job_id;					// 攻撃判定ジョブのIDと対応している攻撃判定情報を持っている配列
	public ACT_MOT_ID[]				mot_id;						// モーションモデルIDと対応すうMOT情報を持っている配列
	public ACT_ARMOR_TYPE[]			armor_type;					// アーマータイプの配列
	public byte[]					mot_speed;					// モーション速度をフレーム0.25に対する比率に取る。
}

[System.Serializable]
public class ActMotionLockData : ActBinaryData
{
	public ActMotionLockData()
	{
	}

	public ActMotionLockData(byte _lock_flag, byte _movelock, byte _anglock, byte _kosi, byte _kosi_coli, byte _oidasi_lock)
	{
		lock_flag = _lock_flag;
		movelock = _movelock;
		anglock = _anglock;
		kosi = _kosi;
		kosi_coli = _kosi_coli;
		oidasi_lock = _oidasi_lock;
	}

	/// <summary>
	/// Writes six flag bytes: the three lock flags of ActMotionEnLockParts and the two waist flags
	/// of ActMotionEnColiParts, in that order, then oidasi_lock. ActMotionEnemyBossData keeps one
	/// of these records per entry of its lock_data list.
	/// </summary>
	public override void TextWrite(TextWriter tw)
	{
		tw.WriteByte(lock_flag);
		tw.WriteByte(movelock);
		tw.WriteByte(anglock);
		tw.WriteByte(kosi);
		tw.WriteByte(kosi_coli);
		tw.WriteByte(oidasi_lock);
	}

	public override void TextRead(TextReader tr)
	{
		lock_flag = tr.ReadByte();
		movelock = tr.ReadByte();
		anglock = tr.ReadByte();
		kosi = tr.ReadByte();
		kosi_coli = tr.ReadByte();
		oidasi_lock = tr.ReadByte();
	}

	public byte		lock_flag;							// ロックオン
	public byte		movelock;							// 移動ロック
	public byte		anglock;							// 回転ロック
	public byte		kosi;								// 回転
	public byte		kosi_coli;							// 腰当たり判定
	public byte		oidasi_lock;						// 押し出しロック

}

[System.Serializable]
public class ActMotionEnemyParts : ActBinaryData
{
	public ActMotionEnemyParts()
	{
	}

	public ActMotionEnemyParts(sbyte _cancel_s, sbyte _cancel_e, sbyte _attack_s, sbyte _attack_e, sbyte _armor_s, sbyte _armor_e,
									sbyte _muteki_s, sbyte _muteki_e, sbyte _ang_lock_s, sbyte _ang_lock_e)
	{
		cancel_s = _cancel_s;
		cancel_e = _cancel_e;
		attack_s = _attack_s;
		attack_e = _attack_e;
		armor_s = _armor_s;
		armor_e = _armor_e;
		muteki_s = _muteki_s;
		muteki_e = _muteki_e;
		ang_lock_s = _ang_lock_s;
		ang_lock_e = _ang_lock_e;
	}

	/// <summary>
	/// Writes ten signed bytes in start/end pairs: cancel, attack, armor, muteki and ang_lock.
	/// TextRead takes them back in the same sequence, so moving a pair in only one method shifts
	/// every later frame value.
	/// </summary>
	public override void TextWrite(TextWriter tw)
	{
		tw.WriteSByte(cancel_s);
		tw.WriteSByte(cancel_e);
		tw.WriteSByte(attack_s);
		tw.WriteSByte(attack_e);
		tw.WriteSByte(armor_s);
		tw.WriteSByte(armor_e);
		tw.WriteSByte(muteki_s);
		tw.WriteSByte(muteki_e);
		tw.WriteSByte(ang_lock_s);
		tw.WriteSByte(ang_lock_e);
	}

	public override void TextRead(TextReader tr)
	{
		cancel_s = tr.ReadSByte();
		cancel_e = tr.ReadSByte();
		attack_s = tr.ReadSByte();
		attack_e = tr.ReadSByte();
		armor_s = tr.ReadSByte();
		armor_e = tr.ReadSByte();
		muteki_s = tr.ReadSByte();
		muteki_e = tr.ReadSByte();
		ang_lock_s = tr.ReadSByte();
		ang_lock_e = tr.ReadSByte();
	}

	public sbyte	cancel_s;							// 仕草のキャンセル情報開始フレーム
	public sbyte	cancel_e;							// 仕草のキャンセル情報終了フレーム
	public sbyte	attack_s;							// 攻撃判定開始フレーム
	public sbyte	attack_e;							// 攻撃判定終了フレーム
	public sbyte	armor_s;							// アーマーの開始フレーム
	public sbyte	armor_e;							// アーマーの終了フレーム
	public sbyte	muteki_s;							// 無敵の開始フレーム
	public sbyte	muteki_e;							// 無敵の終了フレーム
	public sbyte	ang_lock_s;							// 角度補完開始
	public sbyte	ang_lock_e;							// 角度補完終了

}

[System.Serializable]
public class ActMotionEnemyBossData : ActBinaryData
{
	public ActMotionEnemyBossData()
	{
	}

	public ActMotionEnemyBossData(ACT_ATTACK_ENB_JOB[] _at_job_id, ActMotionLockData[] _lock_data, ACT_MOT_ID[] _mot_id, ActMotionEnemyParts[] _parts, byte[] _mot_speed)
	{
		at_job_id = _at_job_id;
		lock_data = _lock_data;
		mot_id = _mot_id;
		parts = _parts;
		mot_speed = _mot_speed;
	}

	/// <summary>
	/// Writes five lists, each with a one-byte count. Job IDs and motion IDs are written here as
	/// 16-bit values, lock records and parts are handed to their own TextWrite (six and ten
	/// one-byte fields each), and speeds are written as raw bytes.
	/// </summary>
	public override void TextWrite(TextWriter tw)
	{
		tw.WriteByte((byte)at_job_id.Length);
		for(int i = 0; i < at_job_id.Length; i++){
			tw.WriteInt16((short)at_job_id[i]);
		}
		tw.WriteByte((byte)lock_data.Length);
		for(int i = 0; i < lock_data.Length; i++){
			lock_data[i].TextWrite(tw);
		}
		tw.WriteByte((byte)mot_id.Length);
		for(int i = 0; i < mot_id.Length; i++){
			tw.WriteInt16((short)mot_id[i]);
		}
		tw.WriteByte((byte)parts.Length);
		for(int i = 0; i < parts.Length; i++){
			parts[i].TextWrite(tw);
		}
		tw.WriteByte((byte)mot_speed.Length);
		for(int i = 0; i < mot_speed.Length; i++){
			tw.WriteByte(mot_speed[i]);
		}
	}

	/// <summary>
	/// Reads the lists in TextWrite's order. Lock records and parts are created first and then read
	/// their own fields.
	/// </summary>
	public override void TextRead(TextReader tr)
	{
		int num = 0;
		num = tr.ReadByte();
		at_job_id = new ACT_ATTACK_ENB_JOB[num];
		for(int i = 0; i < num; i++){
			at_job_id[i] = (ACT_ATTACK_ENB_JOB)tr.ReadInt16();
		}
		num = tr.ReadByte();
		lock_data = new ActMotionLockData[num];
		for(int i = 0; i < num; i++){
			lock_data[i] = new ActMotionLockData();
			lock_data[i].TextRead(tr);
		}

		num = tr.ReadByte();
		mot_id = new ACT_MOT_ID[num];
		for(int i = 0; i < num; i++){
			mot_id[i] = (ACT_MOT_ID)tr.ReadInt16();
		}
		num = tr.ReadByte();
		parts = new ActMotionEnemyParts[num];
		for(int i = 0; i < num; i++){
			parts[i] = new ActMotionEnemyParts();
			parts[i].TextRead(tr);
		}
		num = tr.ReadByte();
		mot_speed = new byte[num];
		for(int i = 0; i < num; i++){
			mot_speed[i] = tr.ReadByte();
		}
	}

	public ACT_ATTACK_ENB_JOB[]			at_job_id;						// 攻撃判定ジョブのIDと対応している攻撃判定情報を持っている配列
	public ActMotionLockData[]			lock_data;						// ロック情報
	public ACT_MOT_ID[]					mot_id;							// モーションモデルIDと対応すうMOT情報を持っている配列
	public ActMotionEnemyParts[]		parts;							// チェンジやブレイク攻撃情報などを持っている配列
	public byte[]						mot_speed;						// モーション速度をフレーム0.25に対する比率に取る。

}

[System.Serializable]
public class ActMotionEnemyState : ActBinaryData
{
	public ActMotionEnemyState()
	{
	}

	public ActMotionEnemyState(ACT_MOTION_EN_STATE _state, ACT_MOTION_EN _mot_id, ACT_PRIO_EN _prio, ACT_MOTION_EN_STATE[] _next_state)
	{
		state = _state;
		mot_id = _mot_id;
		prio = _prio;
		next_state = _next_state;
	}

	/// <summary>
	/// Writes the state and motion IDs as 32-bit values ahead of the priority, then a 32-bit count
	/// and each follow-up state as 32 bits. next_state must be non-null, and an empty one writes
	/// only the count 0.
	/// </summary>
	public override void TextWrite(TextWriter tw)
	{
			tw.WriteInt32((int)state);
			tw.WriteInt32((int)mot_id);
			tw.WriteSByte((sbyte)prio);
			tw.WriteInt32(next_state.Length);
			for(int i = 0; i < next_state.Length; i++){
				tw.WriteInt32((int)next_state[i]);
			}
	}

	/// <summary>
	/// Allocates next_state from the count read, so an empty list comes back as a zero-length
	/// array, not null.
	/// </summary>
	public override void TextRead(TextReader tr)
	{
		int num = 0;
		state = (ACT_MOTION_EN_STATE)tr.ReadInt32();
		mot_id = (ACT_MOTION_EN)tr.ReadInt32();
		prio = (ACT_PRIO_EN)tr.ReadInt32();
		num = tr.ReadInt32();
		next_state = new ACT_MOTION_EN_STATE[num];
		for(int i = 0; i < num; i++){
			next_state[i] = (ACT_MOTION_EN_STATE)tr.ReadInt32();
		}
	}

	public ACT_MOTION_EN_STATE			state;								// STATEのID
	public ACT_MOTION_EN				mot_id;								// モーションモデルのモーションID
	public ACT_PRIO_EN					prio;								// 優先順位
	public ACT_MOTION_EN_STATE[]		next_state;							// 戻る先のステートのID
}

[System.Serializable]
public class ActMotionEnemyBossState : ActBinaryData
{
	public ActMotionEnemyBossState()
	{
	}

	public ActMotionEnemyBossState(ACT_MOTION_ENB_STATE _state, ACT_MOTION_ENB _mot_id, ACT_PRIO_EN _prio, ACT_MOTION_ENB_STATE[] _next_state)
	{
		state = _state;
		mot_id = _mot_id;
		prio = _prio;
		next_state = _next_state;
	}

	/// <summary>
	/// Writes the same layout as ActMotionEnemyState but with the boss state and motion enums. The
	/// priority keeps the shared ACT_PRIO_EN type.
	/// </summary>
	public override void TextWrite(TextWriter tw)
	{
			tw.WriteInt32((int)state);
			tw.WriteInt32((int)mot_id);
			tw.WriteSByte((sbyte)prio);
			tw.WriteInt32(next_state.Length);
			for(int i = 0; i < next_state.Length; i++){
				tw.WriteInt32((int)next_state[i]);
			}
	}

	public override void TextRead(TextReader tr)
	{
		int num = 0;
		state = (ACT_MOTION_ENB_STATE)tr.ReadInt32();
		mot_id = (ACT_MOTION_ENB)tr.ReadInt32();
		prio = (ACT_PRIO_EN)tr.ReadInt32();
		num = tr.ReadInt32();
		next_state = new ACT_MOTION_ENB_STATE[num];
		for(int i = 0; i < num; i++){
			next_state[i] = (ACT_MOTION_ENB_STATE)tr.ReadInt32();
		}
	}

	public ACT_MOTION_ENB_STATE			state;								// STATEのID
	public ACT_MOTION_ENB				mot_id;								// モーションモデルのモーションID
	public ACT_PRIO_EN					prio;								// 優先順位
	public ACT_MOTION_ENB_STATE[]		next_state;							// 戻る先のステートのID
}

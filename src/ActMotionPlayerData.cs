/*
 * Saves and loads a motion record made of nine lists. Each list is written as a one-byte count
 * followed by its elements. lock_data elements write themselves, and the other lists are written
 * as shorts, bytes, sbytes or ints depending on the list. TextRead consumes exactly the same
 * sequence, so the list order and each element width must match between the two methods. A change
 * in one method alone shifts every later value read.
 */
using UnityEngine;

[System.Serializable]
// ACTモーションデータ
public class ActMotionPlayerData : ActBinaryData
{
    public ActMotionLockData[] lock_data;				// 移動の可否リストのデータ
    public ACT_ATTACK_PL_JOB[] at_job_id;				// 攻撃職業データ
    public ACT_MOT_CATEGORY[] mot_category;				// モーションのカテゴリ
    public ACT_MOT_ID[] mot_id;							// モーション番号
    public ACT_HOSEI_ROT_TYPE[] at_hosei_type;			// 攻撃補正・向きのタイプ
    public short[] at_hosei_kaku;						// 攻撃補正・角度
    public byte[] at_hosei_kyori;						// 攻撃補正・距離
    public ACT_ARMOR_TYPE[] armor_type;					// 攻撃時防具の影響
    public int[] mot_speed;								// モーション遷移から攻撃終了までの時間

    public ActMotionPlayerData() { }
    // 値を指定
    public ActMotionPlayerData(ActMotionLockData[] _lock_data, ACT_ATTACK_PL_JOB[] _at_job_id, ACT_MOT_CATEGORY[] _mot_category, ACT_MOT_ID[] _mot_id,
        ACT_HOSEI_ROT_TYPE[] _at_hosei_type, short[] _at_hosei_kaku, byte[] _at_hosei_kyori, ACT_ARMOR_TYPE[] _armor_type, int[] _mot_speed)
    {
        // The arrays are kept by reference, so later changes by the caller are seen by this record
        // and by TextWrite.
        lock_data = _lock_data;
        at_job_id = _at_job_id;
        mot_category = _mot_category;
        mot_id = _mot_id;
        at_hosei_type = _at_hosei_type;
        at_hosei_kaku = _at_hosei_kaku;
        at_hosei_kyori = _at_hosei_kyori;
        armor_type = _armor_type;
        mot_speed = _mot_speed;
    }

    // テキストデータの書き出し
    public override void TextWrite(TextWriter tw)
    {
        // １バイトで個数記載
        tw.WriteByte((byte)lock_data.Length);			// sizeof(byte)
        // lock_data goes first. Each element writes its own members, so the size of this block
        // depends on ActMotionLockData's format.
        for (int i = 0; i < lock_data.Length; i++) {
            lock_data[i].TextWrite(tw);					// メンバ分のサイズ
        }
        // １バイトで個数記載
        tw.WriteByte((byte)at_job_id.Length);			// sizeof(byte)
        for (int i = 0; i < at_job_id.Length; i++) {
            // Enum values are narrowed to short, so only values from -32768 to 32767 round-trip.
            tw.WriteInt16((short)at_job_id[i]);			// sizeof(short)
        }
        // １バイトで個数記載
        tw.WriteByte((byte)mot_category.Length);		// sizeof(byte)
        for (int i = 0; i < mot_category.Length; i++) {
            tw.WriteInt16((short)mot_category[i]);		// sizeof(short)
        }
        // １バイトで個数記載
        tw.WriteByte((byte)mot_id.Length);				// sizeof(byte)
        for (int i = 0; i < mot_id.Length; i++) {
            tw.WriteInt16((short)mot_id[i]);			// sizeof(short)
        }
        // １バイトで個数記載
        tw.WriteByte((byte)at_hosei_type.Length);		// sizeof(byte)
        for (int i = 0; i < at_hosei_type.Length; i++) {
            tw.WriteInt16((short)at_hosei_type[i]);		// sizeof(short)
        }
        // １バイトで個数記載
        tw.WriteByte((byte)at_hosei_kaku.Length);		// sizeof(byte)
        for (int i = 0; i < at_hosei_kaku.Length; i++) {
            tw.WriteInt16(at_hosei_kaku[i]);			// sizeof(short)
        }
        // １バイトで個数記載
        tw.WriteByte((byte)at_hosei_kyori.Length);		// sizeof(byte)
        for (int i = 0; i < at_hosei_kyori.Length; i++) {
            // at_hosei_kyori is written as raw bytes, one per entry, each 0 to 255.
            tw.WriteByte(at_hosei_kyori[i]);			// sizeof(byte)
        }
        // １バイトで個数記載
        tw.WriteByte((byte)armor_type.Length);			// sizeof(byte)
        for (int i = 0; i < armor_type.Length; i++) {
            // armor_type is narrowed to sbyte, keeping only enum values from -128 to 127.
            tw.WriteSByte((sbyte)armor_type[i]);		// sizeof(sbyte)
        }
        // １バイトで個数記載
        tw.WriteByte((byte)mot_speed.Length);			// sizeof(byte)
        // mot_speed is the only list with 4-byte elements. For example, three speeds take 1 + 3*4
        // = 13 bytes.
        for (int i = 0; i < mot_speed.Length; i++) {
            tw.WriteInt32(mot_speed[i]);				// sizeof(int)
        }
    }

    // テキストデータの読み込み
    public override void TextRead(TextReader tr)
    {
        // len is reused for every list and is always read from the stream just before the array it
        // sizes.
        int len = 0;

        len = tr.ReadByte();									// sizeof(byte)
        lock_data = new ActMotionLockData[len];
        for (int i = 0; i < len; i++) {
            // Slots start null, so each lock entry is built before it reads its members.
            lock_data[i] = new ActMotionLockData();
            lock_data[i].TextRead(tr);							// メンバ分のサイズ
        }
        // This count must be the byte TextWrite wrote right after the last lock entry. If
        // ActMotionLockData reads a different number of bytes than it wrote, every later list is
        // misaligned.
        len = tr.ReadByte();									// sizeof(byte)
        at_job_id = new ACT_ATTACK_PL_JOB[len];
        for (int i = 0; i < len; i++) {
            at_job_id[i] = (ACT_ATTACK_PL_JOB)tr.ReadInt16();	// sizeof(short)
        }
        len = tr.ReadByte();									// sizeof(byte)
        mot_category = new ACT_MOT_CATEGORY[len];
        for (int i = 0; i < len; i++) {
            mot_category[i] = (ACT_MOT_CATEGORY)tr.ReadInt16();	// sizeof(short)
        }
        len = tr.ReadByte();									// sizeof(byte)
        mot_id = new ACT_MOT_ID[len];
        for (int i = 0; i < len; i++) {
            mot_id[i] = (ACT_MOT_ID)tr.ReadInt16();				// sizeof(short)
        }
        len = tr.ReadByte();									// sizeof(byte)
        at_hosei_type = new ACT_HOSEI_ROT_TYPE[len];
        for (int i = 0; i < len; i++) {
            at_hosei_type[i] = (ACT_HOSEI_ROT_TYPE)tr.ReadInt16();	// sizeof(short)
        }
        len = tr.ReadByte();									// sizeof(byte)
        at_hosei_kaku = new short[len];
        for (int i = 0; i < len; i++) {
            at_hosei_kaku[i] = tr.ReadInt16();					// sizeof(short)
        }
        len = tr.ReadByte();									// sizeof(byte)
        // A stored count of 0 gives an empty array, not null, for this and every other list.
        at_hosei_kyori = new byte[len];
        for (int i = 0; i < len; i++) {
            at_hosei_kyori[i] = tr.ReadByte();					// sizeof(byte)
        }
        len = tr.ReadByte();									// sizeof(byte)
        armor_type = new ACT_ARMOR_TYPE[len];
        for (int i = 0; i < len; i++) {
            armor_type[i] = (ACT_ARMOR_TYPE)tr.ReadSByte();		// sizeof(sbyte)
        }
        len = tr.ReadByte();									// sizeof(byte)
        // mot_speed is read last, matching its place in TextWrite, so it uses whatever bytes
        // remain for this record.
        mot_speed = new int[len];
        for (int i = 0; i < len; i++) {
            mot_speed[i] = tr.ReadInt32();						// sizeof(int)
        }
    }
}

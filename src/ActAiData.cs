/*
 * Loads and saves a three-level AI behaviour table. A set holds a list of distance entries. Each
 * distance entry holds a distance, an ikari value and a list of move entries, and each move entry
 * holds a think time, target, move, action and kakuritu. TextWrite walks the tree depth first,
 * writing each record's scalars, then a one-byte count, then its children. TextRead reads the same
 * sequence and builds each child before filling it, so the field order and widths in each pair of
 * methods must stay in step.
 */
using UnityEngine;
using System;

[System.Serializable]
// AI行動番号
public class ActAiMoveData : ActBinaryData
{
	public short think_time;		// 考える時間(行動を起こしてから次の行動に映るまで)
	public ACT_AI_TGT_TYPE	tgt_id;			// 追いかけるターゲット
	public short move;				// 移動行動番号
	public short action;			// アクション番号
	public sbyte kakuritu;			// 行動割合

	public ActAiMoveData() { }
	public ActAiMoveData(short _think_time, ACT_AI_TGT_TYPE _tgt_id, short _move, short _action, sbyte _kakuritu)
	{
		think_time = _think_time;
		tgt_id = _tgt_id;
		move = _move;
		action = _action;
		kakuritu = _kakuritu;
	}
	
	// テキストデータの書き出し
	public override void TextWrite(TextWriter tw)
	{
		// Each ActAiMoveData takes 8 bytes on the stream: short, sbyte, short, short, sbyte, in
		// the order TextRead reads them back.
		tw.WriteInt16(think_time);					// sizeof( short );
		// tgt_id is narrowed to sbyte, so only enum values from -128 to 127 round-trip.
		tw.WriteSByte((sbyte)tgt_id);				// sizeof( sbyte );
		tw.WriteInt16(move);						// sizeof( short );
		tw.WriteInt16(action);						// sizeof( short );
		tw.WriteSByte(kakuritu);					// sizeof( sbyte );
	}
	
	// テキストデータの読み込み
	public override void TextRead(TextReader tr)
	{
		think_time = tr.ReadInt16();				// sizeof( short );
		tgt_id = (ACT_AI_TGT_TYPE)tr.ReadSByte();	// sizeof( sbyte );
		move = tr.ReadInt16();						// sizeof( short );
		action = tr.ReadInt16();					// sizeof( short );
		kakuritu = tr.ReadSByte();					// sizeof( sbyte );
	}
}

[System.Serializable]
// AI 挙動
public class ActAiKyoriMoveData : ActBinaryData
{
    public float kyori;             // 距離
    public short ikari;             // 怒り
    public ActAiMoveData[] action_data;  // AIデータ

    public ActAiKyoriMoveData() { }
    // 値を指定
    public ActAiKyoriMoveData(float _kyori, short _ikari, ActAiMoveData[] _action_data)
    {
        kyori = _kyori;
        ikari = _ikari;
        action_data = _action_data;
    }

    // テキストデータの書き出し
    public override void TextWrite(TextWriter tw)
    {
        tw.WriteFloat(kyori);					// sizeof(float);
		tw.WriteInt16(ikari);					// sizeof( short );
        // The count is a single byte, so the list holds 0 to 255 moves. For example, three moves
        // give 4 + 2 + 1 + 3*8 = 31 bytes for this record.
        tw.WriteByte((byte)action_data.Length);				// sizeof( byte );
        for (int i = 0; i < action_data.Length; i++)
        {
            action_data[i].TextWrite(tw);
        }
    }

    // テキストデータの読み込み
    public override void TextRead(TextReader tr)
    {
        int len = 0;

        kyori = tr.ReadFloat();					// sizeof(float);
		ikari = tr.ReadInt16();					// sizeof( short );
        len = tr.ReadByte();					// sizeof( byte );
        action_data = new ActAiMoveData[len];
        for (int i = 0; i < len; i++)
        {
            // Array slots start null, so each move is built before its TextRead fills it from the
            // stream.
            action_data[i] = new ActAiMoveData();
            action_data[i].TextRead(tr);
        }
    }
}

[System.Serializable]
// AI 行動距離データ
public class ActAiKyoriMoveSetData : ActBinaryData
{
    public ActAiKyoriMoveData[] kyori_data;	// 距離のリスト

    public ActAiKyoriMoveSetData() { }
    // 値を指定
    public ActAiKyoriMoveSetData(ActAiKyoriMoveData[] _kyori_data)
    {
        kyori_data = _kyori_data;
    }

    // テキストデータの書き出し
    public override void TextWrite(TextWriter tw)
    {
        tw.WriteByte((byte)kyori_data.Length);								// sizeof( byte );
        for (int i = 0; i < kyori_data.Length; i++)
        {
            kyori_data[i].TextWrite(tw);
        }
    }

    // テキストデータの読み込み
    public override void TextRead(TextReader tr)
    {
        int len = 0;

        // This is the one-byte count that TextWrite puts first. A count of 0 gives an empty array,
        // not null.
        len = tr.ReadByte();													// sizeof( byte );
        kyori_data = new ActAiKyoriMoveData[len];
        for (int i = 0; i < len; i++)
        {
            // Each distance entry reads its own scalars and its nested move list before the next
            // entry starts.
            kyori_data[i] = new ActAiKyoriMoveData();
            kyori_data[i].TextRead(tr);
        }
    }
}

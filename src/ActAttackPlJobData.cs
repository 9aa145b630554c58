/*
 * Saves and loads a fixed 40 by 3 table of ACT_ATTACK_PL values as 120 shorts in row-major order,
 * with no length header.
 */
using UnityEngine;

[System.Serializable]
// ACT攻撃職業データ
public class ActAttackPlJobData : ActBinaryData
{
    public ACT_ATTACK_PL[,] attack_id;	// 攻撃ID, [職業][攻撃カウント]

    public ActAttackPlJobData() { }
    // 値を指定
    public ActAttackPlJobData(ACT_ATTACK_PL[,] _attack_id)
    {
        attack_id = _attack_id;
    }

    // テキストデータの書き出し
    public override void TextWrite(TextWriter tw)
    {
        // attack_id must be at least 40 by 3 or indexing throws. Only the first 40 rows and 3
        // columns are written.
        for (int jobi = 0; jobi < 40; jobi++)
        {
            for (int i = 0; i < 3; i++)
            {
                tw.WriteInt16((short)attack_id[jobi, i]);	// sizeof(short)
            }
        }
    }

    // テキストデータの読み込み
    public override void TextRead(TextReader tr)
    {
        int len_jobi = 0, len_i = 0;

        len_jobi = 40;
        len_i = 3;
        // The shape comes from constants, not from the stream, so both methods must change
        // together.
        attack_id = new ACT_ATTACK_PL[len_jobi, len_i];
        for (int jobi = 0; jobi < len_jobi; jobi++)
        {
            for (int i = 0; i < len_i; i++)
            {
                attack_id[jobi, i] = (ACT_ATTACK_PL)tr.ReadInt16();  // sizeof(short)
            }
        }
    }
}

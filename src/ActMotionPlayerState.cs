/*
 * Holds one player motion state with its motion, priority and list of next states. Every value is
 * stored as int32: three scalars, a count, then one int per next state.
 */
using UnityEngine;

[System.Serializable]
public class ActMotionPlayerState : ActBinaryData
{
    public ACT_MOTION_PL_STATE state;   // 状態番号
    public ACT_MOTION_PL mot_id;        // モーション番号
    public ACT_PRIO_PL prio;            // 優先度
    public ACT_MOTION_PL_STATE[] next_state;
    // 遷移先ステート

    public ActMotionPlayerState() { }
    // 値を指定
    public ActMotionPlayerState(ACT_MOTION_PL_STATE _state,
        ACT_MOTION_PL _mot_id,
        ACT_PRIO_PL _prio,
        ACT_MOTION_PL_STATE[] _next_state)
    {
        state = _state;
        mot_id = _mot_id;
        prio = _prio;
        next_state = _next_state;
    }

    // テキストデータの書き出し
    public override void TextWrite(TextWriter tw)
    {
        tw.WriteInt32((int)state);      // int型に保存
        tw.WriteInt32((int)mot_id);
        tw.WriteInt32((int)prio);
        // This count is int32, unlike the byte counts in the other motion records. For example,
        // two next states give 4*4 + 2*4 = 24 bytes.
        tw.WriteInt32(next_state.Length);
        for (int i = 0; i < next_state.Length; i++)
        {
            tw.WriteInt32((int)next_state[i]); // int型に保存
        }
    }

    // テキストデータの読み込み
    public override void TextRead(TextReader tr)
    {
        int len = 0;

        state = (ACT_MOTION_PL_STATE)tr.ReadInt32(); // int型から読み込み
        mot_id = (ACT_MOTION_PL)tr.ReadInt32();
        prio = (ACT_PRIO_PL)tr.ReadInt32();

        len = tr.ReadInt32();
        // A stored count of 0 gives an empty array, not null. TextRead must use the same int32
        // width that TextWrite used for the count.
        next_state = new ACT_MOTION_PL_STATE[len];
        for (int i = 0; i < len; i++)
        {
            next_state[i] = (ACT_MOTION_PL_STATE)tr.ReadInt32(); // int型から読み込み
        }
    }
}

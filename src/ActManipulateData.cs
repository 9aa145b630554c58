/*
 * Two mutable runtime records hold movement and attack inputs. Each constructor calls Init, so a
 * new object and one reset through Init hold the same starting values.
 */
using UnityEngine;

// ACTマニピュレータ
public class ActManipulateMove
{
    public MANI_MOVE_TYPE type;			// 移動タイプ
    public float speed;					// 速さ
    public Vector3 tgt_pos;				// 目標座標
    public float rot_y;					// Y軸向き
    public int next_state;				// 次の状態
    public Vector3 hosei_pos;			// 移動補正座標(ローカル)

    public ActManipulateMove()
    {
        Init();
    }

    // 初期化
    public void Init()
    {
        type = MANI_MOVE_TYPE.NONE;
        speed = 0.0f;
        // Vector3 is a struct, and Set on the field changes the stored value in place.
        tgt_pos.Set(0.0f, 0.0f, 0.0f);
        rot_y = 0.0f;
        next_state = 0;
        hosei_pos.Set(0.0f, 0.0f, 0.0f);
    }
}

// ACTマニピュレータ
public class ActManipulateAttack
{
    public int type;                    // アタックタイプ（ボタン）
    public float rot_y;                 // Y軸向き
    public float pad_rot_y;             // PAD操作のY軸向き
    public int wait_time;               // 次ボタンが押下されるまでの時間
    public int attack_uniq;             // アタックユニーク
    public int[] hanyou;				// 汎用

    public ACT_SKILL_WAKU tap_skill_waku_id;	// タップボタンの技の種類
    public Vector3 tap_pos;                     // 現在のタップ座標

    public ActManipulateAttack()
    {
        // hanyou must exist before Init runs, because Init's clearing loop reads its Length. Init
        // keeps this array and zeroes its ten slots rather than replacing it.
        hanyou = new int[10];
        Init();
    }

    // 初期化
    public void Init()
    {
        // type resets to -1, while the other numeric fields reset to zero.
        type = -1;
        rot_y = 0.0f;
        pad_rot_y = 0.0f;
        wait_time = 0;
        attack_uniq = 0;
        tap_skill_waku_id = ACT_SKILL_WAKU.NONE;
        tap_pos = Vector3.zero;
        for (int h = 0; h < hanyou.Length; h++)
        {
            hanyou[h] = 0;
        }
    }
}

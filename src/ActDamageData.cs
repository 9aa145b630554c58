/*
 * A plain runtime record of per-attack hit tracking values, with no methods.
 */
using UnityEngine;

// ACT攻撃中ダメージデータ
public class ActDamageData
{
    public int attack_uniq;     // 同時ヒット防止
    public int count;           // ヒット数
    public int timer;
}

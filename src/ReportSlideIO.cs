/*
 * Plays one of several slide clips on the attached Animation, forward or reversed, and calls a
 * completion delegate when it stops. PlayAnimation runs the PrePlay hook, stores the delegate and
 * starts the clip. Update then polls the Animation each frame and fires the delegate once the clip
 * has ended.
 */
using System;
using UnityEngine;

// スライドイン・スライドアウトに使うスクリプト
[RequireComponent(typeof(Animation))]
public class ReportSlideIO : MonoBehaviour
{
    // スライドインの際に利用するAnimation
    [SerializeField]
    Animation m_Animation;
    // 引き渡すanimation clip 引数でスライドイン・スライドアウトを変更する
    [SerializeField]
    AnimationClip[] m_Animations;

    // 実行終了後すぐに呼ばれる関数
    Action m_Delegate;
    // PlayAnimation開始時に呼ばれる関数
    Action m_PrePlay;
    // 再生中フラグ
    bool isPlay = false;

    // プロパティ

    public Action PrePlay
    {
        set { m_PrePlay = value; }
    }

    // アニメーションが終了したかどうか
    public bool isPlaying
    {
        // 再生可能かどうか
        get
        {
            return m_Animation.isPlaying;
        }
    }

    void Update()
    {
        // isPlay is set only when a clip starts, so the delegate fires once for each PlayAnimation
        // call that plays a clip.
        if (isPlay)
        {
            if (m_Animation.isPlaying)
            {
                return;
            }

            isPlay = false;

            if (m_Delegate != null)
            {
                m_Delegate();
            }
        }
    }

    void OnDestroy()
    {
        m_PrePlay = null;
        m_Delegate = null;
    }

    // アニメーション再生
    public void PlayAnimation(int idx)
    {
        PlayAnimation(idx, false, null);
    }

    // スライドインかスライドアウトをするか
    public void PlayAnimation(int idx, bool reverse)
    {
        PlayAnimation(idx, reverse, null);
    }

    // デリゲートを最後に走らせる関数
    // アニメーションが終わってから走らせる
    public void PlayAnimation(int idx, Action dlgt)
    {
        PlayAnimation(idx, false, dlgt);
    }

    // 逆再生・デリゲート
    public void PlayAnimation(int idx, bool reverse, Action dlgt)
    {
        // 実行前に走らせておく処理
        if (m_PrePlay != null)
        {
            m_PrePlay();
        }

        // Replaces any pending delegate. A clip started before the previous one ends drops the
        // earlier callback.
        m_Delegate = dlgt;

        // Overからはみ出たら終了
        if (idx >= m_Animations.Length)
        {
            // An index at or past the clip count plays nothing and runs the delegate at once; with
            // two clips, idx 2 does this. isPlay is left as it was.
            if (m_Delegate != null)
            {
                m_Delegate();
            }
            return;
        }

        // 動きを付ける
        string name = m_Animations[idx].name;
        // Registers the clip under its own name so the lines below can address its state by that
        // name.
        m_Animation.AddClip(m_Animations[idx], name);
        if (reverse)
        {
            // Reverse starts at the clip's end with speed -1, so the clip runs back to time 0.
            m_Animation[name].time = m_Animation[name].length;
            m_Animation[name].speed = -1;
        }
        else
        {
            m_Animation[name].time = 0;
            m_Animation[name].speed = 1;
        }
        m_Animation.Play(name);

        isPlay = true;
    }
}

/*
 * Plays a group of legacy Animation components together, either forward or backward, and reports
 * when the longest of them has finished. Play first starts every clip through playCore. It then
 * calls setAnimationEndEvent, which stores the callback and picks the longest clip. Update polls
 * that clip's playing state each frame until it stops.
 */
using System;
using UnityEngine;

public class AnimationSet : MonoBehaviour
{
    #region Member
    public Animation[] m_AnimationArray;

    private System.Action m_AnimationEndAction;
    /// <summary>
    /// Longest clip of the set, watched by Update. It is null when no end callback is pending.
    /// </summary>
    private Animation m_MaxLengthAnimation;
    #endregion

    #region MonoBehaviour
    private void Update()
    {
        if(m_MaxLengthAnimation != null)
        {
            string clipName = m_MaxLengthAnimation.clip.name;
            // This is checked every frame, so the callback runs in the first Update after the clip
            // stops, not exactly at its end time.
            if(!m_MaxLengthAnimation.IsPlaying(clipName))
            {
                m_MaxLengthAnimation = null;

                if(m_AnimationEndAction != null)
                {
                    System.Action endAction = m_AnimationEndAction;
                    // Cleared before the call so the action fires only once.
                    m_AnimationEndAction = null;
                    endAction();
                }
            }
        }
    }
    #endregion

    public void Play(bool reverse, System.Action animationEndAction)
    {
        playCore(reverse);
        setAnimationEndEvent(animationEndAction);
    }
    
    private void playCore(bool reverse)
    {
        float beginTime = 0f;
        float endTime = 0f;
        // Only the length is used here. Reverse play starts every clip at the longest length:
        // lengths 1.2, 2.0 and 0.5 give endTime 2.0 for all three.
        getMaxLengthAnimation(ref endTime);

        Action<AnimationState> aNormalTime = state =>
        {
            state.speed = 1;
            state.time = beginTime;
        };

        Action<AnimationState> aReverseTime = state =>
        {
            state.speed = -1;
            state.time = endTime;
        };

        Action<AnimationState> setState = (reverse) ? aReverseTime : aNormalTime;

        Action<Animation> checkAnimation = (animation) =>
        {
            // Null entries are skipped, as they are in the length search.
            if(animation == null) return;
            string clipName = animation.clip.name;
            AnimationState state = animation[clipName];
            setState(state);
            animation.Play(clipName);
        };

        Array.ForEach(m_AnimationArray, checkAnimation);
    }

    private void setAnimationEndEvent(System.Action animationEndAction)
    {
        m_AnimationEndAction = animationEndAction;
        if(m_AnimationEndAction != null)
        {
            // The search runs only when a callback exists. Passing null leaves the previously
            // watched clip in place with no callback attached.
            getMaxLengthAnimation(ref m_MaxLengthAnimation);
        }
    }

    private void getMaxLengthAnimation(ref Animation animation)
    {
        float length = 0f;
        getMaxLengthAnimation(ref animation, ref length);
    }

    private void getMaxLengthAnimation(ref float maxLength)
    {
        Animation animation = null;
        getMaxLengthAnimation(ref animation, ref maxLength);
    }

    /// <summary>
    /// Returns the entry with the largest clip length. Ties keep the earlier index because the
    /// comparison is strict. If every entry is null or has zero length, entry 0 is returned with
    /// length 0.
    /// </summary>
    private void getMaxLengthAnimation(ref Animation rAnimation, ref float rMaxLength)
    {
        float length = 0f;
        int animationIndex = 0;

        for(int i=0;i<m_AnimationArray.Length;i++)
        {
            Animation animation = m_AnimationArray[i];

            if(animation != null)
            {
                string clipName = animation.clip.name;
                AnimationState state = animation[clipName];

                if(length < state.length)
                {
                    length = state.length;
                    animationIndex = i;
                }
            }
        }

        rAnimation = m_AnimationArray[animationIndex];
        rMaxLength = length;
    }
}

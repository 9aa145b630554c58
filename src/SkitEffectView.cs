/*
 * Tracks whether a skit effect has finished: IsEnd turns true when OnFinishEffect runs, and taps
 * do nothing unless a subclass overrides them.
 */
using UnityEngine;

public class SkitEffectView : MonoBehaviour 
{
    public bool IsEnd { get; private set; }

    void Start()
    {
        IsEnd = false;
    }

    public virtual void OnTapScreen()
    {

    }

    void OnFinishEffect()
    {
        IsEnd = true;
    }
}

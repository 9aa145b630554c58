/*
 * A support card view with a layer overlay toggle and a way to replay every UITweener under
 * tweenTarget. The replay can optionally override each tween's duration. Each tween resets and
 * disables itself when it finishes.
 */
using UnityEngine;

public class SupportCardView : SupportCardBaseView {
    [SerializeField] private GameObject layer;
    public GameObject tweenTarget;

    public bool Layer {
        get { return this.layer.activeSelf; }
        set { this.layer.SetActive(value); }
    }

    public void OnActiveTweenPlay() {
        // Passing 0 keeps every tween's own duration.
        OnActiveTweenPlay(0f);
    }

    public void OnActiveTweenPlay(float duration) {
        var tweens = tweenTarget.GetComponentsInChildren<UITweener>();
        if (tweens.Length > 0) {
            for (int i = 0, e = tweens.Length; i < e; ++i) {
                var t = tweens[i];
                // Only a positive duration overrides the tween's duration; zero or a negative
                // value leaves it as it is.
                if (duration > 0f) t.duration = duration;
                t.Reset();
                // This assignment replaces any finish callback the tween already had.
                t.onFinished = OnTweenFinished;
                t.Play(true);
            }
        }
    }

    /// <summary>
    /// After a play, each tween is left disabled, without a callback, and back at its start, ready
    /// for the next replay.
    /// </summary>
    private void OnTweenFinished(UITweener tween) {
        tween.enabled = false;
        tween.onFinished = null;
        tween.Reset();
    }
}

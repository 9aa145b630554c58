/*
 * Shows a sprite as a three-phase sign: it fades in, drifts upward while it waits, then fades out
 * and stops. DispStart must run first, because it fetches the UISprite, resets the timer and sets
 * DispFlg. Until then, and after the fade-out, Update returns at once.
 */
using UnityEngine;

public class MissAnimationScript : MonoBehaviour
{
	////////////////////////
	// 状態管理
	private enum SIGN_ANIMATION
	{
		SA_NONE,	// なし
		SA_START,	// 登場
		SA_WAIT,	// 待機
		SA_EXIT,	// 退場
	};

	SIGN_ANIMATION	SignStatus_;		// 処理状態
	float			StartSecond = 0.1f;	    // 現れるまでの時間
	float			WaitSecond = 0.5f;	    // 待機している時間
	float			ExitSecond = 0.1f;	    // 消えるまでの時間

    UISprite Sprite_;
	float	TransitTime_;
    bool DispFlg = false;		    // 表示中かどうか
	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
        if (DispFlg == false)
            return;

        Color color = Sprite_.color;

        TransitTime_ += Time.deltaTime;

		// 処理番兵
		switch (SignStatus_) {
		// 登場
		case SIGN_ANIMATION.SA_START:
			// Alpha rises linearly with the timer. With StartSecond 0.1 and frames of 0.05 s,
			// alpha goes 0.5 and then 1.0. Any overshoot past 1 is clamped before it is written
			// back.
			color.a = TransitTime_ / StartSecond;
			if (TransitTime_ >= StartSecond) {
				TransitTime_ = 0;
				SignStatus_ = SIGN_ANIMATION.SA_WAIT;
			}
			break;
		// 待機
		case SIGN_ANIMATION.SA_WAIT:
            // Moves up 0.01 world units per frame rather than per second, so the drift speed
            // follows the frame rate.
            float set_y = gameObject.transform.position.y + 0.01f;
            transform.position = new Vector3(gameObject.transform.position.x, set_y, gameObject.transform.position.z);
            // A negative WaitSecond keeps the sign in the wait phase indefinitely, still drifting.
            if (this.WaitSecond < 0)
                break;
			if (TransitTime_ >= WaitSecond) {
				TransitTime_ = 0;
				SignStatus_ = SIGN_ANIMATION.SA_EXIT;
			}
			break;
		// 退場
		case SIGN_ANIMATION.SA_EXIT:
			// The timer is not reset on leaving this phase; DispStart resets it before the next
			// run.
			color.a = 1.0f - (TransitTime_ / ExitSecond);
			if (TransitTime_ >= ExitSecond) {
				SignStatus_ = SIGN_ANIMATION.SA_NONE;
                DispFlg = false;
			}
			break;
		}
        color.a = Mathf.Clamp(color.a,0.0f, 1.0f);
        Sprite_.color = color;
	}

    public void DispStart()
    {
   		Sprite_ = gameObject.GetComponent<UISprite>();
        Sprite_.color = Color.white;
		TransitTime_ = 0;
        // 引数の初期化
        if (this.StartSecond == 0) this.StartSecond = 1.0f;
        if (this.WaitSecond == 0)  this.WaitSecond  = 1.0f;
        if (this.ExitSecond == 0) this.ExitSecond = 1.0f;

        this.SignStatus_ = SIGN_ANIMATION.SA_START;	// モード設定
        DispFlg = true;
    }
}

/*
 * Fades a label in over StartSecond and raises it 0.01 world units per frame during the WaitSecond
 * hold. It then fades it out over ExitSecond and stops updating. DispStart picks up the UILabel,
 * applies the colour and restarts the sequence. Until it is called, Update returns at once because
 * DispFlg is false.
 */
using UnityEngine;

public class DamageAnimationScript_UpFont : MonoBehaviour {
	// Animation管理用
	private float StartSecond = 0.1f;	// スタートするまでの時間
	private float WaitSecond	 = 0.5f;		// 待機時間
	private float ExitSecond	 = 0.1f;		// 終了するまでの時間
	
	// 　サインステート
	enum SIGN_ANIMATION {
		SA_NONE,		// 最初、終了時モード
		SA_START,		// 開始
		SA_WAIT,		// スタート終了待ち
		SA_EXIT,		// 終了中
	};
	
	
	// フィールド
	private SIGN_ANIMATION	SignStatus_;			// 状態
	private UILabel	Sprite_;
	private float	TransitTime_;					// 遷移時間
	private bool	DispFlg = false;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        if (DispFlg == false) return;
		Color c = Sprite_.color;
		TransitTime_ += Time.deltaTime;
		
		switch( SignStatus_ ) {
		case SIGN_ANIMATION.SA_START:
			{
				c.a =  (TransitTime_) / StartSecond;

				if( TransitTime_ >= StartSecond ) {
					TransitTime_	= 0;
					SignStatus_ = SIGN_ANIMATION.SA_WAIT;
				}
			}
			break;
		case SIGN_ANIMATION.SA_WAIT:
			{
                // The rise is per frame, so distance depends on frame rate: at 60 fps, a 0.5s wait
                // lifts the label about 0.3 units.
                float offs_y = gameObject.transform.position.y + 0.01f;
                gameObject.transform.position = new Vector3(gameObject.transform.position.x, offs_y, gameObject.transform.position.z);
				// With a negative WaitSecond the timer check is skipped, so the label holds in
				// this phase and keeps rising.
				if (WaitSecond < 0) break;
				if( TransitTime_ >= WaitSecond ) {
					TransitTime_	= 0;
					SignStatus_ = SIGN_ANIMATION.SA_EXIT;
				}
			}
			break;
		case SIGN_ANIMATION.SA_EXIT:
			{
				c.a = 1.0f - ((TransitTime_) / ExitSecond);
				if( TransitTime_ >= ExitSecond ) {
					SignStatus_ = SIGN_ANIMATION.SA_NONE;
					DispFlg	= false;
				}
			}
			break;
		}

		// The ratios overshoot past 1 or below 0 on the frame a phase ends, so alpha is clamped.
		c.a = Mathf.Clamp(c.a, 0, 1);
		Sprite_.color	= c;
	}
	
	
	// ダメージサイン表示開始
	public void DispStart(Color color)
	{
		Sprite_		= GetComponent<UILabel>();
		Sprite_.color	= color;
		TransitTime_	= 0.0f;
		// Animation管理用
		if(StartSecond == 0) StartSecond=1.0f;	// スタートするまでの時間
		if(WaitSecond  == 0) WaitSecond =1.0f;	// 待機時間
		if(ExitSecond  == 0) ExitSecond=1.0f;	// 終了するまでの時間
		
		// ステート開始
		SignStatus_ = SIGN_ANIMATION.SA_START;
		DispFlg = true;
	}
	

}

/*
 * Animates a damage label. DispStart sets the colour, shifts the label by the next of five offsets
 * and starts it at double size. Update then fades it in over StartSecond, eases its scale back to
 * normal during WaitSecond, and fades it out over ExitSecond before stopping. The offset counter
 * is static, so successive labels from all instances cycle through the offsets together.
 */
using UnityEngine;

public class DamageAnimationScript : MonoBehaviour {
	
	// Animation管理用
	private float StartSecond = 0.1f;	// スタートするまでの時間
	private float WaitSecond	 = 0.5f;		// 待機時間
	private float ExitSecond	 = 0.1f;		// 終了するまでの時間

    private float base_scale = 1.0f;
    private float scale = 1.0f;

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
    Vector3 vec_base_scale;

    /// <summary>
    /// Fraction of the remaining gap to base_scale closed each frame during the wait.
    /// </summary>
    float BANE = 0.2f;

    static int damage_counter = 0;

    static float DIST = 0.1f;
    static Vector3[] ADD_POS = new Vector3[] {
        new Vector3(0, 0, 0),
        new Vector3(DIST, DIST, 0),
        new Vector3(-DIST, -DIST, 0),
        new Vector3(-DIST, DIST, 0),
        new Vector3(DIST, -DIST, 0)
    };

    void Start()
    {
        vec_base_scale = gameObject.transform.localScale;

    }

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
				if (WaitSecond < 0) break;
				if( TransitTime_ >= WaitSecond ) {
					TransitTime_	= 0;
					SignStatus_ = SIGN_ANIMATION.SA_EXIT;
				}

                // スケール操作
                scale += (base_scale - scale) * BANE;
                // From scale 2.0 with BANE 0.2, the factor runs 1.8, 1.64, 1.512 and on toward
                // 1.0. The step is per frame, not per second.
                Vector3 vec = vec_base_scale * scale;
                gameObject.transform.localScale = vec;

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

		// Clamping is needed because the ratios overshoot on the frame a phase ends. For example,
		// 0.12s into a 0.1s fade-in gives 1.2.
		c.a = Mathf.Clamp(c.a, 0, 1);
		Sprite_.color	= c;
	}
	

	// ダメージサイン表示開始
	public void DispStart(Color color)
	{
		Sprite_		= gameObject.GetComponent<UILabel>();
		Sprite_.color	= color;
		TransitTime_	= 0.0f;
		// Animation管理用
		if(StartSecond == 0) StartSecond=1.0f;	// スタートするまでの時間
		if(WaitSecond  == 0) WaitSecond =1.0f;	// 待機時間
		if(ExitSecond  == 0) ExitSecond=1.0f;	// 終了するまでの時間
		
		// ステート開始
		SignStatus_ = SIGN_ANIMATION.SA_START;
		DispFlg = true;

        // The first label is not shifted, the next four shift diagonally by DIST, and then the
        // cycle repeats.
        int idx = damage_counter % ADD_POS.Length;
        gameObject.transform.position = gameObject.transform.position + ADD_POS[idx];
        damage_counter++;

        base_scale = 1.0f;
        scale = 2.0f;
	}
}

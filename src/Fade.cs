/*
 * Fades a full-screen sprite overlay from its current color to a target color over time, and its
 * collider blocks input while the overlay is visible. Start runs a coroutine that waits out the
 * delay and then either applies the color at once or sets up a linear fade, which Update advances
 * each frame until the fade time is reached. All state is static and shared with the single
 * instance, whose awake hook must run before SetColor or GetColor is used.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// フェード
/// </summary>
public class Fade : SingletonBase<Fade>
{
	static private UISprite m_Sprite = null;
	static private BoxCollider m_Collider = null;

	static private Color m_StartColor = Color.clear;
	static private Color m_DestColor = Color.clear;
	static private Color m_DeltaColor = Color.clear;

	static private bool m_End = true;
	static private float m_Timer = 0.0f;
	static private float m_FadeTime = 0.0f;

	/// <summary>
	/// This is true from the Start call until the delay coroutine finishes its setup, so IsDone
	/// stays false during the delay.
	/// </summary>
	static private bool m_FadeStart = false;

	static private bool m_Pause = false;


	// フェード終了時に呼び出されるデリゲート
	static System.Action m_DoneDelegate;

	/// <summary>
	/// フェードが終わっているかチェック
	/// </summary>
	static public bool IsDone { get { return m_End && !m_FadeStart; } }


	/// <summary>
	/// 更新
	/// </summary>
	void Update()
	{
		if (m_End)
		{
			return;
		}

		if (m_Pause)
		{
			return;
		}
		m_Timer += Time.deltaTime;
		if (m_Timer >= m_FadeTime)
		{   // 完了
			SetColor(m_DestColor);
			m_End = true;

			// デリゲートがセットされていたら呼び出す
			if (m_DoneDelegate != null)
				m_DoneDelegate();
		}
		else
		{   // 補完
			// Linear step: a fade from alpha 0 to 1 over 2 seconds gives a delta of 0.5 per
			// second, so at 1 second the alpha is 0.5.
			SetColor(m_StartColor + m_DeltaColor * m_Timer);
		}
	}

	/// <summary>
	/// 色の設定
	/// </summary>
	static public void SetColor(Color color)
	{
		m_Sprite.color = color;
		// A nearly transparent overlay is disabled along with its collider, so it neither draws
		// nor blocks input.
		if (m_Sprite.color.a <= 0.01f)
		{
			m_Sprite.enabled = false;
			m_Collider.enabled = false;
		}
		else
		{
			m_Sprite.enabled = true;
			m_Collider.enabled = true;
		}
	}

	/// <summary>
	/// フェード開始
	/// </summary>
	static public void Start(Color destColor)
	{
		Start(destColor, 1.0f);
	}

	/// <summary>
	/// フェード開始
	/// </summary>
	static public void Start(Color destColor, float time)
	{
		Start(destColor, time, 0.0f);
	}

	/// <summary>
	/// フェード開始
	/// </summary>
	static public void Start(Color destColor, float time, float delay)
	{
		if (SingletonBase<Fade>.Instance == null)
		{
			return;
		}
		m_Collider.enabled = true;
		SingletonBase<Fade>.Instance._Start(destColor, time, delay);
	}

	/// <summary>
	/// 取得
	/// </summary>
	static public Color GetColor()
	{
		return m_Sprite.color;
	}

	/// <summary>
	/// アルファ値の取得
	/// </summary>
	static public float GetAlpha()
	{
		return m_Sprite.color.a;
	}

	/// <summary>
	/// 一時停止
	/// </summary>
	static public void Pause()
	{
		m_Pause = true;
	}

	/// <summary>
	/// 再スタート
	/// </summary>
	static public void Restart()
	{
		m_Pause = false;
	}

	/// <summary>
	/// フェードが終了した時に呼び出されるデリゲートの設定
	/// </summary>
	static public void SetDoneDelegate(System.Action dlgt)
	{
		// This adds the handler rather than replacing it, and nothing clears it after it fires. A
		// handler added twice runs twice, and it runs at the end of every later timed fade until
		// it is removed.
		m_DoneDelegate += dlgt;
	}

	/// <summary>
	/// フェードが終了した時に呼び出されるデリゲートの削除
	/// </summary>
	static public void RemoveDoneDelegate(System.Action dlgt)
	{
		m_DoneDelegate -= dlgt;
	}

	/// <variable>
	/// 初期化
	/// </variable>
	protected override void OnSingletonAwake() {
		m_Sprite = GetComponent<UISprite>();
		m_Collider = GetComponent<BoxCollider>();
	}

	/// <variable>
	/// 破棄
	/// </variable>
	protected override void OnSingletonDestroy() {

	}

	/// <summary>
	/// フェード開始
	/// </summary>
	private void _Start(Color destColor, float time, float delay)
	{
		m_FadeStart = true;
		m_Pause = false; 
		StartCoroutine( __Start(destColor, time, delay) );
	}

	static private IEnumerator __Start(Color destColor, float time, float delay)
	{
        yield return new WaitForSeconds(delay);

		m_DestColor = destColor;
		// A zero or negative time applies the color at once, and this path does not call the done
		// delegate.
		if (time <= 0.0f)
		{   // 即時間で
			SetColor(destColor);
			m_End = true;
		}
		else
		{
			m_StartColor = m_Sprite.color;
			m_DestColor = destColor;
			m_DeltaColor = (m_DestColor - m_StartColor) / time;
			m_Timer = 0.0f;
			m_FadeTime = time;
			m_End = false;
		}

		m_FadeStart = false;
	}
}

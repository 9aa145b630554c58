/*
 * Fades a full-screen quad between colors as a singleton. Start records the target, a coroutine
 * waits for the delay and sets up a linear ramp from the current color, and Update advances the
 * timer each frame and applies the color through a MaterialPropertyBlock until the fade time is
 * reached. Pause and Restart stop and resume the timer.
 */
using UnityEngine;
using System.Collections;

public class ScreenMask : SingletonBase<ScreenMask>
{
	private static MeshFilter m_MeshFilter;
	private static MeshRenderer m_MeshRenderer;
	private static BoxCollider m_Collider = null;
	private static Color m_CurrentColor = new Color(0f, 0f, 0f, 0f);

	private static Color m_StartColor = new Color(0f, 0f, 0f, 0f);
	private static Color m_DestColor = new Color(0f, 0f, 0f, 0f);
	private static Color m_DeltaColor = new Color(0f, 0f, 0f, 0f);
	
	// true:終了.
	private static bool m_End = true;
	private static float m_Timer = 0.0f;
	private static float m_FadeTime = 0.0f;
	private static bool m_FadeStart = false;

	private static bool m_Pause = false;
	
	/// <summary>
	/// Also false during the delay, because m_FadeStart is set before the coroutine starts waiting.
	/// </summary>
	public static bool IsDone { get { return m_End && m_FadeStart == false; } }

	void Start()
	{
	}
	void Update()
	{
		if(m_End	== true)	return;
		if(m_Pause == true)	return;
		m_Timer += Time.deltaTime;
		if(m_Timer >= m_FadeTime)
		{
			SetColor(m_DestColor);
			m_End = true;
		}
		else
		{
			// Linear ramp: fading alpha from 0 to 1 over 0.5 s gives a delta of 2 per second, so
			// alpha is 0.5 at 0.25 s.
			SetColor(m_StartColor + m_DeltaColor * m_Timer);
		}
	}
	
	/// <summary>
	/// セット.
	/// </summary>
	public static void SetColor(Color color)
	{
		// アルファチャンネルによる透過表示をする.
		m_CurrentColor = color;
		// At an alpha of 0.01 or below, both the renderer and the collider are turned off, so a
		// cleared mask neither draws nor keeps its collider.
		if(m_CurrentColor.a <= 0.01f) {
			m_MeshRenderer.enabled = false;
			m_Collider.enabled	   = false;
		}
		else {
			m_MeshRenderer.enabled = true;
			m_Collider.enabled	   = true;
		}

		MaterialPropertyBlock block = new MaterialPropertyBlock();
		block.AddColor("_Color", m_CurrentColor);
		m_MeshRenderer.SetPropertyBlock(block);
	}
	/// <summary>
	/// 秒数を指定可能のフェード開始, 【1.0秒】.
	/// </summary>
	public static void Start(Color destColor)
	{
		Start(destColor, 1.0f);
	}
	/// <summary>
	/// 秒数を指定可能のフェード開始.
	/// </summary>
	public static void Start(Color destColor, float time)
	{
		Start(destColor, time, 0.0f);
	}
	/// <summary>
	/// 遅延時間付きのフェード開始.
	/// </summary>
	public static void Start(Color destColor, float time, float delay)
	{
		if(SingletonBase<ScreenMask>.Instance == null) return;

		// The collider is enabled right away, before the delay ends.
		m_Collider.enabled	   = true;
		SingletonBase<ScreenMask>.Instance._Start(destColor, time, delay);
	}
	/// <summary>
	/// 現在Alphaの色を取得.
	/// </summary>
	public static Color GetColor()
	{
		return m_CurrentColor;
	}
	/// <summary>
	/// 現在Alpha値を取得.
	/// </summary>
	public static float GetAlpha()
	{
		return m_CurrentColor.a;
	}
	/// <summary>
	/// 一時停止.
	/// </summary>
	public static void Pause()
	{
		m_Pause = true;
	}
	/// <summary>
	/// 再開.
	/// </summary>
	public static void Restart()
	{
		m_Pause = false;
	}


	protected override void OnSingletonAwake()
	{
		m_MeshFilter = GetComponent<MeshFilter>();
		m_MeshRenderer = GetComponent<MeshRenderer>();
		m_Collider = GetComponent<BoxCollider>();

		Mesh mesh = new Mesh();
		// Two triangles covering a unit quad centred on the origin.
		int[] tri = {0, 1, 2,
					 2, 3, 0};
		Vector3[] vertices = {new Vector3(-0.5f, -0.5f, 0.0f),
							  new Vector3(-0.5f, 0.5f, 0.0f),
							  new Vector3(0.5f, 0.5f, 0.0f),
							  new Vector3(0.5f, -0.5f, 0.0f)};
		mesh.vertices = vertices;
		mesh.triangles = tri;

		mesh.RecalculateBounds();

		m_MeshFilter.mesh = mesh;
	}
	protected override void OnSingletonDestroy()
	{
	}

	private void _Start(Color destColor, float time, float delay)
	{
		m_FadeStart = true;
		m_Pause = false;
		StartCoroutine(__Start(destColor, time, delay));
	} 
	
	private static IEnumerator __Start(Color destColor, float time, float delay)
	{
		yield return new WaitForSeconds(delay);

		m_DestColor = destColor;

		// A zero or negative time sets the color at once instead of ramping.
		if(time <= 0.0f)
		{
			SetColor(destColor);
			m_End = true;
		}
		else
		{
			// The ramp starts from the color currently shown, so a new fade continues from one
			// that is still in progress.
			m_StartColor	= m_CurrentColor;
			m_DestColor		= destColor;
			m_DeltaColor	= (m_DestColor - m_StartColor) / time;
			m_Timer			= 0.0f;
			m_FadeTime		= time;
			m_End			= false;
		}
		m_FadeStart = false;
	} 
};

/*
 * Measures the average frame rate over SAMPLE_NUM frames and stores a shader quality and outline
 * setting based on it. A Procedure runs Init, then Wait each frame, then Exit, which leaves the
 * scene. Update runs the current state before DispBenchmark, so the label fetched in Init exists
 * before the first display.
 */
using System;

using UnityEngine;

/// <summary>
/// ベンチマーク管理.
/// </summary>
public class BenchmarkMain : SingletonBase<BenchmarkMain>
{
	public const int SAMPLE_NUM = 50;        ///< ベンチマークのサンプル数

	private float m_TotalTime;               ///< 合計時間
	private float m_Fps;                     ///< FPS
	private int m_sampleCount;               ///< カウント

	/// <summary>
	/// 状態関数の変数宣言.
	/// </summary>
	private Procedure m_Proc;

	///< 各種パラメータ
	private UILabel m_LabelParameter;
	public float m_FpsThreshold = 25.0f; ///< FPSの閾値

	/// <summary>
	/// Start
	/// </summary>
	void Start()
	{
		//ステートの初期化
		m_Proc = new Procedure(Init);
	}

	void Update()
	{
		// ステートにより動的に変更される処理
		m_Proc.Execute();

		DispBenchmark();
	}
	
	protected override void OnSingletonAwake()
	{
		// The benchmark prefab is parented under this object's transform.
		GameObject obj_bench = Instantiate(ResourceLoader.Load("Assets/Resources/Prefabs/Benchmark/benchmark_object.prefab")) as GameObject;
		if (obj_bench != null)
		{
			obj_bench.transform.parent = transform;
		}
	}
	
	protected override void OnSingletonDestroy()
	{
		UIManager.ClearGroup("benchmark");
	}

	private void Init()
	{
		UIManager.BeginGroup("benchmark");
		UIManager.InstantiatePanel("Assets/Resources/Prefabs/Benchmark/benchmark_info.prefab", "ui");
		// 各種オブジェクト取得
		m_LabelParameter = UIManager.GetUIObject("benchmark_info/txt_parameter").GetComponent<UILabel>();
		UIManager.EndGroup();

		m_TotalTime = 0.0f;
		m_sampleCount = 0;

		// ステートの遷移
		m_Proc.Func = Wait;
	}
	
	private void Wait()
	{
		m_TotalTime += Time.deltaTime;
		m_sampleCount++;

		// This averages over all frames so far; for example, 50 frames totalling 2.0 seconds give
		// 25.0.
		m_Fps = (float)m_sampleCount / m_TotalTime;

		if (m_sampleCount >= SAMPLE_NUM)
		{
			// ステートの遷移
			m_Proc.Func = Exit;
		}
	}

	private void Exit()
	{
		OptionContext.SHADER_QUALITY next_quality;
		// FPS of 25 or more selects HIGH shader quality and turns model outlines on; below 25 gives
		// LOW with no outlines.
		if (m_Fps >= m_FpsThreshold)
		{
			next_quality	= OptionContext.SHADER_QUALITY.HIGH;
		}
		else
		{
			next_quality	= OptionContext.SHADER_QUALITY.LOW;
		}
		OptionContext.shaderQuality		= next_quality;
		OptionContext.modelOutline		= (m_Fps >= m_FpsThreshold);

		// When the benchmark was entered from the graphics options it returns there; otherwise it
		// goes to the title.
		if (SceneManager.PrevScene.name == "option_graphics")
		{
			SceneManager.BackScene();
		}
		else
		{
			SceneManager.ChangeScene("title");
		}

		// ステートの遷移
		m_Proc.Func = null;
	}

	/// <summary>
	/// FPSのテキストを表示
	/// </summary>
	private void DispBenchmark()
	{
		// For example, 24.5 fps at sample 7 shows "24.50 / 07".
		m_LabelParameter.text = string.Format("{0:F2} / {1:D2}", m_Fps, m_sampleCount);
	}
}

using UnityEngine;

/// <summary>
/// 端末のパフォーマンスを取得するクラスです.
/// </summary>
public class Performance : SingletonBase<Performance>
{
	/// <summary>
	/// Interval in seconds between performance checks.
	/// </summary>
	[SerializeField] private float m_Interval	= 0.5f;						///< 何秒毎に処理するか.
}

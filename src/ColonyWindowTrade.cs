using UnityEngine;

/// <summary>
/// 交易施設のウィンドウ. The colony_trade scene opens it over the colony; closing it calls
/// FinishedDelegate, which removes the scene.
/// </summary>
public class ColonyWindowTrade : MonoBehaviour
{
	[SerializeField]
	private WindowBase m_Window;

	private System.Action m_FinishedDelegate;

	#region get-setter
	public System.Action FinishedDelegate { get { return m_FinishedDelegate; } set { m_FinishedDelegate = value; } }
	#endregion

	#region MonoBehaviour functions
	/**
	 *  処理前に1回呼ばれる
	 */
	private void Awake()
	{
		// クローズボタン設定
		m_Window.CloseButtonDelegate = OnClickClose;
		// 閉じた時
		m_Window.ClosedDelegate = ClosedWindow;

		// The main UI stays hidden while this window is alive; closing shows it again.
		SingletonBase<ColonyBase>.Instance.HideMainUI();
	}

	private void OnDestroy()
	{
		m_Window = null;
		m_FinishedDelegate = null;
	}
	#endregion

	#region delegate functions
	/// <summary>
	/// 戻るボタン押下
	/// </summary>
	private void OnClickClose(GameObject go)
	{
		SystemFunction.DisableEvents(this.gameObject);

		SingletonBase<ColonyBase>.Instance.ShowMainUI();
	}

	/// <summary>
	/// 閉じた時
	/// </summary>
	private void ClosedWindow(WindowBase win)
	{
		if (m_FinishedDelegate != null)
		{
			m_FinishedDelegate();
		}
	}
	#endregion
}

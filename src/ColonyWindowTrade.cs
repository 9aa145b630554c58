using UnityEngine;

/// <summary>
/// 交易施設のウィンドウ. The colony_trade scene opens it over the colony; the trade button sends the
/// checked trade type (its index in m_CheckType) with the amounts typed in, and the resources of the
/// reply are shown. Closing it calls FinishedDelegate, which removes the scene.
/// </summary>
public class ColonyWindowTrade : MonoBehaviour
{
	[SerializeField]
	private WindowBase m_Window;
	[SerializeField]
	private UICheckbox[] m_CheckType;		// 交易の種類
	[SerializeField]
	private UIInput m_InputCoin;			// 交易量
	[SerializeField]
	private UIInput m_InputIron;
	[SerializeField]
	private UIInput m_InputOil;
	[SerializeField]
	private UIEventListener m_EventTrade;	// 交易ボタン
	[SerializeField]
	private SimResource m_Resource;		// 所持資源

	private System.Action m_FinishedDelegate;

	private ColonyConnector Connector { get { return SingletonBase<ColonyBase>.Instance.Connector; } }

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
		// 交易ボタン設定
		m_EventTrade.onClick = OnClickTrade;
		m_Resource.Set(PlayerContext.resource);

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
	/// 交易ボタン押下
	/// </summary>
	private void OnClickTrade(GameObject go)
	{
		short type = 0;
		for (short i = 0; i < m_CheckType.Length; ++i)
		{
			if (m_CheckType[i].isChecked) type = i;
		}
		int coin, iron, oil;
		int.TryParse(m_InputCoin.text, out coin);
		int.TryParse(m_InputIron.text, out iron);
		int.TryParse(m_InputOil.text, out oil);

		m_Window.Locked = true;
		Connector.RequestTrade(type, coin, iron, oil, (bool success) =>
		{
			if (success)
			{
				m_Resource.Set(PlayerContext.resource);
				SimpleDialog.Open(Localization.Localize("COLONY_TRADE_COMPLETE"), "overlay");
			}
			m_Window.Locked = false;
		});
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

using UnityEngine;

/// J̊w̐֘AObg
public class ColonyTradeMain : SingletonBase<ColonyTradeMain>
{
	[SerializeField]
	private int m_PanelDepth;
	private ColonyWindowTrade m_Window;


	//================================================================================
	// ÕC xg^bN
	//================================================================================

	/** 
	 * X^[g֐
	 * @param Ȃ
	 * @retval Ȃ
	 */
	private void Start()
	{
	}

	/** 
	 * Xs֐
	 * @param Ȃ
	 * @retval Ȃ
	 */
	private void Update()
	{
	}

	//================================================================================
	// pubiVO^֐
	//================================================================================

	/** 
	 * PgVO
	 * @param Ȃ
	 * @retval Ȃ
	 */
    protected override void OnSingletonAwake()
	{
		// The window is created inside the "trade_window" group so that ClearGroup in
		// OnSingletonDestroy removes it.
		UIManager.BeginGroup("trade_window");
		m_Window = UIManager.Instantiate(	ColonyDef.GetPath(ColonyDef.Path.WinUniqTrade) + "main.prefab",
											"ui",
											UIAnchor.Side.Center,
											(Transform)null,
											(string)null,
											m_PanelDepth).GetComponent<ColonyWindowTrade>();
		// Closing the window removes the "colony_trade" scene.
		m_Window.FinishedDelegate = Finished;
		UIManager.EndGroup();
	}

	/** 
	 * PgIO
	 * @param Ȃ
	 * @retval Ȃ
	 */
	protected override void OnSingletonDestroy()
	{
		UIManager.ClearGroup("trade_window");
		m_Window = null;
	}

	//================================================================================
	// ݒϊ̊֐
	//================================================================================

	/** 
	 * ݒϊERƎ̏I
	 * @param Ȃ
	 * @retval Ȃ
	 */
	private void Finished()
	{
		SceneManager.RemoveScene("colony_trade");
	}
}

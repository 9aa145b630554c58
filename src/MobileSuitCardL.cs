/*
 * Large mobile-suit card. InitializeCore looks up the base data by mid, keeps it in ms for
 * subclasses and shows level and cost. The m_Dummy placeholder is shown while the "ms_l_" texture
 * loads and hidden in the load callback.
 */
using UnityEngine;

public class MobileSuitCardL : CardBase<SSvMobileSuit>
{
	public UILabel m_Level;
	public UILabel m_Cost;
	public UITexture m_Base;
	public GameObject m_Dummy;

	protected SSvMobileSuitBaseData ms = null;

	#region CardBase<SSvMobileSuit>

	protected override void InitializeCore(SSvMobileSuit mobileSuit)
	{
		int id = mobileSuit.mid;
		int level = mobileSuit.lv;
		ms = DataContext.GetMobileSuitBaseData(id);
		// The base data for mid must exist, because its cost is read without a null check.
		int cost = ms.cost;
		this.initializeCore(id, level, cost);
	}

	#endregion

	/// <summary>
	/// 初期化
	/// </summary>
	/// <param name="id">Mid</param>
	/// <param name="level">Lv</param>
	/// <param name="cost">COST</param>
	private void initializeCore(int id, int level, int cost)
	{
		// レベル
		m_Level.text = level.ToString();
		// COST
		m_Cost.text = cost.ToString();

		if (m_Dummy != null)
		{
			m_Dummy.SetActive(true);
		}

		// 立ち絵
		this.LoadTexture(TextureUtil.Path.CARD_L_MS, "ms_l_" + id, (UITexture texture) =>
		{
			if (m_Dummy != null)
			{
				m_Dummy.SetActive(false);
			}
		});

	}
}

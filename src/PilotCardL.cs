/*
 * Large pilot card. InitializeCore looks up the pilot base data by pid and keeps it in pl for
 * subclasses, then shows the level. The m_Dummy placeholder is shown while the "pl_l_" texture
 * loads and hidden in the load callback.
 */
using UnityEngine;

public class PilotCardL : CardBase<SSvPilot> {

	public UILabel m_Level;
	public GameObject m_Dummy;
	protected SSvPilotBaseData pl = null;

	#region CardBase<SSvPilot>

	protected override void InitializeCore(SSvPilot pilot)
	{
		int id = pilot.pid;
		int level = pilot.lv;
		// pl may be null here; subclasses check it before use.
		pl = DataContext.GetPilotBaseData(id);
		this.initializeCore(id, level);
	}
	
	#endregion
	
	/// <summary>
	/// 初期化
	/// </summary>
	/// <param name="id">Pid</param>
	/// <param name="level">Lv</param>
	private void initializeCore(int id, int level)
	{
		// レベル
		m_Level.text = level.ToString();

		if (m_Dummy != null)
		{
			m_Dummy.SetActive(true);
		}
		
		// 立ち絵
		this.LoadTexture(TextureUtil.Path.CARD_L_PL, "pl_l_" + id, (UITexture texture) => {

			if (m_Dummy != null)
			{
				m_Dummy.SetActive(false);
			}
		});
	}
}

/*
 * Large supporter card that shows the level as "lv / lv_max", for example "3 / 10". The m_Dummy
 * placeholder stays visible until the "sp_l_" thumbnail finishes loading.
 */
using UnityEngine;

public class SupporterCardL : CardBase<SSvSupporter> {

	public UILabel m_Level;
	public GameObject m_Dummy;

	#region CardBase<SSvSupporter>

	protected override void InitializeCore(SSvSupporter supporter)
	{
		this.initializeCore( supporter );
	}
	
	#endregion

	/// <summary>
	/// サムネイルとレベルを設定する。
	/// </summary>
	/// <param name="supporter">初期化するオペレータのデータ</param>
	private void initializeCore(SSvSupporter supporter)
	{
		if (m_Dummy != null)
		{
			m_Dummy.SetActive(true);
		}
		// レベル
		m_Level.text = supporter.lv + " / " + supporter.lv_max;

		int sid = supporter.sid;
		
		// サムネイル
		this.LoadTexture(TextureUtil.Path.CARD_L_SP, "sp_l_" + sid, (UITexture texture) => {

			if (m_Dummy != null)
			{
				m_Dummy.SetActive(false);
			}
		});
	}
}

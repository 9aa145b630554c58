/*
 * Large supporter card whose no-auction icon is switched on every time it is initialized, with no
 * data check.
 */
using UnityEngine;

public class SupporterDetailCardL : SupporterCardL
{
	// 搾取対象機でないこと を表すアイコン。オペレータの場合、常に表示する
	public GameObject m_NoAuctionIcon;

	#region CardBase<SSvSupporter>
	
	protected override void InitializeCore(SSvSupporter supporter)
	{
		base.InitializeCore(supporter);
		// オペレータは搾取ができない
		m_NoAuctionIcon.SetActive(true);
	}
	#endregion

	
}

/*
 * Extends the large mobile-suit card with a rider icon that shows the pilot's icon when ride_pid
 * is nonzero. It also sets the no-auction icon, shown when can_auc is 0 or the suit's base data
 * has a nonzero flag_material.
 */
using UnityEngine;

public class MobileSuitDetailCardL : MobileSuitCardL
{
	// 乗機していること(中に誰か乗っているか)を示すアイコン
	public GameObject m_PilotIcon;
	// 搾取対象機でないこと を表すアイコン。表示していたら搾取してはならない。
	public GameObject m_NoAuctionIcon;

	// 乗機しているパイロットの画像
	public UITexture m_TexPilot;

	#region CardBase<SSvMobileSuit>

	protected override void InitializeCore(SSvMobileSuit mobileSuit)
	{
		base.InitializeCore(mobileSuit);
		
		if (mobileSuit.ride_pid != 0)
		{
			m_PilotIcon.SetActive(true);
			SSvPilotBaseData pilot = DataContext.GetPilotBaseData(mobileSuit.ride_pid);
			// When no pilot data is found, the icon stays visible but no pilot texture is loaded.
			if (pilot != null)
			{
				TextureLoader.Set(m_TexPilot, TextureUtil.Path.PLAYER_ICON, string.Format("ic{0}.png", pilot.id));
			}
		}
		else
		{
			m_PilotIcon.SetActive(false);
		}
		
		//搾取不可能フラグと、KeepMaterial以上(＝搾取対象外)ならば、「搾取対象外」と表示させる。
		m_NoAuctionIcon.SetActive((mobileSuit.can_auc == 0) || ((this.ms != null) && (this.ms.flag_material != 0)));
	}

	#endregion

	/// <summary>
	/// 機体の搾取ステータス変化した場合に呼ばれ、アイコンの表示を更新する。
	/// </summary>
	public void OnAuctionStatus()
	{
		// This only ever shows the icon; it is hidden again only by running InitializeCore with
		// data that clears both conditions.
		m_NoAuctionIcon.SetActive(true);
	}
}

/*
 * Extends the large pilot card with a ridden-suit icon that shows the suit's icon when ride_mid is
 * nonzero. It also sets the no-auction icon, shown when can_auc is 0 or the pilot base data has a
 * nonzero flag_material.
 */
using UnityEngine;

public class PilotDetailCardL : PilotCardL
{
	// 搭乗しているこを示すアイコン
	public GameObject m_MsIcon;
	// 搾取対象機でないこと を表すアイコン。表示していたら搾取してはならない。
	public GameObject m_NoAuctionIcon;
	
	// 乗機（機体）の画像
	public UITexture m_TexMs;
	
	#region PilotCardL

	/// <summary>
	/// アイコンの表示を更新。
	/// </summary>
	/// <param name="pilot">初期化するパイロットデータ。</param>
	protected override void InitializeCore(SSvPilot pilot)
	{
		base.InitializeCore(pilot);
		
		if (pilot.ride_mid != 0)
		{
			m_MsIcon.SetActive(true);
			SSvMobileSuitBaseData mobileSuit = DataContext.GetMobileSuitBaseData(pilot.ride_mid);
			// When no suit data is found, the icon stays visible but no suit texture is loaded.
			if (mobileSuit != null)
			{
				TextureLoader.Set(m_TexMs, TextureUtil.Path.PLAYER_ICON, string.Format("ic{0}.png", mobileSuit.id));
			}
		}
		else
		{
			m_MsIcon.SetActive(false);
		}
	
		//搾取不可能フラグと、KeepMaterial以上(＝搾取対象外)ならば、「搾取対象外」と表示させる。
		m_NoAuctionIcon.SetActive((pilot.can_auc == 0) || ((this.pl != null) && (this.pl.flag_material != 0)));
	}

	#endregion

	
	/// <summary>
	/// パイロットの搾取ステータス変化した場合に呼ばれ、アイコンの表示を更新する。
	/// </summary>
	public void OnAuctionStatus()
	{
		// This only ever shows the icon; it is hidden again only by running InitializeCore with
		// data that clears both conditions.
		m_NoAuctionIcon.SetActive(true);
	}
}

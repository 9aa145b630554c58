/*
 * Fills one player card on the VS screen with name, rank and win/loss record, loads the icon "ic"
 * + user_icon + ".png", and tints every NationColored part with the given side.
 */
using UnityEngine;

public class BattleQuickVsItem : MonoBehaviour
{
	// アイコン
	[SerializeField]
	private UITexture m_TexIcon;

	// 名前
	[SerializeField]
	private UILabel m_TxtName;

	// 階級
	[SerializeField]
	private UILabel m_TxtRank;

	// 戦績
	[SerializeField]
	private UILabel m_TxtRecord;

	// 色
	[SerializeField]
	private NationColored[] m_NationColors;

	/// <summary>項目初期化.</summary>
	public void Setup(SSvBattleQuickPersonal item, int side)
	{
		// 名前
		m_TxtName.text = item.user_name;

		// 階級
		m_TxtRank.text = Localization.instance.Get("BATTLE_QUICK_WAR_LEVEL").Replace("[VALUE_01]", item.rank.ToString());

		// 戦績
		m_TxtRecord.text = Localization.instance.Get("BATTLE_QUICK_TOTAL_WIN_LOSE")
											.Replace("[VALUE_01]", item.win_num.ToString())
											.Replace("[VALUE_02]", item.lose_num.ToString());

		// アイコン
		TextureLoader.Set(m_TexIcon, TextureUtil.Path.PLAYER_ICON, "ic" + item.user_icon + ".png");

		// 色
		foreach (NationColored color in m_NationColors)
		{
			color.SetColor(side);
		}
	}
}

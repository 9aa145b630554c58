/*
 * Holds one list entry per war category and routes server records to them: the schedule overload
 * picks the full-scale, limited or event entry by battle_type, while the daily and quick-match
 * overloads both fill the same m_Daily entry. Awake hides every entry, the check mark and the
 * arena panel, so only entries whose Setup receives a record become visible. Nothing here turns
 * the check mark off again after Awake; it is set by a view-state-5 schedule or by the player's
 * current war matching battle type 1 or 5.
 */
using UnityEngine;

public class WarSelectionUiItemManager : MonoBehaviour {
	//==============
	// SERIALIZE FIELD
	//==============
	[SerializeField] WarSelectionUiItem m_Fullscale;
	[SerializeField] WarSelectionUiItem m_Limited;
	[SerializeField] WarSelectionUiItem m_Daily;
	[SerializeField] WarSelectionUiItem m_Event;		// OPEN6 後方支援作戦 ConectedBattle
	[SerializeField] GameObject  m_ObjArena;			// OPEN4/OPEN6/OPEN8/OPENB 日替わり戦闘
	[SerializeField] UILabel     m_TxtEnergy;			// OPEN4/OPEN6/OPEN8/OPENB 日替わり戦闘
	[SerializeField] UITexture   m_TexArena;			// OPEN4/OPEN6/OPEN8/OPENB 日替わり戦闘
	[SerializeField] GameObject	 m_CheckMark;



	//==============
	//MonoBehaviour methods
	//==============
	void Awake()
	{
		m_Fullscale.gameObject.SetActive( false );
		m_Limited.gameObject.SetActive( false );
		m_Event.gameObject.SetActive( false );
		m_Daily.gameObject.SetActive( false );
		m_CheckMark.SetActive(false);
		m_ObjArena.SetActive(false);
	}




	//==============
	// ORIGINAL METHODS
	//==============

	//--------------------
	//---　日替わり戦闘
	//--------------------
	public void Setup( SSvWarSelectionArena info )
	{
		// The arena panel is shown before the null check, so a null record leaves it visible with
		// its earlier text and texture.
		m_ObjArena.SetActive( true );

		if( info == null ) return;

		// 所持体力 I 購入期限
		m_TxtEnergy.text = info.free_energy.ToString() + "+" + info.buy_energy.ToString();
		// The label above reads free then bought energy, e.g. 3 and 2 give "3+2"; the arena banner
		// is loaded from pic_id.
		TextureLoader.Set( m_TexArena, TextureUtil.Path.WAR_EVENT_BANNER, info.pic_id + ".png" );

	}



	//--------------------
	//---　WarSelectionUiItemManager initialize
	//--------------------
	public void Setup( SSvWarSelectionBattleSchedule sche )
	{
		// 全国
		if( sche.battle_type == 0 )
		{
			// sche must be non-null, since battle_type is read directly; battle types other than
			// 0, 3 and 4 fill no entry.
			m_Fullscale.Setup( sche );
		}
		// 限定
		if( sche.battle_type == 3 )
		{
			m_Limited.Setup( sche );
		}
		// イベント
		if( sche.battle_type == 4 )
		{
			m_Event.Setup( sche );
		}

		// スタンバイ状態だったらチェック付ける
		if( sche.view_state == 5 )
		{
			// View state 5 sets the mark even when no entry was filled.
			m_CheckMark.SetActive(true);
		}
	}



	//--------------------
	//---　WarSelectionUiItemManager initialize
	//--------------------
	public void Setup( SSvWarSelectionDailyBattle sche )
	{
		// Daily and quick-match records share m_Daily, so whichever Setup runs last decides its
		// content.
		if( sche != null )
		{
			m_Daily.Setup( sche );
		}

		// The mark depends only on the player's current war, not on the record.
		if( PlayerContext.warInfo.battle_id != 0 && PlayerContext.warInfo.battle_type == 1 )
		{
				m_CheckMark.SetActive(true);
		}
	}

	//--------------------
	//---　簡易マッチング
	//--------------------
	public void Setup( SSvWarSelectionBattleQuick sche )
	{
		if( sche != null )
		{
			m_Daily.Setup( sche );
		}

		if( PlayerContext.warInfo.battle_id != 0 && PlayerContext.warInfo.battle_type == 5 )
		{
				m_CheckMark.SetActive(true);
		}
	}
}

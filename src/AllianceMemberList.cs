/*
 * Fills one row of the alliance member list from a member record and wires its name button to the
 * handler the list chooses. The name plate colour marks the viewer, the leader and the sub-leader.
 * For the viewer's own alliance, the status label shows whether the member is online or how long
 * ago they last connected.
 */
using System;
using UnityEngine;

public class AllianceMemberList : MonoBehaviour
{
	public UILabel m_UserName = null;
	public UISprite m_NamePlate = null;
	public UILabel m_Rank = null;
	public UILabel m_DonationPoint = null;
	public UILabel m_WarPoint = null;
	public UILabel m_AlliancePoint = null;
	public UILabel m_Number = null;		//!< 血盟内相対的順位
	public UILabel m_Status= null;
	public GameObject m_Panel = null;	//!< パネル
	public UIEventListener m_BtnName = null;
	
	
	/// <summary>
	/// Leader and sub-leader ids, and the alliance id, are read from the member response cached in
	/// AllianceMain.Connector.
	/// </summary>
	public void SetMember( SSvAllianceMember member, UIEventListener.VoidDelegate on_click)
	{
		AllianceMemberListResponse me = AllianceMain.Connector.AllianceMember;
		
		m_Panel.SetActive(true);
		
		// ユーザ名
		m_UserName.text = member.user_name;

		m_NamePlate.spriteName = "btn_l_green";
		// 自分
		if (PlayerContext.userID == member.user_id)
		{
			m_NamePlate.spriteName = "btn_l_red";
		}
		// 盟主
		else if (member.user_id == me.leader_user_id)
		{
			m_NamePlate.spriteName = "btn_l_yellow";
		}
		// 副盟主
		else if (member.user_id == me.subleader_user_id)
		{
			m_NamePlate.spriteName = "btn_l_silver";
		}
		
		// AllianceMember.OnClickName passes this user id to the profile scene.
		m_BtnName.parameter = member.user_id;
		m_BtnName.onClick = on_click;
		
		// 戦闘レベル
		m_Rank.text = member.battle_level.ToString();
		m_DonationPoint.text = member.donation.ToString();		// 血盟貢献度
		m_WarPoint.text = member.battle_point.ToString();		// 総合戦力
		m_AlliancePoint.text = member.score_alliance.ToString();	// 同盟ポイント

		m_Number.text = member.rank_in_alliance.ToString();		// 血盟内相対的順位
		
		// 自分の血盟かどうか
		if (me.alliance_id == PlayerContext.resource.alliance_id)
		{
			// 接続中の場合
			if (member.is_connect == 1)
			{
				m_Status.text = Localization.instance.Get("ALLIANCE_LOGIN_ON");
			}
			else
			{
				// Seconds elapsed from the member's last connection to the current server time.
				// The thresholds below are whole days of 86400 s each.
				TimeSpan sub = TimeUtil.ServerTime2DateTime(StaticManager.CurrentTime) - TimeUtil.GetDateTime(member.last_connect_tm, true);
				long sec = (long)sub.TotalSeconds;
				
				// 1日以内
				if (sec<86400L)
				{
					m_Status.text = Localization.instance.Get("ALLIANCE_LOGIN_OFF");
				}
				// 2日以内
				else if (sec<172800L)
				{
					m_Status.text = Localization.instance.Get("ALLIANCE_LOGIN_1DAY");
				}
				// 3日以内
				else if (sec<259200L)
				{
					m_Status.text = Localization.instance.Get("ALLIANCE_LOGIN_2DAY");
				}			
				// 4日以内
				else if (sec<345600L)
				{
					m_Status.text = Localization.instance.Get("ALLIANCE_LOGIN_3DAY");
				}
				// 5日以内
				else if (sec<432000L)
				{
					m_Status.text = Localization.instance.Get("ALLIANCE_LOGIN_4DAY");
				}
				// 6日以内
				else if (sec<518400L)
				{
					m_Status.text = Localization.instance.Get("ALLIANCE_LOGIN_5DAY");
				}
				// 1週間以内
				else if (sec<604800L)
				{
					m_Status.text = Localization.instance.Get("ALLIANCE_LOGIN_6DAY");
				}
				// 2週間以内
				else if (sec<1209600L)
				{
					m_Status.text = Localization.instance.Get("ALLIANCE_LOGIN_1WEEK");
				}
				// 3週間以内
				else if (sec<1814400L)
				{
					m_Status.text = Localization.instance.Get("ALLIANCE_LOGIN_2WEEK");
				}
				// 4週間以内
				else if (sec<2419200L)
				{
					m_Status.text = Localization.instance.Get("ALLIANCE_LOGIN_3WEEK");
				}
				// ２ヶ月以内
				else if (sec<5184000L)
				{
					m_Status.text = Localization.instance.Get("ALLIANCE_LOGIN_1MONTH");
				}
				// ３ヶ月以内
				else if (sec<7776000L)
				{
					m_Status.text = Localization.instance.Get("ALLIANCE_LOGIN_2MONTH");
				}
				// ４ヶ月以内
				else if (sec<10368000L)
				{
					m_Status.text = Localization.instance.Get("ALLIANCE_LOGIN_3MONTH");
				}
				// ４ヶ月以上
				else
				{
					m_Status.text = Localization.instance.Get("ALLIANCE_LOGIN_NONE");
				}
			}
		}
		else
		{
			// Members of other alliances skip the timing and get the none status.
			m_Status.text = Localization.instance.Get("ALLIANCE_LOGIN_NONE");
		}
	}

}

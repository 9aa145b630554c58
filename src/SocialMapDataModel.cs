/*
 * Holds the latest social map data received from the server and refreshes it through the Request
 * method inherited from ConnectBase. A constructor or a successful Update receives either a player
 * map response or an alliance map response. The matching private updateSocialMap overload then
 * copies its fields into the stored members, and fields filled only by the other response kind
 * keep their earlier values. Update reuses the stored filter unless a filter is passed in. Callers
 * learn the outcome only through the response or error action they supply.
 */
using System;

/// <summary>
/// ソーシャルマップデータモデル.
/// </summary>
public class SocialMapDataModel : ConnectBase
{
	/// <summary>
	/// 絞り込み.
	/// </summary>
	private int						m_Filter	= 0;
	/// <summary>
	/// 絞り込み時の対象レベル.
	/// </summary>
	private int						m_FilterLevel	= 0;
	/// <summary>
	/// 国籍.
	/// </summary>
	private int						m_Nation	= 0;

	// ============================================
	// プレイヤーデータ
	// ============================================
	/// <summary>
	/// プレイヤー情報.
	/// </summary>
	private SSvSocialMapUser		m_Player	= null;

	/// <summary>
	/// 優先マーカーをつけるユーザー情報配列
	/// 加勢できる同盟を持っているユーザー
	/// </summary>
	private SSvSocialMapUser[]		m_FastUserArray = null;

	/// <summary>
	/// マーカーをつけないユーザー情報配列.
	/// </summary>
	private SSvSocialMapUser[]		m_NormalUserArray = null;

	/// <summary>
	/// 自分の噂情報.
	/// </summary>
	private SSvSocialMapFeed[]		m_MyFeedArray = null;

	/// <summary>
	/// 噂情報
	/// </summary>
	private SSvSocialMapFeed[]		m_AllianceFeedArray = null;

	// 同盟情報 ==========

	/// <summary>
	/// プレイヤー同盟情報.
	/// </summary>
	private SSvSocialMapAlliance		m_PlayerAlliance		= null;
	/// <summary>
	/// プレイヤー同盟情報の配列.
	/// </summary>
	private SSvSocialMapAlliance[]		m_AllianceArray			= null;

	// ============================================
	// リプレイデータ
	// ============================================

	private SSvSkit						m_Skit					= null;

	/// <summary>
	/// 通常コンストラクタ.
	/// </summary>
	public SocialMapDataModel(SocialMapResponse response)
	{
		updateSocialMap(response);
	}
	public SocialMapDataModel(SocialMapAllianceResponse response)
	{
		updateSocialMap(response);
	}

	/// <summary>
	/// 絞込み情報を参照する.
	/// </summary>
	public int Filter
	{
		get
		{
			return m_Filter;
		}
	}

	/// <summary>
	/// 絞込み情報を参照する.
	/// </summary>
	public int FilterLevel
	{
		get{ return m_FilterLevel; }
	}

	/// <summary>
	/// 国籍情報を参照する.
	/// </summary>
	public int Nation
	{
		get
		{
			return m_Nation;
		}
	}

	/// <summary>
	/// プレイヤー情報を参照する.
	/// </summary>
	public SSvSocialMapUser Player
	{
		get
		{
			return m_Player;
		}
	}

	/// <summary>
	/// ユーザー情報の配列を参照する.
	/// </summary>
	public SSvSocialMapUser[] FastUserArray
	{
		get
		{
			return m_FastUserArray;
		}
	}

	/// <summary>
	/// ユーザー情報の配列を参照する.
	/// </summary>
	public SSvSocialMapUser[] NormalUserArray
	{
		get
		{
			return m_NormalUserArray;
		}
	}

	/// <summary>
	/// 噂情報の配列を参照する.
	/// </summary>
	public SSvSocialMapFeed[] MyFeedArray
	{
		get
		{
			return m_MyFeedArray;
		}
	}
	
	/// <summary>
	/// 噂情報の配列を参照する.
	/// </summary>
	public SSvSocialMapFeed[] AllianceFeedArray
	{
		get
		{
			return m_AllianceFeedArray;
		}
	}
	
	/// <summary>
	/// プレイヤー同盟情報を参照する.
	/// </summary>
	public SSvSocialMapAlliance PlayerAlliance
	{
		get
		{
			return m_PlayerAlliance;
		}
	}
	
	/// <summary>
	/// プレイヤー同盟情報の配列を参照する.
	/// </summary>
	public SSvSocialMapAlliance[] AllianceArray
	{
		get
		{
			return m_AllianceArray;
		}
	}

	/// <summary>
	/// リプレイ.
	/// </summary>
	public SSvSkit Skit
	{
		get
		{
			return m_Skit;
		}
	}

	/// <summary>
	/// 更新. (Player Myself）
	/// </summary>
	public bool Update(Action responseAction, Action errorAction, SocialMapMap.SocialMapType type = SocialMapMap.SocialMapType.PLAYER)
	{
		// Reuses the stored filter and level. The filter is overwritten from every response, so a
		// new request repeats the last filter the server returned.
		return Update(m_Filter, m_FilterLevel, responseAction, errorAction, type);
	}


	/// <summary>
	/// 更新. filterを指定.
	/// </summary>
	public bool Update(int filter, int filterLevel, Action responseAction, Action errorAction, SocialMapMap.SocialMapType type = SocialMapMap.SocialMapType.PLAYER)
	{
		// Response data is stored only when success is true, the response is one of the two map
		// types, and responseAction is non-null. In every other case errorAction runs if one was
		// given, and nothing is stored.
		Action<bool, ServerWebResponse>	responseFunction = delegate(bool success, ServerWebResponse response)
		{
			if(responseAction != null  &&  success == true  &&  (response is SocialMapResponse  ||  response is SocialMapAllianceResponse))
			{
				if(response is SocialMapResponse)
				{
					updateSocialMap(response as SocialMapResponse);
				}
				else
				{
					updateSocialMap(response as SocialMapAllianceResponse);
				}
				responseAction();
			}
			else
			if(errorAction != null)
			{
				errorAction();
			}
		};

		// PLAYER requests the player map and any other type requests the alliance map. The
		// callback above accepts either response type.
		if(type == SocialMapMap.SocialMapType.PLAYER)
		{
			return Request(SocialMapRequest.Create(filter, filterLevel), responseFunction);
		}

		return Request(SocialMapAllianceRequest.Create(filter, filterLevel), responseFunction);
	}

	/// <summary>
	/// リプレイ要求.
	/// </summary>
	public bool RequestSkitReplay(Action responseAction, Action errorAction, SocialMapMap.SocialMapType type = SocialMapMap.SocialMapType.PLAYER)
	{
		Action<bool, ServerWebResponse>	responseFunction = delegate(bool success, ServerWebResponse response)
		{
			if(responseAction != null  &&  success == true)
			{
				updateSocialMap(response as UserDispinfoSkitReplayResponse);
				responseAction();
			}
			else
			if(errorAction != null)
			{
				errorAction();
			}
		};

		if(type == SocialMapMap.SocialMapType.PLAYER)
		{
			// The replay request is created with 1 for the player map and 2 for any other type.
			return Request(UserDispinfoSkitReplayRequest.Create(1), responseFunction);
		}

		return Request(UserDispinfoSkitReplayRequest.Create(2), responseFunction);
	}

	private void updateSocialMap(SocialMapResponse response)
	{
		// 取得情報を保存する.
		m_Filter		= response.filter;
		// alliance_list fills the priority-marker array and user_list fills the unmarked array.
		// This overload also writes the prize count into the shared PlayerContext.
		m_Player		= response.player;
		m_FastUserArray	= response.alliance_list;
		m_NormalUserArray	= response.user_list;
		m_MyFeedArray	= response.own_feeds;
		m_AllianceFeedArray=response.alliance_feeds;

		// 魔法書所持数
		PlayerContext.prizeCount = response.prize_count;
	}

	private void updateSocialMap(SocialMapAllianceResponse response)
	{
		// 同盟一覧の取得情報を保存する.
		m_Filter		= response.filter;
		// The player and user arrays are not touched here, so they keep whatever an earlier player
		// response stored. own_feeds fills both feed arrays.
		m_MyFeedArray	= response.own_feeds;
		m_PlayerAlliance= response.player_alliance;
		m_AllianceArray = response.alliance_list;
		m_AllianceFeedArray = response.own_feeds;
	}

	/// <summary>
	/// リプレイ.
	/// </summary>
	private void updateSocialMap(UserDispinfoSkitReplayResponse response)
	{
		m_Skit	= response.skit;
	}

	/// <summary>
	/// いいね結果
	/// </summary>
	private void updateSocialMap(FeedLikeThisResponse response)
	{
		PlayerContext.resource = response.resource;
	}
}

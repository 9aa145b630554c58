using UnityEngine;
using System;

/// <summary>
/// ソーシャルマップ噂リストアイテム.
/// </summary>
public class SocialMapFeedListItem : MonoBehaviour
{
	/// <summary> ユーザー名ラベル. </summary>
	public UILabel			m_UserName		= null;
	/// <summary> 日時ラベル. </summary>
	public UILabel			m_Date			= null;
	/// <summary> メッセージラベル. </summary>
	public UILabel			m_Message		= null;
	/// <summary> 噂アイコンスプライト. </summary>
	public UISprite			m_FeedIcon		= null;
	/// <summary> プレイヤーアイコンテクスチャ. </summary>
	public UITexture		m_UiTexture		= null;
	/// <summary> タッチイベントリスナー. </summary>
	public UIEventListener	m_EventListener	= null;

	private SSvSocialMapFeed						m_Feed			= null;

	/// <summary>
	/// 噂情報を参照する.
	/// </summary>
	public SSvSocialMapFeed Feed
	{
		get
		{
			return m_Feed;
		}
	}

	/// <summary>
	/// 初期化.
	/// </summary>
	public void Initialize(SSvSocialMapFeed feed, UIEventListener.VoidDelegate onClick)
	{
		m_Feed = feed;

		// 中身あったら表示
		if(m_Feed != null)
		{
			m_UserName.text	= m_Feed.user_name;

			// The true flag is passed to TimeUtil along with the raw server time.
			DateTime dateTime = TimeUtil.GetDateTime(m_Feed.tm, true);
			m_Date.text = TimeUtil.Date2String(dateTime, TimeUtil.DATE_TYPE.DATETIME_S);

			m_Message.text	= m_Feed.msg;

			m_FeedIcon.spriteName	= FeedIcon.GetSpriteName(m_Feed.category);

			m_UiTexture.gameObject.SetActive(true);

			// プレイヤーアイコン
			string textureName = string.Format("ic{0:000000000}.png", m_Feed.user_icon);

			TextureLoader.Set(m_UiTexture, TextureUtil.Path.PLAYER_ICON, textureName);
		}
		else
		{
			// Labels are not cleared for a null feed, so a reused item can still show text from
			// its last entry.
			m_UiTexture.gameObject.SetActive(false);
		}
	
		// タッチイベントリスナーを設定しなおす.
		m_EventListener.onClick	=	onClick;
	}
}

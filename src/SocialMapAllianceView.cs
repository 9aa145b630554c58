/*
 * Fills the alliance info window from one alliance record, showing the player layout for the
 * viewer's own entry and the alliance layout for others.
 */
using UnityEngine;

public class SocialMapAllianceView : MonoBehaviour
{
    public UILabel m_UserName;
    public UILabel m_AllianceName;
    public UILabel m_Message;
    public UILabel m_Comment;
    public UILabel m_Level;
    public UILabel m_Member;
    public UISprite m_FeedIcon;
    public UIButton m_Visit;
    public UIButton m_RecentState;
    public GameObject m_RootPlayer;
    public GameObject m_RootAlliance;

    public void Initialize(SSvSocialMapAlliance alliance, bool isSelf)
    {
        m_UserName.text = alliance.user_name;
        m_AllianceName.text = alliance.alliance_name;
        m_Level.text = alliance.alliance_level.ToString();
        // Members show as current over maximum, for example 12/30.
        m_Member.text = alliance.alliance_member.ToString() + "/" + alliance.alliance_member_max.ToString();

        if (isSelf)
        {
            m_RootPlayer.SetActive(true);
            m_RootAlliance.SetActive(false);
            m_Message.text = (alliance.feed != null) ? alliance.feed.msg : string.Empty;
            // The icon name is set even with no feed (category 0 gives spr_fd08), and the icon
            // object is then hidden.
            m_FeedIcon.spriteName = FeedIcon.GetSpriteName(alliance.feed != null ? alliance.feed.category : 0);

            if (alliance.feed == null)
            {
                m_FeedIcon.gameObject.SetActive(false);
            }
            m_Comment.text = string.Empty;
        }
        else
        {
            // Other alliances show their comment instead of a feed message and do not show the
            // feed icon.
            m_RootPlayer.SetActive(false);
            m_RootAlliance.SetActive(true);
            m_Message.text = string.Empty;
            m_FeedIcon.gameObject.SetActive(false);
            m_Comment.text = alliance.alliance_comment;
        }
    }
}

/*
 * Fills a social map user panel from one server user record. It sets the names, the feed message
 * and icon, and the battle level, loads the player icon, and chooses whether the visit button
 * reacts or the recent-state button is shown instead.
 */
using UnityEngine;

/// <summary>
/// ユーザビューウィンドウ
/// </summary>
public class SocialMapUserView : MonoBehaviour
{
    /// <summary>ユーザ名</summary>
	public UILabel m_UserName;
    /// <summary>派閥名</summary>
	public UILabel m_AllianceName;
    /// <summary>feedメッセージ</summary>
    public UILabel m_Message;
    /// <summary>バトルレベル</summary>
	public UILabel m_Level;
    /// <summary>feedのアイコン</summary>
    public UISprite m_FeedIcon;
    /// <summary>プレイヤーアイコン</summary>
    public UITexture m_UiTexture;
    /// <summary>訪問するボタン</summary>
    public UIButton m_Visit;
    /// <summary>戦力表示ボタン</summary>
    public UIButton m_RecentState;

    public void Initialize(SSvSocialMapUser user, bool canVisit)
    {
        // テキスト設定
		m_UserName.text = user.user_name;
		m_AllianceName.text = user.alliance_name;
        // A null feed gives an empty message and category 0 for the icon lookup, and the icon is
        // hidden below.
        m_Message.text = (user.feed != null) ? user.feed.msg : string.Empty;
		m_Level.text = Localization.instance.Get("OTHER_LV") + user.battle_level.ToString();

        // feedのアイコンを取得
        m_FeedIcon.spriteName = FeedIcon.GetSpriteName((user.feed != null) ? user.feed.category : 0);

        // feedがない場合 アイコンを非表示化
        if(user.feed == null) {
            this.m_FeedIcon.gameObject.SetActive(false);
        }

        // リプレイが来ている場合、戦力表示さえできないため
        // visitボタンはタッチ不能に
        this.m_Visit.collider.enabled = canVisit;
        // The recent-state button appears exactly when visiting is off, the reverse of the visit
        // collider.
        this.m_RecentState.gameObject.SetActive(!canVisit);

        // プレイヤーアイコンの更新
        string tex = string.Format("ic{0:000000000}.png", user.user_icon_id);
        // The icon id is zero-padded to nine digits, so 1234 becomes "ic000001234.png".
        TextureLoader.Set(m_UiTexture, TextureUtil.Path.PLAYER_ICON, tex);
    }
}

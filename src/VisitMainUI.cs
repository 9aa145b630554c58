/*
 * Fills the header of a visited player's town from the visit response and passes taps on history,
 * alliance and profile to actions that callers set. Initialize loads the icon, writes the labels
 * and binds the click listeners. Each listener closes over the response, so a tap passes that
 * response's user or alliance ID. ShowAll and HideAll play every panel animation in reverse or
 * forward direction respectively.
 */
using System;
using UnityEngine;

public class VisitMainUI : SingletonBase<VisitMainUI>
{
    public Action<int> onClickHistory;
    public Action<int> onClickAlliance;
    public Action<int> onClickProfile;

    [SerializeField]
    UIEventListener m_EventHistory;
    [SerializeField]
    UIEventListener m_EventAlliance;
    [SerializeField]
    UIEventListener m_EventProfile;       // アイコン
    [SerializeField]
    UIEventListener m_EventProfileSub;    // 「画面へ」
    [SerializeField]
    UILabel m_LabelName;
    [SerializeField]
    UILabel m_LabelAlliance;
    [SerializeField]
    UILabel m_LabelLevel;
    [SerializeField]
    UITexture m_TextureIcon;
    [SerializeField]
    UILabel m_LabelRanking;
    [SerializeField]
    UISprite m_SpriteNation;
    [SerializeField]
    GameObject m_PrizeLimitObject;
    [SerializeField]
    UILabel m_LabelPrizeCount;

    [SerializeField]
    Animation[] m_Animations = null;

    public void Initialize(TownVisitResponse response)
    {
        TextureLoader.Set(m_TextureIcon, TextureUtil.Path.PLAYER_ICON, "ic" + response.user_icon_id + ".png");
        m_LabelName.text = response.user_name;
        m_LabelAlliance.text = response.alliance_name;
        m_LabelLevel.text = Localization.Localize("OTHER_LV") + response.battle_level;

        // ランキングに順位がある場合はそれを表示する
        string strDefeatRank = (response.user_defeat_rank == 0) ? "-" : string.Format("{0:N0}", response.user_defeat_rank);
        m_LabelRanking.text = strDefeatRank;

        m_SpriteNation.spriteName = NationSymbol.GetNationColorIconName(response.nation_id);

        m_EventHistory.onClick = (GameObject go) =>
        {
            if (onClickHistory != null) { onClickHistory(response.user_id); }
        };
        m_EventAlliance.onClick = (GameObject go) =>
        {
            if (onClickAlliance != null) { onClickAlliance(response.alliance_id); }
        };
        // The icon and its sub-link share one handler, so both open the same profile.
        m_EventProfile.onClick = m_EventProfileSub.onClick = (GameObject go) =>
        {
            if (onClickProfile != null) { onClickProfile(response.user_id); }
        };

        SetPrizeCount();
    }

    public void ShowAll()
    {
        foreach (var anime in m_Animations)
        {
            ActiveAnimation.Play(anime, AnimationOrTween.Direction.Reverse);
        }
    }

    public void HideAll()
    {
        foreach (var anime in m_Animations)
        {
            ActiveAnimation.Play(anime, AnimationOrTween.Direction.Forward);
        }
    }


    /// <summary>
    /// 報酬受け取り家規制適用時に呼び出し
    /// </summary>
    public void GetNotPrize()
    {
        m_PrizeLimitObject.SetActive(true);
    }

    public void SetPrizeCount()
    {
        // Reads the prize count from PlayerContext at call time, giving text such as 3 / 10, so
        // calling it again refreshes the label.
        m_LabelPrizeCount.text = PlayerContext.prizeCount.cur + " / " + PlayerContext.prizeCount.max;
    }

    protected override void OnSingletonAwake()
    {
    }

    protected override void OnSingletonDestroy()
    {
    }
}

/*
 * Wires the social menu buttons to scene changes when the singleton wakes. Four buttons open their
 * own scenes, and two open the social map with a disp_type of Colony or Alliance. Each handler is
 * assigned with =, so it replaces whatever onClick held before. Start, Update and the destroy hook
 * do nothing.
 */
using System.Collections.Generic;
using UnityEngine;

public class SocialController : SingletonBase<SocialController>
{
    [SerializeField]
    private UIEventListener m_EventBbs;       // 掲示板
    [SerializeField]
    private UIEventListener m_EventMail;      // メール
    [SerializeField]
    private UIEventListener m_EventFriend;    // フレンド
    [SerializeField]
    private UIEventListener m_EventHistory;   // 履歴

    [SerializeField]
    private UIEventListener m_EventSocialPersonal;    // パーソナル
    [SerializeField]
    private UIEventListener m_EventSocialAlliance;    // アライアンス

    void Start()
    {
    }

    void Update()
    {
    }

    //シーン移動時に呼ばれるメソッド
    protected override void OnSingletonAwake()
    {
        // 掲示板
        m_EventBbs.onClick = (go) =>
        {
            SceneManager.ChangeScene("board");
        };

        // メール
        m_EventMail.onClick = (go) =>
        {
            SceneManager.ChangeScene("mail");
        };

        // フレンド
        m_EventFriend.onClick = (go) =>
        {
            SceneManager.ChangeScene("friend");
        };

        // 履歴
        m_EventHistory.onClick = (go) =>
        {
            SceneManager.ChangeScene("history");
        };

        // パーソナル
        m_EventSocialPersonal.onClick = (go) =>
        {
            // The map scene takes a disp_type parameter, so the same scene shows either the colony
            // or the alliance view.
            SceneManager.ChangeScene("social_map", SceneManager.Type.Object, true, new KeyValuePair<string, object>("disp_type", SocialMapMap.SocialMapType.Colony));
        };

        // アライアンス
        m_EventSocialAlliance.onClick = (go) =>
        {
            SceneManager.ChangeScene("social_map", SceneManager.Type.Object, true, new KeyValuePair<string, object>("disp_type", SocialMapMap.SocialMapType.Alliance));
        };

    }

    //シーンから出る時に呼ばれるメソッド(シーン移動から復帰できない)
    protected override void OnSingletonDestroy()
    {
    }
}

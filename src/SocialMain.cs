/*
 * Builds the social screen when the singleton wakes and clears it on destroy. The background and
 * the main prefab are made inside the "social" UI group, so ClearGroup removes them together. Of
 * the message hooks, only SendMessageBack acts: it returns to the previous scene.
 */
using UnityEngine;

public class SocialMain : SingletonBase<SocialMain> {

    void Start()
    {

    }

    void Update()
    {

    }

    protected override void OnSingletonAwake()
    {
        UIManager.BeginGroup("social");

        BgCommon.Create(BgCommon.ButtonNumDef.ONE, Localization.Localize("SOCIAL_TITLE"));

        UIManager.Instantiate("Assets/Resources/Prefabs/Social/main.prefab", "ui");

        UIManager.EndGroup();
    }

    protected override void OnSingletonDestroy()
    {
        UIManager.ClearGroup("social");
    }

    // フェードイン終わったよ.
    void SendCompleteFadein()
    {
    }

    // 接続完了したよ.
    void SendCompleteConnect()
    {
    }

    // 接続失敗したよ.
    void SendFailedConnect()
    {
    }

    // アセットバンドルのダウンロードが完了したよ
    void SendCompleteAssetBundle()
    {
    }

    // フェードアウト終わったよ.
    void SendCompleteFadeout()
    {
    }

    // メッセージウィンドウからの返信
    void SendMessageBack()
    {
        SceneManager.BackScene();
    }
}

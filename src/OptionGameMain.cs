/*
 * Entry point of the game settings scene. Start queues Init on m_Proc, and Update steps it every
 * frame. Init builds the common background with its title and instantiates the settings UI prefab
 * inside the option_game UI group, then leaves m_Proc idling in Wait. OnSingletonDestroy clears
 * that group, so everything Init created is removed together with the scene.
 */
using UnityEngine;

/// <summary>
/// ゲーム設定
/// </summary>
public class OptionGameMain : SingletonBase<OptionGameMain>
{
    private Procedure m_Proc = new Procedure();

	// Use this for initialization
	void Start ()
    {
        m_Proc.Func = Init;
	}

    // Update is called once per frame
    void Update()
    {
        m_Proc.Execute();
    }

    protected override void OnSingletonAwake()
    {
    }

    protected override void OnSingletonDestroy()
    {
        UIManager.ClearGroup("option_game");
    }

    // シーン終了の遅延.リフレクションで呼ばれるので無くさないこと
    private void SendCompleteFadein()
    {
    }

    private void SendCompleteConnect()
    {
    }

    private void SendCompleteAssetBundle()
    {
    }

    private void SendCompleteFadeout()
    {
    }

    // シーン終了
    private void SendMessageBack()
    {
        SceneManager.BackScene();
    }


    private void Init()
    {
        GameObject prefab = null;

        // UIグループを作成
        UIManager.BeginGroup("option_game");

        // 外背景を生成
        BgCommon.Create(BgCommon.ButtonNumDef.ONE);
        BgCommon.title.text = Localization.instance.Get("OPTION_GAME_SETTING");

        prefab = UIManager.Instantiate("Assets/Resources/Prefabs/Option/ui_option_game.prefab", "ui");

        // UIグループの終了
        UIManager.EndGroup();


        m_Proc.Func = Wait;
    }


    /// <summary>
    /// 待機。デバッグからのフォーカス移動用。
    /// </summary>
    private void Wait()
    {
    }
}

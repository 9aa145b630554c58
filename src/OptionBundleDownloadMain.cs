/*
 * Entry point of the optional bundle download scene. Start queues Init, which builds the common
 * background and title and instantiates the view prefab inside this scene's UI group. Init then
 * attaches an OptionBundleDownloadController to this GameObject, wires it to the view, and leaves
 * m_Proc idling in Wait. The UI group is cleared when the singleton is destroyed.
 */
using UnityEngine;

/// <summary>
/// ローカル画像ダウンロード
/// </summary>
public class OptionBundleDownloadMain : SingletonBase<OptionBundleDownloadMain>
{
    public static readonly string UI_GROUP_NAME = "option_bundle_download";

    private OptionBundleDownloadController m_Controller;

    private Procedure m_Proc = new Procedure();

	void Start () 
    {
        // 初期化処理
        m_Proc.Func = Init;
	}
	
	
	void Update () 
    {
        m_Proc.Execute();
	}

    protected override void OnSingletonAwake()
    {
    }

    protected override void OnSingletonDestroy()
    {
        //ゲーム画面で表示される展開部分のUIの為シーン破棄時にクリアする
        UIManager.ClearGroup(UI_GROUP_NAME);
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
    public void SendMessageBack()
    {
        // Leaving the scene is refused while the view reports a download in progress; the view
        // also disables the back button during that time.
        if (m_Controller.NowDownloading == false)
        {
            SceneManager.BackScene();
        }
    }



    /// <summary>
    /// 初期化
    /// </summary>
    private void Init()
    {
        OptionBundleDownloadView view = null;

        // UIグループを作成
        UIManager.BeginGroup(UI_GROUP_NAME);

        // 外背景を生成
        BgCommon.Create(BgCommon.ButtonNumDef.ONE);
        BgCommon.title.text = Localization.instance.Get("OPTION_BUNDLE_DOWNLOAD");

        // 部品生成
        view = UIManager.Instantiate(
                "Assets/Resources/Prefabs/Option/ui_option_bundle_download_dummy.prefab",
                "ui").GetComponent<OptionBundleDownloadView>();

        // UIグループの終了
        UIManager.EndGroup();


        // コントローラを作る
        m_Controller = gameObject.AddComponent<OptionBundleDownloadController>();

        // 通知イベント登録
        m_Controller.Setup(view);


        m_Proc.Func = Wait;
    }


    /// <summary>
    /// 待機。デバッグからのフォーカス移動用。
    /// </summary>
    private void Wait()
    {
    }
}

/*
 * Presentation side of the bundle download screen. Its m_Proc queue first creates the main panel
 * and later runs the fade steps. Setting NowDownloading to a new value queues either a fade to
 * black followed by loading the additive waiting scene, or removal of that scene and a fade back
 * in. Every frame, Update enables the start and back buttons from the download state.
 * Confirmation, stop and completion dialogs are created on demand and tracked, so a new one
 * replaces the old and OnDestroy can clean them up.
 */
using UnityEngine;

public class OptionBundleDownloadView : MonoBehaviour
{
    public System.Action DownloadStartDelegate;
    public System.Action DownloadStopDelegate;
    public System.Action BackSceneDelegate;


    public GameObject m_DialogMainPrefab;
    public GameObject m_DialogConfirmStartPrefab;

    private bool m_NowDownloading;

    private OptionBundleDownloadDialogMain m_DialogMain;
    private OptionBundleDownloadDialogConfirmStart m_DialogConfirm;
    private AssetBundleWaitMain m_Waiting;
    private DialogBase m_DialogCommon;

    private Procedure m_Proc = new Procedure();
    private float m_FadeTime = 0.5f;


    public string StatusMessage
    {
        get
        {
            // Before Init creates m_DialogMain, reads return an empty string and writes are
            // dropped.
            return m_DialogMain != null ? m_DialogMain.DescriptionText : string.Empty;
        }
        set
        {
            if (m_DialogMain != null)
            {
                m_DialogMain.DescriptionText = value;
            }
        }
    }

    public bool NowDownloading
    {
        get
        {
            return m_NowDownloading;
        }
        set
        {
            // Only a change queues a step, so repeating the same value does not restart a fade. A
            // new value overwrites any step still queued.
            if (m_NowDownloading != value)
            {
                if (value)
                {
                    // ON
                    m_Proc.Func = StartLoading;
                }
                else
                {
                    // OFF
                    m_Proc.Func = EndLoading;
                }
            }

            m_NowDownloading = value;
        }
    }

    public bool EnableDownload { get; set; }

    void Awake ()
    {
	}
	
	
	void Start () 
    {
        m_Proc.Func = Init;
	}
	
	
	void Update () 
    {
        if (m_DialogMain != null)
        {
            // Example: with NowDownloading false and EnableDownload true, both buttons are
            // enabled; with NowDownloading true, both are disabled whatever EnableDownload is.
            m_DialogMain.StartButtonEnable = !NowDownloading && EnableDownload;
            m_DialogMain.BackButtonEnable = !NowDownloading;
        }

        m_Proc.Execute();
    }

    void OnDestroy()
    {
        // If the view is destroyed while the waiting scene is up, that scene is removed and the
        // fade is set to clear at once, so the screen is not left dark.
        if (SceneManager.GetSceneObject("waiting") != null)
        {
            SceneManager.RemoveScene("waiting");
            Fade.SetColor(Color.clear);
        }

        if (m_DialogConfirm != null)
        {
            Destroy(m_DialogConfirm.gameObject);
        }

        if (m_DialogCommon != null)
        {
            Destroy(m_DialogCommon.gameObject);
        }
    }

    public void OpenDialog_ConfirmStart(System.Action okDelegate, System.Action cancelDelegate)
    {
        // A confirm dialog that is already open is closed before the new one replaces it in
        // m_DialogConfirm.
        if (m_DialogConfirm != null)
        {
            m_DialogConfirm.Close();
        }
        GameObject prefab = UIManager.Instantiate(m_DialogConfirmStartPrefab, "overlay");
        m_DialogConfirm = prefab.GetComponent<OptionBundleDownloadDialogConfirmStart>();
        m_DialogConfirm.OKButtonDelegate = okDelegate;
        m_DialogConfirm.CancelButtonDelegate = cancelDelegate;
        m_DialogConfirm.ClosedDelegate = (obj) =>
        {
            // The identity check means an older dialog that closes late neither destroys nor nulls
            // the current one.
            if (obj == m_DialogConfirm)
            {
                Destroy(m_DialogConfirm.gameObject);
                m_DialogConfirm = null;
            }
        };
    }

    public void OpenDialog_InfoComplete(System.Action closeDelegate)
    {
        // Only one common dialog is tracked, so opening the completion or stop dialog closes
        // whichever one was open.
        CloseDialogCommon();
        m_DialogCommon = SimpleDialog.Open(
            Localization.instance.Get("OPTION_BUNDLE_DOWNLOAD_COMPLETE"),
            "system", null, closeDelegate, null, null).GetComponent<DialogBase>();
    }

    public void OpenDialog_ConfirmStop(System.Action okDelegate, System.Action cancelDelegate)
    {
        CloseDialogCommon();
        // cancelDelegate fills two slots and okDelegate one, so only the OK choice confirms the
        // stop.
        m_DialogCommon = ConfirmDialog.Open(
            Localization.instance.Get("OPTION_BUNDLE_DOWNLOAD_CONFIRM_STOP"),
            "system", null, null, cancelDelegate, okDelegate, cancelDelegate).GetComponent<DialogBase>();
    }

    public void CloseDialogCommon()
    {
        if (m_DialogCommon != null)
        {
            m_DialogCommon.Close();
        }
        m_DialogCommon = null;
    }


    /// <summary>
    /// 一時ダウンロード完了。waiting表示側に通知する
    /// </summary>
    public void NotifyDownloadEnd()
    {
        if (m_Waiting != null)
        {
            // m_Waiting is null until the waiting scene has loaded, so an end notice that arrives
            // earlier is ignored.
            m_Waiting.UpdateDownloadDataNum();
        }
    }


    private void Init()
    {
        UIManager.BeginGroup(OptionBundleDownloadMain.UI_GROUP_NAME);

        // The main panel is created inside the download scene's UI group, so the scene clears it
        // when it is destroyed.
        GameObject prefab = UIManager.Instantiate(m_DialogMainPrefab, "ui");
        m_DialogMain = prefab.GetComponent<OptionBundleDownloadDialogMain>();
        m_DialogMain.StartButtonDelegate =
            () =>
            {
                if (DownloadStartDelegate != null)
                {
                    DownloadStartDelegate();
                }
            };
        m_DialogMain.BackButtonDelegate =
            () =>
            {
                if (BackSceneDelegate != null)
                {
                    BackSceneDelegate();
                }
            };

        UIManager.EndGroup();

        m_Proc.Func = null;
    }

    /// <summary>
    /// ローディング開始処理
    /// </summary>
    private void StartLoading()
    {
        Fade.Start(Color.black, m_FadeTime);
        m_Proc.Func = StartLoadingWaitFadeout;
    }
    /// <summary>
    /// ローディング開始処理
    /// </summary>
    private void StartLoadingWaitFadeout()
    {
        // Waits for the fade to black before loading the waiting scene. The scene's cancel button
        // is wired to DownloadStopDelegate, which opens the stop confirmation.
        if (Fade.IsDone)
        {
            m_Waiting = SceneManager.LoadAdditive("waiting").GetComponent<AssetBundleWaitMain>();
            m_Waiting.CancelButtonEnable = true;
            m_Waiting.CancelButtonDelegate += DownloadStopDelegate;
            m_Waiting.AllCountMode = true;
            m_Proc.Func = null;
        }
    }

    /// <summary>
    /// ローディング終了処理
    /// </summary>
    private void EndLoading()
    {
        // The waiting scene is removed at once and the fade back to clear begins; Func stays set
        // until the fade is done.
        SceneManager.RemoveScene("waiting");
        Fade.Start(Color.clear, m_FadeTime);
        m_Proc.Func = EndLoadingWaitFadein;
    }
    /// <summary>
    /// ローディング終了処理
    /// </summary>
    private void EndLoadingWaitFadein()
    {
        if (Fade.IsDone)
        {
            m_Proc.Func = null;
        }
    }
}

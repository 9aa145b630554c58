/*
 * Runs the optional asset bundle download screen as a small state machine that Update steps
 * through m_Proc. Setup subscribes to the view's start, stop and back events and queues a status
 * check. CheckContentsStatus scans ABD.Data across several frames to decide whether the start
 * button is enabled. A confirmed start queues InitDownload, which hands all data to
 * AssetBundleDownload, and Downloading then polls until the download ends or a stop is requested.
 * Completion, a stop and an acknowledged error each lead back to InitStatus, so the status is
 * rechecked after every attempt.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class OptionBundleDownloadController : MonoBehaviour
{
    private OptionBundleDownloadView m_View;

    private Procedure m_Proc = new Procedure();

    private bool m_StopReq = false;

    private int m_CheckWaitCount = 0;

    public bool NowDownloading
    {
        get
        {
            // Read directly from the view; the main scene uses this to refuse leaving during a
            // download.
            return m_View.NowDownloading;
        }
    }

	void Awake ()
    {
	}

	
	void Start () 
    {
	}
	
	
	void Update () 
    {
        m_Proc.Execute();
    }

    void OnDestroy()
    {
        // Stops the status scan coroutine if the controller is destroyed in the middle of a scan.
        StopAllCoroutines();
    }


    public void Setup(OptionBundleDownloadView view)
    {
        m_View = view;


        // デリゲートを登録
        m_View.DownloadStartDelegate += () =>
        {
            // Start requests are ignored while any step is queued, such as a running scan or
            // download, so no confirmation opens during one.
            if (m_Proc.Func == null)
            {
                // ダウンロード開始の確認
                m_View.OpenDialog_ConfirmStart(
                    () =>
                    {
                        // 処理開始
                        m_Proc.Func = InitDownload;
                    },
                    null);
            }
        };
        // Stop only raises m_StopReq after the user confirms, and Downloading acts on it at its
        // next step.
        m_View.DownloadStopDelegate += () =>
        {
            // ダウンロード停止の確認
            m_View.OpenDialog_ConfirmStop(
                () =>
                {
                    // 停止リクエストON
                    m_StopReq = true;
                },
                null);
        };

        m_View.BackSceneDelegate += () =>
        {
            // シーン終了
            OptionBundleDownloadMain.Instance.SendMessageBack();
        };

        // If the view has not created its main panel yet, StatusMessage drops these text writes.
        // NowDownloading=false matches the view's initial value, so no fade is queued.
        m_View.StatusMessage = Localization.instance.Get("OPTION_BUNDLE_DOWNLOAD_CHECKING");
        m_View.EnableDownload = false;
        m_View.NowDownloading = false;

        // 状態確認
        m_Proc.Func = InitStatus;
    }

    // 状態確認
    private void InitStatus()
    {
        // The scan runs as a coroutine. WaitInitStatus keeps Func non-null, which blocks the start
        // handler, until the coroutine clears it.
        StartCoroutine(CheckContentsStatus());
        m_Proc.Func = WaitInitStatus;
    }

    // 状態確認を待つ
    private void WaitInitStatus()
    {
        ++m_CheckWaitCount;
    }

    // ダウンロード初期化
    private void InitDownload()
    {
        m_View.StatusMessage = Localization.instance.Get("OPTION_BUNDLE_DOWNLOAD_INITIALIZING");

        // 未ダウンロードのAssetBundleをすべてダウンロード
        AssetBundleDownload.Instance.AddDownload(ABD.Data);
        // The callback fires when the download finishes. With an exception it shows the network
        // error dialog and parks in ErrorSuspend until that dialog's callback queues StopDownload.
        // With null it only tells the view to refresh the waiting screen's count, while
        // Downloading detects the end itself through IsDownload.
        AssetBundleDownload.Instance.DownloadStart(
            (e) =>
            {
                if (e != null)
                {
                    // エラー
                    m_View.CloseDialogCommon();
                    NetworkExceptionDialog.Request(
                        NetworkExceptionDialog.CALLER_ID.OPTION_BUNDLE_DL,
                        e,
                        () =>
                        {
                            m_Proc.Func = StopDownload;
                        },null);
                    m_Proc.Func = ErrorSuspend;
                    return;
                }
                else
                {
                    // 正常終了
                    m_View.NotifyDownloadEnd();
                    return;
                }
            },false,false,false);

        // NowDownloading=true makes the view fade into the waiting screen, and m_StopReq is reset
        // so an old stop request cannot cancel this run.
        m_View.EnableDownload = true;
        m_View.NowDownloading = true;
        m_StopReq = false;
        m_Proc.Func = Downloading;
    }

    // ダウンロード.処理
    private void Downloading()
    {
        // IsDownload turning false is the only normal exit. While the download runs, the status
        // message is rewritten every frame.
        if (AssetBundleDownload.Instance.IsDownload == false)
        {
            // ダウンロード終了
            m_Proc.Func = EndDownload;
        }
        else
        {
            m_View.StatusMessage = Localization.instance.Get("OPTION_BUNDLE_DOWNLOAD_DOWNLOADING");

            if (m_StopReq)
            {
                // 停止
                m_Proc.Func = StopDownload;
            }
        }
    }

    // ダウンロード完了
    private void EndDownload()
    {
        // 完了確認
        m_View.OpenDialog_InfoComplete(
            () =>
            {
                // Once the user closes the dialog, the status is rechecked to see whether anything
                // is still missing, and NowDownloading=false makes the view remove the waiting
                // screen.
                m_Proc.FuncExec = InitStatus;
                m_View.NowDownloading = false;
            });
        // Func is cleared at once, so no step runs while the completion dialog is open.
        m_Proc.Func = null;
    }

    private void ErrorSuspend()
    {
        // Repeats the error message every frame until the error dialog's callback moves on to
        // StopDownload.
        m_View.StatusMessage = Localization.instance.Get("OPTION_BUNDLE_DOWNLOAD_ERROR");
    }

    // ダウンロード停止
    private void StopDownload()
    {
        // Abort stops the transfer, and the status is rechecked to see which bundles are still
        // missing.
        AssetBundleDownload.Instance.Abort();
        m_Proc.FuncExec = InitStatus;
    }


    private IEnumerator CheckContentsStatus()
    {
        m_View.StatusMessage = Localization.instance.Get("OPTION_BUNDLE_DOWNLOAD_CHECKING");

        var needDownload = false;
        // Time budget per frame before yielding, equal to 1.4 frame times. At a target of 60 fps
        // that is 1/60*1.4 ≈ 0.023 s. A negative target frame rate gives a negative budget, so the
        // loop then yields after every item.
        var maxWaitTime = 1.0f / Application.targetFrameRate * 1.4f;
        var t1 = Time.realtimeSinceStartup;
        // The first yield lets the checking message show before the scan starts.
        yield return null;

        foreach (var data in ABD.Data)
        {
            // Null entries are skipped. NeedDownload is ORed in, so a single bundle that needs
            // downloading is enough to enable the start button.
            if (data == null) continue;
            data.CheckState();
            needDownload |= data.NeedDownload;

            // 44Hzを切っていたらWAITを入れる
            var t2 = Time.realtimeSinceStartup;
            if (t2 - t1 > maxWaitTime)
            {
                yield return null;
                t1 = t2;
            }
        }

        if (needDownload)
        {
            m_View.StatusMessage = Localization.instance.Get("OPTION_BUNDLE_DOWNLOAD_DESCRIPTION");
            m_View.EnableDownload = true;
        }
        else
        {
            m_View.StatusMessage = Localization.instance.Get("OPTION_BUNDLE_DOWNLOAD_ALL_NEW");
            m_View.EnableDownload = false;
        }

        // Ends the scan: with NowDownloading false and Func null, the controller sits idle and
        // ready for the start button.
        m_View.NowDownloading = false;
        m_Proc.Func = null;
    }
}

/*
 * Runs the asset bundle check and first download as a Procedure ticked every Update, and exposes
 * isDone once finished. Once any loaded get_url and base data helpers report done, it starts the
 * AssetBundleData sequence, refreshes each entry in ABD.Data, queues the "first_data" tag and
 * downloads it if needed, then sets m_Done. Failures either retry on a 5-second timer in the
 * "logo" scene or raise a network dialog whose close action restarts the failed step.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// アセットバンドルのチェック&落とす専用のやつ
/// </summary>
public class DownloadMain : SingletonBase<DownloadMain>
{
	private const float RETRY_TIMER		= 5.0f;

	private bool m_Done = false;
	/// <summary>
	/// Polled by the debug, first-download and re-download screens to tell when this sequence has
	/// ended.
	/// </summary>
	public bool isDone {
		get	{ return m_Done; }
	}

	//プロシージャ関数
	private Procedure m_Proc = new Procedure();
	private ConnectBase m_Connector = new ConnectBase();

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		m_Proc.Execute();
	}

	/// <summary>
	/// Awake中で呼ばれる初期化処理
	/// </summary>
	protected override void OnSingletonAwake ()
	{
		m_Proc.FuncExec = this.InitDownloadText;
	}
	/// <summary>
	/// 複製された際の削除処理
	/// </summary>
	protected override void OnSingletonDestroy ()
	{
		m_Proc = null;
		if (m_Connector != null && m_Connector.IsConnecting)
		{
			m_Connector.Abort();
		}
		m_Connector = null;
	}

	/// <summary>
	/// Func is cleared by the caller first, so no step runs while the timer counts; after wait
	/// seconds the given step resumes.
	/// </summary>
	IEnumerator ChangeFuncTimer(Action func, float wait)
	{
		yield return new WaitForSeconds(wait);
		m_Proc.Func = func;
	}

	private void CallbackCompleteAssetBundle()
	{
		m_Proc.Func = this.CheckContentsStatus;
	}

	private void CallbackErrorAssetBundle( Exception exception )
	{
		// Outside the logo scene the Procedure idles in DownloadError until the dialog's close
		// action restarts InitDownloadText.
		m_Proc.Func = this.DownloadError;

		if (SceneManager.IsCurrentScene("logo") == true )
		{
			m_Proc.Func = null;
			this.StartCoroutine(this.ChangeFuncTimer(this.InitDownloadText, RETRY_TIMER));
		}
		else
		{
			NetworkExceptionDialog.Request( NetworkExceptionDialog.CALLER_ID.DLMAIN_TEXT, exception
			,	() => {
					m_Proc.Func = this.InitDownloadText;
				}
			);
		}
    }

	/// <summary>
	/// アセットバンドルダウンロード前処理
	/// </summary>
	private void InitDownloadText()
	{
		// A missing helper counts as ready; only a loaded helper that is not finished holds this
		// step back, and the check repeats each frame.
		if (GetUrlMain.Instance != null && GetUrlMain.Instance.isDone == false) {
			// base data get_url 完了待ち.
			return;
		}

		if (BaseDataConnectMain.Instance != null && BaseDataConnectMain.Instance.IsCompleted == false) {
			// base data 完了待ち.
			return;
		}

		AssetBundleData.Instance.Clear();
        AssetBundleData.Instance.StartSequence(this.CallbackCompleteAssetBundle, this.CallbackErrorAssetBundle);

		m_Proc.Func = this.WaitDownloadText;
	}

	/// <summary>
	/// アセットバンドルダウンロード中
	/// </summary>
	private void WaitDownloadText()
	{
	}

	private void CheckContentsStatus()
	{
		// ステータスの更新.
		foreach (DownloadData data in ABD.Data) {
			if (data == null)
			{
			}
			else
			{
				data.CheckState();
			}
		}

		m_Proc.Func = this.InitDownloadContents;
	}

	private void InitDownloadContents()
	{
		AssetBundleDownload.Instance.AddDownloadTag("first_data");
		
		// When nothing in the tagged data needs fetching, the step jumps straight to
		// DownloadComplete.
		if( AssetBundleDownload.Instance.IsDownloadData == true ) {
			// Data内にダウンロードが必要なデータがあった.

			AssetBundleDownload.Instance.DownloadStart( delegate( Exception exception ) {
				if (exception == null) {
					// DL成功

					if (AssetBundleWaitMain.Instance != null) {
						AssetBundleWaitMain.Instance.Complete();
					}

					m_Proc.Func = this.DownloadComplete;
				} else {
				// DL失敗
					m_Proc.Func = this.DownloadError;

					if( SceneManager.IsCurrentScene("logo") == true )
					{
						m_Proc.Func		= null;
						this.StartCoroutine( this.ChangeFuncTimer( this.InitDownloadContents, RETRY_TIMER ) );
					}
					else
					{
						AssetBundleDownloadException eDL = exception as AssetBundleDownloadException;
						// An AssetBundleDownloadException gets its retry flag set unless its code
						// is FILEIO; other exception types are passed on untouched.
						if (eDL != null && eDL.errorCode != AssetBundleDownloadException.ERRORCODE.FILEIO) {
							eDL.retry	= true;
						}
						NetworkExceptionDialog.Request( NetworkExceptionDialog.CALLER_ID.DLMAIN_CONTENTS, exception
						,	() => {
								m_Proc.Func = this.InitDownloadContents;
							}
						);
					}
				}
			}, false, false, false );
			
			if( AssetBundleWaitMain.Instance != null ) {
				AssetBundleWaitMain.Instance.Reload();
			}

			m_Proc.Func = this.WaitDownloadContents;   
		} else {
			m_Proc.Func = this.DownloadComplete;
		}
	}

	private void WaitDownloadContents()
	{
	}

	private void DownloadComplete()
	{
		// Clearing Func afterwards stops the Procedure, so this runs once.
		m_Done = true;
		m_Proc.Func = null;
	}

	private void DownloadError()
	{
	}
}

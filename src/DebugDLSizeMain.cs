/*
 * Drives a debug screen that queues the asset bundle list held in ABD.Data for download and shows
 * progress text in a centered box. The Procedure created in Start is ticked every Update, and each
 * step moves it on by assigning m_Proc.Func, going Init, WaitFadeIn, WaitDownloadInit, Downloading
 * and Done. OnSingletonAwake loads the helper scenes, and their DownloadMain must report isDone
 * before anything is queued. Every step rewrites m_Message, which OnGUI shows on the next GUI
 * pass.
 */
using UnityEngine;
using System;

public class DebugDLSizeMain : SingletonBase<DebugDLSizeMain>
{
	// 変数宣言   ------------------------------------------------  //

	private	const float FADE_WAIT			= 0.5f;
	private const int 	WINDOW_WIDTH		= 300;
	private const int	WINDOW_HEIGHT		= 200;

	// ダウンローダ
	private	DownloadMain	m_Downloader;
	private	string			m_Message;
	// プロシージャ関数
	private	Procedure	m_Proc;

	//---------------------------------------------------------------------//
	/// <summary>
	/// Start this instance.
	/// </summary>
	//---------------------------------------------------------------------//
	void Start()
	{
		// プロシージャ関数初期化
		m_Proc		= new Procedure( this.Init );
	}

	//---------------------------------------------------------------------//
	/// <summary>
	/// Update this instance.
	/// </summary>
	//---------------------------------------------------------------------//
	void Update ()
	{
		m_Proc.Execute();
	}

	//---------------------------------------------------------------------//
	/// <summary>
	/// Raises the GU event.
	/// </summary>
	//---------------------------------------------------------------------//
	void OnGUI()
	{
		// Centers a 300x200 area; on a 1920x1080 screen it starts at (810, 440).
		GUILayout.BeginArea( new Rect( (Screen.width - WINDOW_WIDTH) / 2, (Screen.height - WINDOW_HEIGHT) / 2, WINDOW_WIDTH, WINDOW_HEIGHT) );

		GUILayout.Label( "Now: " + m_Message );

		GUILayout.EndArea();
	}

	//---------------------------------------------------------------------//
	/// <summary>
	/// シングルトンが生成された時の処理
	/// </summary>
	//---------------------------------------------------------------------//
	protected override void OnSingletonAwake()
	{
		// The "get_url" scene is loaded first because DownloadMain.InitDownloadText returns early
		// while GetUrlMain reports it is not done.
		SceneManager.LoadAdditive( "get_url" );
		m_Downloader		= SceneManager.LoadAdditive( "download" ).GetComponent<DownloadMain>();
	}

	//---------------------------------------------------------------------//
	/// <summary>
	/// シングルトンが削除された時の処理
	/// </summary>
	//---------------------------------------------------------------------//
	protected override void OnSingletonDestroy()
	{
		m_Downloader		= null;
	}

	//---------------------------------------------------------------------//
	/// <summary>
	/// 初期待機
	/// </summary>
	//---------------------------------------------------------------------//
	private void Init()
	{
		Fade.SetColor( Color.white );
		// Fades from solid white toward the same white at alpha 0, with FADE_WAIT as the duration
		// argument, then hands off to WaitFadeIn on the next tick.
		Fade.Start( new Color( 1.0f, 1.0f, 1.0f, 0.0f ), FADE_WAIT );
		m_Proc.Func		= this.WaitFadeIn;
		m_Message		= "Init";
	}

	//---------------------------------------------------------------------//
	/// <summary>
	/// フェードイン完了待機
	/// </summary>
	//---------------------------------------------------------------------//
	private void WaitFadeIn()
	{
		if( Fade.IsDone == true ) m_Proc.Func	= this.WaitDownloadInit;
		m_Message		= "WaitFadeIn";
	}

	//---------------------------------------------------------------------//
	/// <summary>
	/// ダウンロード初期化完了待機
	/// </summary>
	//---------------------------------------------------------------------//
	private void WaitDownloadInit()
	{
		// Nothing is queued until DownloadMain finishes its own check sequence; this step re-runs
		// every frame until then.
		if( m_Downloader.isDone == true ) {
			AssetBundleDownload.Instance.AddDownload( ABD.Data );
			AssetBundleDownload.Instance.DownloadStart( delegate( Exception exception ) {
				if( exception != null ) {
					// The dialog's close action is empty, so no retry is started from this screen.
					NetworkExceptionDialog.Request( NetworkExceptionDialog.CALLER_ID.DEBUGDLSIZE_DL, exception, delegate(){} );
				}
			}, false, false, true );
			m_Proc.Func		= this.Downloading;
		}
		m_Message		= "WaitDownloadInit";
	}		

	//---------------------------------------------------------------------//
	/// <summary>
	/// ダウンロード中
	/// </summary>
	//---------------------------------------------------------------------//
	private void Downloading()
	{
		// The message below is still written on the frame the switch happens, so the last count
		// stays shown until Done runs on the next tick.
		if( AssetBundleDownload.Instance.IsDownload == false ) m_Proc.Func	= this.Done;
		int	curCount	= AssetBundleDownload.Instance.GetCurrentCount();
		int	totalCount	= AssetBundleDownload.Instance.TotalCount;
		m_Message		= "Downloading (" + curCount + "/" + totalCount + ")";
	}

	//---------------------------------------------------------------------//
	/// <summary>
	/// 終了
	/// </summary>
	//---------------------------------------------------------------------//
	private void Done()
	{
		m_Message		= "Done";
	}
}

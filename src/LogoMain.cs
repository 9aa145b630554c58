/*
 * Runs the splash sequence that shows three logo prefabs one after another and then changes scene.
 * Each logo is set up, fades in from white, is held for a fixed time, fades back out to white, and
 * is followed by a short gap before the next one. Update drives m_Proc every frame, and each step
 * passes control on by replacing m_Proc.Func with the next step. m_WaitTime is the one countdown
 * shared by the hold and gap steps. A tap skips ahead within the current logo. On awake the server
 * root is set and the supporting scenes are loaded additively.
 */
using System;
using UnityEngine;

/// <summary>
/// ロゴ表示シーン
/// </summary>
public class LogoMain : SingletonBase<LogoMain> {

	/// <summary>
	/// Length in seconds of every fade in and fade out, for all three logos.
	/// </summary>
	const float FADE_WAIT = 0.5f;
	const float GARRIREX_WAIT = 2f;
	const float DORBETOR_WAIT = 2f;
	const float CRI_WAIT = 2f;
	/// <summary>
	/// Gap in seconds between a logo's fade-out finishing and the next logo being set up.
	/// </summary>
	const float SPACE_TIME = 0.5f;

	/// <summary>
	/// Countdown in seconds shared by the hold and gap steps; each step that starts a countdown
	/// reloads it before switching Func.
	/// </summary>
	float				m_WaitTime;
	Procedure			m_Proc;

	void Start () {
		m_Proc = new Procedure( InitGARRIREX );
	}

	void Update() {
		m_Proc.Execute();
	}
	
	#region TapCallback
	
	void OnEnable(){
		FingerGestures.OnTap += HandlerTap;
	}

	void OnDisable(){
		FingerGestures.OnTap -= HandlerTap;
	}
	
	#endregion

	/// <summary>
	/// The get_url and basedata scenes are always loaded additively, and the download scene is
	/// loaded between them only when ResourceLoader reports data to download.
	/// </summary>
	protected override void OnSingletonAwake () {
		// サーバー接続情報の設定
		NetworkContext.rootURL = "http://social.example/socialsv/";
		SceneManager.LoadAdditive( "get_url" );
		if ( ResourceLoader.NeedDownloadData ){
			SceneManager.LoadAdditive( "download" );
		}
		SceneManager.LoadAdditive( "basedata" );
	}

	/// <summary>
	/// Clears the logo group so that a logo still on screen is removed if this object goes away
	/// mid-sequence.
	/// </summary>
	protected override void OnSingletonDestroy() {
		UIManager.ClearGroup( "logo" );
		m_Proc = null;
	}
	
	/// <summary>
	/// Shows the first logo inside the logo group, sets the fade colour to opaque white and starts
	/// a FADE_WAIT-second fade toward transparent white.
	/// </summary>
	void InitGARRIREX(){
		UIManager.BeginGroup( "logo" );
		UIManager.Instantiate( "Assets/Resources/Prefabs/Logo/jalrivia_galtano_games.prefab", "ui", UIAnchor.Side.Center );
		UIManager.EndGroup();

		Fade.SetColor( Color.white );
		Fade.Start( new Color( 1f, 1f, 1f, 0f ), FADE_WAIT );
		m_Proc.Func = WaitFadeInGARRIREX;
	}

	/// <summary>
	/// Polls on each update until the fade reports done, and only then starts the hold countdown.
	/// </summary>
	void WaitFadeInGARRIREX(){
		if ( Fade.IsDone ){
			m_Proc.Func = WaitGARRIREX;
			m_WaitTime = GARRIREX_WAIT;
		}
	}

	void WaitGARRIREX(){
		// Example: at 60 fps deltaTime is about 0.0167, so the 2-second hold ends after roughly
		// 120 updates; the <= test catches the update that drops below zero.
		m_WaitTime -= Time.deltaTime;
		if ( m_WaitTime <= 0f ){
			Fade.Start( Color.white, FADE_WAIT );
			m_Proc.Func = WaitFadeOutGARRIREX;
		}
	}

	void WaitFadeOutGARRIREX(){
		if ( Fade.IsDone ){
			m_Proc.Func = WaitGARRIREX_Dorbetor;
			m_WaitTime = SPACE_TIME;
		}
	}
	
	/// <summary>
	/// The logo group is cleared only after the gap, while the screen is still white, and the next
	/// logo is set up on the next Execute.
	/// </summary>
	void WaitGARRIREX_Dorbetor(){
		m_WaitTime -= Time.deltaTime;
		if ( m_WaitTime <= 0f ){
			UIManager.ClearGroup( "logo" );
			
			m_Proc.Func = InitDorbetor;
		}
	}

	/// <summary>
	/// Same pattern as the first logo, with the second prefab and the DORBETOR_WAIT hold.
	/// </summary>
	void InitDorbetor(){
		UIManager.BeginGroup( "logo" );
		UIManager.Instantiate( "Assets/Resources/Prefabs/Logo/dorbetor.prefab", "ui", UIAnchor.Side.Center );
		UIManager.EndGroup();

		Fade.SetColor( Color.white );
		Fade.Start( new Color( 1f, 1f, 1f, 0f ), FADE_WAIT );
		m_Proc.Func = WaitFadeInDorbetor;
	}

	void WaitFadeInDorbetor(){
		if ( Fade.IsDone ){
			m_Proc.Func = WaitDorbetor;
			m_WaitTime = DORBETOR_WAIT;
		}
	}

	void WaitDorbetor(){
		m_WaitTime -= Time.deltaTime;
		if ( m_WaitTime <= 0f ){
			Fade.Start( Color.white, FADE_WAIT );
			m_Proc.Func = WaitFadeOutDorbetor;
		}
	}

	void WaitFadeOutDorbetor(){
		if ( Fade.IsDone ){
			m_Proc.Func = WaitDorbetor_Cri;
			m_WaitTime = SPACE_TIME;
		}
	}
	
	void WaitDorbetor_Cri(){
		m_WaitTime -= Time.deltaTime;
		if ( m_WaitTime <= 0f ){
			UIManager.ClearGroup( "logo" );
			
			m_Proc.Func = InitCri;
		}
	}
	
	/// <summary>
	/// Same pattern again, with the third prefab and the CRI_WAIT hold.
	/// </summary>
	void InitCri(){
		UIManager.BeginGroup( "logo" );
		UIManager.Instantiate( "Assets/Resources/Prefabs/Logo/cri_ware.prefab", "ui", UIAnchor.Side.Center );
		UIManager.EndGroup();

		Fade.SetColor( Color.white );
		Fade.Start( new Color( 1f, 1f, 1f, 0f ), FADE_WAIT );
		m_Proc.Func = WaitFadeInCri;
	}
	
	void WaitFadeInCri(){
		if ( Fade.IsDone ){
			m_Proc.Func = WaitCri;
			m_WaitTime = CRI_WAIT;
		}
	}

	void WaitCri(){
		m_WaitTime -= Time.deltaTime;
		if ( m_WaitTime <= 0f ){
			Fade.Start( Color.white, FADE_WAIT );
			m_Proc.Func = WaitFadeOutCri;
		}
	}

	/// <summary>
	/// Final step: the scene changes and Func is cleared, so later updates have nothing to run and
	/// taps match no branch.
	/// </summary>
	void WaitFadeOutCri(){
		if ( Fade.IsDone ){
			SceneManager.ChangeScene( "first_download_wait" );
			m_Proc.Func = null;
		}
	}

	/// <summary>
	/// During a logo's fade-in, hold or fade-out, a tap starts a zero-length fade to white and
	/// jumps to that logo's fade-out wait. From there the sequence continues into the gap. During a
	/// gap, a tap zeroes the countdown so the gap ends on the next update. Taps during the Init
	/// steps or after the end do nothing.
	/// </summary>
	void HandlerTap( Vector2 fingerPos ){
		if ( m_Proc.Func == WaitFadeInGARRIREX ||
			 m_Proc.Func == WaitGARRIREX ||
             m_Proc.Func == WaitFadeOutGARRIREX ){

			Fade.Start( Color.white, 0f );
			m_Proc.Func = WaitFadeOutGARRIREX;

		} else if ( m_Proc.Func == WaitFadeInDorbetor ||
			 		m_Proc.Func == WaitDorbetor ||
             		m_Proc.Func == WaitFadeOutDorbetor ){

			Fade.Start( Color.white, 0f );
			m_Proc.Func = WaitFadeOutDorbetor;

		} else if ( m_Proc.Func == WaitFadeInCri ||
			 		m_Proc.Func == WaitCri ||
             		m_Proc.Func == WaitFadeOutCri ){

			Fade.Start( Color.white, 0f );
			m_Proc.Func = WaitFadeOutCri;

		} else if ( m_Proc.Func == WaitGARRIREX_Dorbetor ||
             m_Proc.Func == WaitDorbetor_Cri ){

			m_WaitTime = 0f;		
		}
	}

}

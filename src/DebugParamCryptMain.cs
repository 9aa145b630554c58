/*
 * Shows a debug form that runs text through ServerParamsUtil.Encrypt_Core with an account string
 * and displays the result. OnGUI draws two editable fields and a Convert button in a centered box;
 * a click calls CryptString, and the output label keeps that result until the next click, even
 * after the fields are edited. The Procedure only runs Init once, which clears its Func, so all
 * later work happens in OnGUI.
 */
using UnityEngine;
using System;

public class DebugParamCryptMain : SingletonBase<DebugParamCryptMain>
{
	// 変数宣言   ------------------------------------------------  //

	private	const float FADE_WAIT			= 0.5f;
	private const int 	WINDOW_WIDTH		= 300;
	private const int	WINDOW_HEIGHT		= 300;

	// プロシージャ関数
	private	Procedure	m_Proc;

	/// <summary>
	/// Both inputs start empty rather than null, so the first TextField call, and Encrypt_Core on
	/// an immediate click, receive empty strings.
	/// </summary>
	private string m_InputString	= string.Empty;
	private string m_Account		= string.Empty;
	private string m_OutputString	= string.Empty;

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
		GUILayout.BeginArea( new Rect( (Screen.width - WINDOW_WIDTH) / 2, (Screen.height - WINDOW_HEIGHT) / 2, WINDOW_WIDTH, WINDOW_HEIGHT) );

		GUILayout.BeginVertical();

		GUILayout.Label( "Input:" );
		// TextField returns the edited text, so assigning it back keeps the user's typing across
		// GUI passes.
		m_InputString = GUILayout.TextField( m_InputString );

		GUILayout.Label( "Account:" );
		m_Account = GUILayout.TextField( m_Account );

		GUILayout.FlexibleSpace();
		if( GUILayout.Button( "Convert", GUILayout.Height( 80f ) ) ) {
			m_OutputString = CryptString( m_InputString, m_Account );
		}
		GUILayout.FlexibleSpace();

		GUILayout.Label( "Output:" );
		GUILayout.Label( m_OutputString );

		GUILayout.EndVertical();

		GUILayout.EndArea();
	}

	//---------------------------------------------------------------------//
	/// <summary>
	/// シングルトンが生成された時の処理
	/// </summary>
	//---------------------------------------------------------------------//
	protected override void OnSingletonAwake()
	{
	}

	//---------------------------------------------------------------------//
	/// <summary>
	/// シングルトンが削除された時の処理
	/// </summary>
	//---------------------------------------------------------------------//
	protected override void OnSingletonDestroy()
	{
	}

	//---------------------------------------------------------------------//
	/// <summary>
	/// 初期待機
	/// </summary>
	//---------------------------------------------------------------------//
	private void Init()
	{
		// Leaves the Procedure with no step after the first Update.
		m_Proc.Func		= null;
	}

	//---------------------------------------------------------------------//
	/// <summary>
	/// 文字列暗号化
	/// </summary>
	//---------------------------------------------------------------------//
	private string CryptString( string input, string account )
	{
		// Passes the input and account straight through in that order and returns the result
		// unchanged.
		return ServerParamsUtil.Encrypt_Core( input, account );
	}
}

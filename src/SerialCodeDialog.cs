/*
 * Dialog that sends a typed serial code to the server and reports success. The OK handler is
 * attached only once the window has opened. Closing the window destroys the object, and OnDestroy
 * aborts any request still running. Open creates the prefab in the present box group on the given
 * layer.
 */
using UnityEngine;
using System;
using System.IO;

public class SerialCodeDialog : MonoBehaviour
{
	//----------------------------------------------------
	// 定数
	//----------------------------------------------------


	//----------------------------------------------------
	// 変数
	//----------------------------------------------------
	[SerializeField]
	WindowBase		m_Window;

	[SerializeField]
	private	UIEventListener	m_EventOk;

	[SerializeField]
	private	UIInput			m_Input;

	private ConnectBase	m_Connector	= new ConnectBase();

	//----------------------------------------------------
	// メソッド
	//----------------------------------------------------

	//----------------------------------------------------
	// コルーチン
	//----------------------------------------------------

	/// <summary>
	/// 初期化
	/// </summary>
	void	Awake()
	{
		// ウィンドウ開いた後に呼ばれるデリゲート
		m_Window.OpenedDelegate	=
					(win) =>
					{
						// Events on the dialog are disabled until the response arrives, which
						// blocks a second submit; they are re-enabled on both success and failure.
						m_EventOk.onClick	= (go)=>
						{
							SystemFunction.DisableEvents( this.gameObject, true );

							// The input text is URI-escaped before it goes into the request. A
							// failed request shows no message here.
							m_Connector.Request
							(
									SerialCodeInputRequest.Create( Uri.EscapeUriString(m_Input.text) )
								,	(success, response)=>
									{
										if(success)
										{
											SimpleDialog.Open( Localization.Localize("MAIN_SERIAL_ID_RESULT_SUCCESS"), "overlay" );
										}
										SystemFunction.EnableEvents( this.gameObject, true );
									}
								,	true
							);
						};

					};

		m_Window.ClosedDelegate	=
					(win) =>
					{
						Destroy( this.gameObject );
					};

		m_Window.CloseButtonDelegate	=
					(go) =>
					{
						// Disables events so that no OK click can start a request while the window
						// is closing.
						SystemFunction.DisableEvents( this.gameObject );
					};
	}

	/// <summary>
	/// 破棄時処理
	/// </summary>
	void	OnDestroy()
	{
		//処理中に閉じられた時用中断処理
		if( m_Connector != null && m_Connector.IsConnecting )
		{
			// Stops a request that is still running when the dialog is destroyed.
			m_Connector.Abort();
		}
		m_Connector	= null;
	}

	//----------------------------------------------------
	// デリゲート
	//----------------------------------------------------

	//----------------------------------------------------
	// staticメソッド
	//----------------------------------------------------
	static	public	SerialCodeDialog	Open( string layer )
	{
		SerialCodeDialog	component	= null;

		UIManager.BeginGroup(PresentboxMain.groupName);

		component	= UIManager.Instantiate( "Assets/Resources/Prefabs/Sim/serialcode.prefab", layer ).GetComponent<SerialCodeDialog>();

		UIManager.EndGroup();

		return	component;
	}
}

/*
 * Runs a window for renaming the alliance, prefilled with its current name. Start installs Init in
 * a Procedure, which wires the buttons and then switches to Process, and clicks act only while
 * Process is current. A successful rename sets m_NameChange. Process then reloads the alliance
 * through AllianceTop's response handler and closes the window, and closing destroys it.
 */
using System;
using UnityEngine;

public class AllianceName : SingletonBase<AllianceName>
{
	/////////////////////////////////////////////////////////////////////
	// 変数宣言
	/////////////////////////////////////////////////////////////////////

	private const int ALLIANCE_NAME_MAX_LENGTH = 10;

	[SerializeField]
	private WindowBase m_Window = null;
	[SerializeField]
	private UIEventListener m_BtnOk = null;
	[SerializeField]
	private UIEventListener m_BtnCancel = null;
	[SerializeField]
	private UIInput m_Input = null;

	private Procedure m_Proc;

	private bool m_NameChange = false;

	/////////////////////////////////////////////////////////////////////
	// デリゲート設定
	/////////////////////////////////////////////////////////////////////
	
	/////////////////////////////////////////////////////////////////////
	// マルチルーム用コールバック
	/////////////////////////////////////////////////////////////////////

	// 開始
	private void Start()
	{
		m_Proc = new Procedure( Init);
	}
	
	/// <summary>
	/// 毎フレームの更新関数です。
	/// </summary>
	private void Update()
	{
		m_Proc.Execute();
	}
	
	
	
	
	
	private void Init()
	{
		m_Window.CloseButtonDelegate = OnClickClose;
		m_Window.OpenedDelegate = OpenedWindow;
		m_Window.ClosedDelegate = ClosedWindow;
		m_BtnOk.onClick = OnClickNameChange;
		m_BtnCancel.onClick = OnClickCancel;
		
		m_Input.text = AllianceMain.Connector.Alliance.name;

		m_Proc.Func = Process;
	}

	private void Process()
	{
		if (m_NameChange==true)
		{
			m_NameChange = false;

			// The id is read before the cached alliance is cleared, and the request then refetches
			// it.
			int id = AllianceMain.Connector.Alliance.alliance_id;
			
			AllianceMain.Connector.Alliance = null;
			AllianceMain.Connector.RequestAlliance(id, SingletonBase<AllianceTop>.Instance.callback_ConnectorResponse);
			
			m_Window.Close();
		}
	}
	
	/////////////////////////////////////////////////////////////////////
	// ウィンドウのコールバック
	/////////////////////////////////////////////////////////////////////
	
	/// <summary>
	/// 閉じるボタン押下
	/// </summary>
	private void OnClickClose(GameObject go)
	{
		SystemFunction.DisableEvents(gameObject);
	}
	
	/// <summary>
	/// ウィンドウオープン時コールバック
	/// </summary>
	private void OpenedWindow(WindowBase win)
	{
	}
	
	/// <summary>
	/// ウィンドウクローズ時コールバック
	/// </summary>
	private void ClosedWindow(WindowBase win)
	{
		Destroy(gameObject);
		
		UIManager.ClearGroup("alliance_name");
	}
	
	private void OnClickCancel(GameObject go)
	{
		if( m_Proc == null || m_Proc.Func != Process)
		{
			return;
		}

		m_Window.Close();
	}
	
	/// <summary>
	/// Empty input is ignored, and events stay enabled. Otherwise input and the Procedure are
	/// locked. An unchanged name closes the window without a request, while a new name waits for
	/// callback_AllianceNameChange to unlock both.
	/// </summary>
	private void OnClickNameChange(GameObject go)
	{
		if( m_Proc == null || m_Proc.Func != Process)
		{
			return;
		}

		// 入力しない場合終了
		if (m_Input.text.Length<1)
		{
			return;
		}
		SystemFunction.DisableEvents(gameObject, true);
		
		m_Proc.Func = null;
		
		// 同じ名前の場合
		if (m_Input.text == AllianceMain.Connector.Alliance.name)
		{
			m_Window.Close();
			return;
		}
		
		AllianceMain.Connector.RequestAllianceNameChange( m_Input.text, callback_AllianceNameChange);
	}
	
	/// <summary>
	/// Cuts the input to ALLIANCE_NAME_MAX_LENGTH characters, so a 13-character entry keeps its
	/// first 10.
	/// </summary>
	private void OnSubmit()
	{
		// 文字数が規定文字を超えたら、規定文字数に加工する。
		if (m_Input.text.Length > ALLIANCE_NAME_MAX_LENGTH)
		{
			m_Input.text = m_Input.text.Substring(0, ALLIANCE_NAME_MAX_LENGTH);
		}
	}
	
	/// <summary>
	/// On failure the window stays open with Process back in place, so the player can edit the name
	/// and retry.
	/// </summary>
	private void callback_AllianceNameChange( bool success)
	{
		if( success == true)
		{
			m_NameChange = true;
		}
		m_Proc.Func = Process;
		SystemFunction.EnableEvents(gameObject, true);
	}
}

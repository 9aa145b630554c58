using System;
using UnityEngine;

/// <summary>
/// データ引継ぎウィンドウ (window_transfer_data). The player enters the game ID and the takeover
/// password; OK hands both to OKButtonCallback, which runs the transfer. The window's own close
/// button is wired by the caller on its WindowBase.
/// </summary>
public class TitleAccountTransfer : MonoBehaviour
{
	#region Script Inspecter Variables

	public UIEventListener m_EventListener_BtnOK = null;	// 「決定」ボタン

	public UIInput m_InputGameID = null;					// ゲームID入力

	public UIInput m_InputPassword = null;					// パスワード入力

	#endregion

	/// <summary>
	/// 「決定」: game ID and password as entered.
	/// </summary>
	public Action<string, string> OKButtonCallback;

	/// <summary>
	/// The game ID shown when the window opens.
	/// </summary>
	public string AccountString
	{
		get { return m_InputGameID.text; }
		set { m_InputGameID.text = value; }
	}

	#region MonoBehaviour methods

	void Awake()
	{
		m_EventListener_BtnOK.onClick += OnClickButtonOK;
	}

	#endregion

	#region Local methods

	/// <summary>
	/// ボタンイベント：「決定」
	/// </summary>
	void OnClickButtonOK(GameObject go)
	{
		if (OKButtonCallback != null)
		{
			OKButtonCallback(m_InputGameID.text, m_InputPassword.text);
		}
	}

	#endregion
}

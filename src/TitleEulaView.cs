using UnityEngine;

/// <summary>
/// 利用許諾(EULA)ウィンドウ. TitleMain sets the message and the OK button, locks the window so that
/// only OK closes it, and closes it on OK.
/// </summary>
public class TitleEulaView : MonoBehaviour
{
	public UILabel m_Message;		// 案内メッセージ
	public UIEventListener m_BtnOk;	// 「OK」ボタン
	public WindowBase m_Window;		// ウィンドウ
}

/*
 * Routes the dialog's back action. While the favorite picker exists, back goes to the title
 * picker; otherwise the window closes itself unless its animation is still playing.
 */
using UnityEngine;

/// <summary>
/// 好きなキャラ選択ダイアログの設定
/// </summary>
public class ProfileSelectCharaWindowBase : WindowBase
{
	/// <summary>
	/// ダイアログ戻る
	/// </summary>
	public void Back()
	{
		SendMessageBack();
	}

	/// <summary>
	/// Back時の処理.
	/// </summary>
	private void SendMessageBack()
	{
		if (ProfileSelectChara.Instance != null)
		{
			ProfileSelectChara.Instance.OnClickSelect(null);
		}
		else
		{
			if (m_Anim.IsPlaying(m_AnimationName)) return;
			Close();
			if (m_CloseButtonDelegate != null)
			{ m_CloseButtonDelegate(null); }
		}
	}
}
